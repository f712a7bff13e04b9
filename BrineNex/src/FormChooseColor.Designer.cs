namespace BrineNex
{
    partial class FormChooseColor
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label lbName;
        private System.Windows.Forms.MainMenu mainMenu1;
        private System.Windows.Forms.MenuItem miOK;
        private System.Windows.Forms.MenuItem miCancel;
        private System.Windows.Forms.Panel pBack0;
        private System.Windows.Forms.Panel pColor0;
        private System.Windows.Forms.Panel pBack1;
        private System.Windows.Forms.Panel pColor1;
        private System.Windows.Forms.Panel pBack2;
        private System.Windows.Forms.Panel pColor2;
        private System.Windows.Forms.Panel pBack3;
        private System.Windows.Forms.Panel pColor3;
        private System.Windows.Forms.Panel pBack4;
        private System.Windows.Forms.Panel pColor4;
        private System.Windows.Forms.Panel pBack5;
        private System.Windows.Forms.Panel pColor5;
        private System.Windows.Forms.Panel pBack6;
        private System.Windows.Forms.Panel pColor6;
        private System.Windows.Forms.Panel pBack7;
        private System.Windows.Forms.Panel pColor7;
        private System.Windows.Forms.Panel pBack8;
        private System.Windows.Forms.Panel pColor8;
        private System.Windows.Forms.Panel pBack16;
        private System.Windows.Forms.Panel pColor16;
        private System.Windows.Forms.Panel pBack9;
        private System.Windows.Forms.Panel pColor9;
        private System.Windows.Forms.Panel pBack10;
        private System.Windows.Forms.Panel pColor10;
        private System.Windows.Forms.Panel pBack11;
        private System.Windows.Forms.Panel pColor11;
        private System.Windows.Forms.Panel pBack12;
        private System.Windows.Forms.Panel pColor12;
        private System.Windows.Forms.Panel pBack13;
        private System.Windows.Forms.Panel pColor13;
        private System.Windows.Forms.Panel pBack14;
        private System.Windows.Forms.Panel pColor14;
        private System.Windows.Forms.Panel pBack15;
        private System.Windows.Forms.Panel pColor15;
        private System.Windows.Forms.Panel pBack17;
        private System.Windows.Forms.Panel pColor17;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Kód vygenerovaný v Návrhaři Windows Form

        private void InitializeComponent()
        {
            this.lbName = new System.Windows.Forms.Label();
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.miOK = new System.Windows.Forms.MenuItem();
            this.miCancel = new System.Windows.Forms.MenuItem();
            this.pBack0 = new System.Windows.Forms.Panel();
            this.pColor0 = new System.Windows.Forms.Panel();
            this.pBack1 = new System.Windows.Forms.Panel();
            this.pColor1 = new System.Windows.Forms.Panel();
            this.pBack2 = new System.Windows.Forms.Panel();
            this.pColor2 = new System.Windows.Forms.Panel();
            this.pBack3 = new System.Windows.Forms.Panel();
            this.pColor3 = new System.Windows.Forms.Panel();
            this.pBack4 = new System.Windows.Forms.Panel();
            this.pColor4 = new System.Windows.Forms.Panel();
            this.pBack5 = new System.Windows.Forms.Panel();
            this.pColor5 = new System.Windows.Forms.Panel();
            this.pBack6 = new System.Windows.Forms.Panel();
            this.pColor6 = new System.Windows.Forms.Panel();
            this.pBack7 = new System.Windows.Forms.Panel();
            this.pColor7 = new System.Windows.Forms.Panel();
            this.pBack8 = new System.Windows.Forms.Panel();
            this.pColor8 = new System.Windows.Forms.Panel();
            this.pBack16 = new System.Windows.Forms.Panel();
            this.pColor16 = new System.Windows.Forms.Panel();
            this.pBack9 = new System.Windows.Forms.Panel();
            this.pColor9 = new System.Windows.Forms.Panel();
            this.pBack10 = new System.Windows.Forms.Panel();
            this.pColor10 = new System.Windows.Forms.Panel();
            this.pBack11 = new System.Windows.Forms.Panel();
            this.pColor11 = new System.Windows.Forms.Panel();
            this.pBack12 = new System.Windows.Forms.Panel();
            this.pColor12 = new System.Windows.Forms.Panel();
            this.pBack13 = new System.Windows.Forms.Panel();
            this.pColor13 = new System.Windows.Forms.Panel();
            this.pBack14 = new System.Windows.Forms.Panel();
            this.pColor14 = new System.Windows.Forms.Panel();
            this.pBack15 = new System.Windows.Forms.Panel();
            this.pColor15 = new System.Windows.Forms.Panel();
            this.pBack17 = new System.Windows.Forms.Panel();
            this.pColor17 = new System.Windows.Forms.Panel();
            this.pBack0.SuspendLayout();
            this.pBack1.SuspendLayout();
            this.pBack2.SuspendLayout();
            this.pBack3.SuspendLayout();
            this.pBack4.SuspendLayout();
            this.pBack5.SuspendLayout();
            this.pBack6.SuspendLayout();
            this.pBack7.SuspendLayout();
            this.pBack8.SuspendLayout();
            this.pBack16.SuspendLayout();
            this.pBack9.SuspendLayout();
            this.pBack10.SuspendLayout();
            this.pBack11.SuspendLayout();
            this.pBack12.SuspendLayout();
            this.pBack13.SuspendLayout();
            this.pBack14.SuspendLayout();
            this.pBack15.SuspendLayout();
            this.pBack17.SuspendLayout();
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
            this.lbName.Size = new System.Drawing.Size(227, 15);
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
            // pBack0
            // 
            this.pBack0.Controls.Add(this.pColor0);
            this.pBack0.Location = new System.Drawing.Point(25, 20);
            this.pBack0.Name = "pBack0";
            this.pBack0.Size = new System.Drawing.Size(180, 30);
            // 
            // pColor0
            // 
            this.pColor0.BackColor = System.Drawing.Color.White;
            this.pColor0.Location = new System.Drawing.Point(3, 5);
            this.pColor0.Name = "pColor0";
            this.pColor0.Size = new System.Drawing.Size(174, 20);
            this.pColor0.DoubleClick += new System.EventHandler(this.pColor_DoubleClick);
            this.pColor0.Click += new System.EventHandler(this.pColor_Click);
            // 
            // pBack1
            // 
            this.pBack1.Controls.Add(this.pColor1);
            this.pBack1.Location = new System.Drawing.Point(25, 50);
            this.pBack1.Name = "pBack1";
            this.pBack1.Size = new System.Drawing.Size(180, 30);
            // 
            // pColor1
            // 
            this.pColor1.BackColor = System.Drawing.Color.LightGray;
            this.pColor1.Location = new System.Drawing.Point(3, 5);
            this.pColor1.Name = "pColor1";
            this.pColor1.Size = new System.Drawing.Size(174, 20);
            this.pColor1.DoubleClick += new System.EventHandler(this.pColor_DoubleClick);
            this.pColor1.Click += new System.EventHandler(this.pColor_Click);
            // 
            // pBack2
            // 
            this.pBack2.Controls.Add(this.pColor2);
            this.pBack2.Location = new System.Drawing.Point(25, 80);
            this.pBack2.Name = "pBack2";
            this.pBack2.Size = new System.Drawing.Size(180, 30);
            // 
            // pColor2
            // 
            this.pColor2.BackColor = System.Drawing.Color.Red;
            this.pColor2.Location = new System.Drawing.Point(3, 5);
            this.pColor2.Name = "pColor2";
            this.pColor2.Size = new System.Drawing.Size(174, 20);
            this.pColor2.DoubleClick += new System.EventHandler(this.pColor_DoubleClick);
            this.pColor2.Click += new System.EventHandler(this.pColor_Click);
            // 
            // pBack3
            // 
            this.pBack3.Controls.Add(this.pColor3);
            this.pBack3.Location = new System.Drawing.Point(25, 110);
            this.pBack3.Name = "pBack3";
            this.pBack3.Size = new System.Drawing.Size(180, 30);
            // 
            // pColor3
            // 
            this.pColor3.BackColor = System.Drawing.Color.Orange;
            this.pColor3.Location = new System.Drawing.Point(3, 5);
            this.pColor3.Name = "pColor3";
            this.pColor3.Size = new System.Drawing.Size(174, 20);
            this.pColor3.DoubleClick += new System.EventHandler(this.pColor_DoubleClick);
            this.pColor3.Click += new System.EventHandler(this.pColor_Click);
            // 
            // pBack4
            // 
            this.pBack4.Controls.Add(this.pColor4);
            this.pBack4.Location = new System.Drawing.Point(25, 140);
            this.pBack4.Name = "pBack4";
            this.pBack4.Size = new System.Drawing.Size(180, 30);
            // 
            // pColor4
            // 
            this.pColor4.BackColor = System.Drawing.Color.Yellow;
            this.pColor4.Location = new System.Drawing.Point(3, 5);
            this.pColor4.Name = "pColor4";
            this.pColor4.Size = new System.Drawing.Size(174, 20);
            this.pColor4.DoubleClick += new System.EventHandler(this.pColor_DoubleClick);
            this.pColor4.Click += new System.EventHandler(this.pColor_Click);
            // 
            // pBack5
            // 
            this.pBack5.Controls.Add(this.pColor5);
            this.pBack5.Location = new System.Drawing.Point(25, 170);
            this.pBack5.Name = "pBack5";
            this.pBack5.Size = new System.Drawing.Size(180, 30);
            // 
            // pColor5
            // 
            this.pColor5.BackColor = System.Drawing.Color.Lime;
            this.pColor5.Location = new System.Drawing.Point(3, 5);
            this.pColor5.Name = "pColor5";
            this.pColor5.Size = new System.Drawing.Size(174, 20);
            this.pColor5.DoubleClick += new System.EventHandler(this.pColor_DoubleClick);
            this.pColor5.Click += new System.EventHandler(this.pColor_Click);
            // 
            // pBack6
            // 
            this.pBack6.Controls.Add(this.pColor6);
            this.pBack6.Location = new System.Drawing.Point(25, 200);
            this.pBack6.Name = "pBack6";
            this.pBack6.Size = new System.Drawing.Size(180, 30);
            // 
            // pColor6
            // 
            this.pColor6.BackColor = System.Drawing.Color.Cyan;
            this.pColor6.Location = new System.Drawing.Point(3, 5);
            this.pColor6.Name = "pColor6";
            this.pColor6.Size = new System.Drawing.Size(174, 20);
            this.pColor6.DoubleClick += new System.EventHandler(this.pColor_DoubleClick);
            this.pColor6.Click += new System.EventHandler(this.pColor_Click);
            // 
            // pBack7
            // 
            this.pBack7.Controls.Add(this.pColor7);
            this.pBack7.Location = new System.Drawing.Point(25, 230);
            this.pBack7.Name = "pBack7";
            this.pBack7.Size = new System.Drawing.Size(180, 30);
            // 
            // pColor7
            // 
            this.pColor7.BackColor = System.Drawing.Color.Blue;
            this.pColor7.Location = new System.Drawing.Point(3, 5);
            this.pColor7.Name = "pColor7";
            this.pColor7.Size = new System.Drawing.Size(174, 20);
            this.pColor7.DoubleClick += new System.EventHandler(this.pColor_DoubleClick);
            this.pColor7.Click += new System.EventHandler(this.pColor_Click);
            // 
            // pBack8
            // 
            this.pBack8.Controls.Add(this.pColor8);
            this.pBack8.Location = new System.Drawing.Point(25, 260);
            this.pBack8.Name = "pBack8";
            this.pBack8.Size = new System.Drawing.Size(180, 30);
            // 
            // pColor8
            // 
            this.pColor8.BackColor = System.Drawing.Color.Magenta;
            this.pColor8.Location = new System.Drawing.Point(3, 5);
            this.pColor8.Name = "pColor8";
            this.pColor8.Size = new System.Drawing.Size(174, 20);
            this.pColor8.DoubleClick += new System.EventHandler(this.pColor_DoubleClick);
            this.pColor8.Click += new System.EventHandler(this.pColor_Click);
            // 
            // pBack16
            // 
            this.pBack16.Controls.Add(this.pColor16);
            this.pBack16.Location = new System.Drawing.Point(25, 500);
            this.pBack16.Name = "pBack16";
            this.pBack16.Size = new System.Drawing.Size(180, 30);
            // 
            // pColor16
            // 
            this.pColor16.BackColor = System.Drawing.Color.Purple;
            this.pColor16.Location = new System.Drawing.Point(3, 5);
            this.pColor16.Name = "pColor16";
            this.pColor16.Size = new System.Drawing.Size(174, 20);
            this.pColor16.DoubleClick += new System.EventHandler(this.pColor_DoubleClick);
            this.pColor16.Click += new System.EventHandler(this.pColor_Click);
            // 
            // pBack9
            // 
            this.pBack9.Controls.Add(this.pColor9);
            this.pBack9.Location = new System.Drawing.Point(25, 290);
            this.pBack9.Name = "pBack9";
            this.pBack9.Size = new System.Drawing.Size(180, 30);
            // 
            // pColor9
            // 
            this.pColor9.BackColor = System.Drawing.Color.Gray;
            this.pColor9.Location = new System.Drawing.Point(3, 5);
            this.pColor9.Name = "pColor9";
            this.pColor9.Size = new System.Drawing.Size(174, 20);
            this.pColor9.DoubleClick += new System.EventHandler(this.pColor_DoubleClick);
            this.pColor9.Click += new System.EventHandler(this.pColor_Click);
            // 
            // pBack10
            // 
            this.pBack10.Controls.Add(this.pColor10);
            this.pBack10.Location = new System.Drawing.Point(25, 320);
            this.pBack10.Name = "pBack10";
            this.pBack10.Size = new System.Drawing.Size(180, 30);
            // 
            // pColor10
            // 
            this.pColor10.BackColor = System.Drawing.Color.DarkRed;
            this.pColor10.Location = new System.Drawing.Point(3, 5);
            this.pColor10.Name = "pColor10";
            this.pColor10.Size = new System.Drawing.Size(174, 20);
            this.pColor10.DoubleClick += new System.EventHandler(this.pColor_DoubleClick);
            this.pColor10.Click += new System.EventHandler(this.pColor_Click);
            // 
            // pBack11
            // 
            this.pBack11.Controls.Add(this.pColor11);
            this.pBack11.Location = new System.Drawing.Point(25, 350);
            this.pBack11.Name = "pBack11";
            this.pBack11.Size = new System.Drawing.Size(180, 30);
            // 
            // pColor11
            // 
            this.pColor11.BackColor = System.Drawing.Color.Sienna;
            this.pColor11.Location = new System.Drawing.Point(3, 5);
            this.pColor11.Name = "pColor11";
            this.pColor11.Size = new System.Drawing.Size(174, 20);
            this.pColor11.DoubleClick += new System.EventHandler(this.pColor_DoubleClick);
            this.pColor11.Click += new System.EventHandler(this.pColor_Click);
            // 
            // pBack12
            // 
            this.pBack12.Controls.Add(this.pColor12);
            this.pBack12.Location = new System.Drawing.Point(25, 380);
            this.pBack12.Name = "pBack12";
            this.pBack12.Size = new System.Drawing.Size(180, 30);
            // 
            // pColor12
            // 
            this.pColor12.BackColor = System.Drawing.Color.Olive;
            this.pColor12.Location = new System.Drawing.Point(3, 5);
            this.pColor12.Name = "pColor12";
            this.pColor12.Size = new System.Drawing.Size(174, 20);
            this.pColor12.DoubleClick += new System.EventHandler(this.pColor_DoubleClick);
            this.pColor12.Click += new System.EventHandler(this.pColor_Click);
            // 
            // pBack13
            // 
            this.pBack13.Controls.Add(this.pColor13);
            this.pBack13.Location = new System.Drawing.Point(25, 410);
            this.pBack13.Name = "pBack13";
            this.pBack13.Size = new System.Drawing.Size(180, 30);
            // 
            // pColor13
            // 
            this.pColor13.BackColor = System.Drawing.Color.Green;
            this.pColor13.Location = new System.Drawing.Point(3, 5);
            this.pColor13.Name = "pColor13";
            this.pColor13.Size = new System.Drawing.Size(174, 20);
            this.pColor13.DoubleClick += new System.EventHandler(this.pColor_DoubleClick);
            this.pColor13.Click += new System.EventHandler(this.pColor_Click);
            // 
            // pBack14
            // 
            this.pBack14.Controls.Add(this.pColor14);
            this.pBack14.Location = new System.Drawing.Point(25, 440);
            this.pBack14.Name = "pBack14";
            this.pBack14.Size = new System.Drawing.Size(180, 30);
            // 
            // pColor14
            // 
            this.pColor14.BackColor = System.Drawing.Color.DarkCyan;
            this.pColor14.Location = new System.Drawing.Point(3, 5);
            this.pColor14.Name = "pColor14";
            this.pColor14.Size = new System.Drawing.Size(174, 20);
            this.pColor14.DoubleClick += new System.EventHandler(this.pColor_DoubleClick);
            this.pColor14.Click += new System.EventHandler(this.pColor_Click);
            // 
            // pBack15
            // 
            this.pBack15.Controls.Add(this.pColor15);
            this.pBack15.Location = new System.Drawing.Point(25, 470);
            this.pBack15.Name = "pBack15";
            this.pBack15.Size = new System.Drawing.Size(180, 30);
            // 
            // pColor15
            // 
            this.pColor15.BackColor = System.Drawing.Color.Navy;
            this.pColor15.Location = new System.Drawing.Point(3, 5);
            this.pColor15.Name = "pColor15";
            this.pColor15.Size = new System.Drawing.Size(174, 20);
            this.pColor15.DoubleClick += new System.EventHandler(this.pColor_DoubleClick);
            this.pColor15.Click += new System.EventHandler(this.pColor_Click);
            // 
            // pBack17
            // 
            this.pBack17.Controls.Add(this.pColor17);
            this.pBack17.Location = new System.Drawing.Point(25, 530);
            this.pBack17.Name = "pBack17";
            this.pBack17.Size = new System.Drawing.Size(180, 30);
            // 
            // pColor17
            // 
            this.pColor17.BackColor = System.Drawing.Color.Black;
            this.pColor17.Location = new System.Drawing.Point(3, 5);
            this.pColor17.Name = "pColor17";
            this.pColor17.Size = new System.Drawing.Size(174, 20);
            this.pColor17.DoubleClick += new System.EventHandler(this.pColor_DoubleClick);
            this.pColor17.Click += new System.EventHandler(this.pColor_Click);
            // 
            // FormChooseColor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 294);
            this.ControlBox = false;
            this.Controls.Add(this.pBack17);
            this.Controls.Add(this.pBack15);
            this.Controls.Add(this.pBack14);
            this.Controls.Add(this.pBack13);
            this.Controls.Add(this.pBack12);
            this.Controls.Add(this.pBack11);
            this.Controls.Add(this.pBack10);
            this.Controls.Add(this.pBack9);
            this.Controls.Add(this.pBack16);
            this.Controls.Add(this.pBack8);
            this.Controls.Add(this.pBack7);
            this.Controls.Add(this.pBack6);
            this.Controls.Add(this.pBack5);
            this.Controls.Add(this.pBack4);
            this.Controls.Add(this.pBack3);
            this.Controls.Add(this.pBack2);
            this.Controls.Add(this.pBack1);
            this.Controls.Add(this.pBack0);
            this.Controls.Add(this.lbName);
            this.KeyPreview = true;
            this.Location = new System.Drawing.Point(0, 0);
            this.Menu = this.mainMenu1;
            this.MinimizeBox = false;
            this.Name = "FormChooseColor";
            this.Text = "FormChooseColor";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.pBack0.ResumeLayout(false);
            this.pBack1.ResumeLayout(false);
            this.pBack2.ResumeLayout(false);
            this.pBack3.ResumeLayout(false);
            this.pBack4.ResumeLayout(false);
            this.pBack5.ResumeLayout(false);
            this.pBack6.ResumeLayout(false);
            this.pBack7.ResumeLayout(false);
            this.pBack8.ResumeLayout(false);
            this.pBack16.ResumeLayout(false);
            this.pBack9.ResumeLayout(false);
            this.pBack10.ResumeLayout(false);
            this.pBack11.ResumeLayout(false);
            this.pBack12.ResumeLayout(false);
            this.pBack13.ResumeLayout(false);
            this.pBack14.ResumeLayout(false);
            this.pBack15.ResumeLayout(false);
            this.pBack17.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
