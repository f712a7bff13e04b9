/*
 * A var tile that draws its alias as text across the top and fills the rest with a button. On
 * resize the alias font is scaled to the tile and the button is placed under the measured text. In
 * config mode, and while the form is not locked, a click opens FormVarPing for this var.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;

namespace BrineNex
{
    public partial class ucVarPing : ucVar
    {
        #region variables
        Font myAliasFont;
        RectangleF myAliasRect;
        StringFormat myAliasFormat;
        Brush myBrush;
        #endregion

        public ucVarPing()
        {
            InitializeComponent();            
        }

        public ucVarPing(XmlNode newXmlNode, ucPage newPage) : base(newXmlNode, newPage)
        {
            // The font, brush and format are made before InitializeComponent so OnDrawVar has
            // something to draw with before the first resize.
            myAliasFont = new Font(Font.Name, 8, FontStyle.Regular);
            myAliasRect = new RectangleF(0, 0, Width, 20);
            myAliasFormat = new StringFormat();
            myBrush = new SolidBrush(Color.Black);

            InitializeComponent();
            btPing.BringToFront();            
        }


        public override void OnResize()
        {
            // Does nothing until the tile has a positive width and height.
            if ((VarWidth > 0) && (VarHeight > 0))
            {
                // Is 1 at 96 DPI; the point size is divided by it below so the text keeps its
                // pixel height at higher scaling.
                float myDPI = AutoScaleDimensions.Height / 96;

                float myHeight = VarHeight/2;
                float myWidth = VarWidth/3;

                float myAliasSize = myHeight;
                if(myWidth < myHeight)
                {
                    myAliasSize = myWidth;
                }
                // The font is 2/5 of the smaller of half the height and a third of the width.
                // VarWidth 300 and VarHeight 120 give min(60, 100) = 60, so 24.
                myAliasSize = myAliasSize * 2 / 5;
                // The old brush and font are kept and disposed only after btPing takes the new
                // font, so the button is never left holding a disposed font.
                Brush lastBrush = myBrush; Font lastFont = myAliasFont;
                myBrush = new SolidBrush(VarForeColor);

                myAliasFont = new Font(Font.Name, myAliasSize / myDPI, FontStyle.Regular);
                SizeF mySize = VarGraphics.MeasureString(VarAlias, myAliasFont);
                myAliasRect = new RectangleF(0, 0, VarWidth, mySize.Height);
                
                btPing.Font = myAliasFont;
                lastBrush.Dispose(); lastFont.Dispose();
                btPing.Location = new Point(10, (int)mySize.Height + 5);                
                btPing.Size = new Size(VarWidth - 10, VarHeight - (int)mySize.Height - 5);

                OnDrawVar();
            }
        }

        public override void OnDrawVar()
        {
            VarGraphics.DrawString(VarAlias, myAliasFont, myBrush, myAliasRect, myAliasFormat);
        }

        private void btPing_Click(object sender, EventArgs e)
        {
            // A click does nothing if another button action is already flagged on FormMain. The
            // flag is cleared after every click either way.
            if (!FM.myBtAction && IsConfigMode && (!FM.Locked))
            {
                FormVarPing myForm = new FormVarPing(this);                
                myForm.ShowDialog();
                myForm.Dispose();
            }
            FM.myBtAction = false;
        }


    }
}
