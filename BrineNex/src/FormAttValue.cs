/*
 * Dialog that edits the digit count of one ucVarValue. The constructor that takes the variable
 * shows its VarName as the title and its NumOfDigit formatted with VarFormat, then keeps the OK
 * item enabled only while the text box is non-empty. Choosing OK parses the text back into
 * NumOfDigit and raises any value below 1 to 1, while Cancel leaves the variable untouched. The
 * caller reads the outcome from DialogResult.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace BrineNex
{
	/// <summary>
	/// Summary description for FormAttValue.
	/// </summary>
	public class FormAttValue : System.Windows.Forms.Form
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label lbName;
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.MenuItem miOK;
		private System.Windows.Forms.MenuItem miCancel;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox txtMum;
		private System.Windows.Forms.TextBox txtVal1;
		private System.Windows.Forms.CheckBox chkVal1;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.TextBox txtVal2;
		private System.Windows.Forms.TextBox txtVal3;
		private System.Windows.Forms.Panel panColor3;
		private System.Windows.Forms.Panel panColor2;
		private System.Windows.Forms.CheckBox chkVal2;
		private System.Windows.Forms.Panel panColor1;
		private System.Windows.Forms.CheckBox chkVal3;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Panel panel3;
		private System.Windows.Forms.CheckBox chkAbs;
		private System.Windows.Forms.CheckBox chkZero;
		private System.Windows.Forms.CheckBox chkRtL;
		private ucVarValue myVar;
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
			this.txtVal1 = new System.Windows.Forms.TextBox();
			this.chkVal1 = new System.Windows.Forms.CheckBox();
			this.label5 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.txtVal2 = new System.Windows.Forms.TextBox();
			this.txtVal3 = new System.Windows.Forms.TextBox();
			this.panColor3 = new System.Windows.Forms.Panel();
			this.panColor2 = new System.Windows.Forms.Panel();
			this.chkVal2 = new System.Windows.Forms.CheckBox();
			this.panColor1 = new System.Windows.Forms.Panel();
			this.chkVal3 = new System.Windows.Forms.CheckBox();
			this.label2 = new System.Windows.Forms.Label();
			this.panel1 = new System.Windows.Forms.Panel();
			this.panel2 = new System.Windows.Forms.Panel();
			this.panel3 = new System.Windows.Forms.Panel();
			this.chkAbs = new System.Windows.Forms.CheckBox();
			this.chkZero = new System.Windows.Forms.CheckBox();
			this.chkRtL = new System.Windows.Forms.CheckBox();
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
			this.label1.Location = new System.Drawing.Point(3, 21);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(70, 18);
			this.label1.Text = "Nº of digit";
			// 
			// txtMum
			// 
			this.txtMum.Location = new System.Drawing.Point(79, 18);
			this.txtMum.Name = "txtMum";
			this.txtMum.Size = new System.Drawing.Size(60, 21);
			this.txtMum.TabIndex = 49;
			this.txtMum.TextChanged += new System.EventHandler(this.FormAttValue_TextChanged);
			// 
			// txtVal1
			// 
			this.txtVal1.Location = new System.Drawing.Point(161, 68);
			this.txtVal1.Name = "txtVal1";
			this.txtVal1.Size = new System.Drawing.Size(60, 21);
			this.txtVal1.TabIndex = 74;
			// 
			// chkVal1
			// 
			this.chkVal1.Location = new System.Drawing.Point(3, 69);
			this.chkVal1.Name = "chkVal1";
			this.chkVal1.Size = new System.Drawing.Size(40, 20);
			this.chkVal1.TabIndex = 73;
			this.chkVal1.Text = "1";
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(161, 46);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(60, 20);
			this.label5.Text = "Value";
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(49, 46);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(50, 20);
			this.label4.Text = "Fore C.";
			// 
			// txtVal2
			// 
			this.txtVal2.Location = new System.Drawing.Point(161, 93);
			this.txtVal2.Name = "txtVal2";
			this.txtVal2.Size = new System.Drawing.Size(60, 21);
			this.txtVal2.TabIndex = 72;
			// 
			// txtVal3
			// 
			this.txtVal3.Location = new System.Drawing.Point(161, 120);
			this.txtVal3.Name = "txtVal3";
			this.txtVal3.Size = new System.Drawing.Size(60, 21);
			this.txtVal3.TabIndex = 71;
			// 
			// panColor3
			// 
			this.panColor3.Location = new System.Drawing.Point(49, 121);
			this.panColor3.Name = "panColor3";
			this.panColor3.Size = new System.Drawing.Size(50, 20);
			// 
			// panColor2
			// 
			this.panColor2.Location = new System.Drawing.Point(49, 95);
			this.panColor2.Name = "panColor2";
			this.panColor2.Size = new System.Drawing.Size(50, 20);
			// 
			// chkVal2
			// 
			this.chkVal2.Location = new System.Drawing.Point(3, 95);
			this.chkVal2.Name = "chkVal2";
			this.chkVal2.Size = new System.Drawing.Size(40, 20);
			this.chkVal2.TabIndex = 70;
			this.chkVal2.Text = "2";
			// 
			// panColor1
			// 
			this.panColor1.Location = new System.Drawing.Point(49, 69);
			this.panColor1.Name = "panColor1";
			this.panColor1.Size = new System.Drawing.Size(50, 20);
			// 
			// chkVal3
			// 
			this.chkVal3.Location = new System.Drawing.Point(3, 121);
			this.chkVal3.Name = "chkVal3";
			this.chkVal3.Size = new System.Drawing.Size(40, 20);
			this.chkVal3.TabIndex = 69;
			this.chkVal3.Text = "3";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(105, 46);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(50, 20);
			this.label2.Text = "Back C.";
			// 
			// panel1
			// 
			this.panel1.Location = new System.Drawing.Point(105, 121);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(50, 20);
			// 
			// panel2
			// 
			this.panel2.Location = new System.Drawing.Point(105, 95);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(50, 20);
			// 
			// panel3
			// 
			this.panel3.Location = new System.Drawing.Point(105, 69);
			this.panel3.Name = "panel3";
			this.panel3.Size = new System.Drawing.Size(50, 20);
			// 
			// chkAbs
			// 
			this.chkAbs.Location = new System.Drawing.Point(3, 147);
			this.chkAbs.Name = "chkAbs";
			this.chkAbs.Size = new System.Drawing.Size(100, 21);
			this.chkAbs.TabIndex = 90;
			this.chkAbs.Text = "Absolute";
			// 
			// chkZero
			// 
			this.chkZero.Location = new System.Drawing.Point(3, 200);
			this.chkZero.Name = "chkZero";
			this.chkZero.Size = new System.Drawing.Size(100, 20);
			this.chkZero.TabIndex = 89;
			this.chkZero.Text = "From Zero";
			// 
			// chkRtL
			// 
			this.chkRtL.Location = new System.Drawing.Point(3, 174);
			this.chkRtL.Name = "chkRtL";
			this.chkRtL.Size = new System.Drawing.Size(100, 20);
			this.chkRtL.TabIndex = 88;
			this.chkRtL.Text = "Right to Left";
			// 
			// FormAttValue
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(240, 294);
			this.ControlBox = false;
			this.Controls.Add(this.chkAbs);
			this.Controls.Add(this.chkZero);
			this.Controls.Add(this.chkRtL);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.panel2);
			this.Controls.Add(this.panel3);
			this.Controls.Add(this.txtVal1);
			this.Controls.Add(this.chkVal1);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.txtVal2);
			this.Controls.Add(this.txtVal3);
			this.Controls.Add(this.panColor3);
			this.Controls.Add(this.panColor2);
			this.Controls.Add(this.chkVal2);
			this.Controls.Add(this.panColor1);
			this.Controls.Add(this.chkVal3);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.txtMum);
			this.Controls.Add(this.lbName);
			this.Location = new System.Drawing.Point(0, 0);
			this.Menu = this.mainMenu1;
			this.MinimizeBox = false;
			this.Name = "FormAttValue";
			this.Text = "FormAttValue";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.ResumeLayout(false);
		}
		#endregion

		public FormAttValue()
		{
			InitializeComponent();
			
		}
		/// <summary>
		/// myVar is assigned before InitializeComponent and LoadAttributes because LoadAttributes
		/// reads it and writes into controls that InitializeComponent creates. The direct handler
		/// call sets the OK state even when loading the text raised no TextChanged event.
		/// </summary>
		public FormAttValue(ucVarValue newVar)
		{
			myVar = newVar;
			InitializeComponent();
			LoadAttributes();
			FormAttValue_TextChanged(null, null);
		}

		private void LoadAttributes()
		{
			lbName.Text = myVar.VarName;
			txtMum.Text = myVar.NumOfDigit.ToString(myVar.VarFormat);
		}

		private void SaveAttributes()
		{
			// Parses with FM.Format as the format provider; if parsing throws, the exception is
			// swallowed and NumOfDigit keeps its previous value.
			try{ myVar.NumOfDigit = Convert.ToSingle(txtMum.Text, myVar.FM.Format); }catch{}
		}

		private void miOK_Click(object sender, System.EventArgs e)
		{
			SaveAttributes();
			// Example: text "0.5" or "-3" parses, but 1 is stored.
			if (myVar.NumOfDigit <1)
			{
				myVar.NumOfDigit = 1;
			}
			DialogResult = DialogResult.OK;
		}

		private void miCancel_Click(object sender, System.EventArgs e)
		{
			DialogResult = DialogResult.Cancel;
		}

		private void FormAttValue_TextChanged(object sender, System.EventArgs e)
		{
			bool bError = true;
			// Only emptiness is checked, so text such as "abc" still enables OK and is then
			// ignored by SaveAttributes.
			bError &= txtMum.Text != "";
			
			miOK.Enabled = bError;
		}

		private void FormAttBar_TextChanged(object sender, System.EventArgs e)
		{

		}

		private void panColor_Click(object sender, System.EventArgs e)
		{

		}
	}
}
