using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Cynovan.Obmetra.Properties;
using Cynovan.Utils;
using Color=System.Drawing.Color;

namespace Cynovan.Obmetra.Agent
{
	/// <summary>
	/// Shows the progress of the running tasks.
	/// </summary>
	public class TasksProgressForm : Form
	{
		private bool _abortRequested;
		private int _done;
		private int _error;
		private string _progressTextFormat;
		private int _total;
		private Button _abort;
		private ProgressBar _doneProgress;
		private PictureBox _errorProgress;
		private Label _pleaseWait;
		private Label _progress;
		private Label _receive;
		private Label _repeater;
		private Label _send;
		private Label _taskInProgress;
		private Label _text1;
		private Label _text2;
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Constructor.
		/// </summary>
		public TasksProgressForm()
		{
			InitializeComponent();
			_progressTextFormat = _progress.Text;
		}

		private void _abort_Click(object sender, EventArgs e)
		{
			_abortRequested = true;
		}

		/// <summary>
		/// Clear all the controls.
		/// </summary>
		public void Clear()
		{
			_text1.Text = string.Empty;
			_text2.Text = string.Empty;
			_done = 0;
			_error = 0;
			// A total of 100 is the neutral default until Total is set. Setting it to 0 would make
			// UpdateProgress divide by zero.
			_total = 100;
			_abortRequested = false;
			_send.BackColor     = Color.LightGray;
			_receive.BackColor  = Color.LightGray;
			_repeater.BackColor = Color.LightGray;
		}

		/// <summary>
		/// Turns on/off the SEND, RECEIVE and REPEATER indicators according to the radio hardware state.
		/// </summary>
		/// <param name="sender">The reader or writer.</param>
		/// <param name="e">The current state information.</param>
		internal void Modem636_RadioStateChanged(object sender, RadioStateChangedEventArgs e)
		{
			if ((e.RadioState & RadioState636.LedTx) == 0)
			{
				_send.BackColor = Color.LightGray;
				_send.ForeColor = Color.White;
			}
			else
			{
				_send.BackColor = Color.Orange;
				_send.ForeColor = Color.Black;
			}
			// Refresh forces an immediate repaint because this runs during long work that does not
			// pump messages.
			_send.Refresh();

			if ((e.RadioState & RadioState636.LedRx) == 0)
			{
				_receive.BackColor = Color.LightGray;
				_receive.ForeColor = Color.White;
			}
			else
			{
				_receive.BackColor = Color.Orange;
				_receive.ForeColor = Color.Black;
			}
			_receive.Refresh();

			if ((e.RadioState & RadioState636.Repeater) == 0)
			{
				_repeater.BackColor = Color.LightGray;
				_repeater.ForeColor = Color.White;
			}
			else
			{
				_repeater.BackColor = Color.Orange;
				_repeater.ForeColor = Color.Black;
			}
			_repeater.Refresh();
		}

		/// <summary>
		/// Show the form, center it and refresh.
		/// </summary>
		/// <param name="owner">The form that owns this progress form.</param>
		/// <remarks>
		/// It looks better if the owner form does not gray out until the progress form is shown.
		/// </remarks>
		public new void Show(IWin32Window owner)
		{
			base.Show(owner);
			CenterToParent();
			this.Refresh();
			// DoEvents lets the form paint before the caller starts blocking work.
			Application.DoEvents();
		}

		/// <summary>
		/// Update the progress controls.
		/// </summary>
		protected virtual void UpdateProgress()
		{
			_doneProgress.Minimum = 0;
			_doneProgress.Maximum = _total;
			_doneProgress.Value   = _done;

			// The red error bar is scaled to the progress bar's inner width, which is 4 pixels
			// less for the border. For example, a width of 204 with a total of 100 and 10 errors
			// gives 20 pixels. With no tasks there is no error bar.
			_errorProgress.Width = _total == 0 ? 0 : Convert.ToInt32(
				(float) (_doneProgress.Width - 4) / _total * _error
				);
			_errorProgress.Refresh();

			// The format string is the designer text captured in the constructor. Placeholders
			// {0}, {1} and {2} are the error, done and total counts.
			_progress.Text = string.Format(_progressTextFormat, _error, _done, _total);
			_progress.Refresh();
		}

		/// <summary>
		/// True if the user has pressed ABORT.
		/// </summary>
		public bool AbortRequested
		{
			get
			{
				// Use abort as the main thread processing.
				Application.DoEvents();
				return _abortRequested;
			}
			set
			{
				_abortRequested = value;
			}
		}

		/// <summary>
		/// The number of progress successes.
		/// </summary>
		public int Done
		{
			get
			{
				return _done;
			}
			set
			{
				_done = value;
				// These setters keep error <= done <= total. Raising one count drags the others
				// along rather than throwing from ProgressBar.Value.
				_error = Math.Min(_error, _done);
				_total = Math.Max(_total, _done);
				UpdateProgress();
			}
		}
		
		/// <summary>
		/// The number of progress failures.
		/// </summary>
		public int Error
		{
			get
			{
				return _error;
			}
			set
			{
				_error = value;
				_done = Math.Max(_done, _error);
				_total = Math.Max(_total, _error);
				UpdateProgress();
			}
		}

		/// <summary>
		/// The First text message.
		/// </summary>
		public string Text1
		{
			get
			{
				return _text1.Text;
			}
			set
			{
				_text1.Text = value;
				_text1.Refresh();
			}
		}

		/// <summary>
		/// The second text message.
		/// </summary>
		public string Text2
		{
			get
			{
				return _text2.Text;
			}
			set
			{
				_text2.Text = value;
				_text2.Refresh();
			}
		}

