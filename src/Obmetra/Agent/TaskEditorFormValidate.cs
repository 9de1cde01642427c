using System.ComponentModel;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using Cynovan.Utils;
using Cynovan.Utils.Gui;
using Cynovan.Obmetra.Properties;
using Validate=Cynovan.Utils.Gui.Validate;

namespace Cynovan.Obmetra.Agent
{
	/// <summary>
	/// Tools for TaskEditorForm validation.
	/// </summary>
	class TaskEditorFormValidate
	{
		/// <summary>
		/// Returns the first other task whose RadioAddr lies in [radioAddress,
		/// radioAddress+numberOfaddress-1] and whose Agent has the same suffix. For example, 100
		/// with a count of 3 checks 100..102.
		/// </summary>
		private static XmlElement FindDuplicateTask(uint radioAddress, uint numberOfaddress, XmlElement task)
		{
			string taskKindName = task.GetAttribute("Agent");
			int dashIndex = taskKindName.LastIndexOf('-');
			// Keep only the part of the taskKindName from the last dash on.
			if (dashIndex >= 0)
			{
				// The suffix keeps the dash itself, so "592-P" becomes "-P". An Agent with no dash
				// is compared as a whole.
				taskKindName = taskKindName.Substring(dashIndex);
			}

			// XPath compares RadioAddr as a number, so zero-padded values such as "00000100" still
			// match 100.
			XmlNodeList nodeList = task.OwnerDocument.SelectNodes(
				string.Format("//Task[Param/RadioAddr >= {0} and Param/RadioAddr <= {1}]",
				              radioAddress, radioAddress+numberOfaddress-1));
			for (int i = 0; i < nodeList.Count; i++)
			{
				// The task being edited is excluded by reference so it never counts as a duplicate
				// of itself.
				if (nodeList.Item(i) != task)
				{
					// Make sure that the taskKindName matches.
					if (((XmlElement) nodeList.Item(i)).GetAttribute("Agent").EndsWith(taskKindName))
					{
						return (XmlElement) nodeList.Item(i);
					}
				}
			}
			return null;
		}

		private static string GetTaskPathCaption(XmlElement task)
		{
			StringBuilder text = new StringBuilder(task.GetAttribute("Caption"));
			XmlNode node = task.SelectSingleNode("Param/RadioAddr");
			if (node != null)
			{
				text.Append(" - ");
				text.Append(node.InnerText);
			}

			XmlNode parent = task.ParentNode;
			while (parent != null)
			{
				if (parent is XmlElement  &&  parent.Name == "Group")
				{
					// Each enclosing Group caption is prepended while walking upward. The result
					// reads outermost first, e.g. "Site\Area\Meter - 00000100".
					text.Insert(0, "\\");
					text.Insert(0, ((XmlElement) parent).GetAttribute("Caption"));
				}
				parent = parent.ParentNode;
			}

			return text.ToString();
		}

		/// <summary>
		/// Show message if there is another Task with the matching RadioAddr.
		/// </summary>
		/// <param name="radioAddressTextBox">The TextBox containing the RadioAddr.</param>
		/// <param name="numberOfaddress">The number of addresses to search.</param>
		/// <param name="task">The task.</param>
		/// <param name="e">CancelEventArgs from the Validate code.  Will be set to cancel if warned.</param>
		/// <returns>True if there is a duplicate and the warning has been displayed.</returns>
		public static bool WarnIfDuplicateTask(TextBox radioAddressTextBox, uint numberOfaddress,
			XmlElement task, CancelEventArgs e)
		{
			uint radioAddress = 0;
			// If parsing fails, the address stays 0 and the check runs against address 0.
			UInt32CF.TryParse(radioAddressTextBox.Text, out radioAddress);
			XmlElement duplicateTask = FindDuplicateTask(radioAddress, numberOfaddress, task);

			bool warned = duplicateTask != null;
			if (warned)
			{
				Validate.WarnUserAboutControl(
					string.Format(Resources.ASimilarTaskAlreadyExists, GetTaskPathCaption(duplicateTask)),
					radioAddressTextBox);
				if (e != null)
				{
					e.Cancel = true;
				}
			}
			return warned;
		}
	}
}
