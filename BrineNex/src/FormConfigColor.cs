/*
 * Lets the user pick back, fore and border colors for one ucVar while watching a live preview. The
 * constructor clones the variable, seeds three clickable swatch panels from the original's colors
 * and docks the clone in panelVar. Each swatch click runs a color chooser and writes the choice to
 * both the swatch and the clone. Only menuOK copies the clone's settings back with CopyFromVar, so
 * Cancel leaves the original untouched.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace BrineNex 
{
	public class FormConfigColor : System.Windows.Forms.Form
	{
		private BrineNex.ucVar myVar;
		private BrineNex.ucVar myAuxVar;
		private System.ComponentModel.IContainer components;

		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.MenuItem menuOK;
		private System.Windows.Forms.MenuItem menuCancel;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Panel panel3;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Panel panelVar;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Panel panel2;

		public FormConfigColor ()
		{
			InitializeComponent();
		}
		public FormConfigColor ( BrineNex.ucVar newVar )
		{
			InitializeComponent();

			myVar = newVar;
			// The clone is built from a copy of the XML node, so color setters on the preview
			// rewrite the copy's attributes and not the original's.
			myAuxVar = newVar.CreateClon( newVar.VarIntType );

			panel1.BackColor = myVar.VarBackColor;
			panel2.BackColor = myVar.VarForeColor;
			panel3.BackColor = myVar.VarBorderColor;

			panelVar.Controls.Add( myAuxVar );
			myAuxVar.Dock = DockStyle.Fill;
			// With config mode off, a double-click on the preview does not open the variable's own
			// configuration dialog.
			myAuxVar.IsConfigMode = false;
			myAuxVar.InitGraphics();
		}

		private void menuOK_Click ( object sender, System.EventArgs e )
		{
			myVar.CopyFromVar( myAuxVar );
			DialogResult = DialogResult.OK;
		}

		private void menuCancel_Click ( object sender, System.EventArgs e )
		{
			DialogResult = DialogResult.Cancel;
		}

		private void panelVarBackColor_Click ( object sender, System.EventArgs e )
		{
			BrineNex.FormChooseColor fcc = new BrineNex.FormChooseColor( ((Panel)sender).BackColor );
			if ( DialogResult.OK == fcc.ShowDialog() )
			{
				((Panel)sender).BackColor = fcc.Color;
				myAuxVar.VarBackColor = fcc.Color;
			}
			fcc.Dispose();
			// The bitmap is rebuilt and cleared with the new back color, so the preview shows the
			// change at once.
			myAuxVar.InitGraphics();
		}

		private void panelVarForeColor_Click ( object sender, System.EventArgs e )
		{
			BrineNex.FormChooseColor fcc = new BrineNex.FormChooseColor( ((Panel)sender).BackColor );
			if ( DialogResult.OK == fcc.ShowDialog() )
			{
				((Panel)sender).BackColor = fcc.Color;
				myAuxVar.VarForeColor = fcc.Color;
			}
			fcc.Dispose();
			myAuxVar.InitGraphics();
		}

		private void panelBorderColor_Click ( object sender, System.EventArgs e )
		{
			BrineNex.FormChooseColor fcc = new BrineNex.FormChooseColor( ((Panel)sender).BackColor );
			if ( DialogResult.OK == fcc.ShowDialog() )
			{
				((Panel)sender).BackColor = fcc.Color;
				// The border color is the preview control's own BackColor, which shows as the
				// margin around its picture box, so no bitmap rebuild follows.
				myAuxVar.VarBorderColor = fcc.Color;
			}
			fcc.Dispose();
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
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.menuOK = new System.Windows.Forms.MenuItem();
			this.menuCancel = new System.Windows.Forms.MenuItem();
			this.panel1 = new System.Windows.Forms.Panel();
			this.panel3 = new System.Windows.Forms.Panel();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.panelVar = new System.Windows.Forms.Panel();
			this.label6 = new System.Windows.Forms.Label();
			this.panel2 = new System.Windows.Forms.Panel();
			this.SuspendLayout();
			// 
			// mainMenu1
			// 
			this.mainMenu1.MenuItems.Add(this.menuOK);
			this.mainMenu1.MenuItems.Add(this.menuCancel);
			// 
			// menuOK
			// 
			this.menuOK.Text = "[   OK   ]";
			this.menuOK.Click += new System.EventHandler(this.menuOK_Click);
			// 
			// menuCancel
			// 
			this.menuCancel.Text = "[ CANCEL ]";
			this.menuCancel.Click += new System.EventHandler(this.menuCancel_Click);
			// 
			// panel1
			// 
			this.panel1.BackColor = System.Drawing.Color.White;
			this.panel1.Location = new System.Drawing.Point(20, 23);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(72, 20);
			this.panel1.Click += new System.EventHandler(this.panelVarBackColor_Click);
			// 
			// panel3
			// 
			this.panel3.BackColor = System.Drawing.Color.LightGray;
			this.panel3.Location = new System.Drawing.Point(20, 115);
			this.panel3.Name = "panel3";
			this.panel3.Size = new System.Drawing.Size(72, 20);
			this.panel3.Click += new System.EventHandler(this.panelBorderColor_Click);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(3, 0);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(141, 20);
			this.label1.Text = "Variable Back Color";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(3, 92);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(100, 20);
			this.label2.Text = "Border Color";
			// 
			// panelVar
			// 
			this.panelVar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
			this.panelVar.Location = new System.Drawing.Point(16, 149);
			this.panelVar.Name = "panelVar";
			this.panelVar.Size = new System.Drawing.Size(206, 142);
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(3, 46);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(141, 20);
			this.label6.Text = "Variable Fore Color";
			// 
			// panel2
			// 
			this.panel2.BackColor = System.Drawing.Color.White;
			this.panel2.Location = new System.Drawing.Point(20, 69);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(72, 20);
			this.panel2.Click += new System.EventHandler(this.panelVarForeColor_Click);
			// 
			// FormConfigColor
			// 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.AutoScroll = true;
			this.BackColor = System.Drawing.SystemColors.Control;
			this.ClientSize = new System.Drawing.Size(240, 294);
			this.ControlBox = false;
			this.Controls.Add(this.label6);
			this.Controls.Add(this.panel2);
			this.Controls.Add(this.panelVar);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.panel3);
			this.Controls.Add(this.panel1);
			this.Location = new System.Drawing.Point(0, 0);
			this.Menu = this.mainMenu1;
            this.MinimizeBox = false;
			this.Name = "FormConfigColor";
			this.Text = "FormConfigColor";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.ResumeLayout(false);
		}
	}
}
