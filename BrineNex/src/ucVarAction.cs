/*
 * Var tile that draws its alias across the top and fills the rest with one button. Its action
 * attributes are read from the var's XML element when it is built, and they are written back only
 * when the attributes dialog returns OK. Unless FM.myBtAction is set, a click sends one or two
 * FRSVA frames or an FRECM command, chosen by ActionOp. Value writes may add an FRESV save, and
 * the page named PageName is then brought to front. The flag is cleared after every click, and
 * OnResize sizes the alias font and button from VarWidth and VarHeight.
 */
using System;
using System.Xml;
using System.Drawing;
using System.Windows.Forms;

namespace BrineNex
{
    /// <summary>
    /// Operator panel element that shows its alias over one button. A press writes to the
    /// controller by ActionOp ("=", "+", "-", "Pulse" or "Command") and then shows PageName when
    /// one is set.
    /// </summary>
    public class ucVarAction : ucVar
    {
        #region Designer stuff

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button btAction;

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
        /// OnResize replaces this font and myBrush and disposes the previous ones.
        /// </summary>
        private Font myAliasFont;
        private RectangleF myAliasRect;
        private Brush myBrush;
        private StringFormat myAliasFormat;

        /// <summary>
        /// Kept in step with btAction.Text by the ButtonText setter.
        /// </summary>
        private string myButtonText;
        /// <summary>
        /// Matched case-sensitively in btAction_Click; any other text, empty included, sends
        /// nothing.
        /// </summary>
        private string myActionOp;
        private string myActionCmd;
        /// <summary>
        /// Operand for "=", "+", "-" and "Pulse".
        /// </summary>
        private double myActionVal;
        private bool myIsSave;  // Var is saved after the action
        /// <summary>
        /// Empty means no page switch after a click.
        /// </summary>
        private string myPageName;

        private void InitializeComponent()
        {
            this.btAction = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // btAction
            // 
            this.btAction.Location = new System.Drawing.Point(10, 30);
            this.btAction.Name = "btAction";
            this.btAction.Size = new System.Drawing.Size(263, 75);
            this.btAction.TabIndex = 0;
            this.btAction.Click += new System.EventHandler(this.btAction_Click);
            // 
            // ucVarAction
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.btAction);
            this.Name = "ucVarAction";
            this.Size = new System.Drawing.Size(283, 110);
            this.ResumeLayout(false);

        }

        #endregion

        #region Properties

        public string ButtonText
        {
            get { return myButtonText; }
            set
            {
                myButtonText = value;
                btAction.Text = value;
            }
        }
        public string ActionOp
        {
            get { return myActionOp; }
            set { myActionOp = value; }
        }
        public string ActionCmd
        {
            get { return myActionCmd; }
            set { myActionCmd = value; }
        }
        public double ActionVal
        {
            get { return myActionVal; }
            set { myActionVal = value; }
        }
        public bool IsSave
        {
            get { return myIsSave; }
            set { myIsSave = value; }
        }
        public string PageName
        {
            get { return myPageName; }
            set { myPageName = value; }
        }

        #endregion

        #region Constructors

        public ucVarAction()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Defaults are set before LoadAttributes, so a missing attribute keeps them;
        /// InitializeComponent runs after, so the loaded button text is copied to the button only
        /// once it exists.
        /// </summary>
        public ucVarAction(XmlNode newXmlNode, ucPage newPage)
            : base(newXmlNode, newPage)
        {
            // Provisional font and rectangle; OnResize replaces them once a real size is known.
            myAliasFont = new Font(Font.Name, 8, FontStyle.Regular);
            myAliasRect = new RectangleF(0, 0, Width, 20);
            myBrush = new SolidBrush(Color.Black);
            myAliasFormat = new StringFormat();

            myButtonText = "";
            myActionOp = "";
            myActionCmd = "";
            myActionVal = 0;
            myIsSave = false;
            myPageName = "";

            LoadAttributes();

            InitializeComponent();

            btAction.Text = myButtonText;
            // Raises the button to the top of this control's z-order.
            btAction.BringToFront();
        }

        #endregion

        #region Load and Save attributes

        /// <summary>
        /// A missing attribute keeps its default; a bad ActionVal keeps 0 and stops the rest of
        /// the load.
        /// </summary>
        private void LoadAttributes()
        {
            try
            {
                string datas;
                XmlElement newElem = (XmlElement)VarXml;

                myButtonText = newElem.GetAttribute("ButtonText");
                myActionOp = newElem.GetAttribute("ActionOp");
                myActionCmd = newElem.GetAttribute("ActionCmd");
                myPageName = newElem.GetAttribute("PageName");

                // Only "1" turns saving on; any other text leaves it false.
                datas = newElem.GetAttribute("IsSave");
                if (datas == "1") myIsSave = true;

                datas = newElem.GetAttribute("ActionVal");
                // Parsed with FM.Format, the same provider SaveAttributes writes with, so the
                // number reads back as written.
                if (datas != "") myActionVal = Convert.ToDouble(datas, FM.Format);
            }
            catch { }
        }

