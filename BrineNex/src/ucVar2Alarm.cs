/*
 * Alarm list control that follows two alarm streams: the variable's own string value and a second
 * value whose name is stored in the NAME2 attribute. Each stream is parsed into VelnonorAlarm
 * entries that stay in that stream's active list while they keep being reported. An entry that
 * stops appearing is rewritten as one text line and moved to the front of a shared history capped
 * at 50, together with the brush of its stream. CalculeRectangles stacks rows (stream 1, stream 2,
 * history) until VarHeight is filled, and OnDrawVar draws each row into its rectangle. OnResize
 * rebuilds fonts and brushes from the control size.
 */
using System;
using System.Windows.Forms;
using System.Xml;
using System.Drawing;
using System.Collections.Generic;

namespace BrineNex
{
	/// <summary>
	/// Summary description for ucVar2Alarm.
	/// </summary>
	public class ucVar2Alarm : BrineNex.ucVar
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;
		
		/// <summary>
		/// Regular font for history rows and bold font for active rows; both are replaced in
		/// OnResize.
		/// </summary>
		Font myOldFont;
		Font myNewFont;
		StringFormat myFormat;
		Brush myBrush1, myBrush2;
		
		/// <summary>
		/// Second stream: its name, its colour, its latest raw string, and its position in the
		/// names list given to UpdateNames.
		/// </summary>
		String my2Name;
		Color my2Color;
		String my2ValueStr;
		int my2Index;
		
		/// <summary>
		/// Each rectangle list is parallel to the alarm list of the same kind and may be shorter
		/// when rows run past VarHeight.
		/// </summary>
		List <RectangleF> myOldRects;
		List <RectangleF> myNewRects1;
		List <RectangleF> myNewRects2;

		List <VelnonorAlarm> myOldAlarms;
		List <VelnonorAlarm> myNewAlarms1;
		List <VelnonorAlarm> myNewAlarms2; 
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
		/// Parallel to myOldAlarms: entries are inserted and removed together, so index i always
		/// gives the brush of history row i.
		/// </summary>
		List <Brush> myOldBrushes;
		
		#region Component Designer generated code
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

