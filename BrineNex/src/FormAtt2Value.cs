/*
 * Edits the display attributes of a ucVar2Value in a dialog: the ucVar2Value constructor copies
 * the variable's name, second variable name, digit count, two colors and orientation into the
 * controls. OK writes them back and closes with DialogResult.OK; Cancel closes without saving.
 * Both color panels share one click handler that opens a color chooser, and the Change Var button
 * opens a variable chooser.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using PDALib;

namespace BrineNex
{
	/// <summary>
	/// Summary description for FormAtt2Value.
	/// </summary>
	public class FormAtt2Value : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label lbName;
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.MenuItem miOK;
		private System.Windows.Forms.MenuItem miCancel;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox txtMum;
		private System.Windows.Forms.Button btVar;
		private System.Windows.Forms.TextBox txtName2;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Panel pnlColor1;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Panel pnlColor2;
		private System.Windows.Forms.CheckBox chkHor;

		/// <summary>
		/// Set only by the ucVar2Value constructor; the parameterless constructor leaves it null,
		/// and LoadAttributes, SaveAttributes and btVar_Click all dereference it.
		/// </summary>
		private ucVar2Value myVar;
			

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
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
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.lbName = new System.Windows.Forms.Label();
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.miOK = new System.Windows.Forms.MenuItem();
			this.miCancel = new System.Windows.Forms.MenuItem();
			this.label1 = new System.Windows.Forms.Label();
			this.txtMum = new System.Windows.Forms.TextBox();
			this.btVar = new System.Windows.Forms.Button();
			this.txtName2 = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.pnlColor1 = new System.Windows.Forms.Panel();
			this.label3 = new System.Windows.Forms.Label();
			this.pnlColor2 = new System.Windows.Forms.Panel();
			this.chkHor = new System.Windows.Forms.CheckBox();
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
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(13, 164);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(97, 18);
			this.label1.Text = "Number of digit";
			// 
			// txtMum
			// 
			this.txtMum.Location = new System.Drawing.Point(24, 185);
			this.txtMum.Name = "txtMum";
			this.txtMum.Size = new System.Drawing.Size(60, 21);
			this.txtMum.TabIndex = 49;
			this.txtMum.TextChanged += new System.EventHandler(this.FormAtt2Value_TextChanged);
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
			this.txtName2.Enabled = false;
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
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(13, 72);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(141, 20);
			this.label6.Text = "Var 1 Fore Color";
			// 
			// pnlColor1
			// 
			this.pnlColor1.BackColor = System.Drawing.Color.White;
			this.pnlColor1.Location = new System.Drawing.Point(24, 95);
			this.pnlColor1.Name = "pnlColor1";
			this.pnlColor1.Size = new System.Drawing.Size(72, 20);
			this.pnlColor1.Click += new System.EventHandler(this.panelColor_Click);
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(13, 118);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(141, 20);
			this.label3.Text = "Var 2 Fore Color";
			// 
			// pnlColor2
			// 
			this.pnlColor2.BackColor = System.Drawing.Color.White;
			this.pnlColor2.Location = new System.Drawing.Point(24, 141);
			this.pnlColor2.Name = "pnlColor2";
			this.pnlColor2.Size = new System.Drawing.Size(72, 20);
			this.pnlColor2.Click += new System.EventHandler(this.panelColor_Click);
			// 
			// chkHor
			// 
			this.chkHor.Location = new System.Drawing.Point(13, 213);
			this.chkHor.Name = "chkHor";
			this.chkHor.Size = new System.Drawing.Size(100, 20);
			this.chkHor.TabIndex = 57;
			this.chkHor.Text = "Horizontal";
			// 
			// FormAtt2Value
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(240, 294);
			this.ControlBox = false;
			this.Controls.Add(this.chkHor);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.pnlColor2);
			this.Controls.Add(this.label6);
			this.Controls.Add(this.pnlColor1);
			this.Controls.Add(this.btVar);
			this.Controls.Add(this.txtName2);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.txtMum);
			this.Controls.Add(this.lbName);
			this.Location = new System.Drawing.Point(0, 0);
			this.Menu = this.mainMenu1;
			this.MinimizeBox = false;
			this.Name = "FormAtt2Value";
			this.Text = "FormAtt2Value";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.ResumeLayout(false);

		}
		#endregion

		public FormAtt2Value()
		{
			InitializeComponent();
		}

		public FormAtt2Value(ucVar2Value newVar)
		{
			myVar = newVar;

			InitializeComponent();

			// Runs after InitializeComponent because it writes into controls created there; the
			// direct handler call then sets the OK item's state from the loaded digit text.
			LoadAttributes();
			FormAtt2Value_TextChanged(null, null);
		}

		private void LoadAttributes()
		{
			lbName.Text = myVar.VarName;
			txtName2.Text = myVar.Name2;
			txtMum.Text = myVar.NumOfDigit.ToString(myVar.VarFormat);
			pnlColor1.BackColor = myVar.Color1;
			pnlColor2.BackColor = myVar.Color2;
			chkHor.Checked = myVar.Horizontal;
		}
		private void SaveAttributes()
		{
			myVar.Name2 = txtName2.Text;
			myVar.Color1 = pnlColor1.BackColor;
			myVar.Color2 = pnlColor2.BackColor;
			// Parse failures are swallowed, so non-numeric text leaves NumOfDigit at its previous
			// value.
			try{ myVar.NumOfDigit = Convert.ToSingle(txtMum.Text, myVar.FM.Format); }catch{}
			myVar.Horizontal = chkHor.Checked;
		}

		#region LISTENER METHODS

		private void miOK_Click(object sender, System.EventArgs e)
		{
			SaveAttributes();

			// Raises a saved value below 1 to 1, so 0 or 0.5 become 1.
			if (myVar.NumOfDigit < 1)
				myVar.NumOfDigit = 1;

			DialogResult = DialogResult.OK;
		}

		private void miCancel_Click(object sender, System.EventArgs e)
		{
			DialogResult = DialogResult.Cancel;
		}

		private void FormAtt2Value_TextChanged(object sender, System.EventArgs e)
		{
			bool check = true;

			// OK is disabled only for empty text; non-numeric text still enables it and is handled
			// by the catch in SaveAttributes.
			check &= (txtMum.Text != "");

			miOK.Enabled = check;
		}

		private void panelColor_Click(object sender, System.EventArgs e)
		{
			// The sender cast tells which of the two panels was clicked; the chooser starts from
			// that panel's current color, and the panel changes only when the chooser returns OK.
			FormChooseColor frmColor = new FormChooseColor(((Panel)sender).BackColor);

			if (DialogResult.OK == frmColor.ShowDialog())
			{
				((Panel)sender).BackColor = frmColor.Color;
			}
			frmColor.Dispose();
		}

		private void btVar_Click(object sender, System.EventArgs e)
		{
			// The chooser is seeded from the stored Name2, not the text box; a pick only updates
			// the text box until SaveAttributes copies it.
			FormChooseVar frmVar = new FormChooseVar(myVar.Name2, myVar.VarNameList);

			if (frmVar.ShowDialog() == DialogResult.OK)
				txtName2.Text = frmVar.VarName;
			frmVar.Dispose();
		}

		#endregion
	}
}
