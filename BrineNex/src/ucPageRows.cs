/*
 * Lays out the page's vars in rows: each row gets a share of the height in proportion to its Size,
 * and each var in a row a share of the width in proportion to its VarSize.
 */
using System.Drawing;
using System.Windows.Forms;
using System.Xml;

namespace BrineNex
{
    public partial class ucPageRows : ucPage
    {
        public ucPageRows()
        {
            InitializeComponent();
        }

        public ucPageRows(XmlNode newXmlNode, FormMain newFM) : base(newXmlNode, newFM)
        {
            InitializeComponent();

        }


        public override void OnResize()
        {
            int myRowHeight = 1;
            int myColWidth = 1;
            int mySumSize = 0;
            int mySumWidth = 0;
            int mySumHeight = 0;

            for (int i = 0; i < PageStruct.Count; i++)
            {
                mySumSize += PageStruct[i].Size;
            }
            // Integer division, so the sizes must sum above zero and spare pixels stay empty at
            // the bottom. Height 300 with row sizes 1 and 2 gives 100, so the rows are 100 and 200
            // tall.
            myRowHeight = this.Height / mySumSize;

            for (int i = 0; i < PageStruct.Count; i++)
            {
                mySumSize = 0;
                mySumWidth = 0;
                for (int j = 0; j < PageStruct[i].Vars.Count; j++)
                {
                    mySumSize += PageStruct[i].Vars[j].VarSize;
                }
                // Width 240 with VarSizes 1, 1 and 2 gives 60, so the vars are 60, 60 and 120 wide
                // and start at x 0, 60 and 120.
                myColWidth = this.Width / mySumSize;

                for (int j = 0; j < PageStruct[i].Vars.Count; j++)
                {
                    PageStruct[i].Vars[j].Size = new Size(myColWidth * PageStruct[i].Vars[j].VarSize, myRowHeight * PageStruct[i].Size);
                    PageStruct[i].Vars[j].Location = new Point(mySumWidth, mySumHeight);
                    mySumWidth += myColWidth * PageStruct[i].Vars[j].VarSize;
                }
                // mySumWidth restarts for each row, but mySumHeight carries on, so each row starts
                // below the one before it.
                mySumHeight += myRowHeight * PageStruct[i].Size;
            }
        }

    }
}