		public ucVar2Alarm()
		{
			InitializeComponent();
		}
		/// <summary>
		/// Defaults to a red second colour. COLOR2 holds an ARGB integer; a missing attribute keeps
		/// red, and any cast or parse failure is swallowed and leaves the defaults.
		/// </summary>
		public ucVar2Alarm(XmlNode newXmlNode, ucPage newPage):base(newXmlNode,  newPage)
		{
			myOldFont = new Font (this.Font.Name, 8, FontStyle.Regular);
			myNewFont = new Font (this.Font.Name, 8, FontStyle.Bold);

			myFormat = new StringFormat();
			myBrush1 = new SolidBrush(Color.Blue);
			myBrush2 = new SolidBrush(Color.Red);
			my2Color = Color.Red;
			
			
			myOldRects = new List <RectangleF> ();
			myNewRects1 = new  List <RectangleF> ();
			myNewRects2 = new  List <RectangleF> ();
			
			myOldAlarms= new List <VelnonorAlarm>();
			myNewAlarms1= new List <VelnonorAlarm>();
			myNewAlarms2= new List <VelnonorAlarm>();
			myOldBrushes= new List <Brush>();
			
			InitializeComponent();
			try 
			{
				XmlElement myXmlElement = (XmlElement)VarXml;
				my2Name = myXmlElement.GetAttribute("NAME2");
				
				String sColor;
				sColor = myXmlElement.GetAttribute ("COLOR2");
				if (sColor != "")
				{
					my2Color = Color.FromArgb (Convert.ToInt32 (sColor));
				}
			}
			catch 
			{}
			
		}
		/// <summary>
		/// my2ValueStr holds space-separated tokens whose fields are split on '-', so a message
		/// cannot contain either separator. Tokens with fewer than 3 fields are ignored. Example:
		/// "3725-2.5-HIGH-40-12" gives "01:02:05", "2.5s", "HIGH", "40%", "(12)", while
		/// "3725-2.5-LOW-40--7" splits into six fields with an empty fifth field and gives the peak
		/// "(-7)".
		/// </summary>
		private void OnNewValue2()
		{
			String [] parts;
			VelnonorAlarm newAlarm;
			int i;
			foreach (String sAlarm in my2ValueStr.Split (' '))
			{
				parts = sAlarm.Split('-');
				if ( parts.Length > 2)
				{
					newAlarm = new VelnonorAlarm();
					if (parts.Length >4)
					{
						newAlarm.StartTime = TimeFormat(parts[0]);
						newAlarm.Duration = DurationFormat (parts[1]);
						newAlarm.Message = parts[2];
						newAlarm.Perc = parts[3] + "%";
						if (parts[4].Length >0)
						{
							newAlarm.Peak = "(" + parts[4] + ")";
						}
						else if (parts.Length >5)
						{
							newAlarm.Peak = "(-" + parts[5] + ")";
						}
						newAlarm.Updated = true;
					}
					else 
					{
						newAlarm.StartTime = TimeFormat(parts[0]);
						newAlarm.Duration = DurationFormat (parts[1]);
						newAlarm.Message = parts[2];
						newAlarm.Updated = true;
					}
					// A match needs the same start time and message. Setting i to Count makes the
					// loop's increment leave i one past Count, which is how the check below tells
					// a match from no match.
					for (i = 0; i < myNewAlarms2.Count; i ++)
					{
						if (myNewAlarms2[i].StartTime == newAlarm.StartTime)
						{
							if (myNewAlarms2[i].Message == newAlarm.Message)
							{
								myNewAlarms2[i].Duration = newAlarm.Duration;
								myNewAlarms2[i].Perc = newAlarm.Perc;
								myNewAlarms2[i].Peak = newAlarm.Peak;
								myNewAlarms2[i].Updated = true;
								i = myNewAlarms2.Count;
							}
						}
					}
					//Mooving to Alarms if does not exist
					if (i == myNewAlarms2.Count)
					{
						myNewAlarms2.Add(newAlarm);
					}
					// Collects every parsed message from both streams, because UpdateValues clears
					// AlarmText only once per update.
					FM.AlarmText += newAlarm.Message + " ";
				}
			}
			
			// Walks backwards so RemoveAt does not skip entries. Entries seen in this update only
			// have their flag reset; the others are finished, and their Message becomes the full
			// line, because history rows draw only Message.
			for (i = myNewAlarms2.Count - 1; i >= 0; i --)
			{
				if (myNewAlarms2[i].Updated)
				{
					myNewAlarms2[i].Updated = false;
					continue;
				}
				myNewAlarms2[i].Message = myNewAlarms2[i].StartTime + " " +
					myNewAlarms2[i].Duration + " " +
					myNewAlarms2[i].Message + " " +
					myNewAlarms2[i].Perc + " " +
					myNewAlarms2[i].Peak;
				myOldAlarms.Insert(0,myNewAlarms2[i]);
				
				myOldBrushes.Insert(0, myBrush2);
				
				myNewAlarms2.RemoveAt(i);
			}
			// Trims the oldest entries from the end of both parallel lists.
			while (myOldAlarms.Count >50)
			{
				myOldAlarms.RemoveAt(myOldAlarms.Count-1);
				myOldBrushes.RemoveAt(myOldBrushes.Count-1);
			}
			
			CalculeRectangles();
		}
		
