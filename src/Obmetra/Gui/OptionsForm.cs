/*
 * Modal options dialog for the device clock and three AES-128 keys, kept in Settings under path
 * keys. Load copies stored values into the controls, Closing validates the key boxes unless the
 * dialog was cancelled, and Closed writes the values back and saves. The AES tab is taken out in
 * the constructor, yet its boxes are still loaded and saved. A timer shows the current standard
 * time every five seconds.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Cynovan.Utils;
using Cynovan.Utils.Gui;

namespace Cynovan.Obmetra.Gui
{
	/// <summary>
	/// Options form
	/// </summary>
	public class OptionsForm : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.CheckBox _updateDeviceClock;
		private System.Windows.Forms.Label _standardTimeLabel;
		private System.Windows.Forms.TextBox _standardTime;
		private System.Windows.Forms.Timer _timer;
		private System.Windows.Forms.Label _standardTimeRemark;
		private System.Windows.Forms.LinkLabel _adjustDeviceClockLabel;
		private System.Windows.Forms.CheckBox _adjustDeviceClock;
		private System.Windows.Forms.TabControl _tabControl;
		private System.Windows.Forms.TabPage _clockTab;
		private System.Windows.Forms.TabPage _aesTab;
		private System.Windows.Forms.TextBox _aesKey1;
		private System.Windows.Forms.Label _aesKeyLabel;
		private System.Windows.Forms.TextBox _aesKey3;
		private System.Windows.Forms.TextBox _aesKey2;
		private System.Windows.Forms.Button _cancel;
		private System.Windows.Forms.Label _aesKey1Label;
		private System.Windows.Forms.Label _aesKey3Label;
		private System.Windows.Forms.Label _aesKey2Label;
		private System.Windows.Forms.ContextMenu _textBoxMenu;
		private System.Windows.Forms.MenuItem _cutMenuItem;
		private System.Windows.Forms.MenuItem _copyMenuItem;
		private System.Windows.Forms.MenuItem _pasteMenuItem;
		private System.Windows.Forms.MenuItem _clearMenuItem;
		private System.Windows.Forms.MenuItem _selectAllMenuItem;
		private System.Windows.Forms.Button _ButtonOk;
		
		/// <summary>
		/// Slot 0 is null so that indexes match the stored Item numbers 1 to 3; every loop starts
		/// at 1.
		/// </summary>
		private TextBox[] _aesKey;

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OptionsForm));
			this.mainMenu1 = new System.Windows.Forms.MainMenu(this.components);
			this._updateDeviceClock = new System.Windows.Forms.CheckBox();
			this._standardTimeLabel = new System.Windows.Forms.Label();
			this._standardTime = new System.Windows.Forms.TextBox();
			this._timer = new System.Windows.Forms.Timer(this.components);
			this._standardTimeRemark = new System.Windows.Forms.Label();
			this._adjustDeviceClockLabel = new System.Windows.Forms.LinkLabel();
			this._adjustDeviceClock = new System.Windows.Forms.CheckBox();
			this._tabControl = new System.Windows.Forms.TabControl();
			this._clockTab = new System.Windows.Forms.TabPage();
			this._aesTab = new System.Windows.Forms.TabPage();
			this._aesKey3Label = new System.Windows.Forms.Label();
			this._aesKey2Label = new System.Windows.Forms.Label();
			this._aesKey1Label = new System.Windows.Forms.Label();
			this._aesKey3 = new System.Windows.Forms.TextBox();
			this._textBoxMenu = new System.Windows.Forms.ContextMenu();
			this._cutMenuItem = new System.Windows.Forms.MenuItem();
			this._copyMenuItem = new System.Windows.Forms.MenuItem();
			this._pasteMenuItem = new System.Windows.Forms.MenuItem();
			this._clearMenuItem = new System.Windows.Forms.MenuItem();
			this._selectAllMenuItem = new System.Windows.Forms.MenuItem();
			this._aesKey2 = new System.Windows.Forms.TextBox();
			this._aesKey1 = new System.Windows.Forms.TextBox();
			this._aesKeyLabel = new System.Windows.Forms.Label();
			this._cancel = new System.Windows.Forms.Button();
			this._ButtonOk = new System.Windows.Forms.Button();
			this._tabControl.SuspendLayout();
			this._clockTab.SuspendLayout();
			this._aesTab.SuspendLayout();
			this.SuspendLayout();
			// 
			// _updateDeviceClock
			// 
			resources.ApplyResources(this._updateDeviceClock, "_updateDeviceClock");
			this._updateDeviceClock.Name = "_updateDeviceClock";

			// 
			// _standardTimeLabel
			// 
			resources.ApplyResources(this._standardTimeLabel, "_standardTimeLabel");
			this._standardTimeLabel.Name = "_standardTimeLabel";

			// 
			// _standardTime
			// 
			resources.ApplyResources(this._standardTime, "_standardTime");
			this._standardTime.Name = "_standardTime";
			this._standardTime.ReadOnly = true;
			// 
			// _timer
			// 
			this._timer.Enabled = true;
			this._timer.Interval = 5000;
			this._timer.Tick += new System.EventHandler(this._timer_Tick);
			// 
			// _standardTimeRemark
			// 
			resources.ApplyResources(this._standardTimeRemark, "_standardTimeRemark");
			this._standardTimeRemark.Name = "_standardTimeRemark";

			// 
			// _adjustDeviceClockLabel
			// 
			resources.ApplyResources(this._adjustDeviceClockLabel, "_adjustDeviceClockLabel");
			this._adjustDeviceClockLabel.ForeColor = System.Drawing.SystemColors.ControlText;
			this._adjustDeviceClockLabel.Name = "_adjustDeviceClockLabel";
			this._adjustDeviceClockLabel.TabStop = true;
			this._adjustDeviceClockLabel.Click += new System.EventHandler(this._adjustDeviceClockLabel_Click);
			// 
			// _adjustDeviceClock
			// 
			resources.ApplyResources(this._adjustDeviceClock, "_adjustDeviceClock");
			this._adjustDeviceClock.Name = "_adjustDeviceClock";

			// 
			// _tabControl
			// 
			this._tabControl.Controls.Add(this._clockTab);
			this._tabControl.Controls.Add(this._aesTab);
			resources.ApplyResources(this._tabControl, "_tabControl");
			this._tabControl.Name = "_tabControl";
			this._tabControl.SelectedIndex = 0;
			// 
			// _clockTab
			// 
			this._clockTab.Controls.Add(this._adjustDeviceClockLabel);
			this._clockTab.Controls.Add(this._updateDeviceClock);
			this._clockTab.Controls.Add(this._standardTimeLabel);
			this._clockTab.Controls.Add(this._standardTime);
			this._clockTab.Controls.Add(this._adjustDeviceClock);
			this._clockTab.Controls.Add(this._standardTimeRemark);
			resources.ApplyResources(this._clockTab, "_clockTab");
			this._clockTab.Name = "_clockTab";
			this._clockTab.UseVisualStyleBackColor = true;
			// 
			// _aesTab
			// 
			this._aesTab.Controls.Add(this._aesKey3Label);
			this._aesTab.Controls.Add(this._aesKey2Label);
			this._aesTab.Controls.Add(this._aesKey1Label);
			this._aesTab.Controls.Add(this._aesKey3);
			this._aesTab.Controls.Add(this._aesKey2);
			this._aesTab.Controls.Add(this._aesKey1);
			this._aesTab.Controls.Add(this._aesKeyLabel);
			resources.ApplyResources(this._aesTab, "_aesTab");
			this._aesTab.Name = "_aesTab";
			this._aesTab.UseVisualStyleBackColor = true;
			// 
			// _aesKey3Label
			// 
			resources.ApplyResources(this._aesKey3Label, "_aesKey3Label");
			this._aesKey3Label.Name = "_aesKey3Label";

			// 
			// _aesKey2Label
			// 
			resources.ApplyResources(this._aesKey2Label, "_aesKey2Label");
			this._aesKey2Label.Name = "_aesKey2Label";

			// 
			// _aesKey1Label
			// 
			resources.ApplyResources(this._aesKey1Label, "_aesKey1Label");
			this._aesKey1Label.Name = "_aesKey1Label";

			// 
			// _aesKey3
			// 
			this._aesKey3.ContextMenu = this._textBoxMenu;
			resources.ApplyResources(this._aesKey3, "_aesKey3");
			this._aesKey3.Name = "_aesKey3";
			this._aesKey3.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.HexaByteArray_KeyPress);
			this._aesKey3.Validating += new System.ComponentModel.CancelEventHandler(this._aesKey_Validating);
			// 
			// _textBoxMenu
			// 
			this._textBoxMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						 this._cutMenuItem,
																						 this._copyMenuItem,
																						 this._pasteMenuItem,
																						 this._clearMenuItem,
																						 this._selectAllMenuItem});
			this._textBoxMenu.Popup += new System.EventHandler(this._textBoxMenu_Popup);
			// 
			// _cutMenuItem
			// 
			this._cutMenuItem.Index = 0;
			resources.ApplyResources(this._cutMenuItem, "_cutMenuItem");
			this._cutMenuItem.Click += new System.EventHandler(this._cutMenuItem_Click);
			// 
			// _copyMenuItem
			// 
			this._copyMenuItem.Index = 1;
			resources.ApplyResources(this._copyMenuItem, "_copyMenuItem");
			this._copyMenuItem.Click += new System.EventHandler(this._copyMenuItem_Click);
			// 
			// _pasteMenuItem
			// 
			this._pasteMenuItem.Index = 2;
			resources.ApplyResources(this._pasteMenuItem, "_pasteMenuItem");
			this._pasteMenuItem.Click += new System.EventHandler(this._pasteMenuItem_Click);
			// 
			// _clearMenuItem
			// 
			this._clearMenuItem.Index = 3;
			resources.ApplyResources(this._clearMenuItem, "_clearMenuItem");
			this._clearMenuItem.Click += new System.EventHandler(this._clearMenuItem_Click);
			// 
			// _selectAllMenuItem
			// 
			this._selectAllMenuItem.Index = 4;
			resources.ApplyResources(this._selectAllMenuItem, "_selectAllMenuItem");
			this._selectAllMenuItem.Click += new System.EventHandler(this._selectAllMenuItem_Click);
			// 
			// _aesKey2
			// 
			this._aesKey2.ContextMenu = this._textBoxMenu;
			resources.ApplyResources(this._aesKey2, "_aesKey2");
			this._aesKey2.Name = "_aesKey2";
			this._aesKey2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.HexaByteArray_KeyPress);
			this._aesKey2.Validating += new System.ComponentModel.CancelEventHandler(this._aesKey_Validating);
			// 
			// _aesKey1
			// 
			this._aesKey1.ContextMenu = this._textBoxMenu;
			resources.ApplyResources(this._aesKey1, "_aesKey1");
			this._aesKey1.Name = "_aesKey1";
			this._aesKey1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.HexaByteArray_KeyPress);
			this._aesKey1.Validating += new System.ComponentModel.CancelEventHandler(this._aesKey_Validating);
			// 
			// _aesKeyLabel
			// 
			resources.ApplyResources(this._aesKeyLabel, "_aesKeyLabel");
			this._aesKeyLabel.Name = "_aesKeyLabel";

			// 
			// _cancel
			// 
			this._cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			resources.ApplyResources(this._cancel, "_cancel");
			this._cancel.Name = "_cancel";
			// 
			// _ButtonOk
			// 
			this._ButtonOk.DialogResult = System.Windows.Forms.DialogResult.OK;
			resources.ApplyResources(this._ButtonOk, "_ButtonOk");
			this._ButtonOk.Name = "_ButtonOk";
			this._ButtonOk.UseVisualStyleBackColor = true;
			// 
			// OptionsForm
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.Controls.Add(this._ButtonOk);
			this.Controls.Add(this._tabControl);
			this.Controls.Add(this._cancel);
			this.Menu = this.mainMenu1;
			this.MinimizeBox = false;
			this.Name = "OptionsForm";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.OptionsForm_Closing);
			this.Closed += new System.EventHandler(this.OptionsForm_Closed);
			this.Load += new System.EventHandler(this.OptionsForm_Load);
			this._tabControl.ResumeLayout(false);
			this._clockTab.ResumeLayout(false);
			this._clockTab.PerformLayout();
			this._aesTab.ResumeLayout(false);
			this._aesTab.PerformLayout();
			this.ResumeLayout(false);
		}

		public OptionsForm()
		{
			InitializeComponent();

			_aesKey = new TextBox[] { null, _aesKey1, _aesKey2, _aesKey3 };

			// Do not display anything else until specifications are completed
			if (_tabControl.TabPages.Contains(_aesTab)) {
				_tabControl.TabPages.RemoveAt(_tabControl.TabPages.IndexOf(_aesTab));
			}
		}


		private void HexaByteArray_KeyPress(object sender, KeyPressEventArgs e)
		{
			KeyPressFilter.HexaByteArray(e);
		}


		private void _timer_Tick(object sender, System.EventArgs e)
		{
			// The "g" format shows the date and short time without seconds.
			_standardTime.Text = ExtraDateTime.StandardTimeNow.ToString("g");
		}


		private void _adjustDeviceClockLabel_Click(object sender, EventArgs e)
		{
			// Makes the label work as a clickable caption: a click toggles the box and moves focus
			// to it.
			_adjustDeviceClock.Checked = !_adjustDeviceClock.Checked;
			_adjustDeviceClock.Focus();
		}


		private void _aesKey_Validating(object sender, CancelEventArgs e)
		{
			// Validation is skipped while focus is on Cancel, so leaving a bad key to cancel
			// raises no warning and does not block.
			if (_cancel.Focused) {
				return;
			}

			Utils.Gui.Validate.WarnIfInvalidAes128Key(sender as TextBox, true, e);
		}

		#region Form events

		/// <summary>
		/// It ends by calling the tick handler once, so the time shows at once instead of after the
		/// first five-second tick.
		/// </summary>
		private void OptionsForm_Load(object sender, System.EventArgs e)
		{
			// conservation des préférences
			_updateDeviceClock.Checked			= Settings.GetBool("/Settings/UpdateDeviceClock");
			_adjustDeviceClock.Checked			= Settings.GetBool("/Settings/AdjustDeviceClockByDefault");

			// Affichage AES Keys
			for (int i=1; i<_aesKey.Length; ++i) {
				byte[] key;
				// For i = 2 the path is /Settings/AesKeys/AesKey[@Item='2']. Stored text is
				// trimmed and upper-cased before parsing. A parsed key is shown with spaces, e.g.
				// bytes 0x0A, 0xFF as "0A FF"; otherwise the box is left empty.
				if (ByteArray.TryParse(Settings.GetString("/Settings/AesKeys/AesKey[@Item='" + i + "']").Trim().ToUpper(), out key, 16, 16)) {
					_aesKey[i].Text		= BitConverter.ToString(key).Replace('-', ' ');
				} else {
					_aesKey[i].Text		= string.Empty;
				}
			}

			// Affichage de l'heure
			_timer_Tick(_timer, e);
		}


		private void OptionsForm_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Cancel skips validation, and an e.Cancel already set by another handler is kept as
			// it is.
			if (DialogResult == DialogResult.Cancel) {
				return;
			}

			if (e.Cancel) {
				return;
			}

			for (int i=1; i<_aesKey.Length; ++i) {
				// Each key box gets the same check as on losing focus; the first one that sets
				// e.Cancel stops the loop and keeps the dialog open.
				_aesKey_Validating(_aesKey[i], e);
				if (e.Cancel) {
					return;
				}
			}
		}

		private void OptionsForm_Closed(object sender, System.EventArgs e)
		{
			// The timer is stopped first, on both OK and Cancel, so no tick runs after the form
			// closes.
			_timer.Enabled		= false;

			if (DialogResult == DialogResult.Cancel) {
				return;
			}

			// Mémorisation des préférences
			Settings.SetBool("/Settings/UpdateDeviceClock", _updateDeviceClock.Checked);
			Settings.SetBool("/Settings/AdjustDeviceClockByDefault", _adjustDeviceClock.Checked);
			// PreventDuplicates is written as false on every confirmed close.
			Settings.SetBool("/Settings/PreventDuplicates", false);

			// Mémorisation AES keys
			for (int i=1; i<_aesKey.Length; ++i) {
				byte[] key;
				// A parsable key is stored in the same spaced form and a blank box clears the
				// entry; any other text leaves the stored key unchanged.
				if (ByteArray.TryParse(_aesKey[i].Text, out key, 16, 16)) {
					Settings.SetString("/Settings/AesKeys/AesKey[@Item='" + i + "']", BitConverter.ToString(key).Replace('-', ' '));
				} else if (_aesKey[i].Text.Trim().Length == 0) {
					Settings.SetString("/Settings/AesKeys/AesKey[@Item='" + i + "']", string.Empty);
				}
			}

			Settings.Save();
		}

		#endregion


		#region Context menu for textboxes

		private void _cutMenuItem_Click(object sender, System.EventArgs e)
		{
			TextBoxContextMenu.Cut(sender as MenuItem);
		}

		private void _copyMenuItem_Click(object sender, System.EventArgs e)
		{
			TextBoxContextMenu.Copy(sender as MenuItem);
		}

		private void _pasteMenuItem_Click(object sender, System.EventArgs e)
		{
			TextBoxContextMenu.Paste(sender as MenuItem);
		}

		private void _clearMenuItem_Click(object sender, System.EventArgs e)
		{
			TextBoxContextMenu.Clear(sender as MenuItem);
		}

		private void _selectAllMenuItem_Click(object sender, System.EventArgs e)
		{
			TextBoxContextMenu.SelectAll(sender as MenuItem);
		}

		private void _textBoxMenu_Popup(object sender, System.EventArgs e)
		{
			// Each time the menu opens on a key box, the menu and all five of its items are passed
			// to TextBoxContextMenu.
			TextBoxContextMenu.Popup(
				sender as ContextMenu,
				_cutMenuItem, _copyMenuItem, _pasteMenuItem, _clearMenuItem, _selectAllMenuItem
			);
		}

		#endregion
	}
}
