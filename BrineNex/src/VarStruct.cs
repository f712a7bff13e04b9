using System;
using System.Drawing;
using System.Collections.Generic;
using System.Xml;

namespace BrineNex
{
    /// <summary>
    /// One row (grid and rows pages) or column (columns page) of var tiles, built from its XML
    /// element. Each child element is one var, and child j stays var j of Vars.
    /// </summary>
    public class VarStruct
    {
        private XmlElement myXmlStruct;
        private ucPage myPage;
        private List<ucVar> myVars;
        private int mySize;

        /// <summary>
        /// Creates each var through FM.CreateVar and adds it to the page's controls. A missing or
        /// non-numeric SIZE gives 1.
        /// </summary>
        public VarStruct(XmlNode newXmlNode, ucPage newPage)
        {
            myXmlStruct = (XmlElement)newXmlNode;
            myPage = newPage;
            myVars = new List<ucVar>();

            try
            {
                mySize = Convert.ToInt32(myXmlStruct.GetAttribute("SIZE"));
            }
            catch
            {
                mySize = 1;
            }

            for (int i = 0; i < myXmlStruct.ChildNodes.Count; i++)
            {
                AddVar(myXmlStruct.ChildNodes[i]);
            }

        } // constructor

        private void AddVar(XmlNode xmlVar)
        {
            int iType = Convert.ToInt32(((XmlElement)xmlVar).GetAttribute("TYPE"));
            ucVar newVar = myPage.FM.CreateVar(iType, xmlVar, myPage);

            myVars.Add(newVar);
            myPage.Controls.Add(newVar);

        } // AddVar

        /// <summary>
        /// Brings the var count to newCount. New vars get an element "Var" + index with TYPE 0,
        /// DECIMAL 0, SIZE 1 and black on white; removed ones leave the XML and the page from the
        /// end.
        /// </summary>
        public void CheckStruct(int newCount)
        {
            while (myVars.Count < newCount)
            {
                XmlElement xmlElem = myXmlStruct.OwnerDocument.CreateElement("Var" + myVars.Count);
                xmlElem.SetAttribute("TYPE", "0");
                xmlElem.SetAttribute("DECIMAL", "0");
                xmlElem.SetAttribute("SIZE", "1");
                // Without colours a tile would be drawn transparent, text and all.
                xmlElem.SetAttribute("BackColor", "" + Color.White.ToArgb());
                xmlElem.SetAttribute("ForeColor", "" + Color.Black.ToArgb());

                myXmlStruct.AppendChild(xmlElem);
                AddVar(xmlElem);
            }

            while (myVars.Count > newCount)
            {
                ucVar delVar = myVars[myVars.Count - 1];

                myXmlStruct.RemoveChild(delVar.VarXml);
                myPage.Controls.Remove(delVar);
                myVars.Remove(delVar);
            }

        } // CheckStruct

        public void UpdateNames(List<string> lsNames)
        {
            for (int i = 0; i < myVars.Count; i++)
            { myVars[i].UpdateNames(lsNames); }

        } // UpdateNames

        public void UpdateValues(List<double> lDoubles, List<string> lStrings)
        {
            for (int i = 0; i < myVars.Count; i++)
            { myVars[i].UpdateValues(lDoubles, lStrings); }

        } // UpdateValues

        public void UpdateVarValue(string sName, double dValue, string sValue)
        {
            for (int i = 0; i < myVars.Count; i++)
            {
                if (myVars[i].VarName == sName)
                { myVars[i].UpdateValue(dValue, sValue); }
            }

        } // UpdateVarValue

        public void UpdateShell(string sValue, Color cColor)
        {
            for (int i = 0; i < myVars.Count; i++)
            {
                if (myVars[i] is ucVarShell)
                { ((ucVarShell)myVars[i]).UpdateShell(sValue, cColor); }
            }

        } // UpdateShell

        /// <summary>
        /// Puts newVar where oldVar stands in the list, the page's controls and the XML.
        /// </summary>
        public void UpdateVar(ucVar oldVar, ucVar newVar)
        {
            int iVar = myVars.IndexOf(oldVar);
            if (iVar > -1)
            {
                myVars[iVar] = newVar;

                myPage.Controls.Add(newVar);
                myPage.Controls.SetChildIndex(newVar, myPage.Controls.GetChildIndex(oldVar));
                myPage.Controls.Remove(oldVar);

                myXmlStruct.ReplaceChild(newVar.VarXml, oldVar.VarXml);
            }

        } // UpdateVar

        public void InitGraphics()
        {
            for (int i = 0; i < myVars.Count; i++)
            { myVars[i].InitGraphics(); }

        } // InitGraphics

        public void ReleaseGraphics()
        {
            for (int i = 0; i < myVars.Count; i++)
            { myVars[i].ReleaseGraphics(); }

        } // ReleaseGraphics

        public List<ucVar> Vars
        {
            get { return myVars; }
        } // Vars

        public int Size
        {
            get { return mySize; }
            set
            {
                mySize = value;
                myXmlStruct.SetAttribute("SIZE", "" + mySize);
            }
        } // Size

    } // class VarStruct
}
