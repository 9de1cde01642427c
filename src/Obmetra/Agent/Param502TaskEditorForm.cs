/*
 * Shows a modal dialog that edits a task stored as an XML element: its Caption attribute, the
 * Param/RadioAddr text and a set of month/quarter periods under Param/PeriodA. EditTask fills the
 * controls from the element and shows the dialog. On OK it writes the controls back into the same
 * element and returns the device count. On Cancel it leaves the element untouched and returns 0.
 * LoadTaskInfo and SaveTaskInfo share one mapping from the 48 check boxes to periods, and the
 * Closing handler rejects more than four checked periods before anything is saved.
 */
namespace Cynovan.Obmetra.Agent {
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;

	using System.Xml;

	using Cynovan.Utils;
	using Cynovan.Utils.Gui;
	using Cynovan.Obmetra.Properties;

	/// <summary>
	/// Summary description for Param502TaskEditorForm.
	/// </summary>
	public class Param502TaskEditorForm : Form {
		/// <summary>
		/// Set by EditTask before ShowDialog so the Load handler can tell whether to put the cursor
		/// straight into the radio address box.
		/// </summary>
		bool _askNumberOfDevices;
		#region " Controls "
			private System.Windows.Forms.Button _deselectAll;
			private System.Windows.Forms.NumericUpDown _numberOfDevices;
			private System.Windows.Forms.Label _numberOfDevicesLabel;
			private System.Windows.Forms.ListView _periodA;
			private System.Windows.Forms.Label _periodALabel;
			private System.Windows.Forms.TextBox _radioAddress;
			private System.Windows.Forms.Label _radioAddressLabel;
			private System.Windows.Forms.TextBox _taskTitle;
			private System.Windows.Forms.Label _taskTitleLabel;
			private System.Windows.Forms.Button _ok;
			private System.Windows.Forms.Button _cancel;
			/// <summary>
			/// Required designer variable.
			/// </summary>
			private System.ComponentModel.IContainer components = null;
		#endregion
		public Param502TaskEditorForm() {
			// The InitializeComponent() call is required for Windows Forms designer support.
			InitializeComponent();
		}

		#region Control event handlers
		private void _deselectAll_Click(object sender, EventArgs e) {
			foreach(ListViewItem item in _periodA.Items)
				item.Checked = false;
		}

		#region Validation event handlers
		private void _radioAddress_Validating(object sender, CancelEventArgs e) {
			// The upper bound of 99999999 is the largest eight-digit value, which matches the D8
			// padding that SaveTaskInfo writes.
			Cynovan.Utils.Gui.Validate.WarnIfOutOfRange(_radioAddress, 0d, 99999999d, _radioAddressLabel.Text, false, e);
		}
		#endregion

		#endregion

		#region Public methods
		/// <returns>New number of devices or 0</returns>
		public int EditTask(string formTitle, XmlElement task, bool askNumberOfDevices) {
			this._askNumberOfDevices = askNumberOfDevices;
			this.Text = formTitle;
			this.InitNumberOfDevices(askNumberOfDevices);
			this.LoadTaskInfo(task);
			this.StartPosition = FormStartPosition.CenterParent;
			if (this.ShowDialog() == DialogResult.OK) {
				this.SaveTaskInfo(task);
				// This is at least 1, because Minimum is 1 and InitNumberOfDevices resets the
				// value to 1. When the box is hidden, OK therefore returns 1.
				return (int) this._numberOfDevices.Value;
			} else
				return 0;
		}
		#endregion

		#region Protected methods
		protected void InitNumberOfDevices(bool askNumberOfDevices) {
			this._numberOfDevicesLabel.Visible = askNumberOfDevices;
			this._numberOfDevices.Visible = askNumberOfDevices;
			// The value is reset on every call so that a previous edit's count is not carried
			// over.
			this._numberOfDevices.Value = 1;
		}

