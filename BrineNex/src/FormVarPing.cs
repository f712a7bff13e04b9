/*
 * Dialog that pings a host prefilled from a ping var, showing the var's alias as the header and
 * its name in the host box. Each Ping press clears the list and sends four synchronous pings with
 * a one-second timeout. It adds one line per try: the reply address and round-trip time, the
 * failure status, or the exception message. OK only closes.
 */
using System;
using System.Drawing;
using System.Net.NetworkInformation;
using System.Windows.Forms;

namespace BrineNex
{
	/// <summary>
	/// Pings the host in the text box, which starts with the ping var's NAME, four times and lists
	/// each reply's time or the failure.
	/// </summary>
	public class FormVarPing : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Label lbName;
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.MenuItem miOK;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox txtHost;
		private System.Windows.Forms.Button btPing;
		private System.Windows.Forms.ListBox lstReply;

		public FormVarPing()
		{
			InitializeComponent();
		}

		public FormVarPing(ucVarPing newVar)
		{
			InitializeComponent();

			lbName.Text = newVar.VarAlias;
			txtHost.Text = newVar.VarName;
		}

		/// <summary>
		/// Runs on the UI thread, so the form is blocked for up to about four seconds when no host
		/// answers.
		/// </summary>
		private void btPing_Click(object sender, System.EventArgs e)
		{
			// Text made only of spaces passes this check and is listed as failed in each try.
			if (txtHost.Text == "")
			{
				MessageBox.Show("Enter a host to ping.", "Ping");
				return;
			}

			Ping myPing = new Ping();
			lstReply.Items.Clear();
			for (int i = 0; i < 4; i++)
			{
				// A name that does not resolve throws; each try is listed as failed.
				try
				{
					PingReply myReply = myPing.Send(txtHost.Text, 1000);
					if (myReply.Status == IPStatus.Success)
						lstReply.Items.Add("Reply from " + myReply.Address + ": " + myReply.RoundtripTime + " ms");
					else
						lstReply.Items.Add("Failed: " + myReply.Status);
				}
				catch (Exception xErr)
				{
					// Send wraps failures such as an unresolved name in an outer exception, so the
					// inner message is preferred when present.
					lstReply.Items.Add("Failed: " + ((xErr.InnerException != null) ? xErr.InnerException.Message : xErr.Message));
				}
				// Repaints now so each line appears as its try ends, since the loop keeps the UI
				// thread busy until all four are done.
				lstReply.Refresh();
			}
		}

		private void miOK_Click(object sender, System.EventArgs e)
		{
			DialogResult = DialogResult.OK;
		}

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

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.lbName = new System.Windows.Forms.Label();
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.miOK = new System.Windows.Forms.MenuItem();
			this.label1 = new System.Windows.Forms.Label();
			this.txtHost = new System.Windows.Forms.TextBox();
			this.btPing = new System.Windows.Forms.Button();
			this.lstReply = new System.Windows.Forms.ListBox();
			this.SuspendLayout();
			// 
			// lbName
			// 
			this.lbName.BackColor = System.Drawing.Color.Navy;
			this.lbName.Dock = System.Windows.Forms.DockStyle.Top;
			this.lbName.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.lbName.ForeColor = System.Drawing.Color.White;
			this.lbName.Location = new System.Drawing.Point(0, 0);
			this.lbName.Name = "lbName";
			this.lbName.Size = new System.Drawing.Size(240, 15);
			this.lbName.Text = "Ping";
			this.lbName.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// mainMenu1
			// 
			this.mainMenu1.MenuItems.Add(this.miOK);
			// 
			// miOK
			// 
			this.miOK.Text = "[   &OK   ]";
			this.miOK.Click += new System.EventHandler(this.miOK_Click);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(3, 25);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(40, 20);
			this.label1.Text = "Host:";
			// 
			// txtHost
			// 
			this.txtHost.Location = new System.Drawing.Point(45, 23);
			this.txtHost.Name = "txtHost";
			this.txtHost.Size = new System.Drawing.Size(115, 21);
			this.txtHost.TabIndex = 1;
			// 
			// btPing
			// 
			this.btPing.Location = new System.Drawing.Point(166, 23);
			this.btPing.Name = "btPing";
			this.btPing.Size = new System.Drawing.Size(70, 22);
			this.btPing.TabIndex = 2;
			this.btPing.Text = "Ping";
			this.btPing.Click += new System.EventHandler(this.btPing_Click);
			// 
			// lstReply
			// 
			this.lstReply.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top
						| System.Windows.Forms.AnchorStyles.Bottom) 
						| System.Windows.Forms.AnchorStyles.Left) 
						| System.Windows.Forms.AnchorStyles.Right)));
			this.lstReply.Location = new System.Drawing.Point(3, 52);
			this.lstReply.Name = "lstReply";
			this.lstReply.Size = new System.Drawing.Size(234, 238);
			this.lstReply.TabIndex = 3;
			// 
			// FormVarPing
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(240, 294);
			this.ControlBox = false;
			this.Controls.Add(this.lstReply);
			this.Controls.Add(this.btPing);
			this.Controls.Add(this.txtHost);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.lbName);
			this.Location = new System.Drawing.Point(0, 0);
			this.Menu = this.mainMenu1;
			this.MinimizeBox = false;
			this.Name = "FormVarPing";
			this.Text = "FormVarPing";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.ResumeLayout(false);
		}
		#endregion
	}
}
