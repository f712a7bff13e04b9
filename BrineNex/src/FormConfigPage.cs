using System;
using System.Drawing;
using System.Windows.Forms;

namespace BrineNex
{
	/// <summary>
	/// Edits one page: its name, its layout (0 grid, 1 rows, 2 columns) and its rows in
	/// ucConfigPageRows with a preview. OK replaces the page by a clone of the chosen layout
	/// through FormMain.UpdatePage; Delete returns Abort and the caller deletes the page; CANCEL
	/// changes nothing.
	/// </summary>
	public class FormConfigPage : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Label lbName;
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.MenuItem miOK;
		private System.Windows.Forms.MenuItem miCancel;
		private System.Windows.Forms.MenuItem miDelete;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox txtName;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.ComboBox cmbLayout;
		private System.Windows.Forms.PictureBox picPreview;

		private ucPage myPage;
		private ucConfigPage myConfig;

		public FormConfigPage()
		{
			InitializeComponent();
		}

		public FormConfigPage(ucPage newPage)
		{
			myPage = newPage;

			InitializeComponent();

			txtName.Text = myPage.PageName;
			// A type number outside the three layouts leaves none selected, and OK then keeps it.
			if ((myPage.PageType > -1) && (myPage.PageType < cmbLayout.Items.Count))
				cmbLayout.SelectedIndex = myPage.PageType;

			// The editor paints its preview into this image as soon as it is made.
			picPreview.Image = new Bitmap(picPreview.Width, picPreview.Height);

			myConfig = new ucConfigPageRows(myPage, picPreview);
			myConfig.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top
						| System.Windows.Forms.AnchorStyles.Bottom) 
						| System.Windows.Forms.AnchorStyles.Left) 
						| System.Windows.Forms.AnchorStyles.Right)));
			myConfig.AutoScroll = true;
			// The editor sits below the preview, which ends at y 90 (20 + 70). Placed at y 95 with
			// height 199, it reaches 294, the client height, and its anchors keep it stretched to
			// all four edges.
			myConfig.Location = new System.Drawing.Point(0, 95);
			myConfig.Size = new System.Drawing.Size(240, 199);
			this.Controls.Add(myConfig);
		}

		#region LISTENER METHODS

		private void miOK_Click(object sender, System.EventArgs e)
		{
			// Rows and name are written before CreateClon below. Done after it, the clone would
			// carry the old values.
			myConfig.ApplyChanges();
			myPage.PageName = txtName.Text;

			int iLayout = cmbLayout.SelectedIndex;
			// With no layout selected (-1), the page keeps its own type number, even one outside 0
			// to 2.
			if (iLayout < 0)
				iLayout = myPage.PageType;

			// The clone is built from the page's XML as just edited, so the new page carries
			// the rows, the name and the layout.
			myPage.FM.UpdatePage(myPage, myPage.CreateClon(iLayout));

			// Setting DialogResult closes the modal dialog. The caller saves the file on OK.
			DialogResult = DialogResult.OK;
		}

		private void miCancel_Click(object sender, System.EventArgs e)
		{
			DialogResult = DialogResult.Cancel;
		}

		private void miDelete_Click(object sender, System.EventArgs e)
		{
			DialogResult = DialogResult.Abort;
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
			this.miDelete = new System.Windows.Forms.MenuItem();
			this.label1 = new System.Windows.Forms.Label();
			this.txtName = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.cmbLayout = new System.Windows.Forms.ComboBox();
			this.picPreview = new System.Windows.Forms.PictureBox();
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
			this.lbName.Text = "Config Page";
			this.lbName.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// mainMenu1
			// 
			this.mainMenu1.MenuItems.Add(this.miOK);
			this.mainMenu1.MenuItems.Add(this.miCancel);
			this.mainMenu1.MenuItems.Add(this.miDelete);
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
			// miDelete
			// 
			this.miDelete.Text = "[ &Delete ]";
			this.miDelete.Click += new System.EventHandler(this.miDelete_Click);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(3, 20);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(50, 20);
			this.label1.Text = "Name:";
			// 
			// txtName
			// 
			this.txtName.Location = new System.Drawing.Point(3, 40);
			this.txtName.Name = "txtName";
			this.txtName.Size = new System.Drawing.Size(140, 21);
			this.txtName.TabIndex = 1;
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(3, 68);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(50, 20);
			this.label2.Text = "Layout:";
			// 
			// cmbLayout
			// 
			this.cmbLayout.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbLayout.Items.Add("Grid");
			this.cmbLayout.Items.Add("Rows");
			this.cmbLayout.Items.Add("Columns");
			this.cmbLayout.Location = new System.Drawing.Point(56, 66);
			this.cmbLayout.Name = "cmbLayout";
			this.cmbLayout.Size = new System.Drawing.Size(87, 22);
			this.cmbLayout.TabIndex = 2;
			// 
			// picPreview
			// 
			this.picPreview.Location = new System.Drawing.Point(152, 20);
			this.picPreview.Name = "picPreview";
			this.picPreview.Size = new System.Drawing.Size(84, 70);
			// 
			// FormConfigPage
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(240, 294);
			this.ControlBox = false;
			this.Controls.Add(this.picPreview);
			this.Controls.Add(this.cmbLayout);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.txtName);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.lbName);
			this.Location = new System.Drawing.Point(0, 0);
			this.Menu = this.mainMenu1;
			this.MinimizeBox = false;
			this.Name = "FormConfigPage";
			this.Text = "FormConfigPage";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.ResumeLayout(false);
		}
		#endregion
	}
}