		private void SaveAttributes()
		{
			try 
			{
				XmlElement myXmlElement = (XmlElement)VarXml;
				myXmlElement.SetAttribute("NAME2", my2Name);
				myXmlElement.SetAttribute("COLOR2", "" + my2Color.ToArgb());
			}
			catch 
			{}
		}
		/// <summary>
		/// Does nothing while VarGraphics is null. Rows are added only while y is below VarHeight;
		/// for example, with VarHeight 30 and rows 12 high, rows start at 0, 12 and 24 and the rest
		/// get no rectangle.
		/// </summary>
		private void CalculeRectangles()
		{
			if (VarGraphics != null)
			{
				myNewRects1.Clear();
				myNewRects2.Clear();
				myOldRects.Clear();

				int i = 0;
				float y = 0;
				SizeF newSize;
				for (i = 0; i < myNewAlarms1.Count && y < VarHeight; i++)
				{
					newSize = VarGraphics.MeasureString(myNewAlarms1[i].Message, myNewFont);
					myNewRects1.Add(new RectangleF( 0, y, VarWidth, newSize.Height));
					y += newSize.Height;
				}
				for (i = 0; i < myNewAlarms2.Count && y < VarHeight; i++)
				{
					newSize = VarGraphics.MeasureString(myNewAlarms2[i].Message, myNewFont);
					myNewRects2.Add(new RectangleF( 0, y, VarWidth, newSize.Height));
					y += newSize.Height;
				}
				for (i = 0; i < myOldAlarms.Count && y < VarHeight; i++)
				{
					newSize = VarGraphics.MeasureString(myOldAlarms[i].Message, myOldFont);
					myOldRects.Add(new RectangleF( 0, y, VarWidth, newSize.Height));
					y += newSize.Height;
				}
			}
		}
		/// <summary>
		/// Seconds to hh:mm:ss by packing the fields into one number, e.g. 3725 gives 1 h, 2 min, 5
		/// s, then 10205, which formats as "01:02:05". Unparsable input gives "--:--:--".
		/// </summary>
		private String TimeFormat (String sSec)
		{
			try 
			{
				double iTime = Convert.ToDouble (sSec);

				int iMin;
				int iHour;
				int iSec;

				iMin = (int)(iTime / 60);
				iHour = iMin / 60;
				iSec = (int)(iTime - iMin * 60);
				iMin -= iHour * 60;
				iTime = iHour * 10000 + iMin *100+ iSec;
				return iTime.ToString("00:00:00");
			}
			catch
			{	
				return "--:--:--";
			}
		}
		/// <summary>
		/// Parses with the current culture and keeps one decimal, e.g. "2.46" gives "2.5s"; on
		/// failure it gives "--s".
		/// </summary>
		private String DurationFormat (String sSec)
		{
			try 
			{
				double iTime = Convert.ToDouble (sSec);
				return iTime.ToString("0.0s");
			}
			catch
			{	
				return "--s";
			}
		}
		public override void UpdateNames(List <String>lsNames)
		{
			base.UpdateNames(lsNames);
			// -1 when the name is absent, which turns off the second stream in UpdateValues.
			my2Index = lsNames.IndexOf(my2Name);
		}
		/// <summary>
		/// AlarmText is cleared first so it holds only this update's messages; the second stream is
		/// processed before the base call.
		/// </summary>
		public override void UpdateValues (List<Double> lDoubles, List<String>lStrings)
		{
			FM.AlarmText = "";
			if (my2Index > -1 && my2Index < lDoubles.Count)
			{
				my2ValueStr = lStrings [my2Index];
				OnNewValue2();
			}
			base.UpdateValues (lDoubles, lStrings);
		}
		public override void EditAttributes()
		{
			FormAtt2Alarm myForm;
			myForm = new FormAtt2Alarm(this);
			
			// Name2 and Color2 are written back to the XML only when the dialog returns OK.
			if (DialogResult.OK == myForm.ShowDialog())
			{			
				SaveAttributes();
			}
		}
		/// <summary>
		/// Font size is 2/5 of the smaller of width/10 and height/3, divided by the DPI ratio.
		/// Example: width 240 and height 90 give 24 and 30, so 9.6 at 96 DPI. History rows keep the
		/// brushes they were moved with.
		/// </summary>
		public override void OnResize()
		{
			if (VarWidth > 0 && VarHeight >0)
			{
				float dpi;
				float myY, myX;
				float myMin;
				float maxHeight;

				dpi = this.AutoScaleDimensions.Height / 96f;

				myY = VarHeight / 3;
				myX = VarWidth / 10;
				myMin = 0;
				maxHeight = 0;

				if (myX < myY)
				{
					myMin = myX;
				}
				else
				{
					myMin = myY;
				}
				maxHeight = myMin * 2/5;
				myBrush1 = new SolidBrush(VarForeColor);
				myBrush2 = new SolidBrush(my2Color);
				
				Font lastNew = myNewFont, lastOld = myOldFont;
				myNewFont = new Font (this.Font.Name, maxHeight / dpi, FontStyle.Bold);

				myOldFont = new Font (this.Font.Name, maxHeight / dpi, FontStyle.Regular);
				// Old fonts are disposed only after their replacements exist.
				lastNew.Dispose(); lastOld.Dispose();
				CalculeRectangles();
				OnDrawVar();
			}
		}//Execute OnResize event

		public override void OnNoFound() //Execute when the page value is not found"
		{

		}

