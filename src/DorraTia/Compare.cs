/*
 * Shows a fixed-size progress window that runs the whole comparison from its Load event and
 * mirrors the messages raised by Utils.MessageSent. Load subscribes the handler, shows the form
 * and passes the saved command-line arguments to Utils.ValidateArguments, which does the work on
 * the UI thread and reports back through the same event. A failed result turns the label red and
 * enables Close, and a successful completion exits the application.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DorraTia.Enums;
using DorraTia.Utils;

namespace DorraTia
{
	public class Compare : Form
	{
		private string[] Args;

		private CompareType CompareType;

		private IContainer components = null;

		private ProgressBar pgbStatus;

		private Label lblStatus;

		private Button btnClose;

		public Compare(string[] args)
		{
			try
			{
				this.InitializeComponent();
				this.Args = args;
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.ToString());
			}
		}

		/// <summary>
		/// A completed message with a true result ends the application, and any false result shows
		/// its text in red and lets the user close. For example, SendCompletedMessage(false,
		/// "Invalid parameters") arrives here as completed=true, result=false.
		/// </summary>
		private void Utils_MessageSent(bool completed, bool changecompletedpercentage, int completedpercentage, bool result, string resultmessage)
		{
			bool flag = !completed;
			if (flag)
			{
				flag = changecompletedpercentage;
				if (flag)
				{
					this.pgbStatus.Value = completedpercentage;
				}
				flag = !result;
				if (flag)
				{
					this.lblStatus.ForeColor = Color.Red;
					this.btnClose.Enabled = true;
					this.lblStatus.Text = (resultmessage ?? "");
				}
				else
				{
					this.lblStatus.ForeColor = Color.Black;
					this.btnClose.Enabled = false;
					this.lblStatus.Text = (resultmessage ?? "");
				}
			}
			else
			{
				flag = !result;
				if (flag)
				{
					this.lblStatus.ForeColor = Color.Red;
					this.btnClose.Enabled = true;
					this.lblStatus.Text = (resultmessage ?? "");
				}
				else
				{
					this.ExitApplication();
				}
			}
		}

		public void StartCompare(string[] args)
		{
			Utils.Utils.ValidateArguments(args);
		}

		private void btnClose_Click(object sender, EventArgs e)
		{
			this.ExitApplication();
		}

		private void ExitApplication()
		{
			try
			{
				this.Close();
				System.Windows.Forms.Application.Exit();
			}
			catch (Exception)
			{
			}
		}

		private void Compare_Load(object sender, EventArgs e)
		{
			// Removing the handler before adding it keeps a single subscription if Load runs
			// again.
			Utils.Utils.MessageSent -= new SendMessage(this.Utils_MessageSent);
			Utils.Utils.MessageSent += new SendMessage(this.Utils_MessageSent);
			base.Show();
			this.StartCompare(this.Args);
		}

		protected override void Dispose(bool disposing)
		{
			bool flag = disposing && this.components != null;
			if (flag)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.pgbStatus = new ProgressBar();
			this.lblStatus = new Label();
			this.btnClose = new Button();
			base.SuspendLayout();
			this.pgbStatus.Location = new Point(12, 12);
			this.pgbStatus.Name = "pgbStatus";
			this.pgbStatus.Size = new Size(459, 23);
			this.pgbStatus.TabIndex = 0;
			this.lblStatus.AutoSize = true;
			this.lblStatus.Location = new Point(12, 38);
			this.lblStatus.Name = "lblStatus";
			this.lblStatus.Size = new Size(114, 13);
			this.lblStatus.TabIndex = 1;
			this.lblStatus.Text = "Start comparing files....";
			this.lblStatus.TextAlign = ContentAlignment.MiddleCenter;
			this.btnClose.Enabled = false;
			this.btnClose.Location = new Point(200, 65);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new Size(75, 23);
			this.btnClose.TabIndex = 2;
			this.btnClose.Text = "Close";
			this.btnClose.UseVisualStyleBackColor = true;
			this.btnClose.Click += new EventHandler(this.btnClose_Click);
			base.AutoScaleDimensions = new SizeF(6f, 13f);
			base.AutoScaleMode = AutoScaleMode.Font;
			base.ClientSize = new Size(483, 91);
			base.Controls.Add(this.btnClose);
			base.Controls.Add(this.lblStatus);
			base.Controls.Add(this.pgbStatus);
			base.FormBorderStyle = FormBorderStyle.FixedDialog;
			base.MaximizeBox = false;
			base.MinimizeBox = false;
			base.Name = "Compare";
			base.StartPosition = FormStartPosition.CenterScreen;
			this.Text = "DorraTia";
			base.Load += new EventHandler(this.Compare_Load);
			base.ResumeLayout(false);
			base.PerformLayout();
		}
	}
}
