using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace BrineNex
{
	/// <summary>
	/// Picks a variable from the names received from the Engine, starting on the given name. The
	/// list is null until the first names arrive; the list is then empty and VarName stays the
	/// given name.
	/// </summary>
	public class FormChooseVar : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Label lbName;
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.MenuItem miOK;
		private System.Windows.Forms.MenuItem miCancel;
		private System.Windows.Forms.ListBox lstVar;

		private string myVarName;

		/// <summary>
		/// Leaves myVarName null, so VarName is null unless an item is picked.
		/// </summary>
		public FormChooseVar()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Names are added in the order given, duplicates included. IndexOf below selects the first
		/// match.
		/// </summary>
		public FormChooseVar(string newName, List<string> newNames)
		{
			InitializeComponent();

			myVarName = newName;

			if (newNames != null)
			{
				for (int i = 0; i < newNames.Count; i++)
				{
					lstVar.Items.Add(newNames[i]);
				}
			}
			// -1 when the name is not in the list, which leaves nothing selected.
			lstVar.SelectedIndex = lstVar.Items.IndexOf(newName);
		}

		/// <summary>
		/// The picked name, or the starting name when nothing was picked.
		/// </summary>
		public string VarName
		{
			get { return myVarName; }
		}

		private void miOK_Click(object sender, System.EventArgs e)
		{
			// With nothing selected, OK keeps the starting name, as Cancel does. Only DialogResult
			// tells the two apart.
			if (lstVar.SelectedIndex > -1)
				myVarName = (string)lstVar.SelectedItem;

			DialogResult = DialogResult.OK;
		}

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
			this.miOK = new System.Windows.Forms.MenuItem();
			this.miCancel = new System.Windows.Forms.MenuItem();
			this.lstVar = new System.Windows.Forms.ListBox();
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
			this.lbName.Text = "Select Var";
			this.lbName.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// mainMenu1
			// 
			this.mainMenu1.MenuItems.Add(this.miOK);
			this.mainMenu1.MenuItems.Add(this.miCancel);
			// 
			// miOK
			// 
			this.miOK.Text = "[   &OK   ]";
			this.miOK.Click += new System.EventHandler(this.miOK_Click);
			// 
			// miCancel
			// 
			this.miCancel.Text = "[ &CANCEL ]";
			this.miCancel.Click += new System.EventHandler(this.miCancel_Click);
			// 
			// lstVar
			// 
			this.lstVar.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lstVar.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
			this.lstVar.Location = new System.Drawing.Point(0, 15);
			this.lstVar.Name = "lstVar";
			this.lstVar.Size = new System.Drawing.Size(240, 279);
			this.lstVar.TabIndex = 1;
			// 
			// FormChooseVar
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(240, 294);
			this.ControlBox = false;
			this.Controls.Add(this.lstVar);
			this.Controls.Add(this.lbName);
			this.Location = new System.Drawing.Point(0, 0);
			this.Menu = this.mainMenu1;
			this.MinimizeBox = false;
			this.Name = "FormChooseVar";
			this.Text = "FormChooseVar";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.ResumeLayout(false);
		}
		#endregion
	}
}
