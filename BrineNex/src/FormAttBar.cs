/*
 * Provides a dialog that edits one ucVarBarH's settings: maximum and minimum, three display
 * toggles, and up to three thresholds, each with a color, a value and a hidden percent box. The
 * constructor that takes a bar copies its values into the controls through LoadAttributes and then
 * runs FormAttBar_TextChanged once to set which controls are enabled. After that, edits to the
 * text boxes and the threshold check boxes rerun the same handler. OK writes every control back
 * through SaveAttributes, swaps an inverted range and closes with DialogResult.OK. Cancel closes
 * without writing, so color picks made on the panels are dropped.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Timers;

namespace BrineNex
{
    public class FormAttBar : System.Windows.Forms.Form
    {
		#region Objects

        /// <summary>
        /// The bar whose settings are shown and written back; it stays null when the parameterless
        /// constructor is used.
        /// </summary>
        private ucVarBarH myVar;


		#endregion

		#region Windows Form Designer generated code

        private System.Windows.Forms.MainMenu mainMenu1;
        private System.Windows.Forms.MenuItem miOK;
        private System.Windows.Forms.MenuItem miCancel;
        private System.Windows.Forms.Label lbName;
        private System.Windows.Forms.CheckBox chkVal3;
        private System.Windows.Forms.CheckBox chkRtL;
        private System.Windows.Forms.CheckBox chkZero;
        private System.Windows.Forms.TextBox txtMax;
        private System.Windows.Forms.TextBox txtMin;
        private System.Windows.Forms.CheckBox chkAbs;
        private System.Windows.Forms.CheckBox chkVal2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtVal3;
        private System.Windows.Forms.TextBox txtVal2;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.CheckBox chkPer3;
        private System.Windows.Forms.CheckBox chkPer2;
        private System.Windows.Forms.CheckBox chkVal1;
        private System.Windows.Forms.TextBox txtVal1;
        private System.Windows.Forms.CheckBox chkPer1;
        private System.Windows.Forms.Panel panColor3;
        private System.Windows.Forms.Panel panColor2;
        private System.Windows.Forms.Panel panColor1;
        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.miOK = new System.Windows.Forms.MenuItem();
            this.miCancel = new System.Windows.Forms.MenuItem();
            this.lbName = new System.Windows.Forms.Label();
            this.chkVal3 = new System.Windows.Forms.CheckBox();
            this.chkRtL = new System.Windows.Forms.CheckBox();
            this.chkZero = new System.Windows.Forms.CheckBox();
            this.txtMax = new System.Windows.Forms.TextBox();
            this.txtMin = new System.Windows.Forms.TextBox();
            this.chkAbs = new System.Windows.Forms.CheckBox();
            this.chkVal2 = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.txtVal3 = new System.Windows.Forms.TextBox();
            this.txtVal2 = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.chkPer3 = new System.Windows.Forms.CheckBox();
            this.chkPer2 = new System.Windows.Forms.CheckBox();
            this.chkVal1 = new System.Windows.Forms.CheckBox();
            this.txtVal1 = new System.Windows.Forms.TextBox();
            this.chkPer1 = new System.Windows.Forms.CheckBox();
            this.panColor3 = new System.Windows.Forms.Panel();
            this.panColor2 = new System.Windows.Forms.Panel();
            this.panColor1 = new System.Windows.Forms.Panel();
            this.SuspendLayout();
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
            // lbName
            // 
            this.lbName.BackColor = Color.Navy;
            this.lbName.Dock = System.Windows.Forms.DockStyle.Top;
            this.lbName.Font = new System.Drawing.Font("Tahoma", 9F, FontStyle.Bold);
            this.lbName.ForeColor = Color.White;
            this.lbName.Location = new System.Drawing.Point(0, 0);
            this.lbName.Name = "lbName";
            this.lbName.Size = new System.Drawing.Size(240, 15);
            this.lbName.Text = "Select Name";
            this.lbName.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // chkVal3
            // 
            this.chkVal3.Location = new System.Drawing.Point(3, 196);
            this.chkVal3.Name = "chkVal3";
            this.chkVal3.Size = new System.Drawing.Size(40, 20);
            this.chkVal3.TabIndex = 42;
            this.chkVal3.Text = "3";
            this.chkVal3.CheckStateChanged += new System.EventHandler(this.FormAttBar_TextChanged);
            // 
            // chkRtL
            // 
            this.chkRtL.Location = new System.Drawing.Point(115, 62);
            this.chkRtL.Name = "chkRtL";
            this.chkRtL.Size = new System.Drawing.Size(100, 20);
            this.chkRtL.TabIndex = 43;
            this.chkRtL.Text = "Right to Left";
            // 
            // chkZero
            // 
            this.chkZero.Location = new System.Drawing.Point(115, 88);
            this.chkZero.Name = "chkZero";
            this.chkZero.Size = new System.Drawing.Size(100, 20);
            this.chkZero.TabIndex = 44;
            this.chkZero.Text = "From Zero";
            // 
            // txtMax
            // 
            this.txtMax.Location = new System.Drawing.Point(14, 40);
            this.txtMax.Name = "txtMax";
            this.txtMax.Size = new System.Drawing.Size(60, 21);
            this.txtMax.TabIndex = 45;
            this.txtMax.TextChanged += new System.EventHandler(this.FormAttBar_TextChanged);
            // 
            // txtMin
            // 
            this.txtMin.Location = new System.Drawing.Point(14, 87);
            this.txtMin.Name = "txtMin";
            this.txtMin.Size = new System.Drawing.Size(60, 21);
            this.txtMin.TabIndex = 46;
            this.txtMin.TextChanged += new System.EventHandler(this.FormAttBar_TextChanged);
            // 
            // chkAbs
            // 
            this.chkAbs.Location = new System.Drawing.Point(115, 35);
            this.chkAbs.Name = "chkAbs";
            this.chkAbs.Size = new System.Drawing.Size(100, 21);
            this.chkAbs.TabIndex = 47;
            this.chkAbs.Text = "Absolute";
            // 
            // chkVal2
            // 
            this.chkVal2.Location = new System.Drawing.Point(3, 170);
            this.chkVal2.Name = "chkVal2";
            this.chkVal2.Size = new System.Drawing.Size(40, 20);
            this.chkVal2.TabIndex = 49;
            this.chkVal2.Text = "2";
            this.chkVal2.CheckStateChanged += new System.EventHandler(this.FormAttBar_TextChanged);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(3, 19);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(60, 18);
            this.label1.Text = "Max";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(3, 64);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(60, 20);
            this.label2.Text = "Min";
            // 
            // txtVal3
            // 
            this.txtVal3.Location = new System.Drawing.Point(115, 195);
            this.txtVal3.Name = "txtVal3";
            this.txtVal3.Size = new System.Drawing.Size(60, 21);
            this.txtVal3.TabIndex = 56;
            this.txtVal3.TextChanged += new System.EventHandler(this.FormAttBar_TextChanged);
            // 
            // txtVal2
            // 
            this.txtVal2.Location = new System.Drawing.Point(115, 168);
            this.txtVal2.Name = "txtVal2";
            this.txtVal2.Size = new System.Drawing.Size(60, 21);
            this.txtVal2.TabIndex = 57;
            this.txtVal2.TextChanged += new System.EventHandler(this.FormAttBar_TextChanged);
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(49, 121);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(60, 20);
            this.label4.Text = "Color";
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(115, 121);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(60, 20);
            this.label5.Text = "Value";
            // 
            // chkPer3
            // 
            this.chkPer3.Location = new System.Drawing.Point(181, 196);
            this.chkPer3.Name = "chkPer3";
            this.chkPer3.Size = new System.Drawing.Size(54, 20);
            this.chkPer3.TabIndex = 60;
            this.chkPer3.Text = "%";
            this.chkPer3.Visible = false;
            // 
            // chkPer2
            // 
            this.chkPer2.Location = new System.Drawing.Point(181, 170);
            this.chkPer2.Name = "chkPer2";
            this.chkPer2.Size = new System.Drawing.Size(54, 20);
            this.chkPer2.TabIndex = 61;
            this.chkPer2.Text = "%";
            this.chkPer2.Visible = false;
            // 
            // chkVal1
            // 
            this.chkVal1.Location = new System.Drawing.Point(3, 144);
            this.chkVal1.Name = "chkVal1";
            this.chkVal1.Size = new System.Drawing.Size(40, 20);
            this.chkVal1.TabIndex = 62;
            this.chkVal1.Text = "1";
            this.chkVal1.CheckStateChanged += new System.EventHandler(this.FormAttBar_TextChanged);
            // 
            // txtVal1
            // 
            this.txtVal1.Location = new System.Drawing.Point(115, 143);
            this.txtVal1.Name = "txtVal1";
            this.txtVal1.Size = new System.Drawing.Size(60, 21);
            this.txtVal1.TabIndex = 63;
            this.txtVal1.TextChanged += new System.EventHandler(this.FormAttBar_TextChanged);
            // 
            // chkPer1
            // 
            this.chkPer1.Location = new System.Drawing.Point(181, 143);
            this.chkPer1.Name = "chkPer1";
            this.chkPer1.Size = new System.Drawing.Size(54, 20);
            this.chkPer1.TabIndex = 64;
            this.chkPer1.Text = "%";
            this.chkPer1.Visible = false;
            // 
            // panColor3
            // 
            this.panColor3.Location = new System.Drawing.Point(49, 196);
            this.panColor3.Name = "panColor3";
            this.panColor3.Size = new System.Drawing.Size(60, 20);
            this.panColor3.Click += new System.EventHandler(this.panColor_Click);
            // 
            // panColor2
            // 
            this.panColor2.Location = new System.Drawing.Point(49, 170);
            this.panColor2.Name = "panColor2";
            this.panColor2.Size = new System.Drawing.Size(60, 20);
            this.panColor2.Click += new System.EventHandler(this.panColor_Click);
            // 
            // panColor1
            // 
            this.panColor1.Location = new System.Drawing.Point(49, 144);
            this.panColor1.Name = "panColor1";
            this.panColor1.Size = new System.Drawing.Size(60, 20);
            this.panColor1.Click += new System.EventHandler(this.panColor_Click);
            // 
            // FormAttBar
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 294);
            this.ControlBox = false;
            this.Controls.Add(this.chkPer1);
            this.Controls.Add(this.txtVal1);
            this.Controls.Add(this.chkVal1);
            this.Controls.Add(this.chkPer2);
            this.Controls.Add(this.chkPer3);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.txtVal2);
            this.Controls.Add(this.txtVal3);
            this.Controls.Add(this.panColor3);
            this.Controls.Add(this.panColor2);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.chkVal2);
            this.Controls.Add(this.panColor1);
            this.Controls.Add(this.chkAbs);
            this.Controls.Add(this.txtMin);
            this.Controls.Add(this.txtMax);
            this.Controls.Add(this.chkZero);
            this.Controls.Add(this.chkRtL);
            this.Controls.Add(this.chkVal3);
            this.Controls.Add(this.lbName);
            this.KeyPreview = true;
            this.Location = new System.Drawing.Point(0, 0);
            this.Menu = this.mainMenu1;
            this.MinimizeBox = false;
            this.Name = "FormAttBar";
            this.Text = "FormVarBar";
            this.WindowState = FormWindowState.Maximized;
            this.TextChanged += new System.EventHandler(this.FormAttBar_TextChanged);
            this.ResumeLayout(false);
        }

		#endregion

		#region Methods

        public FormAttBar()
        {
            InitializeComponent();
        }
        public FormAttBar(ucVarBarH newVar)
        {
            // The bar must be set and the controls created before LoadAttributes, which reads the
            // one and fills the others.
            myVar = newVar;
            InitializeComponent();
            LoadAttributes();
            // The handler ignores its arguments, so nulls are enough to apply the initial enabled
            // state and OK check.
            FormAttBar_TextChanged(null, null);
        }
        private void LoadAttributes()
        {
            lbName.Text = myVar.VarName;
            // Numbers are shown with the bar's own VarFormat so they read the way the bar displays
            // them.
            txtMax.Text = myVar.MaxValue.ToString(myVar.VarFormat);
            txtMin.Text = myVar.MinValue.ToString(myVar.VarFormat);
            chkAbs.Checked = myVar.IsAbsolute;
            chkRtL.Checked = myVar.IsRight;
            chkZero.Checked = myVar.IsZero;

            chkVal1.Checked = myVar.IsColor1;
            chkVal2.Checked = myVar.IsColor2;
            chkVal3.Checked = myVar.IsColor3;
            panColor1.BackColor = myVar.Color1;
            panColor2.BackColor = myVar.Color2;
            panColor3.BackColor = myVar.Color3;
            txtVal1.Text = myVar.Value1.ToString(myVar.VarFormat);
            txtVal2.Text = myVar.Value2.ToString(myVar.VarFormat);
            txtVal3.Text = myVar.Value3.ToString(myVar.VarFormat);
            // The percent boxes are hidden, but their checked state is still loaded here and saved
            // back unchanged.
            chkPer1.Checked = myVar.IsPercent1;
            chkPer2.Checked = myVar.IsPercent2;
            chkPer3.Checked = myVar.IsPercent3;
        }
        /// <summary>
        /// Text that is no number, such as an unchecked threshold left empty, keeps that field's
        /// previous value.
        /// </summary>
        private void SaveAttributes()
        {
            // The text is parsed with FM.Format as the format provider.
            try{ myVar.MinValue = Convert.ToDouble(txtMin.Text, myVar.FM.Format); }catch{}
            try{ myVar.MaxValue = Convert.ToDouble(txtMax.Text, myVar.FM.Format); }catch{}
            myVar.IsAbsolute = chkAbs.Checked;
            myVar.IsRight = chkRtL.Checked;
            myVar.IsZero = chkZero.Checked;

            myVar.IsColor1 = chkVal1.Checked;
            myVar.IsColor2 = chkVal2.Checked;
            myVar.IsColor3 = chkVal3.Checked;
            // The colors come from the panels, which panColor_Click may have changed since
            // LoadAttributes.
            myVar.Color1 = panColor1.BackColor;
            myVar.Color2 = panColor2.BackColor;
            myVar.Color3 = panColor3.BackColor;
            try{ myVar.Value1 = Convert.ToDouble(txtVal1.Text, myVar.FM.Format); }catch{}
            try{ myVar.Value2 = Convert.ToDouble(txtVal2.Text, myVar.FM.Format); }catch{}
            try{ myVar.Value3 = Convert.ToDouble(txtVal3.Text, myVar.FM.Format); }catch{}
            myVar.IsPercent1 = chkPer1.Checked;
            myVar.IsPercent2 = chkPer2.Checked;
            myVar.IsPercent3 = chkPer3.Checked;
        }
        private void miOK_Click(object sender, EventArgs e)
        {
            SaveAttributes();
            // The swap runs on the saved values, so entering min 10 and max 5 stores min 5 and max
            // 10.
            if (myVar.MaxValue < myVar.MinValue)
            {
                double mymin = myVar.MaxValue;
                myVar.MaxValue = myVar.MinValue;
                myVar.MinValue = mymin;
            }
            DialogResult = DialogResult.OK;
        }
        private void miCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

		#endregion

        private void panColor_Click(object sender, EventArgs e)
        {
            // The three color panels share this handler, and the sender tells which one was
            // clicked. The picker opens on that panel's current color, and a choice only recolors
            // the panel until OK saves it.
            FormChooseColor myFormChooseColor = new FormChooseColor(((Panel)sender).BackColor);
            if (myFormChooseColor.ShowDialog() == DialogResult.OK)
            {
                ((Panel)sender).BackColor = myFormChooseColor.Color;
            }
            // The picker is disposed on both the OK and the cancel path.
            myFormChooseColor.Dispose();
        }
        /// <summary>
        /// Besides text boxes, this handler is wired to the three threshold check boxes and to the
        /// form's own TextChanged. The Absolute, Right to Left and From Zero boxes do not trigger
        /// it. Each threshold's color, value and percent controls are enabled only while its check
        /// box is ticked.
        /// </summary>
        private void FormAttBar_TextChanged(object sender, EventArgs e)
        {
            panColor1.Enabled = chkVal1.Checked;
            txtVal1.Enabled = chkVal1.Checked;
            chkPer1.Enabled = chkVal1.Checked;
            panColor2.Enabled = chkVal2.Checked;
            txtVal2.Enabled = chkVal2.Checked;
            chkPer2.Enabled = chkVal2.Checked;
            panColor3.Enabled = chkVal3.Checked;
            txtVal3.Enabled = chkVal3.Checked;
            chkPer3.Enabled = chkVal3.Checked;
            
            bool myok = true;
            // Only emptiness is tested here. Text such as "abc" still enables OK, and
            // SaveAttributes then keeps the old number for that field.
            myok = myok && (txtMax.Text != "");
            myok = myok && (txtMin.Text != "");
            // An unchecked threshold may stay empty; SaveAttributes then keeps its old value.
            myok = myok && ((!chkVal1.Checked) || (txtVal1.Text != ""));
            myok = myok && ((!chkVal2.Checked) || (txtVal2.Text != ""));
            myok = myok && ((!chkVal3.Checked) || (txtVal3.Text != ""));
            // For example, a ticked threshold 2 with an empty value box disables OK until a value
            // is typed.
            miOK.Enabled = myok;
        }

    }
}
