using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;

using Cynovan.Obmetra.Properties;
using Cynovan.Utils;
using Cynovan.Utils.Gui;

namespace Cynovan.Obmetra.Agent
{
	/// <summary>
	/// The task editor form.
	/// </summary>
	public class TaskEditorForm : Form
	{
		private bool _askNumberOfDevices;
		private ComboBox _dataToRead;
		private Label _dataToReadLabel;
		private NumericUpDown _numberOfDevices;
		private Label _numberOfDevicesLabel;
		private TextBox _radioAddress;
		private Label _radioAddressLabel;
		private TextBox _taskTitle;
		private Label _taskTitleLabel;
		private Button _ok;
		private Button _cancel;

		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Constructor.
		/// </summary>
		public TaskEditorForm()
		{
			InitializeComponent();
		}

		private void _radioAddress_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Addresses outside 0..99999999 (at most eight digits) are flagged. The final false
			// argument goes to the shared validator unchanged; its meaning is not defined here.
			Cynovan.Utils.Gui.Validate.WarnIfOutOfRange(_radioAddress, 0, 99999999, _radioAddressLabel.Text, false, e);
		}

		/// <summary>
		/// Edit the task properties.
		/// </summary>
		/// <param name="formTitle">The form title (generally the same as the context menu item used to open this form).</param>
		/// <param name="task">The Task element of the XmlDocument.</param>
		/// <param name="askNumberOfDevices">If true, make asks how many devices should be added.</param>
		/// <returns>The number of devices requested, or 0 if the canceled the form.</returns>
		public int EditTask(string formTitle, XmlElement task, bool askNumberOfDevices)
		{
			// Empty arrays hide the data-to-read list and skip DataToRead on load and save.
			return EditTask(formTitle, task, askNumberOfDevices, new string[] {}, new int[] {});
		}

		/// <summary>
		/// Edit the task properties.
		/// </summary>
		/// <param name="formTitle">The form title (generally the same as the context menu item used to open this form).</param>
		/// <param name="task">The Task element of the XmlDocument.</param>
		/// <param name="isNewTask">The Task is being added to the XmlDocument.</param>
		/// <param name="radioAddressIncrement">
		/// The address increment between tasks.
		/// Also defines if the task is allowed to add more than one device at once.
		/// </param>
		/// <param name="rubricPattern">
		/// The pattern that defines if the user can default the power supply rubric identification.
		/// Can be null if neither are needed.
		/// </param>
		public int EditTask(string formTitle, XmlElement task,
			bool isNewTask, uint radioAddressIncrement, string rubricPattern)
		{
			// 636 LR and Multi-Consumption installations do not look for DataToRead or RubricIdentification.
			return EditTask(formTitle, task, isNewTask && radioAddressIncrement > 0, new string[] {}, new int[] {});
		}

		/// <summary>
		/// Edit the task properties.
		/// </summary>
		/// <param name="formTitle">The form title (generally the same as the context menu item used to open this form).</param>
		/// <param name="task">The Task element of the XmlDocument.</param>
		/// <param name="isNewTask">The Task is being added to the XmlDocument.</param>
		/// <param name="radioAddressIncrement">
		/// The address increment between tasks.
		/// Also defines if the task is allowed to add more than one device at once.
		/// </param>
		/// <param name="rubricPattern">
		/// The pattern that defines if the user can default the power supply rubric identification.
		/// Can be null if neither are needed.
		/// </param>
		/// <param name="dataToReadText">If non-empty, the user can specify the data to read type from this list.</param>
		/// <param name="dataToReadValue">Corresponds index by index to the dataToReadText values.</param>
		public int EditTask(string formTitle, XmlElement task,
			bool isNewTask, uint radioAddressIncrement, string rubricPattern,
			string[] dataToReadText, int[] dataToReadValue)
		{
			// 636 LR and Multi-Consumption installations do not look for DataToRead or RubricIdentification.
			return EditTask(formTitle, task, isNewTask && radioAddressIncrement > 0, dataToReadText, dataToReadValue);
		}

