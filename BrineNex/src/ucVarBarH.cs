/*
 * A horizontal bar gauge for one variable. The constructor sets defaults and then overrides them
 * from the variable's XML attributes, and EditAttributes writes them back after the FormAttBar
 * dialog. OnNewValue stores the display text and the value the bar shows. OnResize sizes the fonts
 * and rectangles. OnDrawVar draws the alias, value and min/max labels, then PaintBar, which maps
 * values to pixels with Interpolate and picks the fill colour with BarColor.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml;


namespace BrineNex {
	/// <summary>
	/// Variabile BARRA ORIZZONTALE
	/// includere nel container
	/// </summary>
	public class ucVarBarH : ucVar {
		private Brush myBrush;
		private Font myLabFont, myValFont;
		private StringFormat myLabFormat, myValFormat;
		/// <summary>
		/// The alias row is at the top, and the value, min and max labels share the bottom row.
		/// </summary>
		private RectangleF myAliRect, myValRect, myMinRect, myMaxRect;
		/// <summary>
		/// myBarRect is the scale area. myFillRect gets its vertical extent in OnResize and its
		/// horizontal extent on every paint.
		/// </summary>
		private Rectangle myBarRect, myFillRect;

		private double myMinValue;
		private double myMaxValue;
		private string myMinStr;
		private string myMaxStr;
		/// <summary>
		/// When set without IsZero, the bar shows the magnitude of the value. When set with IsZero,
		/// only the colour thresholds compare magnitudes.
		/// </summary>
		private bool myIsAbsolute;
		/// <summary>
		/// Reverses the scale, so min is at the right edge and max at the left.
		/// </summary>
		private bool myIsRight;
		/// <summary>
		/// The fill runs from the value to the zero position, not from the min end.
		/// </summary>
		private bool myIsZero;
		private bool myIsColor1;
		private bool myIsColor2;
		private bool myIsColor3;
		private Color myColor1;
		private Color myColor2;
		private Color myColor3;
		/// <summary>
		/// These are colour thresholds, read as absolute values or as a percent of the min-to-max
		/// range depending on the matching IsPercent flag.
		/// </summary>
		private double myValue1;
		private double myValue2;
		private double myValue3;
		private bool myIsPercent1;
		private bool myIsPercent2;
		private bool myIsPercent3;
		private double myVarValue;


		/// <summary>
		/// Costruttore Variabile BARRA ORIZZONTALE
		/// </summary>
		public ucVarBarH() {
			InitializeComponent();
		}


		/// <summary>
		/// Costruttore Variabile BARRA ORIZZONTALE
		/// </summary>
		public ucVarBarH(XmlNode newXmlNode, ucPage newPage)
			: base(newXmlNode, newPage) {
			myBrush = new SolidBrush(Color.Black);
			myLabFont = new Font(Font.Name, 8, FontStyle.Regular);
			myValFont = new Font(Font.Name, 8, FontStyle.Regular);
			myLabFormat = new StringFormat();
			myValFormat = new StringFormat();
			myValFormat.Alignment = StringAlignment.Center;
			myAliRect = new RectangleF();
			myValRect = new RectangleF();
			myMaxRect = new RectangleF();
			myMinRect = new RectangleF();
			myBarRect = new Rectangle();
			myFillRect = new Rectangle();

			// valori di default della variabile BarreOrizzontali
			myMinValue = 0;
			myMaxValue = 100;
			myMinStr = "0";
			myMaxStr = "100";
			myIsAbsolute = false;
			myIsRight = false;
			myIsZero = true;
			myIsColor1 = false;
			myIsColor2 = false;
			myIsColor3 = false;
			myColor1 = Color.Lime;
			myColor2 = Color.Yellow;
			myColor3 = Color.Red;
			myValue1 = 0;
			myValue2 = 0;
			myValue3 = 0;
			myIsPercent1 = false;
			myIsPercent2 = false;
			myIsPercent3 = false;
			myVarValue = 0;
			InitializeComponent();
			// Loading after the defaults means that only attributes present in the XML replace
			// them.
			LoadAttributes();
		}


		/// <summary>
		/// Carica le proprietà modificabili dell'oggetto Variabile
		/// </summary>
		private void LoadAttributes() {
			// One try covers every attribute, so a failed conversion stops the remaining ones and
			// leaves them at their defaults. Flags are switched on only by "1", except IsZero,
			// which is switched off only by "0". Colours are stored as ARGB integers.
			try {
				XmlElement element = (XmlElement)VarXml;

				string sXmlVal = element.GetAttribute("MinValue");
				if (sXmlVal != "") {
					myMinValue = Convert.ToDouble(sXmlVal, FM.Format);
					// Parsing uses the FM.Format provider, while the label text is formatted with
					// VarFormat.
					myMinStr = myMinValue.ToString(VarFormat);
				}

				sXmlVal = element.GetAttribute("MaxValue");
				if (sXmlVal != "") {
					myMaxValue = Convert.ToDouble(sXmlVal, FM.Format);
					myMaxStr = myMaxValue.ToString(VarFormat);
				}

				sXmlVal = element.GetAttribute("IsAbsolute");
				if (sXmlVal == "1")
					myIsAbsolute = true;

				sXmlVal = element.GetAttribute("IsRight");
				if (sXmlVal == "1")
					myIsRight = true;

				sXmlVal = element.GetAttribute("IsZero");
				if (sXmlVal == "0")
					myIsZero = false;

				sXmlVal = element.GetAttribute("IsColor1");
				if (sXmlVal == "1")
					myIsColor1 = true;

				sXmlVal = element.GetAttribute("IsColor2");
				if (sXmlVal == "1")
					myIsColor2 = true;

				sXmlVal = element.GetAttribute("IsColor3");
				if (sXmlVal == "1")
					myIsColor3 = true;

				sXmlVal = element.GetAttribute("Color1");
				if (sXmlVal != "")
					myColor1 = Color.FromArgb(Convert.ToInt32(sXmlVal));

				sXmlVal = element.GetAttribute("Color2");
				if (sXmlVal != "")
					myColor2 = Color.FromArgb(Convert.ToInt32(sXmlVal));

				sXmlVal = element.GetAttribute("Color3");
				if (sXmlVal != "")
					myColor3 = Color.FromArgb(Convert.ToInt32(sXmlVal));

				sXmlVal = element.GetAttribute("Value1");
				if (sXmlVal != "")
					myValue1 = Convert.ToDouble(sXmlVal, FM.Format);

				sXmlVal = element.GetAttribute("Value2");
				if (sXmlVal != "")
					myValue2 = Convert.ToDouble(sXmlVal, FM.Format);

				sXmlVal = element.GetAttribute("Value3");
				if (sXmlVal != "")
					myValue3 = Convert.ToDouble(sXmlVal, FM.Format);

				sXmlVal = element.GetAttribute("IsPercent1");
				if (sXmlVal == "1")
					myIsPercent1 = true;

				sXmlVal = element.GetAttribute("IsPercent2");
				if (sXmlVal == "1")
					myIsPercent2 = true;

				sXmlVal = element.GetAttribute("IsPercent3");
				if (sXmlVal == "1")
					myIsPercent3 = true;
			} catch { }
		}


		/// <summary>
		/// Salva le proprietà dell'oggetto Variabile
		/// </summary>
		private void SaveAttributes() {
			// Every attribute is written, with flags as "1" or "0". MinValue and MaxValue are
			// taken from the strings that the properties keep in step with the numbers.
			try {
				XmlElement element = (XmlElement)VarXml;

				element.SetAttribute("MinValue", myMinStr);
				element.SetAttribute("MaxValue", myMaxStr);

				if (myIsAbsolute == true)
					element.SetAttribute("IsAbsolute", "1");
				else
					element.SetAttribute("IsAbsolute", "0");

				if (myIsRight == true)
					element.SetAttribute("IsRight", "1");
				else
					element.SetAttribute("IsRight", "0");

				if (myIsZero == true)
					element.SetAttribute("IsZero", "1");
				else
					element.SetAttribute("IsZero", "0");

				if (myIsColor1 == true)
					element.SetAttribute("IsColor1", "1");
				else
					element.SetAttribute("IsColor1", "0");

				if (myIsColor2 == true)
					element.SetAttribute("IsColor2", "1");
				else
					element.SetAttribute("IsColor2", "0");

				if (myIsColor3 == true)
					element.SetAttribute("IsColor3", "1");
				else
					element.SetAttribute("IsColor3", "0");

				element.SetAttribute("Color1", "" + myColor1.ToArgb());
				element.SetAttribute("Color2", "" + myColor2.ToArgb());
				element.SetAttribute("Color3", "" + myColor3.ToArgb());

				element.SetAttribute("Value1", myValue1.ToString(VarFormat));
				element.SetAttribute("Value2", myValue2.ToString(VarFormat));
				element.SetAttribute("Value3", myValue3.ToString(VarFormat));

				if (myIsPercent1 == true)
					element.SetAttribute("IsPercent1", "1");
				else
					element.SetAttribute("IsPercent1", "0");

				if (myIsPercent2 == true)
					element.SetAttribute("IsPercent2", "1");
				else
					element.SetAttribute("IsPercent2", "0");

				if (myIsPercent3 == true)
					element.SetAttribute("IsPercent3", "1");
				else
					element.SetAttribute("IsPercent3", "0");
			} catch { }
		}


		/// <summary>
		/// Interpola il valore dato dalla coppia di valori Min/Max della barra.
		/// Rende le posizioni sulla barra del valore dato.
		/// </summary>
		/// <param name="dValue">valore da interpolare</param>
		/// <returns>valore della posizione</returns>
		private int Interpolate(double dValue) {
			// The scale covers pixels 5 to VarWidth-5, and values outside min..max are clamped to
			// the ends. Returns -1 when min equals max. Example: with min 0, max 100 and width
			// 210, iPos is 200, so 25 maps to 50+5=55, or to 200-50+5=155 when IsRight is set.
			int iPos = VarWidth - 10;
			int iVal = -1;

			double dMax = myMaxValue - myMinValue;
			double d = dValue - myMinValue;

			if (dMax != 0) {
				if (dValue > myMaxValue) {
					if (myIsRight == true)
						iVal = 5;
					else
						iVal = iPos + 5;
				} else if (dValue > myMinValue) {
					if (myIsRight == true)
						iVal = (iPos - (int)(iPos * d / dMax)) + 5;
					else
						iVal = (int)(iPos * d / dMax) + 5;
				} else {
					if (myIsRight == true)
						iVal = iPos + 5;
					else
						iVal = 5;
				}
			}
			return iVal;
		}


		/// <summary>
		/// Comportamento colore dello sfondo della barra
		/// </summary>
		/// <returns>color</returns>
		private Color BarColor() {
			// Thresholds are checked from 3 down to 1, and the first enabled one that the value
			// exceeds wins. If none applies, the foreground colour is used. Example: with min 0,
			// max 200 and Value2=50 as a percent, dValue2 is 100, so a value of 120 gets Color2
			// unless Color3 applies first.
			Color color = VarForeColor;
			// A percent threshold lies that far along the scale from min to max.
			double dRange = (myMaxValue - myMinValue) / 100;
			double dValue1 = myIsPercent1 ? myMinValue + myValue1 * dRange : myValue1;
			double dValue2 = myIsPercent2 ? myMinValue + myValue2 * dRange : myValue2;
			double dValue3 = myIsPercent3 ? myMinValue + myValue3 * dRange : myValue3;

			// Magnitudes are compared only when IsZero and IsAbsolute are both set. With
			// IsAbsolute alone, myVarValue is already made positive by OnNewValue.
			if (myIsZero == true &&	myIsAbsolute == true) {
				if (myIsColor3 == true && Math.Abs(dValue3) < Math.Abs(myVarValue)) {
					color = myColor3;
				} else if (myIsColor2 == true && Math.Abs(dValue2) < Math.Abs(myVarValue)) {
					color = myColor2;
				} else if (myIsColor1 == true && Math.Abs(dValue1) < Math.Abs(myVarValue)) {
					color = myColor1;
				}
			} else {
				if (myIsColor3 == true && dValue3 < myVarValue) {
					color = myColor3;
				} else if (myIsColor2 == true && dValue2 < myVarValue) {
					color = myColor2;
				} else if (myIsColor1 == true && dValue1 < myVarValue) {
					color = myColor1;
				}
			}
			return color;
		}


		/// <summary>
		/// Dipinge la barra
		/// </summary>
		private void PaintBar() {
			int i = Interpolate(myVarValue);
			bool bLine = false;

			// When Interpolate returns -1 (min equals max), no fill or marker is drawn and only
			// the baseline below is drawn.
			if (i > -1) {
				// Zero is also clamped, so when 0 lies outside the range the fill starts from the
				// nearer end of the bar.
				int j = Interpolate(0);

				// The zero tick is drawn only when zero lies within the range.
				if (myMinValue <= 0 && myMaxValue >= 0)
					bLine = true;

				if (myIsZero == true) {
					if (i < j) {
						myFillRect.X = i;
						myFillRect.Width = j - i;
					} else {
						myFillRect.X = j;
						myFillRect.Width = i - j;
					}
				} else if (myIsRight == true) {
					myFillRect.X = i;
					myFillRect.Width = myBarRect.Right - i;
				} else {
					myFillRect.X = 5;
					myFillRect.Width = i - 5;
				}
				using (Brush fill = new SolidBrush(BarColor()))
					VarGraphics.FillRectangle(fill, myFillRect);
				// The value marker is 2 pixels wide, and the zero tick reaches 2 pixels below the
				// baseline.
				using (Pen pen = new Pen(VarForeColor, 2))
					VarGraphics.DrawLine(pen, i, myBarRect.Top, i, myBarRect.Bottom);
				if (bLine)
					using (Pen pen = new Pen(VarForeColor))
						VarGraphics.DrawLine(pen, j, myBarRect.Top, j, myBarRect.Bottom + 2);
			}
			using (Pen pen = new Pen(VarForeColor))
				VarGraphics.DrawLine(pen, myBarRect.Left, myBarRect.Bottom, myBarRect.Right, myBarRect.Bottom);
		}


		/// <summary>
		/// Modifica gli attributi della Variabile
		/// </summary>
		public override void EditAttributes() {
			FormAttBar frmAtt = new FormAttBar(this);
			// SaveAttributes copies the current field values into the XML node only when the
			// dialog returns OK.
			if (DialogResult.OK == frmAtt.ShowDialog()) {
				SaveAttributes();
			}
		}


		/// <summary>
		/// Evento richiamato durante il resize dell'oggetto nel container. Ridimensiona tutti 
		/// gli elementi contenuti nell'oggetto.
		/// </summary>
		public override void OnResize() {
			if (VarWidth>0 && VarHeight>0) {
				float fDpi = (AutoScaleDimensions.Height / 96);
				// Example: a 150x40 control gives fTempH 20 and fTempW 50, so the smaller value 20
				// is used and the label size is 8 before the DPI division.
				float fTempH = VarHeight / 2;
				float fTempW = VarWidth / 3;
				float fTempS = fTempH;
				if (fTempW < fTempH) fTempS = fTempW;

				float fLabSize = (fTempS * 2) / 5;

				Brush lastBrush = myBrush; Font lastLab = myLabFont; Font lastVal = myValFont;
				myBrush = new SolidBrush(VarForeColor);
				myLabFont = new Font(Font.Name, fLabSize / fDpi, FontStyle.Regular);
				myValFont = new Font(Font.Name, fLabSize / fDpi, FontStyle.Bold);
				lastBrush.Dispose(); lastLab.Dispose(); lastVal.Dispose();

				// Measures text with VarGraphics without a null check, so VarGraphics must exist
				// before a resize.
				SizeF theSize = VarGraphics.MeasureString(VarAlias, myLabFont);
				SizeF minSize = VarGraphics.MeasureString(myMinStr, myLabFont);
				SizeF maxSize = VarGraphics.MeasureString(myMaxStr, myLabFont);

				// The bar fills the space between the alias row and the bottom label row, whose
				// height comes from the min label. If the alias measures zero height, the bar
				// starts at 5.
				float ch = VarHeight - minSize.Height;
				int top = (int)theSize.Height;
				if (top == 0)
					top = 5;

				myAliRect = new RectangleF(0, 0, VarWidth, theSize.Height);
				myValRect = new RectangleF(0, ch, VarWidth, minSize.Height);
				myBarRect = new Rectangle(5, top, VarWidth - 10, (int)(ch - top));

				// With IsRight, the min and max labels swap sides to match the reversed scale.
				if (myIsRight == true) {
					myMinRect = new RectangleF(VarWidth - minSize.Width, ch, minSize.Width, minSize.Height);
					myMaxRect = new RectangleF(0, ch, maxSize.Width, maxSize.Height);
				} else {
					myMinRect = new RectangleF(0, ch, minSize.Width, minSize.Height);
					myMaxRect = new RectangleF(VarWidth - maxSize.Width, ch, maxSize.Width, maxSize.Height);
				}

				myFillRect.Y = top;
				myFillRect.Height = myBarRect.Height;
				
				OnDrawVar();
			}
		}


		/// <summary>
		/// Evento richiamato quando non ci sono valori dall'Engine
		/// </summary>
		public override void OnNoFound() {
			// Builds a dash placeholder matching the decimals, for example VarDecimals 2 gives
			// "-.--". myVarValue is not changed, so the bar keeps its last position.
			string sTemp = "-";
			if (VarDecimals > 0) {
				sTemp += ".";
				for (int i = 0; i < VarDecimals; i++) {
					sTemp += "-";
				}
			}
			VarValueString = sTemp;
		}


		/// <summary>
		/// Evento richiamato quando si ottiene un nuovo valore dall'Engine
		/// </summary>
		public override void OnNewValue() {
			VarValueString = VarValueDouble.ToString(VarFormat);

			// The magnitude is stored only when IsAbsolute is set without IsZero. With both set,
			// BarColor compares magnitudes itself.
			if (myIsAbsolute == true && myIsZero == false)
				myVarValue = Math.Abs(VarValueDouble);
			else
				myVarValue = VarValueDouble;
		}


		/// <summary>
		/// Dipinge la variabile
		/// </summary>
		public override void OnDrawVar() {
			VarGraphics.DrawString(VarAlias, myLabFont, myBrush, myAliRect, myLabFormat);
			VarGraphics.DrawString(VarValueString, myValFont, myBrush, myValRect, myValFormat);
			VarGraphics.DrawString(myMinStr, myLabFont, myBrush, myMinRect, myLabFormat);
			VarGraphics.DrawString(myMaxStr, myLabFont, myBrush, myMaxRect, myLabFormat);

			PaintBar();
		}

		#region propertyes
		public double MinValue {
			get { return myMinValue; }
			// The setter also refreshes the label string that drawing and SaveAttributes use. None
			// of these setters redraws the control.
			set {
				myMinValue = value;
				myMinStr = myMinValue.ToString(VarFormat);
			}
		}

		public double MaxValue {
			get { return myMaxValue; }
			set {
				myMaxValue = value;
				myMaxStr = myMaxValue.ToString(VarFormat);
			}
		}

		public bool IsAbsolute {
			get { return myIsAbsolute; }
			set { myIsAbsolute = value; }
		}

		public bool IsRight {
			get { return myIsRight; }
			set { myIsRight = value; }
		}

		public bool IsZero {
			get { return myIsZero; }
			set { myIsZero = value; }
		}

		public bool IsColor1 {
			get { return myIsColor1; }
			set { myIsColor1 = value; }
		}

		public bool IsColor2 {
			get { return myIsColor2; }
			set { myIsColor2 = value; }
		}

		public bool IsColor3 {
			get { return myIsColor3; }
			set { myIsColor3 = value; }
		}

		public Color Color1 {
			get { return myColor1; }
			set { myColor1 = value; }
		}

		public Color Color2 {
			get { return myColor2; }
			set { myColor2 = value; }
		}

		public Color Color3 {
			get { return myColor3; }
			set { myColor3 = value; }
		}

		public double Value1 {
			get { return myValue1; }
			set { myValue1 = value; }
		}

		public double Value2 {
			get { return myValue2; }
			set { myValue2 = value; }
		}

		public double Value3 {
			get { return myValue3; }
			set { myValue3 = value; }
		}

		public bool IsPercent1 {
			get { return myIsPercent1; }
			set { myIsPercent1 = value; }
		}

		public bool IsPercent2 {
			get { return myIsPercent2; }
			set { myIsPercent2 = value; }
		}

		public bool IsPercent3 {
			get { return myIsPercent3; }
			set { myIsPercent3 = value; }
		}
		#endregion

		// generato automaticamente
		#region Component Designer generated code
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing) {
			if (disposing) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			this.AutoScaleMode = AutoScaleMode.Dpi;
		}
		#endregion
	}
}
