using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;

namespace BrineNex 
{
	/// <summary>
	/// Shows the value of NAME under its alias: a number with the var's decimals, a UTC clock
	/// packed as hhmmss or hhmm, or a clock made from seconds, by VarIntType.
	/// </summary>
	public class ucVarValue : BrineNex.ucVar
	{
		private System.ComponentModel.IContainer components;

		private Font myAliasFont;
		private Font myValueFont;

		private RectangleF myAliasRect;
		private RectangleF myValueRect;
		private Brush myBrush;
		private StringFormat myAliasFormat;
		private StringFormat myValueFormat;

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
		public ucVarValue ()
		{
			InitializeComponent();
		}
		public ucVarValue ( XmlNode newXmlNode, ucPage newPage ) : base( newXmlNode, newPage )
		{
			// Placeholder layout based on the designer size; OnResize replaces it.
			myAliasFont		= new Font( this.Font.Name, 8, FontStyle.Regular );
			myValueFont		= new Font( this.Font.Name, 8, FontStyle.Regular );
			myAliasRect		= new RectangleF( 0, 0, this.Width, 20 );
			myValueRect		= new RectangleF( 0, 20, this.Width, this.Height - 20 );
			myBrush			= new SolidBrush( Color.Black );
			myAliasFormat	= new StringFormat();
			myValueFormat	= new StringFormat();
			myValueFormat.Alignment		= StringAlignment.Center;
			myValueFormat.FormatFlags	= StringFormatFlags.NoWrap;

			myNumOfDigit	= 4;

			InitializeComponent();
			// A missing or unreadable NumOfDigit keeps the default of 4.
			try
			{
				XmlElement myXmlVar = (XmlElement)VarXml;

				myNumOfDigit = System.Convert.ToSingle( myXmlVar.GetAttribute( "NumOfDigit" ), FM.Format );
			}
			catch
			{
			}
		}
		/// <summary>
		/// The value holds clock digits packed as hhmmss or hhmm: 123456 gives "12:34:56" and
		/// 1234 gives "12:34".
		/// </summary>
		public void SetClockUTC ()
		{
			if ( VarValueDouble >= 10000 )
			{
				VarValueString = VarValueDouble.ToString( "00:00:00" );
			}
			else
			{
				VarValueString = VarValueDouble.ToString( "00:00" );
			}
		}
		/// <summary>
		/// The value is in seconds and is repacked into clock digits: 3725 gives "01:02:05" and
		/// 125 gives "02:05". Fractions of a second are dropped.
		/// </summary>
		public void SetClockSec ()
		{
			double myValue = VarValueDouble;

			int minutes	= (int)(myValue / 60);
			int hours	= minutes / 60;
			int seconds = (int)(myValue - (minutes*60));
			minutes = minutes % 60;

			if ( hours > 0 )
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

		/// <summary>
		/// Writes only the extra attribute into the XML element; nothing is saved to a file here.
		/// </summary>
		private void SaveAttributes ()
		{
			try
			{
				XmlElement myXmlVar = (XmlElement)VarXml;

				myXmlVar.SetAttribute( "NumOfDigit", myNumOfDigit.ToString( FM.Format ) );
			}
			catch
			{
			}
		}

		public override void EditAttributes()
		{
			BrineNex.FormAttValue fav = new BrineNex.FormAttValue( this );
			if ( DialogResult.OK == fav.ShowDialog() )
			{
				SaveAttributes();
			}
		}

		public override void OnResize()
		{
			if ( ( VarWidth > 0 ) && ( VarHeight > 0 ) )
			{
				float dpi = AutoScaleDimensions.Height / 96;

				// The value font is the smaller of the value height and the width of one digit.
				float individualHeight	= VarHeight/2;
				float individualWidth	= VarWidth/3;
				float individualWidth2	= ValueWidth/myNumOfDigit;

				// With no alias, the value uses the whole height and the alias band becomes 0.
				if ( VarAlias == "" )
				{
					individualHeight = VarHeight;
				}

				float cH = individualHeight;
				float cW = individualHeight;

				if ( individualWidth < cH )
				{
					cH = individualWidth;
				}
				if ( individualWidth2 < cW )
				{
					cW = individualWidth2;
				}

				float aliasFontH = ( cH * 2 / 5 );

				Brush lastBrush = myBrush; Font lastAlias = myAliasFont; Font lastValue = myValueFont;
				myBrush		= new SolidBrush( this.VarForeColor );
				myAliasFont	= new Font( this.Font.Name, aliasFontH / dpi, FontStyle.Regular );
				myValueFont	= new Font( this.Font.Name, cW / dpi, FontStyle.Bold );
				lastBrush.Dispose(); lastAlias.Dispose(); lastValue.Dispose();

				SizeF aliasSize = VarGraphics.MeasureString( VarAlias, myAliasFont );
				SizeF valueSize = VarGraphics.MeasureString( VarValueString, myValueFont );

				if ( VarAlias == "" )
				{
					aliasFontH = 0;
				}

				// Centres the value in the height below the alias band.
				float startY = aliasFontH + ( VarHeight - aliasFontH - valueSize.Height ) / 2;
				myAliasRect	= new RectangleF( 0 , 0		, VarWidth	, aliasSize.Height );
				myValueRect	= new RectangleF( 0 , startY	, ValueWidth, valueSize.Height );

				OnDrawVar();
			}
		}

		/// <summary>
		/// "--:--" for clocks, otherwise "-" then a "." and one "-" per decimal: 2 decimals give
		/// "-.--".
		/// </summary>
		public override void OnNoFound ()
		{
			string varValueString = "-";
			switch ( (VarType)VarIntType )
			{
				case ( VarType.CLOCK_UTC ):
				case ( VarType.CLOCK_SEC ):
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
				case ( VarType.CLOCK_UTC ):
					SetClockUTC();
					break;
				case ( VarType.CLOCK_SEC ):
					SetClockSec();
					break;
				default:
					VarValueString = VarValueDouble.ToString( VarFormat );
					break;
			}
		}

		/// <summary>
		/// Draws over the background that the caller has just cleared.
		/// </summary>
		public override void OnDrawVar()
		{
			VarGraphics.DrawString( VarAlias, myAliasFont, myBrush, myAliasRect, myAliasFormat );
			VarGraphics.DrawString( VarValueString, myValueFont, myBrush, myValueRect, myValueFormat );
		}

		/// <summary>
		/// The width the value is centred in; a tile with a button beside the value narrows it.
		/// </summary>
		protected virtual float ValueWidth
		{
			get
			{
				return VarWidth;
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
	}
}
