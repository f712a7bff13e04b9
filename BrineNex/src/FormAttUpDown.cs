/*
 * A modal dialog for editing the step value and the "save after change" flag of a ucVarUpDown. The
 * constructor that takes the variable builds the controls and then fills them from it. OK writes
 * both values back and closes with DialogResult.OK. Cancel closes without writing anything.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;


namespace BrineNex {
	public class FormAttUpDown : Form {
		private ucVarUpDown myVar = null;

		#region Components
		private System.ComponentModel.IContainer components = null;
		private MainMenu mainMenu1;
		private MenuItem miOK;
		private MenuItem miCancel;
		private Label label2;
		private TextBox txtValue;
		private CheckBox chkSave;
		private Label lbName;
		#endregion

		#region Costruttori
		/// <summary>
		/// Costruttore 
		/// </summary>
		public FormAttUpDown() {
			InitializeComponent();
		}

		public FormAttUpDown(ucVarUpDown newVar) {
			myVar = newVar;

			// LoadAttributes writes into the controls, so it must run after InitializeComponent
			// has created them.
			InitializeComponent();

			LoadAttributes();

		}
		#endregion

		private void LoadAttributes() {
			lbName.Text = myVar.VarName;
			txtValue.Text = myVar.StepValue.ToString(myVar.FM.Format);
			chkSave.Checked = myVar.IsSave;
		}


		private void SaveAttributes() {
			double d = 1;
			try {
				// If the text fails to parse, d stays at 1, so invalid input sets the step to 1
				// and does not keep the previous value.
				d = Convert.ToDouble(txtValue.Text, myVar.FM.Format);
			} catch { }
			myVar.StepValue = d;
			myVar.IsSave = chkSave.Checked;
		}

		#region events
		private void miOK_Click(object sender, EventArgs e) {
			SaveAttributes();
			// Both values are already written to myVar before DialogResult is set, and setting it
			// closes the modal dialog.
			this.DialogResult = DialogResult.OK;
		}

		private void miCancel_Click(object sender, EventArgs e) {
			this.DialogResult = DialogResult.Cancel;
		}
		#endregion

		#region Windows Form Designer generated code
		protected override void Dispose(bool disposing) {
			if (disposing) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent() {
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.miOK = new System.Windows.Forms.MenuItem();
			this.miCancel = new System.Windows.Forms.MenuItem();
			this.label2 = new System.Windows.Forms.Label();
			this.txtValue = new System.Windows.Forms.TextBox();
			this.chkSave = new System.Windows.Forms.CheckBox();
			this.lbName = new System.Windows.Forms.Label();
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
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(10, 25);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(70, 18);
			this.label2.Text = "Step Value";
			// 
			// txtValue
			// 
			this.txtValue.Location = new System.Drawing.Point(86, 25);
			this.txtValue.Name = "txtValue";
			this.txtValue.Size = new System.Drawing.Size(70, 21);
			this.txtValue.TabIndex = 81;
			this.txtValue.Text = "1";
			// 
			// chkSave
			// 
			this.chkSave.Location = new System.Drawing.Point(10, 52);
			this.chkSave.Name = "chkSave";
			this.chkSave.Size = new System.Drawing.Size(144, 20);
			this.chkSave.TabIndex = 80;
			this.chkSave.Text = "Save after change";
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
			// FormAttUpDown
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(240, 294);
			this.ControlBox = false;
			this.Controls.Add(this.label2);
			this.Controls.Add(this.txtValue);
			this.Controls.Add(this.chkSave);
			this.Controls.Add(this.lbName);
			this.Location = new System.Drawing.Point(0, 0);
			this.Menu = this.mainMenu1;
			this.MinimizeBox = false;
			this.Name = "FormAttUpDown";
			this.Text = "FormAttUpDown";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.ResumeLayout(false);
		}
		#endregion
	}
}