		protected virtual void LoadTaskInfo(XmlElement task) {
			this._taskTitle.Text = task.GetAttribute("Caption");
			// Param/RadioAddr must exist. Otherwise SelectSingleNode returns null and reading
			// InnerText throws.
			this._radioAddress.Text = task.SelectSingleNode("Param/RadioAddr").InnerText;
			// Select all periods
			for(int month = 1; month <= 12; ++month)
				for(int quarter = 1; quarter <= 4; ++quarter)
					this._periodA.Items[(month-1)*4 + quarter - 1].Checked = task.SelectSingleNode(string.Format("Param/PeriodA/Item[@Month='{0}' and @Quarter='{1}']", month, quarter)) != null;
		}
		#endregion

		#region Form event handlers
		private void Param502TaskEditorForm_Activated(object sender, EventArgs e) {
			// When several items are checked, each EnsureVisible call scrolls again, so the last
			// checked item ends up in view.
			this._periodA.Refresh();
			for(int i = 0; i < this._periodA.Items.Count; ++i)
				if (this._periodA.Items[i].Checked)
					this._periodA.EnsureVisible(i);
		}

		/// <summary>
		/// The Cancel button has CausesValidation off and DialogResult Cancel, so cancelling skips
		/// both the period limit and the address check.
		/// </summary>
		private void Param502TaskEditorForm_Closing(object sender, System.ComponentModel.CancelEventArgs e) {
			// Check if any validating event cancel closing, or if the dialog is cancelled
			if (!e.Cancel && DialogResult != DialogResult.Cancel) {
				// Check number of checked periods
				int checkedCount = 0;
				for(int i = 0; i < this._periodA.Items.Count; ++i)
					if (this._periodA.Items[i].Checked) {
						++checkedCount;
						this._periodA.EnsureVisible(i); // Force EnsureVisible for checked items
					}
				// For example, five checked periods show the message, and setting e.Cancel keeps
				// the dialog open for correction.
				if (checkedCount > 4) {
					MessageBox.Show(Resources.Agent_Param502_Max4Period, Resources.Agent_Param502_Max4PeriodTitle);
					e.Cancel = true;
				} else {
					// Validate textboxes which will not call own event handler on OK
					_radioAddress_Validating(_radioAddress, e);
				}
			}
		}

		private void Param502TaskEditorForm_Load(object sender, System.EventArgs e) {
			// Select all RTC text if used to step trough meters
			if (_askNumberOfDevices) {
				this._radioAddress.Focus();
				this._radioAddress.SelectAll();
			}
		}

		protected virtual void SaveTaskInfo(XmlElement task) {
			task.SetAttribute("Caption", this._taskTitle.Text);
			// The text is parsed as an integer and padded to eight digits, so "42" is stored as
			// "00000042".
			task.SelectSingleNode("Param/RadioAddr").InnerText = Convert.ToInt32(this._radioAddress.Text).ToString("D8");
			XmlElement periodANode = (XmlElement) task.SelectSingleNode("Param/PeriodA");
			// RemoveAll clears the child nodes and attributes of PeriodA. The loop below then
			// rebuilds one Item per checked box, in month-then-quarter order.
			periodANode.RemoveAll();
			for(int month = 1; month <= 12; ++month)
				for(int quarter = 1; quarter <= 4; ++quarter)
					if (this._periodA.Items[(month-1)*4 + quarter - 1].Checked) {
						XmlElement item = periodANode.OwnerDocument.CreateElement("Item");
						item.SetAttribute("Month", month.ToString());
						item.SetAttribute("Quarter", quarter.ToString());
						periodANode.AppendChild(item);
					}
		}
		#endregion

		#region Control events
		/// <summary>
		/// Both the radio address box and the device count box use this KeyPress handler.
		/// </summary>
		private void UnsignedInteger_KeyPress(object sender, KeyPressEventArgs e) {
			KeyPressFilter.UnsignedInteger(e);
		}
		#endregion

