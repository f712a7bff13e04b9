/*
 * Scrolling text log: UpdateShell pushes a colored line onto the top of a list capped at 50, and
 * lines are laid out from the top down until the control's height is filled. OnResize sizes the
 * font to the control and recomputes the rectangles from measured line heights. OnDrawVar then
 * paints each line that got a rectangle with its own brush.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;

namespace BrineNex 
{
	public class ucVarShell : BrineNex.ucVar
	{
		private System.Drawing.Font		myFont;
		private List<string>			myValue;
		private List<RectangleF>		myRectF;
		private List<Brush>				myBrush;
		private StringFormat			myFormat;

		private System.ComponentModel.IContainer components;

		public ucVarShell () : base()
		{
			InitializeComponent();
		}
		public ucVarShell ( System.Xml.XmlNode newXmlNode, ucPage newPage ) : base( newXmlNode, newPage )
		{
			myFont = new System.Drawing.Font( this.Font.Name, 8F, System.Drawing.FontStyle.Regular );

			myValue = new List<string>();
			myRectF = new List<RectangleF>();
			myBrush	= new List<Brush>();
			myFormat= new StringFormat();

			InitializeComponent();
		}

		public void UpdateShell ( string sValue, Color cColor )
		{
			myValue.Insert( 0, sValue );
			myBrush.Insert( 0, new SolidBrush( cColor ) );
			// The oldest line and its brush are dropped together, so the two lists stay parallel.
			if ( myValue.Count > 50 )
			{
				myValue.RemoveAt( myValue.Count - 1 );
				myBrush[myBrush.Count - 1].Dispose();
				myBrush.RemoveAt( myBrush.Count - 1 );
			}

			// Only the layout is recalculated here. The line is painted at the next OnDrawVar
			// call.
			CalculeRectangles();
		}
		private void CalculeRectangles ()
		{
			if ( VarGraphics != null )
			{
				myRectF.Clear();
				int i = 0;

				float curY = 0;
				// Lines past the visible height get no rectangle, and OnDrawVar stops at the
				// shorter list.
				while ( ( i < myValue.Count ) && ( curY < this.Height ) )
				{
					float destY = VarGraphics.MeasureString( myValue[i], myFont ).Height;
					myRectF.Add( new RectangleF( 0, curY, this.Width - 10, destY ) );
					curY += destY;
					i++;
				}
			}
		}

		public override void OnResize()
		{
			if ( ( Width > 10 ) && ( Height > 10 ) )
			{
				float dpi = AutoScaleDimensions.Height / 96;

				// Integer division: at 283x110, cW = 273/80 = 3 and cH = 100/10 = 10, so the font
				// size is 3. Below 90 pixels wide, cW is 0, the Font constructor throws, and the
				// old font is kept.
				float cW = (Width - 10) / 80;
				float cH = (Height - 10) / 10;
				float resFontH = 0;
				if ( cW < cH )
				{
					resFontH = cW;
				}
				else
				{
					resFontH = cH;
				}
				try
				{
					Font oldFont = myFont;
					myFont = new Font( this.Font.Name, resFontH / dpi, FontStyle.Regular );
					oldFont.Dispose();
				}
				catch
				{
				}
				CalculeRectangles();
				OnDrawVar();
			}
		}

		public override void OnDrawVar ()
		{
			int i = 0;
			while ( ( i < myValue.Count ) && ( i < myRectF.Count ) )
			{
				VarGraphics.DrawString( myValue[i], myFont, myBrush[i], myRectF[i], myFormat );
				i++;
			}
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing && (components != null) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// ucVarShell
			// 
            AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            AutoScaleMode = AutoScaleMode.Dpi;
			Font = new System.Drawing.Font( "Courier New", 9F, System.Drawing.FontStyle.Regular );
			Name = "ucVarShell";
			this.ResumeLayout( false );
		}
	}
}
