namespace Cynovan.Obmetra.Agent {
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;
	using System.Xml;
	using Cynovan.Utils.Gui;
	
	public class Read502TaskEditorForm : Form {

		private bool _askNumberOfDevices;
		private CheckBox _compactReading;
		private NumericUpDown _numberOfDevices;
		private Label _numberOfDevicesLabel;
		private TextBox _radioAddress;
		private Label _radioAddressLabel;
		private TextBox _taskTitle;
		private Label _taskTitleLabel;
		private Button _ok;
		private Button _cancel;

		private IContainer components = null;

		public Read502TaskEditorForm() {
			InitializeComponent();
		}
		private void _radioAddress_Validating(object sender, CancelEventArgs e) {
			Cynovan.Utils.Gui.Validate.WarnIfOutOfRange(_radioAddress, 0, 99999999, _radioAddressLabel.Text, false, e);
		}
		public int EditTask(string formTitle, XmlElement task, bool askNumberOfDevices) {
			_askNumberOfDevices = askNumberOfDevices;
			Text = formTitle;
			InitNumberOfDevices(askNumberOfDevices);
			LoadTaskInfo(task);
			StartPosition = FormStartPosition.CenterParent;
			if (ShowDialog() == DialogResult.OK) {
				SaveTaskInfo(task);
				return (int)_numberOfDevices.Value;
			}
			return 0;
		}
		protected void InitNumberOfDevices(bool askNumberOfDevices) {
			this._numberOfDevicesLabel.Visible = askNumberOfDevices;
			this._numberOfDevices.Visible = askNumberOfDevices;
			this._numberOfDevices.Value = 1;
		}
		protected virtual void LoadTaskInfo(XmlElement task) {
			_taskTitle.Text = task.GetAttribute("Caption");
			_radioAddress.Text = task.SelectSingleNode("Param/RadioAddr").InnerText;
			_compactReading.Checked = Convert.ToInt32(task.SelectSingleNode("Param/ReadingType").InnerText)!=0;
		}
		private void Read502TaskEditorForm_Closing(object sender, CancelEventArgs e) {
			if (!e.Cancel && DialogResult != DialogResult.Cancel) {
				_radioAddress_Validating(_radioAddress, e);
			}
		}
		private void Read502TaskEditorForm_Load(object sender, System.EventArgs e) {
			this._radioAddress.Focus();
			this._radioAddress.SelectAll();
		}
		protected virtual void SaveTaskInfo(XmlElement task) {
			task.SetAttribute("Caption", _taskTitle.Text);
			task.SelectSingleNode("Param/RadioAddr").InnerText = Convert.ToInt32(_radioAddress.Text).ToString("D8");
			task.SelectSingleNode("Param/ReadingType").InnerText = Convert.ToInt32(_compactReading.Checked).ToString();
		}
		private void UnsignedInteger_KeyPress(object sender, KeyPressEventArgs e) {
			KeyPressFilter.UnsignedInteger(e);
		}

