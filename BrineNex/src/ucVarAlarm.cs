/*
 * Turns the engine's space-separated alarm string into VelnonorAlarm records. Alarms reported in
 * the current value are kept in an active list. Those no longer reported move to the front of a
 * history list capped at 50. OnNewValue does the matching and retiring and collects messages into
 * FM.AlarmText. CalculeRectangles lays out rows top to bottom, active alarms in bold and then
 * history in regular, until the height is used. OnDrawVar draws only entries that received a row,
 * and OnResize rebuilds the fonts and brush from the control size before laying out and redrawing.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml;


namespace BrineNex {
	/// <summary>
	/// Oggetto ALARM
	/// </summary>
	public class VelnonorAlarm {
		/// <summary>
		/// These fields hold already formatted text, and Message is overwritten with the whole
		/// display line when the alarm is retired to history.
		/// </summary>
		public string StartTime, Duration, Message, Perc, Peak;
		/// <summary>
		/// Set for every alarm seen in the current value and cleared after each pass, so an alarm
		/// still false at the end of OnNewValue was not reported and gets retired.
		/// </summary>
		public bool Updated;

		/// <summary>
		/// Costructor
		/// </summary>
		public VelnonorAlarm() { }
	}


	/// <summary>
	/// Variabile ALARM
	/// 
	/// Valori:
	/// StartTime-Duration-Message-WRP_%(-Peak | -WRP_Peak)	(WRP)
	/// o
	/// StartTime-Duration-Message	()
	/// separatore
	/// </summary>
	public class ucVarAlarm : ucVar {
		private Font myNewFont, myOldFont;
		private StringFormat myFormat;
		private Brush myBrush;
		private List<RectangleF> myOldRects, myNewRects;
		/// <summary>
		/// Each rectangle list matches its alarm list by index, but it can be shorter when the rows
		/// run out of height.
		/// </summary>
		private List<VelnonorAlarm> myOldAlarms, myNewAlarms;


		/// <summary>
		/// Costruttore Variabile ALARM
		/// </summary>
		public ucVarAlarm() {
			InitializeComponent();
		}


		/// <summary>
		/// Costruttore Variabile ALARM
		/// </summary>
		public ucVarAlarm(XmlNode newXmlNode, ucPage newPage)
			: base(newXmlNode, newPage) {
			myNewFont = new Font(Font.Name, 8, FontStyle.Bold);
			myOldFont = new Font(Font.Name, 8, FontStyle.Regular);
			myFormat = new StringFormat();
			myBrush = new SolidBrush(Color.Black);
			myOldRects = new List<RectangleF>();
			myNewRects = new List<RectangleF>();
			myOldAlarms = new List<VelnonorAlarm>();
			myNewAlarms = new List<VelnonorAlarm>();
			InitializeComponent();
		}


		/// <summary>
		/// Converts seconds to hh:mm:ss by packing the parts into the number hhmmss and formatting
		/// it with "00:00:00". For "3725": m=62, h=1, s=3725-3720=5, m becomes 2, d=10205, giving
		/// "01:02:05". Text that does not parse gives "--:--:--".
		/// </summary>
		private string TimeFormat(string sSec) {
			try {
				double d = Convert.ToDouble(sSec);
				int m = (int)(d / 60);
				int h = m / 60;
				int s = (int)(d - (m * 60));
				m -= (h * 60);
				d = (h * 10000) + (m * 100) + s;
				return d.ToString("00:00:00");
			} catch {
				return "--:--:--";
			}
		}


		/// <summary>
		/// Seconds are shown with one decimal and an "s" suffix, for example "12.34" gives "12.3s".
		/// Text that does not parse gives "--s".
		/// </summary>
		private string DurationFormat(string sSec) {
			try {
				double d = Convert.ToDouble(sSec);
				return d.ToString("0.0s");
			} catch {
				return "--s";
			}
		}


		private void CalculeRectangles() {
			if (VarGraphics != null) {
				myNewRects.Clear();
				myOldRects.Clear();
				int i = 0;
				float top = 0;
				SizeF theSize;
				// top carries over from this loop into the history loop, so history rows start
				// below the active rows. Both loops stop once top reaches VarHeight, and the last
				// row may extend past it.
				for (; i < myNewAlarms.Count && top < VarHeight; i++) {
					theSize = VarGraphics.MeasureString(myNewAlarms[i].Message, myNewFont);
					myNewRects.Add(new RectangleF(0, top, VarWidth, theSize.Height));
					top += theSize.Height;
				}

				i = 0;
				for (; i < myOldAlarms.Count && top < VarHeight; i++) {
					theSize = VarGraphics.MeasureString(myOldAlarms[i].Message, myOldFont);
					myOldRects.Add(new RectangleF(0, top, VarWidth, theSize.Height));
					top += theSize.Height;
				}
			}
		}


		/// <summary>
		/// Evento richiamato durante il resize dell'oggetto nel container. Ridimensiona tutti 
		/// gli elementi contenuti nell'oggetto.
		/// </summary>
		public override void OnResize() {
			if (VarWidth > 0 && VarHeight > 0) {
				// Example: a 300x60 control gives fTempW 30 and fTempH 20, so the smaller value 20
				// is used and fLabSize is 8, divided by the DPI scale to get the font size.
				float fDpi = (AutoScaleDimensions.Height / 96);
				float fTempW = VarWidth / 10;
				float fTempH = VarHeight / 3;
				float fTempS = 0;
				float fLabSize = 0;

				if (fTempW < fTempH)
					fTempS = fTempW;
				else
					fTempS = fTempH;

				fLabSize = (fTempS * 2) / 5;

				// The old brush and fonts are disposed only after their replacements exist, so the
				// fields never refer to a disposed object.
				Brush lastBrush = myBrush; Font lastNew = myNewFont; Font lastOld = myOldFont;
				myBrush = new SolidBrush(VarForeColor);
				myNewFont = new Font(Font.Name, fLabSize / fDpi, FontStyle.Bold);
				myOldFont = new Font(Font.Name, fLabSize / fDpi, FontStyle.Regular);
				lastBrush.Dispose(); lastNew.Dispose(); lastOld.Dispose();

				CalculeRectangles();

				OnDrawVar();
			}
		}



		/// <summary>
		/// Evento richiamato quando non ci sono valori dall'Engine
		/// </summary>
		public override void OnNoFound() { }


		/// <summary>
		/// Evento richiamato quando si ottiene un nuovo valore dall'Engine
		/// </summary>
		public override void OnNewValue() {
			string[] split;

			// Each space-separated token is one alarm, with fields separated by '-'. Tokens with
			// fewer than three fields are ignored, so a message cannot contain spaces or dashes.
			split = VarValueString.Split(' ');

			FM.AlarmText = "";

			for (int i = 0; i < split.Length; i++) {
				string[] sAllarmi = split[i].Split('-');
				if (sAllarmi.Length > 2) {
					VelnonorAlarm alarm = new VelnonorAlarm();
					if (sAllarmi.Length > 4) {
						alarm.StartTime = TimeFormat(sAllarmi[0]);
						alarm.Duration = DurationFormat(sAllarmi[1]);
						alarm.Message = sAllarmi[2];
						alarm.Perc = sAllarmi[3] + "%";
						if (sAllarmi[4].Length > 0) {
							alarm.Peak = "(" + sAllarmi[4] + ")";
						} else if (sAllarmi.Length > 5) {
							alarm.Peak = "(-" + sAllarmi[5] + ")";
						}
						alarm.Updated = true;
					} else {
						alarm.StartTime = TimeFormat(sAllarmi[0]);
						alarm.Duration = DurationFormat(sAllarmi[1]);
						alarm.Message = sAllarmi[2];
						alarm.Updated = true;
					}

					// An alarm matches an active one by StartTime and Message. On a match, setting
					// j to Count ends the loop and also skips the Add below.
					int j = 0;
					for (; j < myNewAlarms.Count; j++) {
						if (myNewAlarms[j].StartTime == alarm.StartTime && myNewAlarms[j].Message == alarm.Message) {
							myNewAlarms[j].Duration = alarm.Duration;
							myNewAlarms[j].Perc = alarm.Perc;
							myNewAlarms[j].Peak = alarm.Peak;
							myNewAlarms[j].Updated = true;
							j = myNewAlarms.Count;
						}
					}

					if (j == myNewAlarms.Count) {
						myNewAlarms.Add(alarm);
					}
					// Every parsed token adds its message, so a repeated token appears twice in
					// AlarmText.
					FM.AlarmText += alarm.Message + " ";
				}
			}

			// The loop walks backwards so that RemoveAt does not shift entries that have not been
			// visited yet. Retired alarms go in at index 0, so the newest history entry comes
			// first.
			for (int i = myNewAlarms.Count - 1; i >= 0; i--) {
				if (myNewAlarms[i].Updated) {
					myNewAlarms[i].Updated = false;
				} else {
					myNewAlarms[i].Message = myNewAlarms[i].StartTime + " " +
						myNewAlarms[i].Duration + " " + myNewAlarms[i].Message + " " +
						myNewAlarms[i].Perc + " " + myNewAlarms[i].Peak;
					myOldAlarms.Insert(0, myNewAlarms[i]);
					myNewAlarms.RemoveAt(i);
				}
			}

			// History is trimmed from the end, dropping the oldest entries beyond 50.
			while (myOldAlarms.Count > 50) {
				myOldAlarms.RemoveAt(myOldAlarms.Count - 1);
			}

			CalculeRectangles();
		}


		/// <summary>
		/// Dipinge la variabile 
		/// </summary>
		public override void OnDrawVar() {
			// Drawing is bounded by the rectangle count as well, because alarms that did not fit
			// in the height have no row.
			for (int i = 0; i < myNewAlarms.Count && i < myNewRects.Count; i++) {
				VarGraphics.DrawString(myNewAlarms[i].StartTime + " " +
						   myNewAlarms[i].Duration + " " + myNewAlarms[i].Message + " " +
						   myNewAlarms[i].Perc + " " + myNewAlarms[i].Peak, myNewFont, myBrush, myNewRects[i], myFormat);
			}

			for (int i = 0; i < myOldAlarms.Count && i < myOldRects.Count; i++) {
				VarGraphics.DrawString(myOldAlarms[i].Message, myOldFont, myBrush, myOldRects[i], myFormat);
			}
		}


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
