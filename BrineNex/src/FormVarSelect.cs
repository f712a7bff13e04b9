/*
 * Dialog offering up to nine options of a select var as coloured radio buttons, with option i on
 * button i. The constructor takes text and colour from the var's Options and Colors and hides the
 * buttons whose text is empty. OK stays disabled until a button's check changes. It then sends one
 * FRSVA frame with the var's name and the checked button's index, while CANCEL closes without
 * sending.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace BrineNex
{
	/// <summary>
	/// Offers a ucVarSelect's non-empty options on their colours. OK, enabled once one is picked,
	/// sends FRSVA with that option's index; CANCEL sends nothing.
	/// </summary>
	public class FormVarSelect : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Label lbName;
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.MenuItem miOK;
		private System.Windows.Forms.MenuItem miCancel;
		private System.Windows.Forms.RadioButton rbOpt0;
		private System.Windows.Forms.RadioButton rbOpt1;
		private System.Windows.Forms.RadioButton rbOpt2;
		private System.Windows.Forms.RadioButton rbOpt3;
		private System.Windows.Forms.RadioButton rbOpt4;
		private System.Windows.Forms.RadioButton rbOpt5;
		private System.Windows.Forms.RadioButton rbOpt6;
		private System.Windows.Forms.RadioButton rbOpt7;
		private System.Windows.Forms.RadioButton rbOpt8;

		/// <summary>
		/// Entry i is the button of option i.
		/// </summary>
		private RadioButton[] myOptButtons;

		/// <summary>
		/// Set only by the one-argument constructor; the parameterless one leaves it null.
		/// </summary>
		private ucVarSelect myVar;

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

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.lbName = new System.Windows.Forms.Label();
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.miOK = new System.Windows.Forms.MenuItem();
			this.miCancel = new System.Windows.Forms.MenuItem();
			this.rbOpt0 = new System.Windows.Forms.RadioButton();
			this.rbOpt1 = new System.Windows.Forms.RadioButton();
			this.rbOpt2 = new System.Windows.Forms.RadioButton();
			this.rbOpt3 = new System.Windows.Forms.RadioButton();
			this.rbOpt4 = new System.Windows.Forms.RadioButton();
			this.rbOpt5 = new System.Windows.Forms.RadioButton();
			this.rbOpt6 = new System.Windows.Forms.RadioButton();
			this.rbOpt7 = new System.Windows.Forms.RadioButton();
			this.rbOpt8 = new System.Windows.Forms.RadioButton();
			this.SuspendLayout();
			// 
			// lbName
			// 
			this.lbName.BackColor = System.Drawing.Color.Navy;
			this.lbName.Dock = System.Windows.Forms.DockStyle.Top;
			this.lbName.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.lbName.ForeColor = System.Drawing.Color.White;
			this.lbName.Location = new System.Drawing.Point(0, 0);
			this.lbName.Name = "lbName";
			this.lbName.Size = new System.Drawing.Size(240, 15);
			this.lbName.Text = "Select Name";
			this.lbName.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// mainMenu1
			// 
			this.mainMenu1.MenuItems.Add(this.miOK);
			this.mainMenu1.MenuItems.Add(this.miCancel);
			// 
			// miOK
			// 
			this.miOK.Enabled = false;
			this.miOK.Text = "[   &OK   ]";
			this.miOK.Click += new System.EventHandler(this.miOK_Click);
			// 
			// miCancel
			// 
			this.miCancel.Text = "[ &CANCEL ]";
			this.miCancel.Click += new System.EventHandler(this.miCancel_Click);
			// 
			// rbOpt0
			// 
			this.rbOpt0.Location = new System.Drawing.Point(13, 20);
			this.rbOpt0.Name = "rbOpt0";
			this.rbOpt0.Size = new System.Drawing.Size(204, 26);
			this.rbOpt0.TabIndex = 1;
			this.rbOpt0.CheckedChanged += new System.EventHandler(this.rbOpt_CheckedChanged);
			// 
			// rbOpt1
			// 
			this.rbOpt1.Location = new System.Drawing.Point(13, 50);
			this.rbOpt1.Name = "rbOpt1";
			this.rbOpt1.Size = new System.Drawing.Size(204, 26);
			this.rbOpt1.TabIndex = 2;
			this.rbOpt1.CheckedChanged += new System.EventHandler(this.rbOpt_CheckedChanged);
			// 
			// rbOpt2
			// 
			this.rbOpt2.Location = new System.Drawing.Point(13, 80);
			this.rbOpt2.Name = "rbOpt2";
			this.rbOpt2.Size = new System.Drawing.Size(204, 26);
			this.rbOpt2.TabIndex = 3;
			this.rbOpt2.CheckedChanged += new System.EventHandler(this.rbOpt_CheckedChanged);
			// 
			// rbOpt3
			// 
			this.rbOpt3.Location = new System.Drawing.Point(13, 110);
			this.rbOpt3.Name = "rbOpt3";
			this.rbOpt3.Size = new System.Drawing.Size(204, 26);
			this.rbOpt3.TabIndex = 4;
			this.rbOpt3.CheckedChanged += new System.EventHandler(this.rbOpt_CheckedChanged);
			// 
			// rbOpt4
			// 
			this.rbOpt4.Location = new System.Drawing.Point(13, 140);
			this.rbOpt4.Name = "rbOpt4";
			this.rbOpt4.Size = new System.Drawing.Size(204, 26);
			this.rbOpt4.TabIndex = 5;
			this.rbOpt4.CheckedChanged += new System.EventHandler(this.rbOpt_CheckedChanged);
			// 
			// rbOpt5
			// 
			this.rbOpt5.Location = new System.Drawing.Point(13, 170);
			this.rbOpt5.Name = "rbOpt5";
			this.rbOpt5.Size = new System.Drawing.Size(204, 26);
			this.rbOpt5.TabIndex = 6;
			this.rbOpt5.CheckedChanged += new System.EventHandler(this.rbOpt_CheckedChanged);
			// 
			// rbOpt6
			// 
			this.rbOpt6.Location = new System.Drawing.Point(13, 200);
			this.rbOpt6.Name = "rbOpt6";
			this.rbOpt6.Size = new System.Drawing.Size(204, 26);
			this.rbOpt6.TabIndex = 7;
			this.rbOpt6.CheckedChanged += new System.EventHandler(this.rbOpt_CheckedChanged);
			// 
			// rbOpt7
			// 
			this.rbOpt7.Location = new System.Drawing.Point(13, 230);
			this.rbOpt7.Name = "rbOpt7";
			this.rbOpt7.Size = new System.Drawing.Size(204, 26);
			this.rbOpt7.TabIndex = 8;
			this.rbOpt7.CheckedChanged += new System.EventHandler(this.rbOpt_CheckedChanged);
			// 
			// rbOpt8
			// 
			this.rbOpt8.Location = new System.Drawing.Point(13, 260);
			this.rbOpt8.Name = "rbOpt8";
			this.rbOpt8.Size = new System.Drawing.Size(204, 26);
			this.rbOpt8.TabIndex = 9;
			this.rbOpt8.CheckedChanged += new System.EventHandler(this.rbOpt_CheckedChanged);
			// 
			// FormVarSelect
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(240, 294);
			this.ControlBox = false;
			this.Controls.Add(this.rbOpt0);
			this.Controls.Add(this.rbOpt1);
			this.Controls.Add(this.rbOpt2);
			this.Controls.Add(this.rbOpt3);
			this.Controls.Add(this.rbOpt4);
			this.Controls.Add(this.rbOpt5);
			this.Controls.Add(this.rbOpt6);
			this.Controls.Add(this.rbOpt7);
			this.Controls.Add(this.rbOpt8);
			this.Controls.Add(this.lbName);
			this.Location = new System.Drawing.Point(0, 0);
			this.Menu = this.mainMenu1;
			this.MinimizeBox = false;
			this.Name = "FormVarSelect";
			this.Text = "FormVarSelect";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.ResumeLayout(false);

		}
		#endregion

		public FormVarSelect()
		{
			InitializeComponent();
		}

		/// <summary>
		/// An empty option gets no button, so indexes keep their meaning with gaps between them.
		/// </summary>
		public FormVarSelect(ucVarSelect newVar)
		{
			myVar = newVar;

			InitializeComponent();

			myOptButtons = new RadioButton[] { rbOpt0, rbOpt1, rbOpt2, rbOpt3, rbOpt4, rbOpt5, rbOpt6, rbOpt7, rbOpt8 };

			lbName.Text = myVar.VarName;
			// Reads indexes 0 to 8, so Options and Colors need at least nine entries each.
			for (int i = 0; i < myOptButtons.Length; i++)
			{
				myOptButtons[i].Text = myVar.Options[i];
				myOptButtons[i].BackColor = myVar.Colors[i];
				myOptButtons[i].Visible = (myVar.Options[i] != "");
			}
		}

		#region LISTENER METHODS

		private void miOK_Click(object sender, System.EventArgs e)
		{
			// Radio buttons in one container exclude each other, so at most one frame goes out; if
			// option 1 is empty and the fourth visible button is checked, index 4 is sent.
			for (int i = 0; i < myOptButtons.Length; i++)
			{
				if (myOptButtons[i].Checked)
				{
					// The index is the option's position in Options, not its place among the
					// visible buttons.
					myVar.FM.Send(myVar.FM.PDAComm.CodeFrame(PDALib.FrameType.FRSVA, myVar.FM.LocalHost, myVar.VarName, i));
				}
			}
			DialogResult = DialogResult.OK;
		}

		private void miCancel_Click(object sender, System.EventArgs e)
		{
			DialogResult = DialogResult.Cancel;
		}

		private void rbOpt_CheckedChanged(object sender, System.EventArgs e)
		{
			// Any change, including the previous button being unchecked, enables OK; nothing
			// disables it again.
			miOK.Enabled = true;
		}

		#endregion
	}
}
