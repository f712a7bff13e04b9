/*
 * Modal dialog that shows a checkable list with IP and Adapter columns under a prompt to choose
 * the adapter to read from. Its OK and Cancel menu items only set DialogResult, which closes the
 * dialog when it was opened with ShowDialog, and the caller acts on that result.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;

namespace BrineNex
{
	/// <summary>
	/// Summary description for FormConfigAdapter.
	/// </summary>
	public class FormConfigAdapter : System.Windows.Forms.Form
	{
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.ListView listView1;
		private System.Windows.Forms.ColumnHeader IP;
		private System.Windows.Forms.ColumnHeader Adapter;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.MenuItem menuOK;
		private System.Windows.Forms.MenuItem menuCancel;
		private System.Xml.XmlDocument myXmlDoc;
		private System.ComponentModel.IContainer components;
		
		public FormConfigAdapter()
		{
			InitializeComponent();
			myXmlDoc = new XmlDocument();
		}

		private void FormConfigAdapter_Load(object sender, System.EventArgs e)
		{
		}

		private void menuOK_Click(object sender, System.EventArgs e)
		{
			// Setting DialogResult ends ShowDialog and hands OK back to the caller.
			DialogResult = DialogResult.OK;
		}

		private void menuCancel_Click(object sender, System.EventArgs e)
		{
			DialogResult = DialogResult.Cancel;
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// components is released only on an explicit Dispose call, not on the finalizer path.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}


		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.menuOK = new System.Windows.Forms.MenuItem();
			this.menuCancel = new System.Windows.Forms.MenuItem();
			this.listView1 = new System.Windows.Forms.ListView();
			this.IP = new System.Windows.Forms.ColumnHeader();
			this.Adapter = new System.Windows.Forms.ColumnHeader();
			this.label1 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// mainMenu1
			// 
			this.mainMenu1.MenuItems.Add(this.menuOK);
			this.mainMenu1.MenuItems.Add(this.menuCancel);
			// 
			// menuOK
			// 
			this.menuOK.Text = "[   OK   ]";
			this.menuOK.Click += new System.EventHandler(this.menuOK_Click);
			// 
			// menuCancel
			// 
			this.menuCancel.Text = "[ CANCEL ]";
			this.menuCancel.Click += new System.EventHandler(this.menuCancel_Click);
			// 
			// listView1
			// 
			this.listView1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.listView1.CheckBoxes = true;
			this.listView1.Columns.Add(this.IP);
			this.listView1.Columns.Add(this.Adapter);
			this.listView1.Location = new System.Drawing.Point(3, 23);
			this.listView1.Name = "listView1";
			this.listView1.Size = new System.Drawing.Size(234, 268);
			this.listView1.TabIndex = 0;
			this.listView1.View = System.Windows.Forms.View.Details;
			// 
			// IP
			// 
			this.IP.Text = "IP";
			this.IP.Width = 100;
			// 
			// Adapter
			// 
			this.Adapter.Text = "Adapter";
			this.Adapter.Width = 200;
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(3, 0);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(126, 20);
			this.label1.Text = "Chose read adapter";
			// 
			// FormConfigAdapter
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.BackColor = System.Drawing.SystemColors.Control;
			this.ClientSize = new System.Drawing.Size(240, 294);
			this.ControlBox = false;
			this.Controls.Add(this.label1);
			this.Controls.Add(this.listView1);
			this.Location = new System.Drawing.Point(0, 0);
			this.Menu = this.mainMenu1;
			this.MinimizeBox = false;
			this.Name = "FormConfigAdapter";
			this.Text = "FormConfigAdapter";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.Load += new System.EventHandler(this.FormConfigAdapter_Load);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