		/// <summary>
		/// Edit the task properties.
		/// </summary>
		/// <param name="formTitle">The form title (generally the same as the context menu item used to open this form).</param>
		/// <param name="task">The Task element of the XmlDocument.</param>
		/// <param name="askNumberOfDevices">If true, make asks how many devices should be added.</param>
		/// <param name="dataToReadText">If non-empty, the user can specify the data to read type from this list.</param>
		/// <param name="dataToReadValue">Corresponds index by index to the dataToReadText values.</param>
		/// <returns>The number of devices requested, or 0 if the canceled the form.</returns>
		public int EditTask(string formTitle, XmlElement task, bool askNumberOfDevices, string[] dataToReadText, int[] dataToReadValue)
		{
			// Stored in a field, though the methods shown here read only the parameter.
			_askNumberOfDevices = askNumberOfDevices;

			Text = formTitle;
			// The controls are set up before LoadTaskInfo so that a stored DataToRead value can
			// override the default combo selection of index 0.
			InitNumberOfDevices(askNumberOfDevices);
			InitDataToRead(dataToReadText);

			// The task XML is only read here. It is written back only when the dialog returns OK,
			// so Cancel leaves the element untouched.
			LoadTaskInfo(task, dataToReadValue);
			StartPosition = FormStartPosition.CenterParent;
			if (ShowDialog() == DialogResult.OK)
			{
				SaveTaskInfo(task, dataToReadValue);
				// The count defaults to 1 even when the field is hidden, so an OK always returns
				// at least 1 and a cancel returns 0.
				return (int) _numberOfDevices.Value;
			}
			else
			{
				return 0;
			}
		}

		/// <summary>
		/// Initialize data to read list.
		/// </summary>
		protected void InitDataToRead(string[] dataToReadText)
		{
			// An empty list hides both the label and the combo box.
			_dataToReadLabel.Visible = dataToReadText.Length > 0;
			_dataToRead.Visible      = dataToReadText.Length > 0;

			_dataToRead.Items.Clear();
			foreach (string text in dataToReadText)
			{
				_dataToRead.Items.Add(text);
			}
			if (dataToReadText.Length > 0)
			{
				// Index 0 is the default, so SaveTaskInfo always has a valid index when the list
				// is non-empty.
				_dataToRead.SelectedIndex = 0;
			}
		}

		/// <summary>
		/// Initialize the NumberOfDevices.
		/// </summary>
		protected void InitNumberOfDevices(bool askNumberOfDevices)
		{
			_numberOfDevicesLabel.Visible = askNumberOfDevices;
			_numberOfDevices.Visible      = askNumberOfDevices;

			// The value is reset each time because the same form instance could be reused. The
			// designer minimum is 1.
			_numberOfDevices.Value = 1;
		}

		/// <summary>
		/// Load the task information into the form controls.
		/// </summary>
		/// <param name="task">The task.</param>
		/// <param name="dataToReadValue">Corresponds index by index to the dataToReadText values.</param>
		protected virtual void LoadTaskInfo(XmlElement task, int[] dataToReadValue)
		{
			_taskTitle.Text   = task.GetAttribute("Caption");

			// Use InnerText, because GetElements will return a collection if there are XML comments
			// inside the element!
			_radioAddress.Text = task.SelectSingleNode("Param/RadioAddr").InnerText;

			if (dataToReadValue.Length > 0)
			{
				XmlElement element = (XmlElement) task.SelectSingleNode("Param/DataToRead");
				if (element != null)
				{
					// This throws a FormatException if the stored text is not an integer. If no
					// entry matches, the default selection from InitDataToRead is kept.
					int value = Convert.ToInt32(element.InnerText);

					for (int i = 0; i < dataToReadValue.Length; i++)
					{
						if (dataToReadValue[i] == value)
						{
							_dataToRead.SelectedIndex = i;
							break;
						}
					}
				}
			}
		}

