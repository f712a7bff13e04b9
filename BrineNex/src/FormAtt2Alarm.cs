using System;
using System.Drawing;
using System.Windows.Forms;

namespace BrineNex
{
	/// <summary>
	/// Edits the second alarm source of a ucVar2Alarm: its variable name and its colour. The
	/// control changes only on OK.
	/// </summary>
	public class FormAtt2Alarm : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Label lbName;
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.MenuItem miOK;
		private System.Windows.Forms.MenuItem miCancel;
		private System.Windows.Forms.Button btVar;
		private System.Windows.Forms.TextBox txtName2;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Panel pnlColor2;

		private ucVar2Alarm myVar;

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
			this.btVar = new System.Windows.Forms.Button();
			this.txtName2 = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.pnlColor2 = new System.Windows.Forms.Panel();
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
			this.lbName.Text = "Select Name";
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
			// btVar
			// 
			this.btVar.Location = new System.Drawing.Point(130, 48);
			this.btVar.Name = "btVar";
			this.btVar.Size = new System.Drawing.Size(85, 21);
			this.btVar.TabIndex = 53;
			this.btVar.Text = "Change Var";
			this.btVar.Click += new System.EventHandler(this.btVar_Click);
			// 
			// txtName2
			// 
			this.txtName2.Location = new System.Drawing.Point(24, 48);
			this.txtName2.Name = "txtName2";
			this.txtName2.Size = new System.Drawing.Size(100, 21);
			this.txtName2.TabIndex = 52;
			this.txtName2.Text = "Name";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(13, 25);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(100, 20);
			this.label2.Text = "Var 2 Name:";
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(13, 72);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(141, 20);
			this.label3.Text = "Var 2 Fore Color";
			// 
			// pnlColor2
			// 
			this.pnlColor2.BackColor = System.Drawing.Color.White;
			this.pnlColor2.Location = new System.Drawing.Point(24, 95);
			this.pnlColor2.Name = "pnlColor2";
			this.pnlColor2.Size = new System.Drawing.Size(72, 20);
			this.pnlColor2.Click += new System.EventHandler(this.panelColor_Click);
			// 
			// FormAtt2Alarm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(240, 294);
			this.ControlBox = false;
			this.Controls.Add(this.label3);
			this.Controls.Add(this.pnlColor2);
			this.Controls.Add(this.btVar);
			this.Controls.Add(this.txtName2);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.lbName);
			this.Location = new System.Drawing.Point(0, 0);
			this.Menu = this.mainMenu1;
			this.MinimizeBox = false;
			this.Name = "FormAtt2Alarm";
			this.Text = "FormAtt2Alarm";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Leaves myVar unset, while the OK and Change Var handlers read it, so editing needs the
		/// other constructor.
		/// </summary>
		public FormAtt2Alarm()
		{
			InitializeComponent();
		}

		public FormAtt2Alarm(ucVar2Alarm newVar)
		{
			myVar = newVar;

			// The controls exist only after InitializeComponent, and the values read next replace
			// its placeholder text and white colour.
			InitializeComponent();

			lbName.Text = myVar.VarName;
			txtName2.Text = myVar.Name2;
			pnlColor2.BackColor = myVar.Color2;
		}

		#region LISTENER METHODS

		private void miOK_Click(object sender, System.EventArgs e)
		{
			myVar.Name2 = txtName2.Text;
			myVar.Color2 = pnlColor2.BackColor;

			DialogResult = DialogResult.OK;
		}

		private void miCancel_Click(object sender, System.EventArgs e)
		{
			DialogResult = DialogResult.Cancel;
		}

		private void panelColor_Click(object sender, System.EventArgs e)
		{
			FormChooseColor frmColor = new FormChooseColor(pnlColor2.BackColor);

			if (DialogResult.OK == frmColor.ShowDialog())
			{
				pnlColor2.BackColor = frmColor.Color;
			}
		}

		/// <summary>
		/// Opens on the text box's current name, so a name chosen earlier in this dialog is the
		/// starting point.
		/// </summary>
		private void btVar_Click(object sender, System.EventArgs e)
		{
			FormChooseVar frmVar = new FormChooseVar(txtName2.Text, myVar.VarNameList);

			if (frmVar.ShowDialog() == DialogResult.OK)
				txtName2.Text = frmVar.VarName;
		}

		#endregion
	}
}
