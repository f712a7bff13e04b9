namespace BrineNex
{
    partial class ucVarPing
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.btPing = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // btPing
            // 
            this.btPing.Location = new System.Drawing.Point(42, 31);
            this.btPing.Name = "btPing";
            this.btPing.Size = new System.Drawing.Size(206, 67);
            this.btPing.TabIndex = 0;
            this.btPing.Text = "btPing";
            this.btPing.Click += new System.EventHandler(this.btPing_Click);
            // 
            // ucVarPing
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.btPing);
            this.Name = "ucVarPing";
            this.Size = new System.Drawing.Size(283, 110);
            this.ResumeLayout(false);

        }
        #endregion

        private System.Windows.Forms.Button btPing;


    }
}
