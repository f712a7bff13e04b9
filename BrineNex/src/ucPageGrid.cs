using System.Windows.Forms;
using System.Xml;

namespace BrineNex
{
    public class ucPageGrid : ucPage
    {
        #region creation
        /// <summary> 
        /// Required designer variable.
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


        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // ucPageGrid
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Name = "ucPageGrid";
            this.ResumeLayout(false);

        }
        #endregion
        #endregion

        public ucPageGrid()
        {
            // Required for Windows.Forms Class Composition Designer support
            InitializeComponent();

        } // constructor

        public ucPageGrid(XmlNode newXmlNode, FormMain newFM) : base(newXmlNode, newFM)
        {
            // Required for Windows.Forms Class Composition Designer support
            InitializeComponent();

        } // constructor

        /// <summary>
        /// Lays the rows out as equal horizontal bands and each row's vars as equal columns; Size
        /// and VarSize are not used here. It needs at least one row and at least one var per row.
        /// For example, 458x297 with 2 rows of 3 vars gives 152x148 tiles, and the 2 px and 1 px
        /// remainders stay empty.
        /// </summary>
        public override void OnResize()
        {
            int heightStruct = Height / PageStruct.Count;
            int width=1;
            for (int i = 0; i < PageStruct.Count; i++)
            {
                width = Width / PageStruct[i].Vars.Count;
                for (int j = 0; j < PageStruct[i].Vars.Count; j++)
                {
                    PageStruct[i].Vars[j].Size = new System.Drawing.Size(
                        width, heightStruct);
                    PageStruct[i].Vars[j].Location = new System.Drawing.Point(
                        j * width, i * heightStruct);
                }
            }
        } // OnResize


    } // class ucPageGrid

} // namespace BrineNex