		/// <summary>
		/// Save the form controls into the task information.
		/// </summary>
		/// <param name="task">The task.</param>
		/// <param name="dataToReadValue">Corresponds index by index to the dataToReadText values.</param>
		protected virtual void SaveTaskInfo(XmlElement task, int[] dataToReadValue)
		{
			task.SetAttribute("Caption", _taskTitle.Text);

			// Param and Param/RadioAddr must already exist. Only DataToRead is created when it is
			// missing.
			XmlElement param = (XmlElement) task.SelectSingleNode("Param");

			// Use InnerText, because GetElements will return a collection if there are XML comments
			// inside the element!
			param.SelectSingleNode("RadioAddr").InnerText = Convert.ToInt32(_radioAddress.Text).ToString("D8");
			if (dataToReadValue.Length > 0)
			{
				// The combo index is used to look up the value, which relies on dataToReadText and
				// dataToReadValue being parallel arrays.
				ExtraXml.GetElementOrCreate(param, "DataToRead").InnerText =
					dataToReadValue[_dataToRead.SelectedIndex].ToString();
			}
		}

		private void TaskEditorForm_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Validation is rerun on close because the Validating event does not fire if the user
			// presses Enter without leaving the field. Setting e.Cancel keeps the dialog open. A
			// cancelled dialog saves nothing, so it is not checked.
			if (!e.Cancel && DialogResult != DialogResult.Cancel)
			{
				_radioAddress_Validating(_radioAddress, e);
			}
		}

		private void TaskEditorForm_Load(object sender, System.EventArgs e)
		{
			_radioAddress.Focus();
			_radioAddress.SelectAll();
		}

		private void UnsignedInteger_KeyPress(object sender, KeyPressEventArgs e)
		{
			KeyPressFilter.UnsignedInteger(e);
		}
		#region Windows Form Designer generated code

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TaskEditorForm));
			this._numberOfDevices = new System.Windows.Forms.NumericUpDown();
			this._numberOfDevicesLabel = new System.Windows.Forms.Label();
			this._radioAddress = new System.Windows.Forms.TextBox();
			this._radioAddressLabel = new System.Windows.Forms.Label();
			this._taskTitle = new System.Windows.Forms.TextBox();
			this._taskTitleLabel = new System.Windows.Forms.Label();
			this._dataToReadLabel = new System.Windows.Forms.Label();
			this._dataToRead = new System.Windows.Forms.ComboBox();
			this._ok = new System.Windows.Forms.Button();
			this._cancel = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this._numberOfDevices)).BeginInit();
			this.SuspendLayout();
			// 
			// _numberOfDevices
			// 
			this._numberOfDevices.AccessibleDescription = null;
			this._numberOfDevices.AccessibleName = null;
			resources.ApplyResources(this._numberOfDevices, "_numberOfDevices");
			this._numberOfDevices.Font = null;
			this._numberOfDevices.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this._numberOfDevices.Name = "_numberOfDevices";
			this._numberOfDevices.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this._numberOfDevices.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.UnsignedInteger_KeyPress);
			// 
			// _numberOfDevicesLabel
			// 
			this._numberOfDevicesLabel.AccessibleDescription = null;
			this._numberOfDevicesLabel.AccessibleName = null;
			resources.ApplyResources(this._numberOfDevicesLabel, "_numberOfDevicesLabel");
			this._numberOfDevicesLabel.Font = null;
			this._numberOfDevicesLabel.Name = "_numberOfDevicesLabel";
			// 
			// _radioAddress
			// 
			this._radioAddress.AccessibleDescription = null;
			this._radioAddress.AccessibleName = null;
			resources.ApplyResources(this._radioAddress, "_radioAddress");
			this._radioAddress.BackgroundImage = null;
			this._radioAddress.Font = null;
			this._radioAddress.Name = "_radioAddress";
			this._radioAddress.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.UnsignedInteger_KeyPress);
			this._radioAddress.Validating += new System.ComponentModel.CancelEventHandler(this._radioAddress_Validating);
			// 
			// _radioAddressLabel
			// 
			this._radioAddressLabel.AccessibleDescription = null;
			this._radioAddressLabel.AccessibleName = null;
			resources.ApplyResources(this._radioAddressLabel, "_radioAddressLabel");
			this._radioAddressLabel.Font = null;
			this._radioAddressLabel.Name = "_radioAddressLabel";
			// 
			// _taskTitle
			// 
			this._taskTitle.AccessibleDescription = null;
			this._taskTitle.AccessibleName = null;
			resources.ApplyResources(this._taskTitle, "_taskTitle");
			this._taskTitle.BackgroundImage = null;
			this._taskTitle.Font = null;
			this._taskTitle.Name = "_taskTitle";
			// 
			// _taskTitleLabel
			// 
			this._taskTitleLabel.AccessibleDescription = null;
			this._taskTitleLabel.AccessibleName = null;
			resources.ApplyResources(this._taskTitleLabel, "_taskTitleLabel");
			this._taskTitleLabel.Font = null;
			this._taskTitleLabel.Name = "_taskTitleLabel";
			// 
			// _dataToReadLabel
			// 
			this._dataToReadLabel.AccessibleDescription = null;
			this._dataToReadLabel.AccessibleName = null;
			resources.ApplyResources(this._dataToReadLabel, "_dataToReadLabel");
			this._dataToReadLabel.Font = null;
			this._dataToReadLabel.Name = "_dataToReadLabel";
			// 
			// _dataToRead
			// 
			this._dataToRead.AccessibleDescription = null;
			this._dataToRead.AccessibleName = null;
			resources.ApplyResources(this._dataToRead, "_dataToRead");
			this._dataToRead.BackgroundImage = null;
			this._dataToRead.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this._dataToRead.Font = null;
			this._dataToRead.Name = "_dataToRead";
			// 
			// _ok
			// 
			this._ok.AccessibleDescription = null;
			this._ok.AccessibleName = null;
			resources.ApplyResources(this._ok, "_ok");
			this._ok.BackgroundImage = null;
			this._ok.DialogResult = System.Windows.Forms.DialogResult.OK;
			this._ok.Font = null;
			this._ok.Name = "_ok";
			this._ok.UseVisualStyleBackColor = true;
			// 
			// _cancel
			// 
			this._cancel.AccessibleDescription = null;
			this._cancel.AccessibleName = null;
			resources.ApplyResources(this._cancel, "_cancel");
			this._cancel.BackgroundImage = null;
			this._cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this._cancel.Font = null;
			this._cancel.CausesValidation = false;
			this._cancel.Name = "_cancel";
			this._cancel.UseVisualStyleBackColor = true;
			// 
			// TaskEditorForm
			// 
			this.AcceptButton = this._ok;
			this.AccessibleDescription = null;
			this.AccessibleName = null;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.BackgroundImage = null;
			this.CancelButton = this._cancel;
			this.Controls.Add(this._cancel);
			this.Controls.Add(this._ok);
			this.Controls.Add(this._dataToRead);
			this.Controls.Add(this._dataToReadLabel);
			this.Controls.Add(this._numberOfDevices);
			this.Controls.Add(this._numberOfDevicesLabel);
			this.Controls.Add(this._radioAddress);
			this.Controls.Add(this._radioAddressLabel);
			this.Controls.Add(this._taskTitle);
			this.Controls.Add(this._taskTitleLabel);
			this.Font = null;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = null;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "TaskEditorForm";
			this.ShowInTaskbar = false;
			this.Load += new System.EventHandler(this.TaskEditorForm_Load);
			this.Closing += new System.ComponentModel.CancelEventHandler(this.TaskEditorForm_Closing);
			((System.ComponentModel.ISupportInitialize)(this._numberOfDevices)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		#endregion
	}
}
