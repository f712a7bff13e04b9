/*
 * A value tile that keeps its right quarter for a SET button and opens an entry dialog from it to
 * write a new value. ValueWidth narrows ucVarValue's value area to three quarters of VarWidth, so
 * the base layout centres the value left of the button. A click opens a modal FormVarSet bound to
 * the tile. The dialog labels itself with the tile's VarName and reaches the controller through
 * the tile's FM: FM.Format parses the text, PDAComm.CodeFrame builds the frame and FM.Send sends
 * it.
 */
using System;
using System.Xml;
using System.Drawing;
using System.Windows.Forms;

namespace BrineNex
{
    /// <summary>
    /// Shows its value like ucVarValue, in the left three quarters, with a SET button in the
    /// right quarter that opens FormVarSet to write a new value to the controller.
    /// </summary>
    public class ucVarSet : ucVarValue
    {
        #region Windows Form Designer generated code
        private System.Windows.Forms.Button btSet;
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
            this.btSet = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // btSet
            // 
            this.btSet.Location = new System.Drawing.Point(175, 3);
            this.btSet.Name = "btSet";
            this.btSet.Size = new System.Drawing.Size(53, 100);
            this.btSet.TabIndex = 0;
            this.btSet.Text = "SET";
            this.btSet.Click += new System.EventHandler(this.btSet_Click);
            // 
            // ucVarSet
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.btSet);
            this.Name = "ucVarSet";
            this.Size = new System.Drawing.Size(283, 110);
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// The parameterless constructor binds no XML node or page, so it only builds the button.
        /// </summary>
        public ucVarSet()
        {
            InitializeComponent();
        }
        public ucVarSet(XmlNode newXmlNode, ucPage newPage)
            : base(newXmlNode, newPage)
        {
            // btSet is created only here, so OnResize must not run before this point.
            InitializeComponent();

            // BringToFront puts btSet at the top of the z-order, so no sibling control overlapping
            // the right quarter can cover it.
            btSet.BringToFront();
        }

        protected override float ValueWidth
        {
            // Example: with VarWidth 240 the value is centred in the left 180, and ucVarValue
            // divides 180 by NumOfDigit to size the digits.
            get { return VarWidth * 0.75f; }
        }

        public override void OnResize()
        {
            if ((VarWidth > 0) && (VarHeight > 0))
            {
                // The button takes the right quarter, offset 5 px, as ucVarSelect's SEL does.
                btSet.Location = new System.Drawing.Point(VarWidth * 3 / 4 + 5, 10);
                // Example: VarWidth 240 and VarHeight 100 put the button at (185, 10) with a size
                // of 55 by 90.
                btSet.Size = new Size((int)(VarWidth * 0.25f - 5), VarHeight - 10);
                // The base then rebuilds its fonts and rectangles from ValueWidth and redraws the
                // tile.
                base.OnResize();
            }
        }

        /// <summary>
        /// Opens the entry dialog only in config mode and only when FM.myBtAction is not set; the
        /// flag is cleared afterwards whether or not the dialog opened.
        /// </summary>
        private void btSet_Click(object sender, EventArgs e)
        {
            if ((!FM.myBtAction) && (IsConfigMode))
            {
                FormVarSet myFormVarSet = new FormVarSet(this);
                myFormVarSet.ShowDialog();
            }
            // A set flag therefore swallows exactly one click.
            FM.myBtAction = false;
        }
    }

    /// <summary>
    /// Entry dialog of ucVarSet. OK is enabled only with text, and sends FRSVA with the typed
    /// number; text that is not a number sends nothing.
    /// </summary>
    public class FormVarSet : System.Windows.Forms.Form
    {
        /// <summary>
        /// Set only by the one-argument constructor; every later use of the tile's name, format and
        /// sender goes through it.
        /// </summary>
        private ucVarSet myVar;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.MainMenu mainMenu1;
        private System.Windows.Forms.MenuItem miOK;
        private System.Windows.Forms.MenuItem miCancel;
        private System.Windows.Forms.Label lbName;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtValue;

        public FormVarSet()
        {
            InitializeComponent();
        }
        public FormVarSet(ucVarSet newVar)
        {
            myVar = newVar;

            InitializeComponent();

            lbName.Text = myVar.VarName;
            // Calling the handler once with the box still empty makes OK start disabled.
            txtValue_TextChanged(null, null);
        }

        private void miOK_Click(object sender, System.EventArgs e)
        {
            try
            {
                double dValue = Convert.ToDouble(txtValue.Text, myVar.FM.Format);
                myVar.FM.Send(myVar.FM.PDAComm.CodeFrame(PDALib.FrameType.FRSVA, myVar.FM.LocalHost, myVar.VarName, dValue));
            }
            catch { }
            // OK closes the modal dialog with OK whether or not a frame was sent.
            DialogResult = DialogResult.OK;
        }

        private void miCancel_Click(object sender, System.EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

        private void txtValue_TextChanged(object sender, System.EventArgs e)
        {
            // Any non-empty text enables OK, including spaces or letters.
            miOK.Enabled = (txtValue.Text != "");
        }

        #region Windows Form Designer generated code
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
            this.label1 = new System.Windows.Forms.Label();
            this.txtValue = new System.Windows.Forms.TextBox();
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
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(10, 25);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(70, 18);
            this.label1.Text = "New Value";
            // 
            // txtValue
            // 
            this.txtValue.Location = new System.Drawing.Point(86, 25);
            this.txtValue.Name = "txtValue";
            this.txtValue.Size = new System.Drawing.Size(126, 21);
            this.txtValue.TabIndex = 1;
            this.txtValue.TextChanged += new System.EventHandler(this.txtValue_TextChanged);
            // 
            // FormVarSet
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 294);
            this.ControlBox = false;
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtValue);
            this.Controls.Add(this.lbName);
            this.Location = new System.Drawing.Point(0, 0);
            this.Menu = this.mainMenu1;
            this.MinimizeBox = false;
            this.Name = "FormVarSet";
            this.Text = "FormVarSet";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.ResumeLayout(false);
        }
        #endregion
    }
}
