/*
 * Shows two variables in one control under a shared alias: the base ucVar's value and a second one
 * named by the NAME2 attribute, each in its own color. The second value has its own index, string
 * and not-found/new-value handlers that mirror the base ones. UpdateValues refreshes it before
 * passing control to the base class, which then redraws. OnResize sizes the fonts to the control
 * and lays the two values out side by side or stacked, depending on the HORIZONTAL flag. NAME2,
 * the colors, the digit count and the orientation reach the XML only through SaveAttributes after
 * an accepted attribute dialog.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;

namespace BrineNex 
{
	public class ucVar2Value : BrineNex.ucVar
	{
		private System.ComponentModel.IContainer components;

		// Variabili membri

		private Font myAliasFont;
		private Font myValueFont;

		private RectangleF myAliasRect;
		private RectangleF myValue1Rect;
		private RectangleF myValue2Rect;
		private Brush myBrush;
		private Brush myBrush1;
		private Brush myBrush2;
		private Color myColor1;
		private Color myColor2;
		private StringFormat myAliasFormat;
		private StringFormat myValueFormat;

		private string my2Name;
		private double my2ValueDbl;
		private string my2ValueStr;
		private int my2Index;

		private bool myHorizontal;
		/// <summary>
		/// Number of value characters that must fit across the width. It divides VarWidth when the
		/// value font is sized.
		/// </summary>
		private float myNumOfDigit;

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
			this.components = new System.ComponentModel.Container();
            AutoScaleMode = AutoScaleMode.Dpi;
		}
		public ucVar2Value ()
		{
			InitializeComponent();
		}
		public ucVar2Value ( XmlNode newXmlNode, ucPage newPage ) : base( newXmlNode, newPage )
		{
			// Placeholder layout only. OnResize replaces these rectangles once graphics exist.
			float height = (Height - 20) / 2;

			myAliasFont		= new Font( this.Font.Name, 8, FontStyle.Regular );
			myValueFont		= new Font( this.Font.Name, 8, FontStyle.Regular );
			myAliasRect		= new RectangleF( 0, 0, this.Width, 20 );
			myValue1Rect	= new RectangleF( 0, 00, this.Width, height );
			myValue2Rect	= new RectangleF( 0, height, this.Width, height );
			myBrush			= new SolidBrush( Color.Black );
			myBrush1		= new SolidBrush( Color.Blue );
			myBrush2		= new SolidBrush( Color.Red );
			myColor1		= Color.Blue;
			myColor2		= Color.Red;
			myAliasFormat	= new StringFormat();
			myValueFormat	= new StringFormat();
			myValueFormat.Alignment		= StringAlignment.Center;
			myValueFormat.FormatFlags	= StringFormatFlags.NoWrap;
			myHorizontal	= false;

			myNumOfDigit	= 4;

			InitializeComponent();
			// The defaults above survive a failed read; a missing NumOfDigit keeps only its own.
			try
			{
				XmlElement myXmlVar = (XmlElement)VarXml;

				my2Name = myXmlVar.GetAttribute( "NAME2" );
				try { myNumOfDigit = System.Convert.ToSingle( myXmlVar.GetAttribute( "NumOfDigit" ) ); } catch {}

				string color1 = myXmlVar.GetAttribute( "COLOR1" );
				string color2 = myXmlVar.GetAttribute( "COLOR2" );
				string horString = myXmlVar.GetAttribute( "HORIZONTAL" );

				if ( color1 != "" )
				{
					myColor1 = Color.FromArgb( System.Convert.ToInt32( color1 ) );
				}
				if ( color2 != "" )
				{
					myColor2 = Color.FromArgb( System.Convert.ToInt32( color2 ) );
				}
				myHorizontal = 	( horString == "1" );
			}
			catch
			{
			}
			
			// Gives the second value its placeholder text until an UpdateValues call finds it.
			OnNoFound2();			
		}
		public void SetClockUTC1 ()
		{
			// Both values are checked, so the pair always uses the same layout. Values are read as
			// hhmmss digits: 123045 gives "12:30:45", and when both are under 10000, 1230 gives
			// "12:30".
			if ( ( VarValueDouble >= 10000 ) || ( my2ValueDbl >= 10000 ) )
			{
				VarValueString = VarValueDouble.ToString( "00:00:00" );
			}
			else
			{
				VarValueString = VarValueDouble.ToString( "00:00" );
			}
		}
		public void SetClockUTC2 ()
		{
			if ( ( VarValueDouble >= 10000 ) || ( my2ValueDbl >= 10000 ) )
			{
				my2ValueStr = my2ValueDbl.ToString( "00:00:00" );
			}
			else
			{
				my2ValueStr = my2ValueDbl.ToString( "00:00" );
			}
		}
		public void SetClockSec1 ()
		{
			// Splits seconds into parts. For example, 3725 gives minutes 62, hours 1 and seconds
			// 5, then minutes becomes 2; this is packed as 10205 and shown as "01:02:05". Under an
			// hour, 125 packs to 205 and shows "02:05". The long form is used if either value
			// reaches an hour.
			double myValue = VarValueDouble;

			int minutes	= (int)(myValue / 60);
			int hours	= minutes / 60;
			int seconds = (int)(myValue - (minutes*60));
			minutes = minutes % 60;

			if ( ( hours > 0 ) || 
				 ( ( (int)(my2ValueDbl/3600) ) > 0 ) )
			{
				myValue = (hours * 10000) + (minutes * 100) + seconds;
				VarValueString = myValue.ToString( "00:00:00" );
			}
			else
			{
				myValue = (minutes * 100) + seconds;
				VarValueString = myValue.ToString( "00:00" );
			}
		}
		public void SetClockSec2 ()
		{
			double myValue = my2ValueDbl;

			int minutes	= (int)(myValue / 60);
			int hours	= minutes / 60;
			int seconds = (int)(myValue - (minutes*60));
			minutes = minutes % 60;

			if ( ( hours > 0 ) || 
				 ( ( (int)(VarValueDouble/3600) ) > 0 ) )
			{
				myValue = (hours * 10000) + (minutes * 100) + seconds;
				my2ValueStr = myValue.ToString( "00:00:00" );
			}
			else
			{
				myValue = (minutes * 100) + seconds;
				my2ValueStr = myValue.ToString( "00:00" );
			}
		}

		private void OnNoFound2 ()
		{
			// The placeholder matches the display shape. Clock types give "--:--", and other types
			// give one dash per decimal after a dot, so 2 decimals give "-.--".
			string varValueString = "-";
			switch ( (VarType)VarIntType )
			{
				case ( VarType.DBL_CLOCK_UTC ):
					varValueString += "-:--";
					break;
				case ( VarType.DBL_CLOCK_SEC ):
					varValueString += "-:--";
					break;
				default:
					if ( VarDecimals > 0 )
					{
						varValueString += ".";
						for ( int i = 0; i < VarDecimals; i++ )
						{
							varValueString += "-";
						}
					}
					break;
			}
			my2ValueStr = varValueString;
		}
		private void OnNewValue2 ()
		{
			switch ( (VarType)VarIntType )
			{
				case ( VarType.DBL_CLOCK_UTC ):
					SetClockUTC2();
					break;
				case ( VarType.DBL_CLOCK_SEC ):
					SetClockSec2();
					break;
				default:
					my2ValueStr = my2ValueDbl.ToString( VarFormat );
					break;
			}
		}
		/// <summary>
		/// A failure while writing is swallowed, which leaves any attributes set before it in
		/// place.
		/// </summary>
		private void SaveAttributes ()
		{
			try
			{
				XmlElement myXmlVar = (XmlElement)VarXml;

				myXmlVar.SetAttribute( "NAME2",		my2Name );
				myXmlVar.SetAttribute( "COLOR1",	"" + myColor1.ToArgb() );
				myXmlVar.SetAttribute( "COLOR2",	"" + myColor2.ToArgb() );
				myXmlVar.SetAttribute( "NumOfDigit",myNumOfDigit.ToString(FM.Format) );
				
				if ( myHorizontal )
				{
					myXmlVar.SetAttribute( "HORIZONTAL", "1" );
				}
				else
				{
					myXmlVar.SetAttribute( "HORIZONTAL", "0" );
				}
			}
			catch
			{
			}
		}

		public override void UpdateNames ( List<string> lsNames )
		{
			base.UpdateNames( lsNames );
			// The second name is looked up in the same list, and -1 means not found.
			my2Index = lsNames.IndexOf( my2Name );
		}
		public override void UpdateValues ( List<double> lDoubles, List<string> lStrings )
		{
			if (	( my2Index			> -1				) &&
					( my2Index			< lDoubles.Count	) )
			{
				my2ValueDbl = lDoubles[my2Index];
				my2ValueStr = lStrings[my2Index];
				OnNewValue2();
			}
			else
			{
				OnNoFound2();
			}
			// The second value is updated first because base.UpdateValues draws, and OnDrawVar
			// needs both strings ready.
			base.UpdateValues( lDoubles, lStrings );
		}

		public override void EditAttributes()
		{
			// These subclass settings reach the XML only when the dialog returns OK.
			BrineNex.FormAtt2Value fav = new BrineNex.FormAtt2Value( this );
			if ( DialogResult.OK == fav.ShowDialog() )
			{
				SaveAttributes();
			}
		}

		public override void OnResize()
		{
			// Font sizes follow the control size. At 273x100 with 4 digits, vertical mode gives cH
			// 50 and cW 50/2.5 = 20, so both the alias and value fonts are 20. Horizontal mode
			// gives cW = min(50, 68.25/2) = 34.125. Without an alias the full height is used.
			if ( ( VarWidth > 0 ) && ( VarHeight > 0 ) )
			{
				// Font sizes are divided by this ratio, which is 1 while the AutoScaleDimensions
				// height is 96.
				float dpi = AutoScaleDimensions.Height / 96;

				float individualHeight	= VarHeight/2;
				float individualWidth	= VarWidth/3;
				float individualWidth2	= VarWidth/myNumOfDigit;

				if ( VarAlias == "" )
				{
					individualHeight = VarHeight;
				}

				float cH = individualHeight;
				float cW = individualHeight;
				if ( myHorizontal )
				{
					individualWidth2 = individualWidth2/2;
				}
				else
				{
					cW = cW/2.5F;
				}

				if ( individualWidth < cH )
				{
					cH = individualWidth;
				}
				if ( individualWidth2 < cW )
				{
					cW = individualWidth2;
				}

				float aliasFontH = ( cH * 2 / 5 );
				#region Init_Graphics

				// New brushes and fonts are created before the old ones are disposed, so the
				// fields never point at disposed objects.
				Brush[] lastBrushes	= { myBrush, myBrush1, myBrush2 };
				Font[] lastFonts	= { myAliasFont, myValueFont };
				myBrush		= new SolidBrush( this.VarForeColor );
				myBrush1	= new SolidBrush( myColor1 );
				myBrush2	= new SolidBrush( myColor2 );

				myAliasFont	= new Font( this.Font.Name, aliasFontH / dpi, FontStyle.Regular );
				myValueFont	= new Font( this.Font.Name, cW / dpi, FontStyle.Bold );
				foreach ( Brush b in lastBrushes )	b.Dispose();
				foreach ( Font f in lastFonts )		f.Dispose();
				#endregion

				SizeF aliasSize;
				SizeF valueSize;

				// Needs VarGraphics, so this runs only after InitGraphics. Only the first value's
				// string is measured, and its height is used for both rows.
				aliasSize = VarGraphics.MeasureString( VarAlias, myAliasFont );
				valueSize = VarGraphics.MeasureString( VarValueString, myValueFont );

				if ( VarAlias == "" )
				{
					aliasFontH = 0;
				}

				// Values are centered vertically in the space below the alias. Stacked at height
				// 100 with alias 20 and a measured row of 30, startY = 20 + (100 - 20 - 60) / 2 =
				// 30, so the rows start at 30 and 60.
				float startY = aliasFontH;

				if ( Horizontal )
				{
					startY += ( VarHeight - aliasFontH - valueSize.Height ) / 2;
					myAliasRect		= new RectangleF( 0 , 0			, VarWidth	, aliasSize.Height );
					myValue1Rect	= new RectangleF( 0 , startY	, VarWidth/2, valueSize.Height );
					myValue2Rect	= new RectangleF( VarWidth/2, startY		,VarWidth/2, valueSize.Height );
				}
				else
				{
					startY += ( VarHeight - aliasFontH - (valueSize.Height * 2) ) / 2;
					myAliasRect		= new RectangleF( 0 , 0					, VarWidth	, aliasSize.Height );
					myValue1Rect	= new RectangleF( 0 , startY			, VarWidth	, valueSize.Height );
					myValue2Rect	= new RectangleF( 0 , startY	+ valueSize.Height	, VarWidth	, valueSize.Height );
				}

				// Draws without clearing or refreshing. The callers clear the bitmap before
				// OnResize and refresh the picture box after it.
				OnDrawVar();
			}
		}

		public override void OnNoFound ()
		{
			string varValueString = "-";
			switch ( (VarType)VarIntType )
			{
				case ( VarType.DBL_CLOCK_UTC ):
					varValueString += "-:--";
					break;
				case ( VarType.DBL_CLOCK_SEC ):
					varValueString += "-:--";
					break;
				default:
					if ( VarDecimals > 0 )
					{
						varValueString += ".";
						for ( int i = 0; i < VarDecimals; i++ )
						{
							varValueString += "-";
						}
					}
					break;
			}
			VarValueString = varValueString;
		}
		public override void OnNewValue()
		{
			switch ( (VarType)VarIntType )
			{
				case ( VarType.DBL_CLOCK_UTC ):
					SetClockUTC1();
					break;
				case ( VarType.DBL_CLOCK_SEC ):
					SetClockSec1();
					break;
				default:
					VarValueString = VarValueDouble.ToString( VarFormat );
					break;
			}
		}

		public override void OnDrawVar()
		{
			// The alias is drawn in the fore color, the first value in Color1 and the second in
			// Color2.
			VarGraphics.DrawString( VarAlias, myAliasFont, myBrush, myAliasRect, myAliasFormat );
			VarGraphics.DrawString( VarValueString, myValueFont, myBrush1, myValue1Rect, myValueFormat );
			VarGraphics.DrawString( my2ValueStr,	myValueFont, myBrush2, myValue2Rect, myValueFormat );
		}

		public string Name2
		{
			get
			{
				return my2Name;
			}
			// The new name takes effect at the next UpdateNames, which recomputes the index.
			set
			{
				my2Name = value;
			}
		}
		public Color Color1
		{
			get
			{
				return myColor1;
			}
			set
			{
				myColor1 = value;
			}
		}
		public Color Color2
		{
			get
			{
				return myColor2;
			}
			set
			{
				myColor2 = value;
			}
		}
		public float NumOfDigit
		{
			get
			{
				return myNumOfDigit;
			}
			set
			{
				myNumOfDigit = value;
			}
		}
		public bool Horizontal
		{
			get
			{
				return myHorizontal;
			}
			set
			{
				myHorizontal = value;
			}
		}
	}
}