		/// <summary>
		/// Same parsing and matching as OnNewValue2, applied to VarValueString, myNewAlarms1 and
		/// myBrush1.
		/// </summary>
		public override void OnNewValue ()
		{
			String [] parts;
			VelnonorAlarm newAlarm;
			int i;
			foreach (String sAlarm in VarValueString.Split (' '))
			{
				parts = sAlarm.Split('-');
				if ( parts.Length > 2)
				{
					newAlarm = new VelnonorAlarm();
					if (parts.Length >4)
					{
						newAlarm.StartTime = TimeFormat(parts[0]);
						newAlarm.Duration = DurationFormat (parts[1]);
						newAlarm.Message = parts[2];
						newAlarm.Perc = parts[3] + "%";
						if (parts[4].Length >0)
						{
							newAlarm.Peak = "(" + parts[4] + ")";
						}
						else if (parts.Length >5)
						{
							newAlarm.Peak = "(-" + parts[5] + ")";
						}
						newAlarm.Updated = true;
					}
					else 
					{
						newAlarm.StartTime = TimeFormat(parts[0]);
						newAlarm.Duration = DurationFormat (parts[1]);
						newAlarm.Message = parts[2];
						newAlarm.Updated = true;
					}
					for (i = 0; i < myNewAlarms1.Count; i ++)
					{
						if (myNewAlarms1[i].StartTime == newAlarm.StartTime)
						{
							if (myNewAlarms1[i].Message == newAlarm.Message)
							{
								myNewAlarms1[i].Duration = newAlarm.Duration;
								myNewAlarms1[i].Perc = newAlarm.Perc;
								myNewAlarms1[i].Peak = newAlarm.Peak;
								myNewAlarms1[i].Updated = true;
								i = myNewAlarms1.Count;
							}
						}
					}
					//Mooving to Alarms if does not exist
					if (i == myNewAlarms1.Count)
					{
						myNewAlarms1.Add(newAlarm);
					}
					FM.AlarmText += newAlarm.Message + " ";
				}
			}
			
			for (i = myNewAlarms1.Count - 1; i >= 0; i --)
			{
				if (myNewAlarms1[i].Updated)
				{
					myNewAlarms1[i].Updated = false;
					continue;
				}
				myNewAlarms1[i].Message = myNewAlarms1[i].StartTime + " " +
					myNewAlarms1[i].Duration + " " +
					myNewAlarms1[i].Message + " " +
					myNewAlarms1[i].Perc + " " +
					myNewAlarms1[i].Peak;
				
				myOldAlarms.Insert(0,myNewAlarms1[i]);
				myOldBrushes.Insert(0,myBrush1);
				myNewAlarms1.RemoveAt(i);
			}
			while (myOldAlarms.Count >50)
			{
				myOldAlarms.RemoveAt(myOldAlarms.Count-1);
				myOldBrushes.RemoveAt(myOldBrushes.Count-1);
			}
			CalculeRectangles();
		}

// Fist draw after Refresh
		public override void OnDrawVar()
		{	
			int i = 0;
			for (i = 0; i < myNewAlarms1.Count && i < myNewRects1.Count ; i++)
			{
				VarGraphics.DrawString(myNewAlarms1[i].StartTime +" " +
					myNewAlarms1[i].Duration +" " +
					myNewAlarms1[i].Message +" " +
					myNewAlarms1[i].Perc +" " +
					myNewAlarms1[i].Peak, 
					myNewFont,
					myBrush1,
					myNewRects1[i],
					myFormat);
			}
			for (i = 0; i < myNewAlarms2.Count && i < myNewRects2.Count ; i++)
			{
				VarGraphics.DrawString(myNewAlarms2[i].StartTime +" " +
					myNewAlarms2[i].Duration +" " +
					myNewAlarms2[i].Message +" " +
					myNewAlarms2[i].Perc +" " +
					myNewAlarms2[i].Peak, 
					myNewFont,
					myBrush2,
					myNewRects2[i],
					myFormat);
			}
			for (i = 0; i < myOldAlarms.Count && i < myOldRects.Count ; i++)
			{
				VarGraphics.DrawString(myOldAlarms[i].Message, 
					myOldFont,
					myOldBrushes[i],
					myOldRects[i],
					myFormat);
			}
		}
		/// <summary>
		/// Changing the name takes effect at the next UpdateNames and is stored only through
		/// SaveAttributes.
		/// </summary>
		public String Name2 
		{
			get {return my2Name;}
			set {my2Name = value;}
		}
		public Color Color2 
		{
			get {return my2Color;}
			set {my2Color = value;}
		}
	}
}
