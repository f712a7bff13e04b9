/*
 * Edits a ucVarAction in a dialog: the button text, an optional operator from a fixed list with
 * either a command text or a numeric value plus save flag, and an optional page to go to. Each
 * check box enables its combo, and the operator combo's selection decides which inputs are shown.
 * Values are copied from the variable on load and written back only on OK.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using PDALib;

namespace BrineNex
{
	/// <summary>
	/// Summary description for FormAttAction.
	/// </summary>
	public class FormAttAction : System.Windows.Forms.Form
	{
		private ucVarAction myVar;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.MenuItem miOK;
		private System.Windows.Forms.MenuItem miCancel;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.CheckBox chkAction;
		private System.Windows.Forms.TextBox txtValue;
		private System.Windows.Forms.CheckBox chkGoTo;
        private System.Windows.Forms.CheckBox chkSave;
		private System.Windows.Forms.Label lbName;
		private System.Windows.Forms.ComboBox cmbAction;
		private System.Windows.Forms.ComboBox cmbPage;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.TextBox txtButton;
		private System.Windows.Forms.TextBox txtComand;

		#region FORM CONTRUCTORS

		public FormAttAction()
		{
			InitializeComponent();
		}
		public FormAttAction( ucVarAction newVar )
		{
			myVar = newVar;

			InitializeComponent();

			LoadAttributes();
		}

		#endregion

		#region METHODS

		private void LoadAttributes()
		{
			lbName.Text = myVar.VarName;

            txtButton.Text = myVar.ButtonText;

            // IndexOf gives -1 for a missing item and 0 for the designer's empty entry, so the
            // test accepts only a real operator such as "=" at index 1. Setting SelectedIndex
            // fires cmbAction_SelectedIndexChanged, which fills the matching input from myVar.
            if (myVar.ActionOp != "" && 0 < cmbAction.Items.IndexOf(myVar.ActionOp))
            {
                chkAction.Checked = true;
                cmbAction.Enabled = true;
                cmbAction.SelectedIndex = cmbAction.Items.IndexOf(myVar.ActionOp);
            }

			// Pages are appended after the empty item, so page i sits at combo index i + 1.
			for( int i = 0 ; i < myVar.FM.PagesCount() ; i++ )
			{
				cmbPage.Items.Add(myVar.FM.NameOfPage(i));
			}

			// A stored page name not among the current pages leaves Go To unchecked and the combo
			// disabled.
			if( myVar.PageName != "" && 0 < cmbPage.Items.IndexOf(myVar.PageName) )
			{
				chkGoTo.Checked = true;
				cmbPage.SelectedIndex = cmbPage.Items.IndexOf(myVar.PageName);
				cmbPage.Enabled = true;
			}
		}

		private void SaveAttributes()
		{
            myVar.ButtonText = txtButton.Text;

            double newVal = 0;
			// Empty or unparsable value text is stored as 0.
			try{ newVal = Convert.ToDouble( txtValue.Text, myVar.FM.Format ); }catch{}
            
			// Each field is saved whether or not it is in use; hidden inputs were cleared by
			// cmbAction_SelectedIndexChanged, so an unused command saves as empty text.
			myVar.ActionOp = cmbAction.Text;
			myVar.ActionCmd = txtComand.Text;
			myVar.ActionVal = newVal;
			myVar.IsSave = chkSave.Checked;
			myVar.PageName = cmbPage.Text;
		}

		#endregion

		#region LISTENER METHODS

		private void miOK_Click(object sender, System.EventArgs e)
		{
			SaveAttributes();
			this.DialogResult = DialogResult.OK;
		}

		private void miCancel_Click(object sender, System.EventArgs e)
		{
			this.DialogResult = DialogResult.Cancel;			
		}

		private void chkAction_CheckStateChanged(object sender, System.EventArgs e)
		{
			// Resetting to the empty item before disabling makes SaveAttributes store an empty
			// operator or page; for the action combo this also hides and clears its inputs.
			if( !chkAction.Checked )
				cmbAction.SelectedIndex = 0;

			cmbAction.Enabled = chkAction.Checked;
		}

		private void chkGoTo_CheckStateChanged(object sender, System.EventArgs e)
		{
			if( !chkGoTo.Checked )
				cmbPage.SelectedIndex = 0;
			
			cmbPage.Enabled = chkGoTo.Checked;
		}

		private void cmbAction_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Three layouts: the empty item shows nothing, "Command" shows only the command box,
			// and "=", "+", "-" or "Pulse" show the value and save flag. For example, choosing "+"
			// shows ActionVal, such as 2.5, formatted with FM.Format.
			if( cmbAction.SelectedIndex == 0 )
			{
				txtComand.Text = "";
				txtComand.Visible = false;
				txtValue.Text = "";
				txtValue.Visible = false;
				chkSave.Checked = false;
				chkSave.Visible = false;
			}
			else if( cmbAction.Text == "Command" )
			{
				// Reloads from myVar, not from the edited box, so switching away and back discards
				// unsaved typing.
				txtComand.Text = myVar.ActionCmd;
				txtComand.Visible = true;
				txtValue.Text = "";
				txtValue.Visible = false;
				chkSave.Checked = false;
				chkSave.Visible = false;
			}
			else
			{
				txtComand.Text = "";
				txtComand.Visible = false;
				txtValue.Text = myVar.ActionVal.ToString(myVar.FM.Format);
				txtValue.Visible = true;
				chkSave.Checked = myVar.IsSave;
				chkSave.Visible = true;
			}
		}

		#endregion

		#region FORM IMPLEMENTATION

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

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.miOK = new System.Windows.Forms.MenuItem();
			this.miCancel = new System.Windows.Forms.MenuItem();
			this.label5 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.chkAction = new System.Windows.Forms.CheckBox();
			this.txtValue = new System.Windows.Forms.TextBox();
			this.chkGoTo = new System.Windows.Forms.CheckBox();
			this.chkSave = new System.Windows.Forms.CheckBox();
			this.lbName = new System.Windows.Forms.Label();
			this.cmbAction = new System.Windows.Forms.ComboBox();
			this.cmbPage = new System.Windows.Forms.ComboBox();
			this.label3 = new System.Windows.Forms.Label();
			this.txtButton = new System.Windows.Forms.TextBox();
			this.txtComand = new System.Windows.Forms.TextBox();
			this.SuspendLayout();
			// 
			// mainMenu1
			// 
			this.mainMenu1.MenuItems.Add(this.miOK);
			this.mainMenu1.MenuItems.Add(this.miCancel);
			// 
			// miOK
			// 
			this.miOK.Text = "[   &OK   ]";
			this.miOK.Click += new System.EventHandler(this.miOK_Click);
			// 
			// miCancel
			// 
			this.miCancel.Text = "[ &CANCEL ]";
			this.miCancel.Click += new System.EventHandler(this.miCancel_Click);
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(86, 230);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(60, 20);
			this.label5.Text = "Page";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(152, 59);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(60, 18);
			this.label2.Text = "Value";
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(86, 59);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(60, 18);
			this.label1.Text = "Action";
			// 
			// chkAction
			// 
			this.chkAction.Location = new System.Drawing.Point(10, 80);
			this.chkAction.Name = "chkAction";
			this.chkAction.Size = new System.Drawing.Size(70, 21);
			this.chkAction.TabIndex = 78;
			this.chkAction.Text = "Action";
			this.chkAction.CheckStateChanged += new System.EventHandler(this.chkAction_CheckStateChanged);
			// 
			// txtValue
			// 
			this.txtValue.Location = new System.Drawing.Point(152, 80);
			this.txtValue.Name = "txtValue";
			this.txtValue.Size = new System.Drawing.Size(60, 21);
			this.txtValue.TabIndex = 77;
			this.txtValue.Visible = false;
			// 
			// chkGoTo
			// 
			this.chkGoTo.Location = new System.Drawing.Point(10, 253);
			this.chkGoTo.Name = "chkGoTo";
			this.chkGoTo.Size = new System.Drawing.Size(70, 21);
			this.chkGoTo.TabIndex = 75;
			this.chkGoTo.Text = "Go To";
			this.chkGoTo.CheckStateChanged += new System.EventHandler(this.chkGoTo_CheckStateChanged);
			// 
			// chkSave
			// 
			this.chkSave.Location = new System.Drawing.Point(86, 107);
			this.chkSave.Name = "chkSave";
			this.chkSave.Size = new System.Drawing.Size(126, 20);
			this.chkSave.TabIndex = 74;
			this.chkSave.Text = "Save after action";
			this.chkSave.Visible = false;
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
			// cmbAction
			// 
			this.cmbAction.Enabled = false;
			this.cmbAction.Items.Add("");
			this.cmbAction.Items.Add("=");
			this.cmbAction.Items.Add("+");
			this.cmbAction.Items.Add("-");
			this.cmbAction.Items.Add("Pulse");
			this.cmbAction.Items.Add("Command");
			this.cmbAction.Location = new System.Drawing.Point(86, 80);
			this.cmbAction.Name = "cmbAction";
			this.cmbAction.Size = new System.Drawing.Size(60, 22);
			this.cmbAction.TabIndex = 95;
			this.cmbAction.Tag = "";
			this.cmbAction.SelectedIndexChanged += new System.EventHandler(this.cmbAction_SelectedIndexChanged);
			// 
			// cmbPage
			// 
			this.cmbPage.Enabled = false;
			this.cmbPage.Items.Add("");
			this.cmbPage.Location = new System.Drawing.Point(86, 253);
			this.cmbPage.Name = "cmbPage";
			this.cmbPage.Size = new System.Drawing.Size(126, 22);
			this.cmbPage.TabIndex = 96;
			this.cmbPage.Tag = "";
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(10, 25);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(70, 21);
			this.label3.Text = "Button Text";
			// 
			// txtButton
			// 
			this.txtButton.Location = new System.Drawing.Point(86, 25);
			this.txtButton.Name = "txtButton";
			this.txtButton.Size = new System.Drawing.Size(126, 21);
			this.txtButton.TabIndex = 102;
			// 
			// txtComand
			// 
			this.txtComand.Location = new System.Drawing.Point(86, 108);
			this.txtComand.Multiline = true;
			this.txtComand.Name = "txtComand";
			this.txtComand.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.txtComand.Size = new System.Drawing.Size(126, 119);
			this.txtComand.TabIndex = 107;
			this.txtComand.Visible = false;
			this.txtComand.WordWrap = false;
			// 
			// FormAttAction
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(240, 294);
			this.ControlBox = false;
			this.Controls.Add(this.label3);
			this.Controls.Add(this.txtButton);
			this.Controls.Add(this.cmbPage);
			this.Controls.Add(this.cmbAction);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.chkAction);
			this.Controls.Add(this.txtValue);
			this.Controls.Add(this.chkGoTo);
			this.Controls.Add(this.chkSave);
			this.Controls.Add(this.lbName);
			this.Controls.Add(this.txtComand);
			this.Location = new System.Drawing.Point(0, 0);
			this.Menu = this.mainMenu1;
			this.MinimizeBox = false;
			this.Name = "FormAttAction";
			this.Text = "FormAttPage";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.ResumeLayout(false);

		}
		#endregion
		#endregion
	}
}
