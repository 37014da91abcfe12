/*
 * Provides a window for running the sync worker interactively and watching its diagnostic
 * messages. The checkable Service > Run item (F5) starts or stops the worker. Each message is
 * appended to a read-only rich text box, colored and weighted by its level. Messages can arrive
 * from other threads, so they are moved onto the UI thread before being written. Closing the form
 * stops and disposes the worker and detaches from diagnostics.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using Selmetra.Diagnostics;

namespace TELLERA.MobileApp.DataService
{
	public class TelleraServiceUi : Form
	{
		#region Private Fields

		private IContainer components;

		private MenuStrip _menuStrip;

		private ToolStripMenuItem _menuFile;

		private ToolStripMenuItem _menuFile_Exit;

		private ToolStripMenuItem _menuRun;

		private ToolStripMenuItem _menuRun_Run;

		private StatusStrip _statusStrip;

		private ToolStripStatusLabel _statusStrip_Label_State;

		private RichTextBox _richTextBox_Console;

		private ToolStripMenuItem _menuConsole;

		private ToolStripMenuItem _menuConsole_Clear;

		#endregion Private Fields

		#region Private Properties

		private MiddlewareSyncWorker AppService { get; set; }

		#endregion Private Properties

		#region Constructors and Destructors

		public TelleraServiceUi()
		{
			InitializeComponent();

			// The worker is only constructed here; it starts when the Run item becomes checked.
			AppService = new MiddlewareSyncWorker();
		}

		#endregion Constructors and Destructors

		#region Event Handlers

		private void OnForm_Load(object sender, EventArgs eventArgs)
		{
			// Subscribing before Start means any message raised during Start already reaches the
			// console.
			SelmetraDiagnostics.MessageAvailable += OnSelmetraDiagnosticsMessageAvailable;

			SelmetraDiagnostics.Start();

			_statusStrip_Label_State.Text = @"Service Version: " + Application.ProductVersion;
		}

		private void OnForm_FormClosing(object sender, FormClosingEventArgs eventArgs)
		{
			// This runs whether or not Run was ever checked, so it may stop a worker that was
			// never initialized.
			AppService.Stop();

			AppService.Dispose();

			SelmetraDiagnostics.MessageAvailable -= OnSelmetraDiagnosticsMessageAvailable;

			SelmetraDiagnostics.Stop();
		}

		private void OnMenuFile_Exit(object sender, EventArgs eventArgs)
		{
			Close();
		}

		private void OnMenuRun_Run(object sender, EventArgs eventArgs)
		{
			// CheckOnClick flips Checked before Click fires, so a checked item means the user has
			// just switched the service on.
			if (_menuRun_Run.Checked)
			{
				AppService.Initialize();

				return;
			}

			AppService.Stop();
		}

		private void OnSelmetraDiagnosticsMessageAvailable(object sender, DiagnosticEventArgs eventArgs)
		{
			EnqueueMessage(eventArgs);
		}

		private void EnqueueMessage(DiagnosticEventArgs eventArgs)
		{
			if (InvokeRequired)
			{
				// Queues this same method on the UI thread and returns at once; the raising thread
				// does not wait for the text to be written.
				BeginInvoke(new Action<DiagnosticEventArgs>(EnqueueMessage), new object[] { eventArgs });

				return;
			}

			var lineLength = _richTextBox_Console.Lines.Length;

			// Once the box holds more than 1000 lines it is wiped completely, so memory use stays
			// bounded.
			if (lineLength > 1000)
			{
				_richTextBox_Console.Clear();
			}

			// This offset marks where the new message will begin, captured before the append so
			// the selection covers only the message and not its newline.
			var textLength = _richTextBox_Console.TextLength;

			// Every level other than Error and Warning stays gray and regular.
			var color = Color.Gray;

			var fontStyle = FontStyle.Regular;

			switch (eventArgs.Level)
			{
				case EventLogEntryType.Error:
					color = Color.Red;

					fontStyle = FontStyle.Bold;

					break;

				case EventLogEntryType.Warning:
					color = Color.DarkOrange;

					fontStyle = FontStyle.Bold;

					break;
			}

			_richTextBox_Console.AppendText(eventArgs.Message + "\n");

			_richTextBox_Console.Select(textLength, eventArgs.Message.Length);

			_richTextBox_Console.SelectionColor = color;

			_richTextBox_Console.SelectionFont = new Font(_richTextBox_Console.Font, fontStyle);

			// Collapses the selection so the new message is not left highlighted.
			_richTextBox_Console.SelectionLength = 0;
		}

		private void OnMenuConsole_Clear(object sender, EventArgs eventArgs)
		{
			_richTextBox_Console.Clear();
		}

		#endregion Event Handlers

		#region Overridden Methods

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#endregion Overridden Methods

		#region Designer Methods

		private void InitializeComponent()
		{
			var resources = new ComponentResourceManager(typeof(TelleraServiceUi));
			_menuStrip = new MenuStrip();
			_menuFile = new ToolStripMenuItem();
			_menuFile_Exit = new ToolStripMenuItem();
			_menuRun = new ToolStripMenuItem();
			_menuRun_Run = new ToolStripMenuItem();
			_menuConsole = new ToolStripMenuItem();
			_menuConsole_Clear = new ToolStripMenuItem();
			_statusStrip = new StatusStrip();
			_statusStrip_Label_State = new ToolStripStatusLabel();
			_richTextBox_Console = new RichTextBox();
			_menuStrip.SuspendLayout();
			_statusStrip.SuspendLayout();
			SuspendLayout();
			// 
			// _menuStrip
			// 
			_menuStrip.Items.AddRange(new ToolStripItem[] { _menuFile, _menuRun, _menuConsole });
			_menuStrip.Location = new Point(0, 0);
			_menuStrip.Name = "_menuStrip";
			_menuStrip.Size = new Size(665, 24);
			_menuStrip.TabIndex = 0;
			_menuStrip.Text = "_menuStrip";
			// 
			// _menuFile
			// 
			_menuFile.DropDownItems.AddRange(new ToolStripItem[] { _menuFile_Exit });
			_menuFile.Name = "_menuFile";
			_menuFile.Size = new Size(37, 20);
			_menuFile.Text = "File";
			// 
			// _menuFile_Exit
			// 
			_menuFile_Exit.Name = "_menuFile_Exit";
			_menuFile_Exit.ShortcutKeys = Keys.Alt | Keys.F4;
			_menuFile_Exit.Size = new Size(134, 22);
			_menuFile_Exit.Text = "Exit";
			_menuFile_Exit.Click += OnMenuFile_Exit;
			// 
			// _menuRun
			// 
			_menuRun.DropDownItems.AddRange(new ToolStripItem[] { _menuRun_Run });
			_menuRun.Name = "_menuRun";
			_menuRun.Size = new Size(57, 20);
			_menuRun.Text = "Service";
			// 
			// _menuRun_Run
			// 
			_menuRun_Run.CheckOnClick = true;
			_menuRun_Run.Name = "_menuRun_Run";
			_menuRun_Run.ShortcutKeys = Keys.F5;
			_menuRun_Run.Size = new Size(166, 22);
			_menuRun_Run.Text = "Run";
			_menuRun_Run.Click += OnMenuRun_Run;
			// 
			// _menuConsole
			// 
			_menuConsole.DropDownItems.AddRange(new ToolStripItem[] { _menuConsole_Clear });
			_menuConsole.Name = "_menuConsole";
			_menuConsole.Size = new Size(44, 20);
			_menuConsole.Text = "Console";
			// 
			// _menuConsole_Clear
			// 
			_menuConsole_Clear.Name = "_menuConsole_Clear";
			_menuConsole_Clear.Size = new Size(125, 22);
			_menuConsole_Clear.Text = "Clear";
			_menuConsole_Clear.Click += OnMenuConsole_Clear;
			// 
			// _statusStrip
			// 
			_statusStrip.Items.AddRange(new ToolStripItem[] { _statusStrip_Label_State });
			_statusStrip.Location = new Point(0, 339);
			_statusStrip.Name = "_statusStrip";
			_statusStrip.Size = new Size(665, 22);
			_statusStrip.TabIndex = 1;
			_statusStrip.Text = "_statusStrip";
			// 
			// _statusStrip_Label_State
			// 
			_statusStrip_Label_State.Name = "_statusStrip_Label_State";
			_statusStrip_Label_State.Size = new Size(51, 17);
			_statusStrip_Label_State.Text = @"Service Version: ";
			// 
			// _richTextBox_Console
			// 
			_richTextBox_Console.Dock = DockStyle.Fill;
			_richTextBox_Console.Location = new Point(0, 24);
			_richTextBox_Console.Name = "_richTextBox_Console";
			_richTextBox_Console.ReadOnly = true;
			_richTextBox_Console.ShowSelectionMargin = true;
			_richTextBox_Console.Size = new Size(665, 315);
			_richTextBox_Console.TabIndex = 2;
			_richTextBox_Console.Text = "";
			_richTextBox_Console.WordWrap = false;
			// 
			// TelleraServiceUi
			// 
			AutoScaleDimensions = new SizeF(6F, 13F);
			AutoScaleMode = AutoScaleMode.Font;
			ClientSize = new Size(665, 361);
			Controls.Add(_richTextBox_Console);
			Controls.Add(_statusStrip);
			Controls.Add(_menuStrip);
			Icon = (Icon)resources.GetObject("$this.Icon");
			MainMenuStrip = _menuStrip;
			Name = "TelleraServiceUi";
			Text = "Mobile App Data Service";
			FormClosing += OnForm_FormClosing;
			Load += OnForm_Load;
			_menuStrip.ResumeLayout(false);
			_menuStrip.PerformLayout();
			_statusStrip.ResumeLayout(false);
			_statusStrip.PerformLayout();
			ResumeLayout(false);
			PerformLayout();
		}

		#endregion Designer Methods
	}
}
