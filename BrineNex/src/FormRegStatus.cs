/*
 * Shows a status message and closes itself with OK after ten one-second timer ticks, or earlier
 * when Close is pressed.
 */
using System;
using System.Windows.Forms;

namespace BrineNex
{
    public partial class FormRegStatus : Form
    {        
        int myCount;

        public FormRegStatus(string strStatus)
        {
            InitializeComponent();

            myCount = 0;
            lbStatus.Text = strStatus;
        }

        private void FormRegStatus_Load(object sender, EventArgs e)
        {
            timer1.Enabled = true;
        }

        private void btClose_Click(object sender, EventArgs e)
        {
            timer1.Enabled = false;
            this.DialogResult = DialogResult.OK;            
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            
            myCount++;            
            // The timer starts on Load at 1000 ms, so myCount reaches 10 and closes the form about
            // ten seconds later.
            if (myCount > 9)
            {
                timer1.Enabled = false;
                this.DialogResult = DialogResult.OK;
            }

        }
    }
}
