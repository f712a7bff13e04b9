/*
 * Dialog that edits one var tile. The constructor copies the var's name, alias, decimals, size and
 * kind into the controls, and OK writes them back through the var's setters. If the kind combo was
 * changed, the var is replaced on its page by a clone of the new kind, and that clone then gets
 * names, graphics and current values; otherwise the page only lays out again. The name button
 * opens a chooser over the var's name list. The colours and attributes buttons act on the var
 * itself rather than on this form's fields.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace BrineNex
{
	/// <summary>
	/// Edits one var: name, alias, decimals, size and kind, with buttons for its colours and its
	/// kind's own attributes. OK applies the fields through the Var* setters; a changed kind
	/// replaces the var on its page by a clone of the new kind. The caller saves the file.
	/// </summary>
	public class FormConfigVar : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Label lbName;
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.MenuItem miOK;
		private System.Windows.Forms.MenuItem miCancel;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox txtName;
		private System.Windows.Forms.Button btVar;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox txtAlias;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.NumericUpDown numDecimal;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.NumericUpDown numSize;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.ComboBox cmbType;
		private System.Windows.Forms.Button btColors;
		private System.Windows.Forms.Button btAttributes;

		/// <summary>
		/// Only the one-argument constructor sets this; every handler reads or writes through it.
		/// </summary>
		private ucVar myVar;

		public FormConfigVar()
		{
			InitializeComponent();
		}

		public FormConfigVar(ucVar newVar)
		{
			myVar = newVar;

			InitializeComponent();

			// Items are added in enum order, so combo index i is VarType value i, which lets
			// SelectedIndex and VarIntType be compared directly.
			cmbType.Items.AddRange(Enum.GetNames(typeof(VarType)));

			lbName.Text = myVar.VarName;
			txtName.Text = myVar.VarName;
			txtAlias.Text = myVar.VarAlias;
			// Clamped to the spinner's range, 0 to 10 as set in InitializeComponent, because
			// assigning a Value outside Minimum..Maximum throws; a stored 12 shows as 10, and OK
			// then writes 10 back.
			numDecimal.Value = Math.Max(numDecimal.Minimum, Math.Min(numDecimal.Maximum, myVar.VarDecimals));
			// Same clamp for size, range 1 to 10; a stored 0 shows, and is saved, as 1.
			numSize.Value = Math.Max(numSize.Minimum, Math.Min(numSize.Maximum, myVar.VarSize));
			// A type number outside VarType leaves no kind selected, and OK then keeps it.
			if (myVar.VarIntType < cmbType.Items.Count)
				cmbType.SelectedIndex = myVar.VarIntType;
		}

		#region LISTENER METHODS

		/// <summary>
		/// The setters run before the kind check because the clone is made from myVar; newVar stays
		/// myVar unless the kind changed.
		/// </summary>
		private void miOK_Click(object sender, System.EventArgs e)
		{
			myVar.VarName = txtName.Text;
			myVar.VarAlias = txtAlias.Text;
			myVar.VarDecimals = (int)numDecimal.Value;
			myVar.VarSize = (int)numSize.Value;

			ucVar newVar = myVar;
			// An index of -1 means no kind is selected, which happens when the stored type is
			// outside VarType.
			if ((cmbType.SelectedIndex > -1) && (cmbType.SelectedIndex != myVar.VarIntType))
			{
				// The clone is built from a copy of the XML just written, so it keeps every field
				// and its place in the row.
				newVar = myVar.CreateClon(cmbType.SelectedIndex);
				myVar.Page.UpdateVar(myVar, newVar);
			}
			else
				myVar.Page.OnResize();

			// Looks the names up again, so a new name or a second name takes effect at once.
			if (myVar.VarNameList != null)
				newVar.UpdateNames(myVar.VarNameList);

			// Only a fresh clone needs its drawing resources and values set here; the edited var
			// already had them.
			if (newVar != myVar)
			{
				newVar.InitGraphics();
				// The lists are the communication object's last received values, so the new tile
				// shows current data at once.
				newVar.UpdateValues(myVar.FM.PDAComm.InDoubles, myVar.FM.PDAComm.InStrings);
			}

			DialogResult = DialogResult.OK;
		}

		private void miCancel_Click(object sender, System.EventArgs e)
		{
			DialogResult = DialogResult.Cancel;
		}

		private void btVar_Click(object sender, System.EventArgs e)
		{
			// The chooser starts from the typed name; its pick only replaces the text box, so
			// nothing is applied before this form's OK.
			FormChooseVar frmVar = new FormChooseVar(txtName.Text, myVar.VarNameList);

			if (frmVar.ShowDialog() == DialogResult.OK)
				txtName.Text = frmVar.VarName;
		}

		private void btColors_Click(object sender, System.EventArgs e)
		{
			FormConfigColor frmColor = new FormConfigColor(myVar);
			frmColor.ShowDialog();
		}

		private void btAttributes_Click(object sender, System.EventArgs e)
		{
			// The var's current kind decides which attributes dialog opens, even if the combo
			// already shows another kind.
			myVar.EditAttributes();
		}

		#endregion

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
			this.label1 = new System.Windows.Forms.Label();
			this.txtName = new System.Windows.Forms.TextBox();
			this.btVar = new System.Windows.Forms.Button();
			this.label2 = new System.Windows.Forms.Label();
			this.txtAlias = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.numDecimal = new System.Windows.Forms.NumericUpDown();
			this.label4 = new System.Windows.Forms.Label();
			this.numSize = new System.Windows.Forms.NumericUpDown();
			this.label5 = new System.Windows.Forms.Label();
			this.cmbType = new System.Windows.Forms.ComboBox();
			this.btColors = new System.Windows.Forms.Button();
			this.btAttributes = new System.Windows.Forms.Button();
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
			this.miOK.Text = "[   &OK   ]";
			this.miOK.Click += new System.EventHandler(this.miOK_Click);
			// 
			// miCancel
			// 
			this.miCancel.Text = "[ &CANCEL ]";
			this.miCancel.Click += new System.EventHandler(this.miCancel_Click);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(10, 25);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(70, 18);
			this.label1.Text = "Name";
			// 
			// txtName
			// 
			this.txtName.Location = new System.Drawing.Point(86, 25);
			this.txtName.Name = "txtName";
			this.txtName.Size = new System.Drawing.Size(100, 21);
			this.txtName.TabIndex = 1;
			// 
			// btVar
			// 
			this.btVar.Location = new System.Drawing.Point(192, 25);
			this.btVar.Name = "btVar";
			this.btVar.Size = new System.Drawing.Size(40, 21);
			this.btVar.TabIndex = 2;
			this.btVar.Text = "...";
			this.btVar.Click += new System.EventHandler(this.btVar_Click);
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(10, 55);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(70, 18);
			this.label2.Text = "Alias";
			// 
			// txtAlias
			// 
			this.txtAlias.Location = new System.Drawing.Point(86, 55);
			this.txtAlias.Name = "txtAlias";
			this.txtAlias.Size = new System.Drawing.Size(146, 21);
			this.txtAlias.TabIndex = 3;
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(10, 85);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(70, 18);
			this.label3.Text = "Decimals";
			// 
			// numDecimal
			// 
			this.numDecimal.Location = new System.Drawing.Point(86, 85);
			this.numDecimal.Maximum = new decimal(new int[] {
			10,
			0,
			0,
			0});
			this.numDecimal.Name = "numDecimal";
			this.numDecimal.Size = new System.Drawing.Size(55, 22);
			this.numDecimal.TabIndex = 4;
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(10, 115);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(70, 18);
			this.label4.Text = "Size";
			// 
			// numSize
			// 
			this.numSize.Location = new System.Drawing.Point(86, 115);
			this.numSize.Maximum = new decimal(new int[] {
			10,
			0,
			0,
			0});
			this.numSize.Minimum = new decimal(new int[] {
			1,
			0,
			0,
			0});
			this.numSize.Name = "numSize";
			this.numSize.Size = new System.Drawing.Size(55, 22);
			this.numSize.TabIndex = 5;
			this.numSize.Value = new decimal(new int[] {
			1,
			0,
			0,
			0});
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(10, 145);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(70, 18);
			this.label5.Text = "Type";
			// 
			// cmbType
			// 
			this.cmbType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbType.Location = new System.Drawing.Point(86, 145);
			this.cmbType.Name = "cmbType";
			this.cmbType.Size = new System.Drawing.Size(146, 22);
			this.cmbType.TabIndex = 6;
			// 
			// btColors
			// 
			this.btColors.Location = new System.Drawing.Point(10, 185);
			this.btColors.Name = "btColors";
			this.btColors.Size = new System.Drawing.Size(105, 30);
			this.btColors.TabIndex = 7;
			this.btColors.Text = "Colors";
			this.btColors.Click += new System.EventHandler(this.btColors_Click);
			// 
			// btAttributes
			// 
			this.btAttributes.Location = new System.Drawing.Point(127, 185);
			this.btAttributes.Name = "btAttributes";
			this.btAttributes.Size = new System.Drawing.Size(105, 30);
			this.btAttributes.TabIndex = 8;
			this.btAttributes.Text = "Attributes";
			this.btAttributes.Click += new System.EventHandler(this.btAttributes_Click);
			// 
			// FormConfigVar
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(240, 294);
			this.ControlBox = false;
			this.Controls.Add(this.btAttributes);
			this.Controls.Add(this.btColors);
			this.Controls.Add(this.cmbType);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.numSize);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.numDecimal);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.txtAlias);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.btVar);
			this.Controls.Add(this.txtName);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.lbName);
			this.Location = new System.Drawing.Point(0, 0);
			this.Menu = this.mainMenu1;
			this.MinimizeBox = false;
			this.Name = "FormConfigVar";
			this.Text = "FormConfigVar";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.ResumeLayout(false);
		}
		#endregion
	}
}
