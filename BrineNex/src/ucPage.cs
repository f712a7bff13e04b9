/*
 * Represents one display page built from an XML element: the NAME and TYPE attributes give its
 * name and type, and each child node becomes a VarStruct row. Update, graphics and shell calls are
 * passed on to every row in order. A successful load leaves at least one row, creating a default
 * one in the XML when none exist, and setting PageXml reloads the whole page. The base layout hook
 * OnResize does nothing; it runs on resize and after a var is replaced.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Xml;

namespace BrineNex
{
    /// <summary>
    /// Summary description for ucPage.
    /// </summary>
    public class ucPage : System.Windows.Forms.UserControl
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
            // ucPage
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Name = "ucPage";
            this.Size = new System.Drawing.Size(458, 297);
            this.Resize += new System.EventHandler(this.ucPage_Resize);
            this.ResumeLayout(false);

        }
        #endregion
        #endregion

        /// <summary>
        /// Rows of the page in XML child order; the grid layout and the config panels index rows by
        /// this position.
        /// </summary>
        private string myName;
        private int myType;
        private List<VarStruct> myStruct;

        private List<string> myNameList;

        private FormMain myFormMain;
        private XmlElement myXmlPage;

        public ucPage()
        {
            // Required for Windows.Forms Class Composition Designer support
            InitializeComponent();

        } // constructor
        
        /// <summary>
        /// newXmlNode must be an XmlElement or the cast throws. Defaults are set before loading, so
        /// they remain if reading the attributes fails.
        /// </summary>
        public ucPage(XmlNode newXmlNode, FormMain newFM) : this()
        {
            myXmlPage = (XmlElement)newXmlNode;
            myFormMain = newFM;

            myStruct = new List<VarStruct>();
            myName = "Name";
            myType = 0;
            ucPage_Load();

        } // constructor

        /// <summary>
        /// Passes the new name list to every row, then keeps it for VarNameList.
        /// </summary>
        public void UpdateNames(List<string> lsNames)
        {
            for( int i=0; i<myStruct.Count; i++)
            { myStruct[i].UpdateNames(lsNames); }

            myNameList = lsNames;

        } // UpdateNames

        public void UpdateValues(
            System.Collections.Generic.List<double> lDoubles,
            System.Collections.Generic.List<string> lStrings)
        {
            for (int i = 0; i < myStruct.Count; i++)
            { myStruct[i].UpdateValues(lDoubles, lStrings); }

        } // UpdateValues

        public void UpdateVarValue(string sName, double dValue, string sValue)
        {
            for (int i = 0; i < myStruct.Count; i++)
            {
                myStruct[i].UpdateVarValue(sName, dValue, sValue);
            }

        } // UpdateVarValue

        /// <summary>
        /// OnResize runs after every row has handled the swap, so the subclass layout is applied
        /// again.
        /// </summary>
        public void UpdateVar(ucVar oldVar, ucVar newVar)
        {
            for (int i = 0; i < myStruct.Count; i++)
            {
                myStruct[i].UpdateVar(oldVar, newVar);
            }

            OnResize();

        } // UpdateVar

        public void UpdateShell(string sValue, Color cColor)
        {
            for (int i = 0; i < myStruct.Count; i++)
            { myStruct[i].UpdateShell(sValue, cColor); }

        } // UpdateShell

        /// <summary>
        /// Acts only on an empty page. It appends a Struct0 element with SIZE 1 and a matching row,
        /// then passes that row an element count of 1.
        /// </summary>
        public void CheckStruct()
        {
            if (myStruct.Count == 0)
            {
                XmlElement xmlElem = myXmlPage.OwnerDocument.CreateElement(
                    "Struct" + myStruct.Count);
                xmlElem.SetAttribute("SIZE", "1");

                VarStruct varStc = new VarStruct(xmlElem, this);

                myXmlPage.AppendChild(xmlElem);
                myStruct.Add(varStc);

                varStc.CheckStruct(1);
            }
        } // CheckStruct

        public void InitGraphics()
        {
            for (int i = 0; i < myStruct.Count; i++)
            {
                myStruct[i].InitGraphics();
            }

        } // InitGraphics

        public void ReleaseGraphics()
        {
            for (int i = 0; i < myStruct.Count; i++)
            {
                myStruct[i].ReleaseGraphics();
            }

        } // ReleaseGraphics

        /// <summary>
        /// XmlNode.Clone copies the element with all its children, and that copy is handed to
        /// FM.CreatePage together with the new type.
        /// </summary>
        public virtual ucPage CreateClon(int newType)
        {
            XmlNode xmlPage = myXmlPage.Clone();
            return FM.CreatePage(newType, xmlPage);
        } // CreateClon

        public virtual void OnResize()
        {

        }

        /// <summary>
        /// A missing or non-numeric TYPE attribute makes Convert throw. The exception is shown in a
        /// message box and ends loading before any rows are read.
        /// </summary>
        private void ucPage_Load()
        {
            try
            {
                myName = myXmlPage.GetAttribute("NAME");
                myType = Convert.ToInt32(myXmlPage.GetAttribute("TYPE"));

                if (myStruct.Count > 0)
                { myStruct.Clear(); }

                // Reloading replaces the page, so the var controls of the previous rows are
                // dropped and disposed.
                while (Controls.Count > 0)
                { Controls[0].Dispose(); }
                
                // Every child node becomes a row, so the element is expected to hold only row
                // children.
                for(int i=0; i<myXmlPage.ChildNodes.Count; i++)
                {
                    myStruct.Add(new VarStruct(myXmlPage.ChildNodes[i], this));
                }

                CheckStruct();
            }
            catch(Exception e)
            {
                MessageBox.Show(e.Message);
            }
        } // ucPage_Load

        private void ucPage_Resize(object sender, EventArgs e)
        {
            OnResize();
        } // ucPage_Resize

        /// <summary>
        /// Setting the name also writes the NAME attribute when an XML element is attached.
        /// </summary>
        public string PageName
        {
            get { return myName; }
            set 
            { 
                myName = value;

                if (myXmlPage != null )
                { myXmlPage.SetAttribute("NAME", myName); }
            }

        } // PageName

        /// <summary>
        /// The type is stored as text in the TYPE attribute, the same attribute that loading reads.
        /// </summary>
        public int PageType
        {
            get { return myType; }
            set
            {
                myType = value;

                if (myXmlPage != null)
                { myXmlPage.SetAttribute("TYPE", "" + myType); }
            }

        } // PageType

        public List<VarStruct> PageStruct
        {
            get { return myStruct; }
        }

        /// <summary>
        /// Setting the XML replaces the element and reloads the name, type and rows from it.
        /// </summary>
        public XmlNode PageXml
        {
            get { return myXmlPage; }
            set
            {
                myXmlPage = (System.Xml.XmlElement)value;
                ucPage_Load();
            } 
        } // PageXml

        public List<string> VarNameList
        {
            get { return myNameList; }
        } // VarNameList

        public FormMain FM
        {
            get { return myFormMain; }
        }

    } // class ucPage
}
