/*
 * A modal picker that shows eighteen fixed color swatches and marks the chosen one by painting the
 * panel behind it black, while every other backing panel takes the form's own background. The
 * constructor that takes a color pairs each swatch with its backing panel by list index and marks
 * the starting match. A single click moves the mark, a double click moves it and closes with OK,
 * and the menu items close with OK or Cancel. The caller reads Color once the dialog returns.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace BrineNex
{
    public partial class FormChooseColor : Form
    {
        /// <summary>
        /// Selected color, starting as the one passed in; Color returns it whatever DialogResult
        /// the form closes with.
        /// </summary>
        private Color myColor;
        /// <summary>
        /// Index i here and in myBackList must name the same swatch. The lists follow swatch
        /// number, not declaration order, so pColor16 (y 500) sits between pColor15 and pColor17.
        /// </summary>
        private List<Panel> myColorList;
        private List<Panel> myBackList;

        /// <summary>
        /// Builds only the designer controls; the click handlers walk the lists that only the other
        /// constructor fills.
        /// </summary>
        public FormChooseColor()
        {
            InitializeComponent();
        }

        public FormChooseColor(Color newColor)
        {
            InitializeComponent();

            myColor = newColor;

            myColorList = new List<Panel>();
            myBackList = new List<Panel>();

            myColorList.Add(pColor0);
            myColorList.Add(pColor1);
            myColorList.Add(pColor2);
            myColorList.Add(pColor3);
            myColorList.Add(pColor4);
            myColorList.Add(pColor5);
            myColorList.Add(pColor6);
            myColorList.Add(pColor7);
            myColorList.Add(pColor8);
            myColorList.Add(pColor9);
            myColorList.Add(pColor10);
            myColorList.Add(pColor11);
            myColorList.Add(pColor12);
            myColorList.Add(pColor13);
            myColorList.Add(pColor14);
            myColorList.Add(pColor15);
            myColorList.Add(pColor16);
            myColorList.Add(pColor17);            

            myBackList.Add(pBack0);
            myBackList.Add(pBack1);
            myBackList.Add(pBack2);
            myBackList.Add(pBack3);
            myBackList.Add(pBack4);
            myBackList.Add(pBack5);
            myBackList.Add(pBack6);
            myBackList.Add(pBack7);
            myBackList.Add(pBack8);
            myBackList.Add(pBack9);
            myBackList.Add(pBack10);
            myBackList.Add(pBack11);
            myBackList.Add(pBack12);
            myBackList.Add(pBack13);
            myBackList.Add(pBack14);
            myBackList.Add(pBack15);
            myBackList.Add(pBack16);
            myBackList.Add(pBack17);

            for (int i = 0; i < myColorList.Count; i++)
            {
                // ToArgb compares raw values, so Color.FromArgb(255,0,0) matches the Red swatch
                // even though Color equality would also compare names. If no swatch matches, no
                // frame is black.
                if(myColorList[i].BackColor.ToArgb() == myColor.ToArgb())
                    myBackList[i].BackColor = Color.Black;
                else
                    myBackList[i].BackColor = this.BackColor;
            }
        }

        private void miOK_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
        }

        private void miCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        private void pColor_Click(object sender, EventArgs e)
        {
            // The cast relies on this handler being wired only to the swatch panels.
            myColor = ((Panel)sender).BackColor;
            for (int i = 0; i < myColorList.Count; i++)
            {
                if (myColorList[i].BackColor.ToArgb() == myColor.ToArgb())
                    myBackList[i].BackColor = Color.Black;
                else
                    myBackList[i].BackColor = this.BackColor;
            }
        }

        private void pColor_DoubleClick(object sender, EventArgs e)
        {
            myColor = ((Panel)sender).BackColor;
            for (int i = 0; i < myColorList.Count; i++)
            {
                if (myColorList[i].BackColor.ToArgb() == myColor.ToArgb())
                    myBackList[i].BackColor = Color.Black;
                else
                    myBackList[i].BackColor = this.BackColor;
            }
            // Setting DialogResult on a form shown modally closes it.
            this.DialogResult = DialogResult.OK;
        }

        public Color Color
        {
            get { return myColor; }
        }

    }
}
