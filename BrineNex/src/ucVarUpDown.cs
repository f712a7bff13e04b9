/*
 * A page control that shows a named numeric value, with a left button that subtracts a step and a
 * right button that adds one. Its step and save flag are read from the variable's XML element at
 * construction and written back only after the attribute dialog returns OK. OnResize recomputes
 * fonts, text rectangles and button bounds from the variable's size and then redraws, while
 * OnNewValue and OnNoFound set the text that OnDrawVar paints. Each accepted click changes the
 * value locally and sends the new text in an FRSVA frame, followed by an FRESV frame when the save
 * flag is set.
 */
using System;
using System.Xml;
using System.Drawing;
using System.Windows.Forms;

namespace BrineNex
{
    public class ucVarUpDown : ucVar
    {
        #region Designer stuff

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button btUp;
        private System.Windows.Forms.Button btDown;

        /// <summary>
        /// Releases the designer container only when called with disposing true, then lets the base
        /// class finish.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Private Variables

        /// <summary>
        /// Drawing resources replaced on each sized OnResize, where the previous brush and fonts
        /// are disposed after the new ones are assigned.
        /// </summary>
        private Font myAliasFont;
        private Font myValueFont;
        private RectangleF myAliasRect;
        private RectangleF myValueRect;
        private Brush myBrush;
        private StringFormat myAliasFormat;
        private StringFormat myValueFormat;

        /// <summary>
        /// Amount added or subtracted per click; it defaults to 1 unless the XML StepValue
        /// attribute gives another value.
        /// </summary>
        private double myStepValue;
        private bool myIsSave;  // Var is for saving

        private void InitializeComponent()
        {
            this.btUp = new System.Windows.Forms.Button();
            this.btDown = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // btUp
            // 
            this.btUp.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btUp.Location = new System.Drawing.Point(225, 5);
            this.btUp.Name = "btUp";
            this.btUp.Size = new System.Drawing.Size(53, 100);
            this.btUp.TabIndex = 0;
            this.btUp.Text = ">";
            this.btUp.Click += new System.EventHandler(this.btUp_Click);
            // 
            // btDown
            // 
            this.btDown.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btDown.Location = new System.Drawing.Point(5, 5);
            this.btDown.Name = "btDown";
            this.btDown.Size = new System.Drawing.Size(53, 100);
            this.btDown.TabIndex = 1;
            this.btDown.Text = "<";
            this.btDown.Click += new System.EventHandler(this.btDown_Click);
            // 
            // ucVarUpDown
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.btDown);
            this.Controls.Add(this.btUp);
            this.Name = "ucVarUpDown";
            this.Size = new System.Drawing.Size(283, 110);
            this.ResumeLayout(false);

        }

        #endregion

        #region Properties

