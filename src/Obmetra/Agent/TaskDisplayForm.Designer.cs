namespace Cynovan.Obmetra.Agent {
	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;

	public class TaskDisplayForm : Form {
		private System.ComponentModel.IContainer components = null;
		private WebBrowser _browser;
		
		public TaskDisplayForm() {
			InitializeComponent();
		}
		public void DisplayHtml(string html) {
			_browser.DocumentText = html; 
			StartPosition = FormStartPosition.CenterParent;
			ShowDialog();
		}
		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		private void InitializeComponent() {
			this._browser = new WebBrowser();
			this.SuspendLayout();
			//
			//_browser
			//
			this._browser.Dock = DockStyle.Fill;
			this._browser.Location = new Point(0, 0);
			this._browser.Name = "_browser";
			this._browser.Size = new Size(529, 539);
			this._browser.TabIndex = 0;
			//
			//TaskDisplayForm
			//
			this.AutoScaleDimensions = new SizeF(96F, 96F);
			this.AutoScaleMode=AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.ClientSize = new Size(529, 539);
			this.Controls.Add(this._browser);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MinimizeBox = false;
			this.Name = "TaskDisplayForm";
			this.Text = "BRADEZA F-Tool";
			this.ResumeLayout(false);
		}
	}
	
}