		protected override void Dispose(bool disposing) {
			if (disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources=new ComponentResourceManager(typeof(Read502TaskEditorForm));
			this._numberOfDevices=new NumericUpDown();
			this._numberOfDevicesLabel=new Label();
			this._radioAddress=new TextBox();
			this._radioAddressLabel=new Label();
			this._taskTitle=new TextBox();
			this._taskTitleLabel=new Label();
			this._compactReading=new CheckBox();
			this._ok=new Button();
			this._cancel=new Button();
			this._numberOfDevices.BeginInit();
			this.SuspendLayout();
			//
			//_numberOfDevices
			//
			this._numberOfDevices.AccessibleDescription=null;
			this._numberOfDevices.AccessibleName=null;
			resources.ApplyResources(this._numberOfDevices, "_numberOfDevices");
			this._numberOfDevices.Font=null;
			this._numberOfDevices.Minimum=new decimal(new int[] {1, 0, 0, 0});
			this._numberOfDevices.Name="_numberOfDevices";
			this._numberOfDevices.Value=new decimal(new int[] {1, 0, 0, 0});
			this._numberOfDevices.KeyPress+=new KeyPressEventHandler(this.UnsignedInteger_KeyPress);
			//
			//_numberOfDevicesLabel
			//
			this._numberOfDevicesLabel.AccessibleDescription=null;
			this._numberOfDevicesLabel.AccessibleName=null;
			resources.ApplyResources(this._numberOfDevicesLabel, "_numberOfDevicesLabel");
			this._numberOfDevicesLabel.Font=null;
			this._numberOfDevicesLabel.Name="_numberOfDevicesLabel";
			//
			//_radioAddress
			//
			this._radioAddress.AccessibleDescription=null;
			this._radioAddress.AccessibleName=null;
			resources.ApplyResources(this._radioAddress, "_radioAddress");
			this._radioAddress.BackgroundImage=null;
			this._radioAddress.Font=null;
			this._radioAddress.Name="_radioAddress";
			this._radioAddress.KeyPress+=new KeyPressEventHandler(this.UnsignedInteger_KeyPress);
			this._radioAddress.Validating+=new CancelEventHandler(this._radioAddress_Validating);
			//
			//_radioAddressLabel
			//
			this._radioAddressLabel.AccessibleDescription=null;
			this._radioAddressLabel.AccessibleName=null;
			resources.ApplyResources(this._radioAddressLabel, "_radioAddressLabel");
			this._radioAddressLabel.Font=null;
			this._radioAddressLabel.Name="_radioAddressLabel";
			//
			//_taskTitle
			//
			this._taskTitle.AccessibleDescription=null;
			this._taskTitle.AccessibleName=null;
			resources.ApplyResources(this._taskTitle, "_taskTitle");
			this._taskTitle.BackgroundImage=null;
			this._taskTitle.Font=null;
			this._taskTitle.Name="_taskTitle";
			//
			//_taskTitleLabel
			//
			this._taskTitleLabel.AccessibleDescription=null;
			this._taskTitleLabel.AccessibleName=null;
			resources.ApplyResources(this._taskTitleLabel, "_taskTitleLabel");
			this._taskTitleLabel.Font=null;
			this._taskTitleLabel.Name="_taskTitleLabel";
			//
			//_compactReading
			//
			this._compactReading.AccessibleDescription=null;
			this._compactReading.AccessibleName=null;
			resources.ApplyResources(this._compactReading, "_compactReading");
			this._compactReading.BackgroundImage=null;
			this._compactReading.Font=null;
			this._compactReading.Name="_compactReading";
			//
			//_ok
			//
			this._ok.AccessibleDescription=null;
			this._ok.AccessibleName=null;
			resources.ApplyResources(this._ok, "_ok");
			this._ok.BackgroundImage=null;
			this._ok.DialogResult=DialogResult.OK;
			this._ok.Font=null;
			this._ok.Name="_ok";
			this._ok.UseVisualStyleBackColor=true;
			//
			//_cancel
			//
			this._cancel.AccessibleDescription=null;
			this._cancel.AccessibleName=null;
			resources.ApplyResources(this._cancel, "_cancel");
			this._cancel.BackgroundImage=null;
			this._cancel.DialogResult=DialogResult.Cancel;
			this._cancel.Font=null;
			this._cancel.CausesValidation=false;
			this._cancel.Name="_cancel";
			this._cancel.UseVisualStyleBackColor=true;
			//
			//Read502TaskEditorForm
			//
			this.AcceptButton=this._ok;
			this.AccessibleDescription=null;
			this.AccessibleName=null;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode=AutoScaleMode.Dpi;
			this.BackgroundImage=null;
			this.CancelButton=this._cancel;
			this.Controls.Add(this._cancel);
			this.Controls.Add(this._ok);
			this.Controls.Add(this._compactReading);
			this.Controls.Add(this._numberOfDevices);
			this.Controls.Add(this._numberOfDevicesLabel);
			this.Controls.Add(this._radioAddress);
			this.Controls.Add(this._radioAddressLabel);
			this.Controls.Add(this._taskTitle);
			this.Controls.Add(this._taskTitleLabel);
			this.Font=null;
			this.FormBorderStyle=FormBorderStyle.FixedDialog;
			this.Icon=null;
			this.MaximizeBox=false;
			this.MinimizeBox=false;
			this.Name="Read502TaskEditorForm";
			this.ShowInTaskbar=false;
			this.Load+=new EventHandler(this.Read502TaskEditorForm_Load);
			this.Closing+=new CancelEventHandler(this.Read502TaskEditorForm_Closing);
			this._numberOfDevices.EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
	
}
