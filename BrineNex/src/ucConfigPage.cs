/*
 * Provides configuration panels that edit a page's row layout and draw a preview of it into a
 * picture box. The base control only holds the page and picture box and offers ApplyChanges and
 * PaintPreview as empty hooks. The rows panel keeps three parallel lists with one entry per row:
 * an element-count spinner, a row-size spinner and a list of per-element size spinners. Any
 * spinner change brings the per-element spinners in line with the element counts and redraws the
 * preview. ApplyChanges writes the spinner values back into the page's VarStruct list and its XML.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Xml;

namespace BrineNex
{
    public class ucConfigPage : UserControl
    {
        #region creation

        /// <summary> 
        /// Variable nécessaire au concepteur.
        /// </summary>
        private System.ComponentModel.Container components = null;
        private ucPage myPage;
        private PictureBox myPicBox;
        
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        #region Code généré par le Concepteur Windows Form

        /// <summary> 
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas 
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // ucConfigPage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.Name = "ucConfigPage";
            this.ResumeLayout(false);
        }

        #endregion
        #endregion

        

        public ucConfigPage()
        {
            InitializeComponent();
        } // constructor

        /// <summary>
        /// Only this constructor sets Page and PictureBox; the parameterless one leaves both null.
        /// </summary>
        public ucConfigPage(ucPage newPage, PictureBox newPicBox)
        {
            InitializeComponent();

            myPage = newPage;
            myPicBox = newPicBox;

        } // constructor

        /// <summary>
        /// Empty hook that subclasses override to write their edits back into Page.
        /// </summary>
        public virtual void ApplyChanges()
        {

        }

        public virtual void PaintPreview()
        {

        }

        public ucPage Page 
        { 
            get { return myPage; }
        } // Page

        public PictureBox PictureBox
        {
            get { return myPicBox; }
        } // PictureBox

    } // class ucConfigPage

    /// <summary>
    /// Edits the page as stacked rows, each with a relative height and a number of elements with
    /// relative widths, all limited to the range 1 to 10.
    /// </summary>
    public class ucConfigPageRows : ucConfigPage
    {
        #region creation
        /// <summary> 
        /// Variable nécessaire au concepteur.
        /// </summary>
        private System.ComponentModel.Container components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        #region Code généré par le Concepteur Windows Form

        /// <summary> 
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas 
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            this.numElem1 = new System.Windows.Forms.NumericUpDown();
            this.label2 = new System.Windows.Forms.Label();
            this.btPlus = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.numSize1 = new System.Windows.Forms.NumericUpDown();
            this.label4 = new System.Windows.Forms.Label();
            this.btMinus = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // numElem1
            // 
            this.numElem1.Location = new System.Drawing.Point(3, 46);
            this.numElem1.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.numElem1.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numElem1.Name = "numElem1";
            this.numElem1.Size = new System.Drawing.Size(55, 22);
            this.numElem1.TabIndex = 17;
            this.numElem1.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numElem1.ValueChanged += new System.EventHandler(this.ucConfigPageRows_ValueChanged);
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(3, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(40, 20);
            this.label2.Text = "Rows:";
            // 
            // btPlus
            // 
            this.btPlus.Location = new System.Drawing.Point(59, 0);
            this.btPlus.Name = "btPlus";
            this.btPlus.Size = new System.Drawing.Size(30, 20);
            this.btPlus.TabIndex = 19;
            this.btPlus.Text = "+";
            this.btPlus.Click += new System.EventHandler(this.btPlus_Click);
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(3, 23);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(63, 20);
            this.label3.Text = "Elements:";
            // 
            // numSize1
            // 
            this.numSize1.Location = new System.Drawing.Point(70, 46);
            this.numSize1.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.numSize1.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numSize1.Name = "numSize1";
            this.numSize1.Size = new System.Drawing.Size(55, 22);
            this.numSize1.TabIndex = 23;
            this.numSize1.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numSize1.ValueChanged += new System.EventHandler(this.ucConfigPageRows_ValueChanged);
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(72, 23);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(53, 20);
            this.label4.Text = "Sizes:";
            // 
            // btMinus
            // 
            this.btMinus.Location = new System.Drawing.Point(95, 0);
            this.btMinus.Name = "btMinus";
            this.btMinus.Size = new System.Drawing.Size(30, 20);
            this.btMinus.TabIndex = 26;
            this.btMinus.Text = "-";
            this.btMinus.Click += new System.EventHandler(this.btMinus_Click);
            // 
            // ucConfigPageRows
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.btMinus);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.numSize1);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.btPlus);
            this.Controls.Add(this.numElem1);
            this.Controls.Add(this.label2);
            this.Name = "ucConfigPageRows";
            this.ResumeLayout(false);
        }

        #endregion
        #endregion

        /// <summary>
        /// Parallel per-row lists: index i of each list refers to the same row, and row 0 uses the
        /// designer spinners numElem1 and numSize1.
        /// </summary>
        private List<NumericUpDown> myNumElemList;
        private List<NumericUpDown> myNumSizeList;
        private List<List<NumericUpDown>> myNumVarSList;
        /// <summary>
        /// Spacing taken from the designer layout: at design size myMarginX is 70 - 3 = 67 and
        /// myMarginY is 46 - (23 + 20) = 3.
        /// </summary>
        private int myMarginY;
        private int myMarginX;
        /// <summary>
        /// False while the constructor loads values, so ValueChanged neither builds spinners nor
        /// repaints during loading.
        /// </summary>
        private bool myIsInit;
        private NumericUpDown numElem1;
        private Label label2;
        private Button btPlus;
        private Label label3;
        private NumericUpDown numSize1;
        private Label label4;
        private Button btMinus;

        public ucConfigPageRows() : base()
        { InitializeComponent(); }

        public ucConfigPageRows(ucPage newPage, PictureBox newPicBox)
            : base(newPage, newPicBox)
        {

            InitializeComponent();

            myNumElemList = new List<NumericUpDown>();
            myNumSizeList = new List<NumericUpDown>();
            myNumVarSList = new List<List<NumericUpDown>>();

            myMarginX = numSize1.Left - numElem1.Left;
            myMarginY = numElem1.Top - label3.Bottom;
            numElem1.Value = 1;
            numSize1.Value = 1;

            myNumElemList.Add(numElem1);
            myNumSizeList.Add(numSize1);
            myNumVarSList.Add(new List<NumericUpDown>());

            myIsInit = false;

            // Per-element spinners are made only for rows with more than one element. A row with
            // one element gets none until some spinner changes after loading.
            if (Page.PageStruct.Count > 0)
            {
                numSize1.Value = Page.PageStruct[0].Size;

                if (Page.PageStruct[0].Vars.Count > 0)
                {
                    numElem1.Value = Page.PageStruct[0].Vars.Count;
                    
                    if (Page.PageStruct[0].Vars.Count > 1)
                    {
                        for (int i = 0; i < Page.PageStruct[0].Vars.Count; i++)
                        {
                            NewVarSize(0, i, Page.PageStruct[0].Vars[i].VarSize);
                        }
                    }
                }
            }

            // Each row after the first gets a new spinner pair through NewRow before its values
            // are set, so index i exists in every list.
            if (Page.PageStruct.Count > 1)
            {
                for (int i = 1; i < Page.PageStruct.Count; i++)
                {
                    NewRow(i);
                    myNumSizeList[i].Value = Page.PageStruct[i].Size;

                    if (Page.PageStruct[i].Vars.Count > 0)
                    {
                        myNumElemList[i].Value = Page.PageStruct[i].Vars.Count;

                        if (Page.PageStruct[i].Vars.Count > 1)
                        {
                            for (int j = 0; j < Page.PageStruct[i].Vars.Count; j++)
                            {
                                NewVarSize(i, j, Page.PageStruct[i].Vars[j].VarSize);
                            }
                        }
                    }
                }
            }

            // From here on, value changes rebuild spinners and repaint.
            myIsInit = true;

            PaintPreview();

        } // constructor

        /// <summary>
        /// Brings the number of VarStructs up or down to the row count, then copies each row's
        /// size, element count and element sizes into them.
        /// </summary>
        public override void ApplyChanges()
        {
            base.ApplyChanges();

            // Each new row gets an XML child named Struct plus its index. It is appended so the
            // XML children stay in the same order as PageStruct.
            while (Page.PageStruct.Count < myNumElemList.Count )
            {
                XmlElement xmlElem = Page.PageXml.OwnerDocument.CreateElement(
                    "Struct" + Page.PageStruct.Count);

                VarStruct varStc = new VarStruct(xmlElem, Page);

                Page.PageXml.AppendChild(xmlElem);
                Page.PageStruct.Add(varStc);
            }

            // Removing the last XML child together with the last struct relies on the XML children
            // lining up one to one with PageStruct.
            while (Page.PageStruct.Count > myNumElemList.Count)
            {
                Page.PageXml.RemoveChild( Page.PageXml.LastChild );
                Page.PageStruct.RemoveAt( Page.PageStruct.Count - 1);
            }

            for (int i = 0; i < Page.PageStruct.Count; i++)
            {
                Page.PageStruct[i].Size = (int)myNumSizeList[i].Value;
                Page.PageStruct[i].CheckStruct((int)myNumElemList[i].Value);

                // A row without element spinners (one element, untouched) keeps its var sizes.
                for (int j = 0; j < myNumVarSList[i].Count; j++)
                {
                    Page.PageStruct[i].Vars[j].VarSize = (int)myNumVarSList[i][j].Value;
                }
            }

        } // ApplyChanges()

        /// <summary>
        /// Draws the rows as horizontal bands whose heights follow their size spinners, split
        /// vertically by the element widths. It draws onto PictureBox.Image, so an image must
        /// already be assigned.
        /// </summary>
        public override void PaintPreview()
        {
            base.PaintPreview();

            Graphics GraphicsPic = Graphics.FromImage(PictureBox.Image);
            
            int width = PictureBox.Width;
            int height = PictureBox.Height;
            int totalSize = 0;
            int thisSize = 1;
            int px = 0;
            int py = 0;
            Pen pen = new Pen( Color.Black, 1 );
            Pen pen2 = new Pen( Color.Black, 2 );

            GraphicsPic.Clear(Color.White);
            GraphicsPic.DrawRectangle( pen, 0, 0, width-1, height-1);

            for (int i = 0; i < myNumElemList.Count; i++)
            {
                totalSize += (int)myNumSizeList[i].Value;
            }

            // Height per size unit, using integer division. A 100-pixel box with row sizes 1 and 3
            // gives 25, so row 0 spans 25 pixels and row 1 spans 75.
            height /= totalSize;

            for (int i = 0; i < myNumElemList.Count; i++)
            {
                width = PictureBox.Width;
                thisSize = (int)myNumSizeList[i].Value;

                totalSize = 0;
                px = 0;

                // Each row after the first starts with a 2-pixel line along its top edge.
                if (i > 0)
                {
                    GraphicsPic.DrawLine(pen2, 0, py, width, py);
                }
                    
                for (int j = 0; j < myNumVarSList[i].Count; j++)
                {
                    totalSize += (int)myNumVarSList[i][j].Value;
                }

                // A row without per-element spinners sums to 0, so its width is left whole and no
                // vertical lines are drawn.
                if (totalSize > 0)
                {
                    width /= totalSize;
                }
                // A divider goes after each element except the last. With a 120-pixel box and
                // element sizes 1 and 2, the unit is 40 and one line is drawn at x = 40.
                for (int j = 1; j < myNumVarSList[i].Count; j++)
                {
                    px += width * (int)myNumVarSList[i][j-1].Value;
                    GraphicsPic.DrawLine(pen2, px, py, px, py + height * thisSize);
                }
                
                py += height * thisSize;
            }

            GraphicsPic.Dispose();
            pen.Dispose();
            pen2.Dispose();
            PictureBox.Refresh();

        } // PaintPreview

        /// <summary>
        /// Adds a spinner pair for row i below the earlier rows; at design size row 2 sits at (22 +
        /// 3) * 2 + 46 = 96. The new spinners share the change handler, so they also trigger the
        /// resync and repaint.
        /// </summary>
        private void NewRow(int i)
        {
            NumericUpDown numElem = new NumericUpDown();
            NumericUpDown numSize = new NumericUpDown();

            numElem.Minimum = 1;
            numElem.Maximum = 10;
            numSize.Minimum = 1;
            numSize.Maximum = 10;

            numElem.Width = numElem1.Width;
            numElem.Height = numElem1.Height;
            numSize.Width = numSize1.Width;
            numSize.Height = numSize1.Height;

            numElem.Top = (numElem1.Height + myMarginY) * i + numElem1.Top;
            numSize.Top = numElem.Top;
            numElem.Left = numElem1.Left;
            numSize.Left = numSize1.Left;

            numElem.ValueChanged += new EventHandler(ucConfigPageRows_ValueChanged);
            numSize.ValueChanged += new EventHandler(ucConfigPageRows_ValueChanged);

            Controls.Add(numElem);
            Controls.Add(numSize);

            myNumElemList.Add(numElem);
            myNumSizeList.Add(numSize);
            myNumVarSList.Add(new List<NumericUpDown>());

        } // NewRow

        /// <summary>
        /// Removes the last row's element-size spinners from the back, then its count and size
        /// spinners, and drops its entries from all three lists. The first row is never removed.
        /// </summary>
        private void DelRow()
        {
            if (myNumElemList.Count > 1)
            {
                NumericUpDown numElem = myNumElemList[myNumElemList.Count - 1];
                NumericUpDown numSize = myNumSizeList[myNumSizeList.Count - 1];
                NumericUpDown numVarSize = null;
                List<NumericUpDown> ls = myNumVarSList[myNumVarSList.Count - 1];

                for (int i = ls.Count; i > 0; i--)
                {
                    numVarSize = ls[i-1];
                    Controls.Remove(numVarSize);
                    ls.Remove(numVarSize);
                    numVarSize.Dispose();
                }

                Controls.Remove(numElem);
                Controls.Remove(numSize);
                numElem.Dispose();
                numSize.Dispose();

                myNumElemList.Remove(numElem);
                myNumSizeList.Remove(numSize);
                myNumVarSList.Remove(ls);
            }

        } // DelRow

        /// <summary>
        /// Places the size spinner for element j of row i to the right of the row's size spinner;
        /// at design size element 0 sits at x = 70 + 67 = 137. The value s must lie between 1 and
        /// 10, or assigning Value throws.
        /// </summary>
        private void NewVarSize(int i, int j, int s)
        {
            NumericUpDown num = new NumericUpDown();

            num.Minimum = 1;
            num.Maximum = 10;
            num.Value = s;

            num.Width = numSize1.Width;
            num.Height = numSize1.Height;

            num.Top = numSize1.Top + (numElem1.Height + myMarginY) * i;
            num.Left = numSize1.Left + myMarginX * (j + 1);

            num.ValueChanged += new EventHandler(ucConfigPageRows_ValueChanged);

            Controls.Add(num);

            myNumVarSList[i].Add(num);

        } // NewVarSize

        /// <summary>
        /// For every row, adds spinners with value 1, or removes them from the end, until their
        /// count equals the element count, then repaints. Raising a row from 2 to 4 elements adds
        /// spinners at indices 2 and 3.
        /// </summary>
        private void ucConfigPageRows_ValueChanged(object sender, EventArgs e)
        {
            if (myIsInit)
            {
                NumericUpDown num = null;

                for (int i = 0; i < myNumVarSList.Count; i++)
                {
                    while ( myNumVarSList[i].Count < myNumElemList[i].Value)
                    {
                        NewVarSize(i, myNumVarSList[i].Count, 1);
                    }

                    while (myNumVarSList[i].Count > myNumElemList[i].Value)
                    {
                        num = myNumVarSList[i][myNumVarSList[i].Count-1];
                        Controls.Remove(num);
                        myNumVarSList[i].Remove(num);
                        num.Dispose();
                    }
                }

                PaintPreview();
            }

        } // ucConfigPageRows_ValueChanged

        /// <summary>
        /// The new row gets index Count, which places it below the last one.
        /// </summary>
        private void btPlus_Click(object sender, EventArgs e)
        {
            NewRow(myNumElemList.Count);
            PaintPreview();

        } // btPlus_Click

        private void btMinus_Click(object sender, EventArgs e)
        {
            DelRow();
            PaintPreview();
        } // btMinus_Click

    } // class ucConfigPageRows
}
