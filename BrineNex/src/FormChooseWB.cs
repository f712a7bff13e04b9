using System;
using System.Drawing;
using System.Windows.Forms;

namespace BrineNex
{
	/// <summary>
	/// First dialog of the link: WiFi (UDP) returns Yes, Bluetooth (a serial COM port) returns No
	/// and CANCEL returns Cancel.
	/// </summary>
	public class FormChooseWB : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Label lbName;
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.MenuItem miCancel;
		private System.Windows.Forms.Button btWiFi;
		private System.Windows.Forms.Button btBluetooth;

		/// <summary>
		/// The two buttons need no click handlers. Each carries a DialogResult that closes the
		/// modal dialog with Yes or No.
		/// </summary>
		public FormChooseWB()
		{
			InitializeComponent();
		}

		/// <summary>
		/// ControlBox is off, so apart from the two buttons this menu item is the only way to close
		/// the dialog.
		/// </summary>
		private void miCancel_Click(object sender, System.EventArgs e)
		{
			DialogResult = DialogResult.Cancel;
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
			this.miCancel = new System.Windows.Forms.MenuItem();
			this.btWiFi = new System.Windows.Forms.Button();
			this.btBluetooth = new System.Windows.Forms.Button();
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
			this.lbName.Text = "Connection";
			this.lbName.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// mainMenu1
			// 
			this.mainMenu1.MenuItems.Add(this.miCancel);
			// 
			// miCancel
			// 
			this.miCancel.Text = "[ &CANCEL ]";
			this.miCancel.Click += new System.EventHandler(this.miCancel_Click);
			// 
			// btWiFi
			// 
			this.btWiFi.DialogResult = System.Windows.Forms.DialogResult.Yes;
			this.btWiFi.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Bold);
			this.btWiFi.Location = new System.Drawing.Point(30, 50);
			this.btWiFi.Name = "btWiFi";
			this.btWiFi.Size = new System.Drawing.Size(180, 80);
			this.btWiFi.TabIndex = 0;
			this.btWiFi.Text = "WiFi (UDP)";
			// 
			// btBluetooth
			// 
			this.btBluetooth.DialogResult = System.Windows.Forms.DialogResult.No;
			this.btBluetooth.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Bold);
			this.btBluetooth.Location = new System.Drawing.Point(30, 160);
			this.btBluetooth.Name = "btBluetooth";
			this.btBluetooth.Size = new System.Drawing.Size(180, 80);
			this.btBluetooth.TabIndex = 1;
			this.btBluetooth.Text = "Bluetooth (COM)";
			// 
			// FormChooseWB
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(240, 294);
			this.ControlBox = false;
			this.Controls.Add(this.btBluetooth);
			this.Controls.Add(this.btWiFi);
			this.Controls.Add(this.lbName);
			this.Location = new System.Drawing.Point(0, 0);
			this.Menu = this.mainMenu1;
			this.MinimizeBox = false;
			this.Name = "FormChooseWB";
			this.Text = "FormChooseWB";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.ResumeLayout(false);
		}
		#endregion
	}
}