        public double StepValue
        {
            get { return myStepValue; }
            set { myStepValue = value; }
        }
        public bool IsSave
        {
            get { return myIsSave; }
            set { myIsSave = value; }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Parameterless form that builds only the buttons and leaves the fonts, brush, formats and
        /// rectangles unset.
        /// </summary>
        public ucVarUpDown() 
        {
            // Designer 
            InitializeComponent();
            // End of Designer
        }
        public ucVarUpDown(XmlNode newXmlNode, ucPage newPage)
            : base(newXmlNode, newPage) 
        {
            #region Init Variables
            // Starting 8-point fonts and rectangles sized from the initial control size, replaced
            // by OnResize once the variable has a positive size.
            myAliasFont = new Font(Font.Name, 8, FontStyle.Regular);
            myValueFont = new Font(Font.Name, 8, FontStyle.Regular);
            myAliasRect = new RectangleF(0, 0, Width, 20);
            myValueRect = new RectangleF(0, 0, Width, Height - 20);
            myBrush = new SolidBrush(Color.Black);
            myAliasFormat = new StringFormat();
            myValueFormat = new StringFormat();
            myValueFormat.Alignment = StringAlignment.Center;

            myStepValue = 1;
            myIsSave = false;
            #endregion

            #region Init Attributes
            // Runs after the defaults above so the XML values override them, and before
            // InitializeComponent, which it does not use.
            LoadAttributes();
            #endregion

            #region Designer stuff

            InitializeComponent();

            // Moves both buttons to the front of the child z-order so they sit on top of any other
            // children.
            btUp.BringToFront();
            btDown.BringToFront();

            #endregion
        }

        #endregion


        #region Load and Save attributes

        private void LoadAttributes()
        {
            try
            {
                string datas;
                XmlElement newElem = (XmlElement)VarXml;

                datas = newElem.GetAttribute("StepValue");
                // An empty or missing attribute keeps the default 1; a parse failure falls into
                // the empty catch, which also skips the IsSave read.
                if (datas != "") myStepValue = Convert.ToDouble(datas, FM.Format);

                datas = newElem.GetAttribute("IsSave");
                // Only the exact text "1" turns saving on; anything else leaves the default false.
                if (datas == "1") myIsSave = true;

            }
            catch { }
        }

        private void SaveAttributes()
        {
            try
            {

                XmlElement newElem = (XmlElement)VarXml;

                // Var StepValue
                newElem.SetAttribute("StepValue", myStepValue.ToString(FM.Format));

                // Var IsSave
                if (myIsSave) newElem.SetAttribute("IsSave", "1");
                else newElem.SetAttribute("IsSave", "0");

            }
            catch
            { }
        }

        #endregion

        #region EditAttributes, OnResize, OnNoFound, OnNewValue, OnDrawVar, ...

        public override void EditAttributes()
        {
            FormAttUpDown frm = new FormAttUpDown(this);
            // Attributes are written to the XML only when the dialog returns OK.
            if (DialogResult.OK == frm.ShowDialog())
            {
                SaveAttributes();
            }
        }

        public override void OnResize()
        {
            // Does nothing until the variable has a positive size, so the earlier fonts and
            // rectangles stay in place.
            if ((VarWidth > 0) && (VarHeight > 0))
            {
                // fdpi turns pixel heights into font sizes relative to 96 DPI; at 96 it is 1.
                float fdpi = this.AutoScaleDimensions.Height / 96;
                float hh = VarHeight / 2;
                float wh = VarWidth / 3;
                float wh2 = VarWidth / 4;
                float h = hh;
                float h2 = hh;
                // h is the smaller of half the height and a third of the width, and h2 is the
                // smaller of half the height and a quarter of the width. For 300 by 120, hh is 60,
                // wh is 100 and wh2 is 75, so h and h2 are both 60 and fa is 24.
                if (wh < hh) h = wh;
                if (wh2 < hh) h2 = wh2;
                float fa = h * 2 / 5;
                Brush lastBrush = myBrush; Font lastAlias = myAliasFont; Font lastValue = myValueFont;
                myBrush = new SolidBrush(VarForeColor);
                myAliasFont = new Font(this.Font.Name, fa / fdpi, FontStyle.Regular);
                myValueFont = new Font(this.Font.Name, h2 / fdpi, FontStyle.Bold);
                SizeF aliasSize = VarGraphics.MeasureString(VarAlias, myAliasFont);
                SizeF valueSize = VarGraphics.MeasureString(VarValueString, myValueFont);
                // Centers the value text vertically in the space below the alias band of height
                // fa.
                float miy = fa + ((VarHeight - fa - valueSize.Height) / 2);
                myAliasRect = new RectangleF(0, 0, VarWidth, aliasSize.Height);
                // The value text takes the middle half of the width, between the buttons; for
                // width 300 it spans x 75 to 225.
                myValueRect = new RectangleF(VarWidth * 0.25f, miy, VarWidth * 0.5f, valueSize.Height);
                btUp.Font = myAliasFont;
                // The up button fills the right quarter from just below the alias text to the
                // bottom; for width 300 it starts at x 230 and is 70 wide.
                btUp.Location = new Point((int)(VarWidth * 0.75f + 5), ((int)aliasSize.Height) + 5);
                btUp.Size = new Size((int)(VarWidth * 0.25f - 5), VarHeight - (int)aliasSize.Height - 5);
                btDown.Font = myAliasFont;
                lastBrush.Dispose(); lastAlias.Dispose(); lastValue.Dispose();
                // The down button mirrors it on the left quarter, starting at x 10.
                btDown.Location = new Point(10, ((int)aliasSize.Height) + 5);
                btDown.Size = new Size((int)(VarWidth * 0.25f - 5), VarHeight - (int)aliasSize.Height - 5);
                OnDrawVar();
            }
        }
        public override void OnNoFound()
        {
            String str = "-";
            // Shows dashes in place of digits while keeping the decimal shape; two decimals give
            // "-.--".
            if (VarDecimals > 0)
            {
                str += ".";
                for (int i = 0; i < VarDecimals; i++)
                    str += "-";
            }
            VarValueString = str;
        }

        public override void OnNewValue()
        {
            VarValueString = VarValueDouble.ToString(VarFormat);
        }
        public override void OnDrawVar()
        {
            VarGraphics.DrawString(VarAlias, myAliasFont, myBrush, myAliasRect, myAliasFormat);
            VarGraphics.DrawString(VarValueString, myValueFont, myBrush, myValueRect, myValueFormat);
        }

        #endregion

        #region Buttons interactions

        private void btUp_Click(object sender, EventArgs e)
        {
            // A set FM.myBtAction suppresses this click, and it is cleared below in either case,
            // so each setting swallows exactly one click.
            if (!FM.myBtAction)
            {
                // The value changes locally first, and the formatted string, not the double, goes
                // into the FRSVA frame together with FM.LocalHost and VarName.
                VarValueDouble = VarValueDouble + myStepValue;
                VarValueString = VarValueDouble.ToString(VarFormat);
                //-- Send New Value to PLC
                byte[] frame = FM.PDAComm.CodeFrame(PDALib.FrameType.FRSVA, FM.LocalHost, VarName, VarValueString);
                FM.Send(frame);
                //-- Save New Value in PLC
                if (myIsSave)
                {
                    // The FRESV frame carries only the name and is sent after the value frame, and
                    // only when IsSave is set.
                    byte[] frame2 = FM.PDAComm.CodeFrame(PDALib.FrameType.FRESV, FM.LocalHost, VarName);
                    FM.Send(frame2);
                }
            }
            FM.myBtAction = false;

        }

        private void btDown_Click(object sender, EventArgs e)
        {
            // Same flow as btUp_Click, except the step is subtracted instead of added.
            if (!FM.myBtAction)
            {
                VarValueDouble = VarValueDouble - myStepValue;
                VarValueString = VarValueDouble.ToString(VarFormat);
                //-- Send New Value to PLC
                byte[] frame = FM.PDAComm.CodeFrame(PDALib.FrameType.FRSVA, FM.LocalHost, VarName, VarValueString);
                FM.Send(frame);
                //-- Save New Value in PLC
                if (myIsSave)
                {
                    byte[] frame2 = FM.PDAComm.CodeFrame(PDALib.FrameType.FRESV, FM.LocalHost, VarName);
                    FM.Send(frame2);
                }
            }
            FM.myBtAction = false;
        }

        #endregion


    }
}