        /// <summary>
        /// Writes all six attributes every time, even at their defaults, with IsSave as "1" or "0";
        /// errors are swallowed.
        /// </summary>
        private void SaveAttributes()
        {
            try
            {
                XmlElement newElem = (XmlElement)VarXml;

                newElem.SetAttribute("ButtonText", myButtonText);
                newElem.SetAttribute("ActionOp", myActionOp);
                newElem.SetAttribute("ActionCmd", myActionCmd);
                newElem.SetAttribute("ActionVal", myActionVal.ToString(FM.Format));
                newElem.SetAttribute("PageName", myPageName);

                if (myIsSave) newElem.SetAttribute("IsSave", "1");
                else newElem.SetAttribute("IsSave", "0");
            }
            catch
            { }
        }

        #endregion

        #region EditAttributes, OnResize, OnDrawVar

        public override void EditAttributes()
        {
            FormAttAction frm = new FormAttAction(this);
            // The XML is rewritten from the fields only when the dialog returns OK.
            if (DialogResult.OK == frm.ShowDialog())
            {
                SaveAttributes();
            }
        }

        public override void OnResize()
        {
            if ((VarWidth > 0) && (VarHeight > 0))
            {
                float fdpi = this.AutoScaleDimensions.Height / 96;
                // With VarWidth 240 and VarHeight 90: h = 45 and wh = 80, so h stays 45 and fa =
                // 18.
                float h = VarHeight / 2;
                float wh = VarWidth / 3;
                if (wh < h) h = wh;
                // The alias font is two fifths of the smaller of half the height and a third of
                // the width; the button fills the tile below the alias.
                float fa = h * 2 / 5;
                // The old brush and font are kept until the new ones exist and the button has its
                // new font, then disposed.
                Brush lastBrush = myBrush; Font lastFont = myAliasFont;
                myBrush = new SolidBrush(VarForeColor);
                myAliasFont = new Font(this.Font.Name, fa / fdpi, FontStyle.Regular);
                // The alias line is measured with the new font, and the button is placed 5 pixels
                // below it.
                SizeF mySize = VarGraphics.MeasureString(VarAlias, myAliasFont);
                myAliasRect = new RectangleF(0, 0, VarWidth, mySize.Height);

                btAction.Font = myAliasFont;
                lastBrush.Dispose(); lastFont.Dispose();
                btAction.Location = new Point(10, (int)mySize.Height + 5);
                // With width 240, height 90 and a text height of 22, the button is at (10, 27) and
                // measures 230 by 63.
                btAction.Size = new Size(VarWidth - 10, VarHeight - (int)mySize.Height - 5);
                OnDrawVar();
            }
        }

        public override void OnDrawVar()
        {
            // Draws only the alias; the button paints itself.
            VarGraphics.DrawString(VarAlias, myAliasFont, myBrush, myAliasRect, myAliasFormat);
        }

        #endregion

        #region Button interaction

        private void SendValue(double dValue)
        {
            // One FRSVA frame carrying this var's name and the value.
            FM.Send(FM.PDAComm.CodeFrame(PDALib.FrameType.FRSVA, FM.LocalHost, VarName, dValue));
        }

        private void btAction_Click(object sender, EventArgs e)
        {
            // As with ucVarUpDown, a set flag swallows this one click and is cleared below.
            if (!FM.myBtAction)
            {
                bool bWritten = true;
                switch (myActionOp)
                {
                    case "=":
                        SendValue(myActionVal);
                        break;
                    case "+":
                        // Based on the value the tile last received: with 5 shown and ActionVal 2,
                        // the frame carries 7.
                        SendValue(VarValueDouble + myActionVal);
                        break;
                    case "-":
                        SendValue(VarValueDouble - myActionVal);
                        break;
                    case "Pulse":
                        // The value shown before the pulse is sent back right after it.
                        double dBefore = VarValueDouble;
                        SendValue(myActionVal);
                        SendValue(dBefore);
                        break;
                    case "Command":
                        // The command is also echoed through UpdateSendShell; it is not a value
                        // write, so it never triggers a save.
                        FM.Send(FM.PDAComm.CodeFrame(PDALib.FrameType.FRECM, FM.LocalHost, myActionCmd));
                        FM.UpdateSendShell(myActionCmd);
                        bWritten = false;
                        break;
                    default:
                        bWritten = false;
                        break;
                }

                // A save frame follows only "=", "+", "-" or "Pulse", and only when IsSave is on.
                if (bWritten && myIsSave)
                {
                    FM.Send(FM.PDAComm.CodeFrame(PDALib.FrameType.FRESV, FM.LocalHost, VarName));
                }

                if (myPageName != "")
                {
                    // The page switch happens whatever ActionOp is, including an unknown one.
                    FM.PageToFront(FM.IndexOfPage(myPageName));
                }
            }
            // Cleared after every click, whether the click was handled or swallowed.
            FM.myBtAction = false;
        }

        #endregion
    }
}
