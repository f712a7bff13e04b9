/*
 * Base control for one displayed variable, bound to an XML element that holds its name, alias,
 * type, decimals, size and colors. The XML constructor reads those attributes, and each Var*
 * setter writes its change back to the element at once, so memory and XML stay in step until the
 * owning document is saved. Drawing goes through an offscreen bitmap that InitGraphics creates
 * once the control has a size. UpdateNames then finds the variable's position in a shared name
 * list, and UpdateValues takes its value from parallel lists and repaints. Subclasses draw by
 * overriding the OnNoFound, OnNewValue, OnResize and OnDrawVar hooks.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;

namespace BrineNex 
{
	public class ucVar : System.Windows.Forms.UserControl
	{
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Sits 5 pixels inside the control on every side, so the control's BackColor shows as a
		/// border around it.
		/// </summary>
		private System.Windows.Forms.PictureBox pictureVar;

		// Variabili membri

		private ucPage myPage;
		private FormMain myFormMain;

		private XmlElement myXmlVar;

		/// <summary>
		/// Shared list from the last UpdateNames. myIndex is this variable's position in it, or -1
		/// when the name is absent.
		/// </summary>
		private List<string> myNameList;
		private string myName;
		private double myValueDbl;
		private string myValueStr;
		private string myAlias;
		private string myDecFormat;
		private int myType;
		private int myDecimals;
		private int mySize;
		private int myIndex;

		private bool myIsConfigMode;

		/// <summary>
		/// Draws into pictureVar's bitmap. It is null until InitGraphics runs and again after
		/// ReleaseGraphics, and the redraw paths skip drawing while it is null.
		/// </summary>
		private Graphics myGraphics;

		private System.Drawing.Color myBackColor;
		private System.Drawing.Color myForeColor;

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
			this.pictureVar = new System.Windows.Forms.PictureBox();
			this.SuspendLayout();
			// 
			// pictureVar
			// 
			this.pictureVar.Anchor = ( ( (AnchorStyles.Top 
				| AnchorStyles.Bottom )  
				| AnchorStyles.Left ) 
				| AnchorStyles.Right );
			this.pictureVar.Location = new System.Drawing.Point(5, 5);
			this.pictureVar.Name = "pictureVar";
			this.pictureVar.Size = new System.Drawing.Size(273, 100);
			this.pictureVar.DoubleClick += new System.EventHandler(this.ucVar_DoubleClick);
			// 
			// ucVar
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = AutoScaleMode.Dpi;
			this.Controls.Add(this.pictureVar);
			this.Name = "ucVar";
			this.Size = new System.Drawing.Size(283, 110);
			this.DoubleClick += new System.EventHandler(this.ucVar_DoubleClick);
			this.Resize += new System.EventHandler(this.ucVar_Resize);
			this.ResumeLayout(false);
		}
		
		public ucVar ()
		{
			InitializeComponent();
		}
		/// <summary>
		/// OnNoFound is virtual and is called here, so a subclass override runs before the subclass
		/// constructor body and can rely only on fields this constructor has already set.
		/// </summary>
		public ucVar (XmlNode newXmlNode, ucPage newPage) : this()
		{
			myPage = newPage;
			myFormMain = newPage.FM;

			myIsConfigMode = true;

			try
			{
				myXmlVar = (XmlElement)newXmlNode;

				myName = myXmlVar.GetAttribute( "NAME" );
				myAlias = myXmlVar.GetAttribute( "ALIAS" );
				// A missing or non-numeric TYPE or DECIMAL throws, which skips every later
				// attribute and shows the exception message instead.
				myType = System.Convert.ToInt32( myXmlVar.GetAttribute( "TYPE" ) );
				myDecimals = System.Convert.ToInt32( myXmlVar.GetAttribute( "DECIMAL" ) );

				try
				{
					mySize = System.Convert.ToInt32( myXmlVar.GetAttribute( "SIZE" ) );
				}
				catch
				{
					// SIZE alone falls back to 1 when it is missing or not a number.
					mySize = 1;
				}

				myIndex = -1;
				myNameList = null;
				OnNoFound();

				// Builds a numeric format with one zero per decimal. For example, DECIMAL 3 gives
				// "0.000" and 0 gives "0".
				string decFormat = "0";
				if ( myDecimals > 0 )
				{
					decFormat += ".";
					for ( int i = 0; i < myDecimals; i++ )
					{
						decFormat += "0";
					}
				}
				myDecFormat = decFormat;

				string backColorString = myXmlVar.GetAttribute( "BackColor" );
				string foreColorString = myXmlVar.GetAttribute( "ForeColor" );
				string borderColorString = myXmlVar.GetAttribute( "BorderColor" );
				// Colors are stored as the decimal string of Color.ToArgb. An empty attribute
				// leaves the field at its default.
				if ( backColorString != "" )
				{
					myBackColor = System.Drawing.Color.FromArgb( System.Convert.ToInt32( backColorString ) );
				}
				if ( foreColorString != "" )
				{
					myForeColor = System.Drawing.Color.FromArgb( System.Convert.ToInt32( foreColorString ) );
				}
				if ( borderColorString != "" )
				{
					// The border color is kept in the control's own BackColor rather than in a
					// field.
					this.BackColor = System.Drawing.Color.FromArgb( System.Convert.ToInt32( borderColorString ) );
				}
			}
			catch ( System.Exception ex )
			{
				System.Windows.Forms.MessageBox.Show( ex.Message );
			}
		}

		public void InitGraphics ()
		{
			// A bitmap needs at least 2x2 pixels, so a control not yet laid out gets no graphics
			// and stays undrawn until this is called again.
			if (	( pictureVar.Width	> 1 )	&&
					( pictureVar.Height	> 1 ) )
			{
				if ( pictureVar.Image	!= null )	{ pictureVar.Image.Dispose();	}
				if ( myGraphics			!= null )	{ myGraphics.Dispose();			}
				pictureVar.Image = new System.Drawing.Bitmap( pictureVar.Width, pictureVar.Height );
				myGraphics = System.Drawing.Graphics.FromImage( pictureVar.Image );
				myGraphics.Clear( myBackColor );

				OnResize();
				pictureVar.Refresh();
			}
		}
		public void ReleaseGraphics()
		{
			if ( pictureVar.Image != null )	{ pictureVar.Image.Dispose(); }
			if ( myGraphics != null )		{ myGraphics.Dispose(); }
			myGraphics = null;
		}

		public virtual void UpdateNames ( List<string> lsNames )
		{
			// IndexOf gives -1 when the name is missing, which UpdateValues treats as not found.
			myIndex = lsNames.IndexOf( myName );
			myNameList = lsNames;
		}
		public virtual void UpdateValues ( List<double> lDoubles, List<string> lStrings )
		{
			// lStrings is read at the same position, so it must be at least as long as lDoubles.
			if (	( myIndex			> -1				) &&
					( myIndex			< lDoubles.Count	) )
			{
				myValueDbl = lDoubles[myIndex];
				myValueStr = lStrings[myIndex];
				OnNewValue();
			}
			else
			{
				OnNoFound();
			}

			// The value is always stored, but drawing is skipped while the page is hidden or the
			// graphics are released.
			if (	myPage.Visible &&
					( myGraphics != null ) )
			{
				myGraphics.Clear( myBackColor );
				OnDrawVar();
				pictureVar.Refresh();
			}
		}

		/// <summary>
		/// Takes the value directly instead of looking it up by index, then follows the same redraw
		/// rule as UpdateValues.
		/// </summary>
		public void UpdateValue ( double dValue, string sValue )
		{
			myValueDbl = dValue;
			myValueStr = sValue;
			OnNewValue();
		
			if (	myPage.Visible &&
					( myGraphics != null ) )
			{
				myGraphics.Clear( myBackColor );
				OnDrawVar();
				pictureVar.Refresh();
			}
		}

		public virtual void EditAttributes ()
		{
		}
		/// <summary>
		/// Passes FM.CreateVar a clone of this variable's XML rather than the element itself, along
		/// with the requested type and this page.
		/// </summary>
		public virtual ucVar CreateClon ( int newType )
		{
			// Clono un oggetto di tipo ucVar e restituisco la copia  
			return FM.CreateVar( newType, VarXml.Clone(), myPage );
		}
		/// <summary>
		/// Copies through the property setters, so each value is also written into this variable's
		/// own XML element, and VarDecimals rebuilds the format string.
		/// </summary>
		public virtual void CopyFromVar ( ucVar newVar )
		{
			VarAlias	= newVar.VarAlias;
			VarDecimals	= newVar.VarDecimals;
			VarName 	= newVar.VarName;
			VarIntType	= newVar.VarIntType;
			VarSize		= newVar.VarSize;

			VarBackColor	= newVar.VarBackColor;
			VarBorderColor	= newVar.VarBorderColor;
			VarForeColor	= newVar.VarForeColor;
		}

		public virtual void OnNoFound ()
		{
		}
		public virtual void OnResize ()
		{
			// Chiamare dopo aver inizializato il grafico per ridisegnare il campo in una nuova risoluzione
		}
		public virtual void OnNewValue ()
		{
			// Chiamare dopo il settaggio di un nuovo valore se si vuole far succedere qualcosa
		}
		public virtual void OnDrawVar ()
		{
			// Chiamare ogni volta che si vuole aggiornare il grafico
		}

		private void ucVar_DoubleClick ( object sender, System.EventArgs e )
		{
			// Configuration opens only in config mode and while FM is not locked.
			if (	myIsConfigMode &&
					!FM.Locked )
			{
				BrineNex.FormConfigVar fcv = new BrineNex.FormConfigVar( this );
				if ( DialogResult.OK == fcv.ShowDialog() )
				{
					// After an accepted edit the whole owning document is written to FM.XMLPath.
					// The index is then looked up again because the name may have changed.
					myXmlVar.OwnerDocument.Save( FM.XMLPath );
					myIndex = myNameList.IndexOf( myName );
					if ( myGraphics != null )
					{
						myGraphics.Clear( myBackColor );
						OnResize();
						pictureVar.Refresh();
					}
				}
			}
		}
		private void ucVar_Resize ( object sender, System.EventArgs e )
		{
			// Resizing rebuilds the bitmap only after InitGraphics has created graphics once, so
			// resizes before that are ignored.
			if (	( myGraphics				!= null) &&
					( pictureVar.Width		> 1		) &&
					( pictureVar.Height		> 1		) )
			{
				if ( pictureVar.Image != null )	{ pictureVar.Image.Dispose(); }
				if ( myGraphics != null )		{ myGraphics.Dispose(); }
				pictureVar.Image = new System.Drawing.Bitmap( pictureVar.Width, pictureVar.Height );
				myGraphics = System.Drawing.Graphics.FromImage( pictureVar.Image );
				myGraphics.Clear( myBackColor );
				OnResize();
				pictureVar.Refresh();
			}
		}

		public double VarValueDouble
		{
			get
			{
				return myValueDbl;
			}
			set
			{
				myValueDbl = value;
			}
		}
		public string VarValueString
		{
			get
			{
				return myValueStr;
			}
			set
			{
				myValueStr = value;
			}
		}
		public int VarIntType
		{
			get
			{
				return myType;
			}
			set
			{
				// Cambia il tipo di variabile
				myType = value;
				myXmlVar.SetAttribute( "TYPE", "" + myType );
			}
		}
		public string VarName
		{
			get
			{
				return myName;
			}
			set
			{
				// Cambia il nome della variabile
				myName = value;
				myXmlVar.SetAttribute( "NAME", myName );
			}
		}
		public string VarAlias
		{
			get
			{
				return myAlias;
			}
			set
			{
				myAlias = value;
				myXmlVar.SetAttribute( "ALIAS", value );
			}
		}
		public int VarSize
		{
			get
			{
				return mySize;
			}
			set
			{
				mySize = value;
				myXmlVar.SetAttribute( "SIZE", "" + value );
			}
		}
		public int VarIndex
		{
			get
			{
				return myIndex;
			}
		}
		/// <summary>
		/// Setting decimals rebuilds VarFormat the same way the constructor does. For example, 2
		/// gives "0.00".
		/// </summary>
		public virtual int VarDecimals
		{
			get
			{
				return myDecimals;
			}
			set
			{
				// Cambia il numero di decimali della variabile
				myDecimals = value;
				myXmlVar.SetAttribute( "DECIMAL", "" + myDecimals );

				string decFormat = "0";
				if ( myDecimals > 0 )
				{
					decFormat += ".";
					for ( int i = 0; i < myDecimals; i++ )
					{
						decFormat += "0";
					}
				}
				myDecFormat = decFormat;
			}
		}
		public string VarFormat
		{
			get
			{
				return myDecFormat;
			}
		}

		public List<string> VarNameList
		{
			get
			{
				return myNameList;
			}
		}
		public XmlNode VarXml
		{
			get
			{
				return myXmlVar;
			}
			set
			{
				myXmlVar = (XmlElement)value;
			}
		}

		public Graphics VarGraphics
		{
			get
			{
				return myGraphics;
			}
			set
			{
				myGraphics = value;
			}
		}
		public bool IsConfigMode
		{
			get
			{
				return myIsConfigMode;
			}
			set
			{
				myIsConfigMode = value;
			}
		}

		public virtual System.Drawing.Color VarBackColor
		{
			get 
			{
				return myBackColor;
			}
			set
			{
				myBackColor = value;
				myXmlVar.SetAttribute( "BackColor", "" + value.ToArgb() );
			}
		}
		public virtual System.Drawing.Color VarForeColor
		{
			get 
			{
				return myForeColor;
			}
			set
			{
				myForeColor = value;
				myXmlVar.SetAttribute( "ForeColor", "" + value.ToArgb() );
			}
		}
		/// <summary>
		/// Maps onto the control's BackColor instead of a field, so a change shows as the margin
		/// around pictureVar without a bitmap rebuild.
		/// </summary>
		public virtual System.Drawing.Color VarBorderColor
		{
			get 
			{
				return this.BackColor;
			}
			set
			{
				this.BackColor = value;
				myXmlVar.SetAttribute( "BorderColor", "" + value.ToArgb() );
			}
		}

		public int VarHeight
		{
			get
			{
				return pictureVar.Height;
			}
		}
		public int VarWidth
		{
			get
			{
				return pictureVar.Width;
			}
		}

		public FormMain FM
		{
			get
			{
				return myFormMain;
			}
		}
		public ucPage Page
		{
			get
			{
				return myPage;
			}
		}
	}
}
