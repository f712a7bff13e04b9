/*
 * Lays a page out as side-by-side columns. Column widths are proportional to each column's Size,
 * and within a column each variable's height is proportional to its VarSize, stacked from the top.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml;

namespace BrineNex
{
	/// <summary>
	/// Summary description for ucPageColumns.
	/// </summary>
	public class ucPageColumns : ucPage
	{
		private System.ComponentModel.IContainer components;

		public ucPageColumns()
		{
			InitializeComponent();
		}

		public ucPageColumns(XmlNode newXmlNode, FormMain newFM) : base(newXmlNode, newFM)
		{
			InitializeComponent();
		}


		public override void OnResize()
		{
			int nH = 1;
			int nW = 1;
			int siz = 0;
			int x = 0;
			int y = 0;

			for (int i = 0; i < PageStruct.Count; i++)
			{
				siz += PageStruct[i].Size;
			}

			// Integer pixels per width unit. With Width 240 and column sizes 1 and 2, the total is
			// 3 and nW is 80, giving columns 80 and 160 wide; leftover pixels stay unused. A total
			// of 0 throws DivideByZeroException.
			nW = Width / siz;

			for (int j = 0; j < PageStruct.Count; j++)
			{
				siz = 0;
				y = 0;

				for (int k = 0; k < PageStruct[j].Vars.Count; k++)
				{
					siz += PageStruct[j].Vars[k].VarSize;
				}

				// Per-column pixels per height unit. With Height 300 and VarSizes 1 and 2, nH is
				// 100, giving a var at y 0 with height 100 and one at y 100 with height 200.
				nH = Height / siz;

				for (int k = 0; k < PageStruct[j].Vars.Count; k++)
				{
					PageStruct[j].Vars[k].Size = new System.Drawing.Size(nW * PageStruct[j].Size, nH * PageStruct[j].Vars[k].VarSize);
					PageStruct[j].Vars[k].Location = new System.Drawing.Point(x, y);
					y += nH * PageStruct[j].Vars[k].VarSize;
				}
				// The next column starts where this one ends.
				x += nW * PageStruct[j].Size;
			}
		}

		#region Component Designer generated code
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
		}
		#endregion
	}
}
