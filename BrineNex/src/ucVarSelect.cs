/*
 * Shows a numeric variable as one of up to nine named options, painting the option's color as the
 * background. Options, colors, digit count and read-only mode are read from Option0–8, Color0–8,
 * NumOfDigit and IsReadOnly attributes of the XML node at construction. EditAttributes writes the
 * same attributes back after FormAttSelect returns OK. OnNewValue picks the option text and color
 * from the integer part of the value. OnResize sizes fonts, text rectangles and the SEL button
 * from the control size and then calls OnDrawVar to paint. The Options and Colors properties
 * return the lists themselves, so any change made through them is what gets shown and saved.
 */
using System;
using System.Xml;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace BrineNex
{
    public class ucVarSelect : ucVar
    {
		#region Objects

        /// <summary>
        /// Both fonts are replaced on each OnResize that has a positive size; the constructor only
        /// gives them starting values.
        /// </summary>
        private Font myAliasFont, myValueFont;
        private RectangleF myAliasRect, myValueRect;
        private System.Drawing.Brush myBrush;
        private StringFormat myAliasFormat;
        private StringFormat myValueFormat;

        private System.Drawing.Color mySelColor;
        /// <summary>
        /// Index i holds the text shown when the value's integer part is i. An empty entry counts
        /// as no option.
        /// </summary>
        private List<string>         myOptions;
        /// <summary>
        /// Parallel to myOptions: index i holds the background color for option i.
        /// </summary>
        private List<Color> myColors;
        /// <summary>
        /// The value font height is the control width divided by this number, capped by the height
        /// rule in OnResize.
        /// </summary>
        private float myNumOfDigit;
        /// <summary>
        /// When set, OnResize hides the SEL button and lets the value use the full width.
        /// </summary>
        private bool  myIsReadOnly;

		#endregion

		#region Windows Form Designer generated code
        private System.Windows.Forms.Button btSel;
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
            this.btSel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // btSel
            // 
            this.btSel.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
            this.btSel.Location = new System.Drawing.Point(175, 3);
            this.btSel.Name = "btSel";
            this.btSel.Size = new System.Drawing.Size(53, 100);
            this.btSel.TabIndex = 0;
            this.btSel.Text = "SEL";
            this.btSel.Click += new System.EventHandler(this.btSel_Click);
            // 
            // ucVarSelect
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.btSel);
            this.Name = "ucVarSelect";
            this.Size = new System.Drawing.Size(283, 110);
            this.ResumeLayout(false);

        }
		#endregion

		#region Methods

        public ucVarSelect()
        {
            InitializeComponent();
        }
        public ucVarSelect(XmlNode newXmlNode, ucPage newPage)
            : base(newXmlNode, newPage)
        {
            // Graphics
            myAliasFont = new Font(this.Font.Name, 8, FontStyle.Regular);
            myValueFont = new Font(this.Font.Name, 8, FontStyle.Regular);

            myAliasRect = new RectangleF(0, 0, this.Width, 20);
            myValueRect = new RectangleF(0, 0, this.Width, this.Height - 20);
            myBrush = new SolidBrush(Color.Black);
            myAliasFormat = new StringFormat();
            myValueFormat = new StringFormat();

            myValueFormat.Alignment = StringAlignment.Center;
            myValueFormat.FormatFlags = StringFormatFlags.NoWrap;

            // Data
            mySelColor  = VarBackColor;
            myNumOfDigit = 4;
            myIsReadOnly = false;
            myOptions   = new List<string>();
            myColors    = new List<Color>();

            // Any exception stops the rest of the read without reporting it. For example, a Color3
            // of "abc" makes Convert.ToInt32 throw, so the defaults for Option0 and Option1,
            // NumOfDigit and IsReadOnly are never applied. If the node is not an XmlElement, the
            // cast fails and both lists stay empty.
            try
            {
                XmlElement myxmlelement = (XmlElement)newXmlNode;
                myOptions.Add(myxmlelement.GetAttribute("Option0"));
                myOptions.Add(myxmlelement.GetAttribute("Option1"));
                myOptions.Add(myxmlelement.GetAttribute("Option2"));
                myOptions.Add(myxmlelement.GetAttribute("Option3"));
                myOptions.Add(myxmlelement.GetAttribute("Option4"));
                myOptions.Add(myxmlelement.GetAttribute("Option5"));
                myOptions.Add(myxmlelement.GetAttribute("Option6"));
                myOptions.Add(myxmlelement.GetAttribute("Option7"));
                myOptions.Add(myxmlelement.GetAttribute("Option8"));

                // Each color first defaults to the background, so a missing Color attribute shows
                // no tint.
                myColors.Add(VarBackColor);
                myColors.Add(VarBackColor);
                myColors.Add(VarBackColor);
                myColors.Add(VarBackColor);
                myColors.Add(VarBackColor);
                myColors.Add(VarBackColor);
                myColors.Add(VarBackColor);
                myColors.Add(VarBackColor);
                myColors.Add(VarBackColor);

                string mytempcol0 = myxmlelement.GetAttribute("Color0");
                string mytempcol1 = myxmlelement.GetAttribute("Color1");
                string mytempcol2 = myxmlelement.GetAttribute("Color2");
                string mytempcol3 = myxmlelement.GetAttribute("Color3");
                string mytempcol4 = myxmlelement.GetAttribute("Color4");
                string mytempcol5 = myxmlelement.GetAttribute("Color5");
                string mytempcol6 = myxmlelement.GetAttribute("Color6");
                string mytempcol7 = myxmlelement.GetAttribute("Color7");
                string mytempcol8 = myxmlelement.GetAttribute("Color8");
                // Colors are stored as the signed decimal that ToArgb produces. For example,
                // -65536 gives opaque red.
                if (mytempcol0 != "")
                    myColors[0] = Color.FromArgb(Convert.ToInt32(mytempcol0));
                if (mytempcol1 != "")
                    myColors[1] = Color.FromArgb(Convert.ToInt32(mytempcol1));
                if (mytempcol2 != "")
                    myColors[2] = Color.FromArgb(Convert.ToInt32(mytempcol2));
                if (mytempcol3 != "")
                    myColors[3] = Color.FromArgb(Convert.ToInt32(mytempcol3));
                if (mytempcol4 != "")
                    myColors[4] = Color.FromArgb(Convert.ToInt32(mytempcol4));
                if (mytempcol5 != "")
                    myColors[5] = Color.FromArgb(Convert.ToInt32(mytempcol5));
                if (mytempcol6 != "")
                    myColors[6] = Color.FromArgb(Convert.ToInt32(mytempcol6));
                if (mytempcol7 != "")
                    myColors[7] = Color.FromArgb(Convert.ToInt32(mytempcol7));
                if (mytempcol8 != "")
                    myColors[8] = Color.FromArgb(Convert.ToInt32(mytempcol8));

                // Only the first two options get defaults ("0" and "1"). Options 2–8 stay empty
                // unless given in the XML.
                if (myOptions[0] == "")
                    myOptions[0] = "0";
                if (myOptions[1] == "")
                    myOptions[1] = "1";
                // A missing NumOfDigit attribute is an empty string and keeps the default.
                try { myNumOfDigit = Convert.ToSingle(myxmlelement.GetAttribute("NumOfDigit")); } catch {}
                // Any IsReadOnly value other than "1", including a missing one, leaves the control
                // editable.
                if (myxmlelement.GetAttribute("IsReadOnly") == "1")
                    myIsReadOnly = true;
            }
            catch {}

            InitializeComponent();

            // Keeps the button above the area this control paints.
            btSel.BringToFront();
        }


        public override void EditAttributes()
        {
            // The form is given this control; the values written below are read from this
            // control's lists after the form closes. If the lists hold fewer than nine entries,
            // indexing throws and the catch below skips the rest of the writes.
            FormAttSelect myFormAtt = new FormAttSelect(this);
            if (myFormAtt.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    XmlElement myxmlelement = (XmlElement)VarXml;
                    myxmlelement.SetAttribute("Option0",   myOptions[0]);
                    myxmlelement.SetAttribute("Option1",   myOptions[1]);
                    myxmlelement.SetAttribute("Option2",   myOptions[2]);
                    myxmlelement.SetAttribute("Option3",   myOptions[3]);
                    myxmlelement.SetAttribute("Option4",   myOptions[4]);
                    myxmlelement.SetAttribute("Option5",   myOptions[5]);
                    myxmlelement.SetAttribute("Option6",   myOptions[6]);
                    myxmlelement.SetAttribute("Option7",   myOptions[7]);
                    myxmlelement.SetAttribute("Option8",   myOptions[8]);
                    myxmlelement.SetAttribute("Color0",    "" + myColors[0].ToArgb());
                    myxmlelement.SetAttribute("Color1",    "" + myColors[1].ToArgb());
                    myxmlelement.SetAttribute("Color2",    "" + myColors[2].ToArgb());
                    myxmlelement.SetAttribute("Color3",    "" + myColors[3].ToArgb());
                    myxmlelement.SetAttribute("Color4",    "" + myColors[4].ToArgb());
                    myxmlelement.SetAttribute("Color5",    "" + myColors[5].ToArgb());
                    myxmlelement.SetAttribute("Color6",    "" + myColors[6].ToArgb());
                    myxmlelement.SetAttribute("Color7",    "" + myColors[7].ToArgb());
                    myxmlelement.SetAttribute("Color8",    "" + myColors[8].ToArgb());
                    // NumOfDigit is written with FM.Format, while the constructor reads it back
                    // with Convert.ToSingle's default culture.
                    myxmlelement.SetAttribute("NumOfDigit",myNumOfDigit.ToString(FM.Format));
                    if (myIsReadOnly)
                        myxmlelement.SetAttribute("IsReadOnly", "1");
                    else
                        myxmlelement.SetAttribute("IsReadOnly", "0");
                }
                catch { }
            }
        }


		#endregion

        #region Virtual Methods


        public override void OnResize()
        {
            if ((VarWidth > 0)&&(VarHeight > 0))
            {
                // AutoScaleDimensions is set to 96 DPI in InitializeComponent, so this factor is 1
                // unless that setting changes.
                float ScaleF = this.AutoScaleDimensions.Height / 96;
                // Worked case: width 240, height 100, alias set, NumOfDigit 4. Then myh1 = 50,
                // myh2 = 80 and myh3 = 60, so myh = 50, myh_ = 50 and mysize = 20. VarWidth and
                // VarHeight must be integers to build the Point and Size below, so these divisions
                // round down: a height of 101 also gives 50.
                float myh1 = VarHeight / 2;
                float myh2 = VarWidth / 3;
                float myh3 = (VarWidth) / myNumOfDigit;
                if (VarAlias == "")
                    myh1 = VarHeight;
                float myh  = myh1;
                float myh_ = myh1;
                if (myh2 < myh)
                    myh = myh2;
                if (myh3 < myh_)
                    myh_ = myh3;
                float mysize = myh*2/5;

                // The old brush and value font are kept until their replacements exist, then
                // disposed.
                Brush lastBrush = myBrush; Font lastValue = myValueFont;
                myBrush = new SolidBrush(VarForeColor);
                myAliasFont = new Font(this.Font.Name, mysize / ScaleF, FontStyle.Regular);
                myValueFont = new Font(this.Font.Name, myh_ / ScaleF, FontStyle.Bold);
                lastBrush.Dispose(); lastValue.Dispose();

                SizeF AliasSize = VarGraphics.MeasureString(VarAlias, myAliasFont);
                SizeF ValueSize = VarGraphics.MeasureString(VarValueString, myValueFont);
                // mysize is zeroed only after the alias font is built from it. With no alias, the
                // value is centered in the full height.
                if (VarAlias == "")
                    mysize = 0;
                // Centers the value in the space below the alias: height 100, mysize 20 and text
                // height 40 give yy = 20 + (100 − 20 − 40) / 2 = 40.
                float yy = mysize + (VarHeight - mysize - ValueSize.Height) / 2;

                myAliasRect = new RectangleF(0, 0, VarWidth, AliasSize.Height);
                if (myIsReadOnly)
                {
                    myValueRect = new RectangleF(0, yy, VarWidth, ValueSize.Height);
                    btSel.Visible = false;
                } else {
                    // With width 240 and height 100, the value uses 180 pixels, and the button is
                    // placed at x 185, y 10 with size 55 × 90.
                    myValueRect = new RectangleF(0, yy, VarWidth * 0.75f, ValueSize.Height);
                    btSel.Visible = true;
                    btSel.Font = myAliasFont;
                    btSel.Location = new System.Drawing.Point(VarWidth * 3/4 + 5, 10);
                    btSel.Size = new Size((int)(VarWidth * 0.25f - 5), VarHeight-10);
                }
                OnDrawVar();
            }

        }
        public override void OnNoFound()
        {
            VarValueString = "-";
        }
        public override void OnNewValue()
        {
          // The cast truncates toward zero, so 2.7 selects option 2 and −0.5 selects option 0.
          int num = (int)VarValueDouble;
          // A value outside 0..Count−1, or one that selects an empty option, shows "-" on the
          // plain background.
          if ((num > -1) && (num < myOptions.Count) && (myOptions[num] != ""))
          {
            VarValueString = myOptions[num];
            mySelColor = myColors[num];
          }
          else
          {
            OnNoFound();
            mySelColor = VarBackColor;
          }
        }
        public override void OnDrawVar()
        {

            // Clearing with the selected color is how the option's color becomes the background.
            VarGraphics.Clear(mySelColor);
            VarGraphics.DrawString(VarAlias,      myAliasFont,   myBrush, myAliasRect, myAliasFormat);
            VarGraphics.DrawString(VarValueString, myValueFont, myBrush, myValueRect, myValueFormat);
        }
        #endregion

        #region Properties

        public List<String> Options
        {
            get
            {
                return myOptions;
            }
        }
        public List<Color> Colors
        {
            get
            {
                return myColors;
            }
        }
        public float NumOfDigit
        {
            get
            {
                return myNumOfDigit;
            }
            set
            {
                myNumOfDigit = value;
            }
        }
        public bool IsReadOnly
        {
            get
            {
                return myIsReadOnly;
            }
            set
            {
                myIsReadOnly = value;
            }
        }

        #endregion


        private void btSel_Click(object sender, EventArgs e)
        {
            // The selector opens only in config mode and only while FM.myBtAction is false. The
            // flag is cleared on every click, whether or not the selector opened.
            if ((!FM.myBtAction) && (IsConfigMode))
            {
                FormVarSelect myFormVarSel = new FormVarSelect(this);
                myFormVarSel.ShowDialog();
            }
            FM.myBtAction = false;
        }
    }
}