		/// <summary>
		/// The total number of progress steps.
		/// </summary>
		public int Total
		{
			get
			{
				return _total;
			}
			set
			{
				_total = value;
				// Lowering the total clamps done and error so that ProgressBar.Value stays within
				// Maximum.
				_done  = Math.Min(_done, _total);
				_error = Math.Min(_error, _total);
				UpdateProgress();
			}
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TasksProgressForm));
			this._taskInProgress = new System.Windows.Forms.Label();
			this._doneProgress = new System.Windows.Forms.ProgressBar();
			this._errorProgress = new System.Windows.Forms.PictureBox();
			this._abort = new System.Windows.Forms.Button();
			this._text1 = new System.Windows.Forms.Label();
			this._text2 = new System.Windows.Forms.Label();
			this._pleaseWait = new System.Windows.Forms.Label();
			this._progress = new System.Windows.Forms.Label();
			this._send = new System.Windows.Forms.Label();
			this._receive = new System.Windows.Forms.Label();
			this._repeater = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this._errorProgress)).BeginInit();
			this.SuspendLayout();
			// 
			// _taskInProgress
			// 
			this._taskInProgress.AccessibleDescription = null;
			this._taskInProgress.AccessibleName = null;
			resources.ApplyResources(this._taskInProgress, "_taskInProgress");
			this._taskInProgress.Font = null;
			this._taskInProgress.Name = "_taskInProgress";
			// 
			// _doneProgress
			// 
			this._doneProgress.AccessibleDescription = null;
			this._doneProgress.AccessibleName = null;
			resources.ApplyResources(this._doneProgress, "_doneProgress");
			this._doneProgress.BackgroundImage = null;
			this._doneProgress.Font = null;
			this._doneProgress.Name = "_doneProgress";
			// 
			// _errorProgress
			// 
			this._errorProgress.AccessibleDescription = null;
			this._errorProgress.AccessibleName = null;
			resources.ApplyResources(this._errorProgress, "_errorProgress");
			this._errorProgress.BackColor = System.Drawing.Color.Red;
			this._errorProgress.BackgroundImage = null;
			this._errorProgress.Font = null;
			this._errorProgress.ImageLocation = null;
			this._errorProgress.Name = "_errorProgress";
			this._errorProgress.TabStop = false;
			// 
			// _abort
			// 
			this._abort.AccessibleDescription = null;
			this._abort.AccessibleName = null;
			resources.ApplyResources(this._abort, "_abort");
			this._abort.BackgroundImage = null;
			this._abort.Font = null;
			this._abort.Name = "_abort";
			this._abort.Click += new System.EventHandler(this._abort_Click);
			// 
			// _text1
			// 
			this._text1.AccessibleDescription = null;
			this._text1.AccessibleName = null;
			resources.ApplyResources(this._text1, "_text1");
			this._text1.Name = "_text1";
			// 
			// _text2
			// 
			this._text2.AccessibleDescription = null;
			this._text2.AccessibleName = null;
			resources.ApplyResources(this._text2, "_text2");
			this._text2.Name = "_text2";
			// 
			// _pleaseWait
			// 
			this._pleaseWait.AccessibleDescription = null;
			this._pleaseWait.AccessibleName = null;
			resources.ApplyResources(this._pleaseWait, "_pleaseWait");
			this._pleaseWait.Font = null;
			this._pleaseWait.Name = "_pleaseWait";
			// 
			// _progress
			// 
			this._progress.AccessibleDescription = null;
			this._progress.AccessibleName = null;
			resources.ApplyResources(this._progress, "_progress");
			this._progress.Font = null;
			this._progress.Name = "_progress";
			// 
			// _send
			// 
			this._send.AccessibleDescription = null;
			this._send.AccessibleName = null;
			resources.ApplyResources(this._send, "_send");
			this._send.BackColor = System.Drawing.Color.LightGray;
			this._send.ForeColor = System.Drawing.Color.White;
			this._send.Name = "_send";
			// 
			// _receive
			// 
			this._receive.AccessibleDescription = null;
			this._receive.AccessibleName = null;
			resources.ApplyResources(this._receive, "_receive");
			this._receive.BackColor = System.Drawing.Color.LightGray;
			this._receive.ForeColor = System.Drawing.Color.White;
			this._receive.Name = "_receive";
			// 
			// _repeater
			// 
			this._repeater.AccessibleDescription = null;
			this._repeater.AccessibleName = null;
			resources.ApplyResources(this._repeater, "_repeater");
			this._repeater.BackColor = System.Drawing.Color.LightGray;
			this._repeater.ForeColor = System.Drawing.Color.White;
			this._repeater.Name = "_repeater";
			// 
			// TasksProgressForm
			// 
			this.AccessibleDescription = null;
			this.AccessibleName = null;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.BackgroundImage = null;
			this.ControlBox = false;
			this.Controls.Add(this._repeater);
			this.Controls.Add(this._receive);
			this.Controls.Add(this._send);
			this.Controls.Add(this._progress);
			this.Controls.Add(this._pleaseWait);
			this.Controls.Add(this._text2);
			this.Controls.Add(this._text1);
			this.Controls.Add(this._abort);
			this.Controls.Add(this._errorProgress);
			this.Controls.Add(this._taskInProgress);
			this.Controls.Add(this._doneProgress);
			this.Font = null;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = null;
			this.Name = "TasksProgressForm";
			((System.ComponentModel.ISupportInitialize)(this._errorProgress)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		#endregion
	}
}
