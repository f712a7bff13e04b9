/*
 * Shows a variable as a scrolling text log. The newest value is drawn in bold, prefixed by a clock
 * time; up to 50 earlier lines are drawn in regular type beneath it, newest first. OnNewValue
 * records changes, OnResize rebuilds the fonts and brush for the current size, CalculeRectangles
 * lays out one rectangle per line that fits, and OnDrawVar paints them.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml;

namespace BrineNex
{
	/// <summary>
	/// Summary description for ucVarText.
	/// </summary>
	public class ucVarText : ucVar
	{
		private System.ComponentModel.IContainer components;
		private Font myNewFont;
		private Font myOldFont;
		private RectangleF myNewRect;
		private StringFormat myFormat;
		private Brush myBrush;

		/// <summary>
		/// History lines, newest first; myRectList holds rectangles only for the leading entries
		/// that fit within Height.
		/// </summary>
		private List<string> myOldList = new List<string>();
		private List<RectangleF> myRectList = new List<RectangleF>();

		private string myNewValue;
		private string myOldValue;

		public ucVarText()
		{
			InitializeComponent();
		}

		public ucVarText(XmlNode newXmlNode, ucPage newPage) : base(newXmlNode, newPage)
		{
			myNewFont = new Font(Font.Name, 8f, FontStyle.Bold);
			myOldFont = new Font(Font.Name, 8f, FontStyle.Regular);
			myNewRect = new RectangleF(0, 0, Width, 20);
			myFormat = new StringFormat();
			myBrush = new SolidBrush(Color.Black);

			myNewValue = "";
			myOldValue = "";

			InitializeComponent();
		}

		private void CalculeRectangles()
		{
			if (VarGraphics != null)
			{
				myRectList.Clear();

				SizeF nSize = VarGraphics.MeasureString(myNewValue, myNewFont);
				float nH = nSize.Height;

                // Text wider than the usable width gets double height, which allows for a single
                // wrapped line.
                if (nSize.Width > (this.Width - 10))
					nH *= 2;

				myNewRect = new RectangleF(0, 0, Width - 10, nH);
				
				int i = 0;
				// Stacks rows below the new value until the history runs out or the next row's top
				// reaches Height.
				for (float nY = nH; i < myOldList.Count && nY < Height; i++)
				{
					nSize = VarGraphics.MeasureString(myOldList[i], myOldFont);
					nH = nSize.Height;

					if (nSize.Width > (this.Width - 10))
						nH *= 2;

					myRectList.Add(new RectangleF(0, nY, Width - 10, nH));

					nY += nH;
				}
			}
		}

	
		public override void OnResize()
		{
            if (Width > 10 && Height > 10)
            {
				// Divides font sizes by AutoScaleDimensions.Height / 96, which is 1 at 96 dpi.
				float scale = AutoScaleDimensions.Height / 96;
				
				// Integer division before the float conversion. With Width 250 and Height 100, X =
				// 240 / 8 = 30 and Y = 90 / 3 = 30, so size is 30 and the font is 12.
				float X = (Width - 10) / 8;
				float Y = (Height - 10) / 3;
				float size = 0f;

				if (X < Y)
					size = X;
				else
					size = Y;

				float nFontSize = size * 2 / 5;

				// The new brush is assigned before the old one is disposed, so the field never
				// holds a disposed brush.
				Brush lastBrush = myBrush;
				myBrush = new SolidBrush(VarForeColor);
				lastBrush.Dispose();

				try
				{
					// The bold font is created before the old fonts are disposed, so if creation
					// throws, the old fonts remain in use.
					Font newFont = new Font(Font.Name, nFontSize / scale, FontStyle.Bold);
					myNewFont.Dispose();
					myOldFont.Dispose();
					myNewFont = newFont;
					myOldFont = new Font(Font.Name, nFontSize / scale, FontStyle.Regular);
				}
				catch
				{
				}

				CalculeRectangles();
				OnDrawVar();
			}
		}


		public override void OnNoFound()
		{
			myNewValue = "--:--:--";
		}

		public override void OnNewValue()
		{
			// Only a value that differs from the last one seen is recorded. The history receives
			// the previously displayed line with its time prefix; the first change pushes the
			// initial empty string.
			if (VarValueString != myOldValue)
			{
				myOldList.Insert(0, myNewValue);

				if (myOldList.Count > 50)
				{
					// Keeps the history at 50 lines by dropping the oldest.
					myOldList.RemoveAt(myOldList.Count - 1);
				}

				int t = FM.PDAComm.InNames.IndexOf("SystemTime_Local");
				if (t > -1)
				{
					// The double is formatted with literal colons, so 123456 becomes "12:34:56".
					myNewValue = FM.PDAComm.InDoubles[t].ToString("00:00:00") + " " + VarValueString;
				}
				else
				{
					myNewValue = "--:--:--" + " " + VarValueString;
				}

				myOldValue = VarValueString;

				// Row heights depend on the text widths, so the rectangles are rebuilt after each
				// change.
				CalculeRectangles();
			}
		}

		public override void OnDrawVar()
		{
			// Dibuja el nuevo valor
			int i = 0;
			VarGraphics.DrawString(myNewValue, myNewFont, myBrush, myNewRect, myFormat);

			// Stops at the shorter list because only the lines that fit have rectangles.
			for (; i < myOldList.Count && i < myRectList.Count; i++)
			{
				// Dibuja los valores anteriores
				VarGraphics.DrawString(myOldList[i], myOldFont, myBrush, myRectList[i], myFormat);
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
            this.SuspendLayout();
            // 
            // ucVarText
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Name = "ucVarText";
            this.ResumeLayout(false);
		}
		#endregion
	}
}