		#region " Windows Form Designer generated code "
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing ) {
			if( disposing ) {
				if(components != null) {
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// The 48 _periodA items come from resources in a fixed order. That order is what the
		/// (month-1)*4 + quarter-1 index relies on.
		/// </summary>
		private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Param502TaskEditorForm));
			this._numberOfDevices = new System.Windows.Forms.NumericUpDown();
			this._numberOfDevicesLabel = new System.Windows.Forms.Label();
			this._radioAddress = new System.Windows.Forms.TextBox();
			this._radioAddressLabel = new System.Windows.Forms.Label();
			this._taskTitle = new System.Windows.Forms.TextBox();
			this._taskTitleLabel = new System.Windows.Forms.Label();
			this._periodA = new System.Windows.Forms.ListView();
			this._deselectAll = new System.Windows.Forms.Button();
			this._periodALabel = new System.Windows.Forms.Label();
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
			// _periodA
			// 
			this._periodA.AccessibleDescription = null;
			this._periodA.AccessibleName = null;
			resources.ApplyResources(this._periodA, "_periodA");
			this._periodA.BackgroundImage = null;
			this._periodA.CheckBoxes = true;
			this._periodA.Font = null;
			this._periodA.Items.AddRange(new System.Windows.Forms.ListViewItem[] {
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("_periodA.Items"))),
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("_periodA.Items1"))),
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("_periodA.Items2"))),
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("_periodA.Items3"))),
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("_periodA.Items4"))),
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("_periodA.Items5"))),
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("_periodA.Items6"))),
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("_periodA.Items7"))),
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("_periodA.Items8"))),
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("_periodA.Items9"))),
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("_periodA.Items10"))),
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("_periodA.Items11"))),
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("_periodA.Items12"))),
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("_periodA.Items13"))),
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("_periodA.Items14"))),
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("_periodA.Items15"))),
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("_periodA.Items16"))),
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("_periodA.Items17"))),
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("_periodA.Items18"))),
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("_periodA.Items19"))),
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("_periodA.Items20"))),
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("_periodA.Items21"))),
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("_periodA.Items22"))),
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("_periodA.Items23"))),
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("_periodA.Items24"))),
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("_periodA.Items25"))),
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("_periodA.Items26"))),
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("_periodA.Items27"))),
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("_periodA.Items28"))),
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("_periodA.Items29"))),
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("_periodA.Items30"))),
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("_periodA.Items31"))),
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("_periodA.Items32"))),
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("_periodA.Items33"))),
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("_periodA.Items34"))),
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("_periodA.Items35"))),
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("_periodA.Items36"))),
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("_periodA.Items37"))),
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("_periodA.Items38"))),
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("_periodA.Items39"))),
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("_periodA.Items40"))),
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("_periodA.Items41"))),
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("_periodA.Items42"))),
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("_periodA.Items43"))),
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("_periodA.Items44"))),
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("_periodA.Items45"))),
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("_periodA.Items46"))),
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("_periodA.Items47")))});
			this._periodA.Name = "_periodA";
			this._periodA.UseCompatibleStateImageBehavior = false;
			this._periodA.View = System.Windows.Forms.View.SmallIcon;
			// 
			// _deselectAll
			// 
			this._deselectAll.AccessibleDescription = null;
			this._deselectAll.AccessibleName = null;
			resources.ApplyResources(this._deselectAll, "_deselectAll");
			this._deselectAll.BackgroundImage = null;
			this._deselectAll.Font = null;
			this._deselectAll.Name = "_deselectAll";
			this._deselectAll.Click += new System.EventHandler(this._deselectAll_Click);
			// 
			// _periodALabel
			// 
			this._periodALabel.AccessibleDescription = null;
			this._periodALabel.AccessibleName = null;
			resources.ApplyResources(this._periodALabel, "_periodALabel");
			this._periodALabel.Font = null;
			this._periodALabel.Name = "_periodALabel";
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
			// Param502TaskEditorForm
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
			this.Controls.Add(this._periodALabel);
			this.Controls.Add(this._deselectAll);
			this.Controls.Add(this._periodA);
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
			this.Name = "Param502TaskEditorForm";
			this.ShowInTaskbar = false;
			this.Load += new System.EventHandler(this.Param502TaskEditorForm_Load);
			this.Activated += new System.EventHandler(this.Param502TaskEditorForm_Activated);
			this.Closing += new System.ComponentModel.CancelEventHandler(this.Param502TaskEditorForm_Closing);
			((System.ComponentModel.ISupportInitialize)(this._numberOfDevices)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

	}
}
