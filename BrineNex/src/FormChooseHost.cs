/*
 * Lets the user pick a remote host and a port for either a UDP or a COM connection, then writes
 * the choice back to the main form. InitUDP or InitCOM must run before the form is used, because
 * each stores the FormMain that every handler reads, clears the device list and starts a
 * half-second timer. Each tick copies newly found device names from PDAComm.AllDevices into the
 * list view. Selecting a name fills the read-only host box, which enables OK, and closing the form
 * stops the timer.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

using PDALib;

namespace BrineNex
{
    public class FormChooseHost : System.Windows.Forms.Form
    {
        #region creation

        /// <summary> 
        /// Variable nécessaire au concepteur.
        /// </summary>
        private System.ComponentModel.Container components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        #region Code généré par le Concepteur Windows Form

        /// <summary> 
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas 
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.menuOK = new System.Windows.Forms.MenuItem();
            this.menuCANCEL = new System.Windows.Forms.MenuItem();
            this.label1 = new System.Windows.Forms.Label();
            this.lvHost = new System.Windows.Forms.ListView();
            this.lbPort = new System.Windows.Forms.Label();
            this.btApply = new System.Windows.Forms.Button();
            this.txtHost = new System.Windows.Forms.TextBox();
            this.txtPort = new System.Windows.Forms.TextBox();
            this.chkAuto = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // mainMenu1
            // 
            this.mainMenu1.MenuItems.Add(this.menuOK);
            this.mainMenu1.MenuItems.Add(this.menuCANCEL);
            // 
            // menuOK
            // 
            this.menuOK.Enabled = false;
            this.menuOK.Text = "[   OK   ]";
            this.menuOK.Click += new System.EventHandler(this.menuOK_Click);
            // 
            // menuCANCEL
            // 
            this.menuCANCEL.Text = "[ CANCEL ]";
            this.menuCANCEL.Click += new System.EventHandler(this.menuCANCEL_Click);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(3, 64);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(126, 20);
            this.label1.Text = "Chose Server Host:";
            // 
            // lvHost
            // 
            this.lvHost.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top
                        | System.Windows.Forms.AnchorStyles.Bottom) 
                        | System.Windows.Forms.AnchorStyles.Left) 
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lvHost.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Regular);
            this.lvHost.Location = new System.Drawing.Point(3, 114);
            this.lvHost.Name = "lvHost";
            this.lvHost.Size = new System.Drawing.Size(234, 194);
            this.lvHost.TabIndex = 1;
            this.lvHost.View = System.Windows.Forms.View.List;
            this.lvHost.SelectedIndexChanged += new System.EventHandler(this.lvHost_SelectedIndexChanged);
            // 
            // lbPort
            // 
            this.lbPort.Location = new System.Drawing.Point(3, 14);
            this.lbPort.Name = "lbPort";
            this.lbPort.Size = new System.Drawing.Size(40, 22);
            this.lbPort.Text = "Port:";
            // 
            // btApply
            // 
            this.btApply.Location = new System.Drawing.Point(146, 14);
            this.btApply.Name = "btApply";
            this.btApply.Size = new System.Drawing.Size(72, 22);
            this.btApply.TabIndex = 5;
            this.btApply.Text = "Apply";
            this.btApply.Click += new System.EventHandler(this.btApply_Click);
            // 
            // txtHost
            // 
            this.txtHost.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top 
                        | System.Windows.Forms.AnchorStyles.Left) 
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txtHost.Location = new System.Drawing.Point(3, 87);
            this.txtHost.Name = "txtHost";
            this.txtHost.ReadOnly = true;
            this.txtHost.Size = new System.Drawing.Size(234, 21);
            this.txtHost.TabIndex = 7;
            this.txtHost.TextChanged += new System.EventHandler(this.txtHost_TextChanged);
            // 
            // txtPort
            // 
            this.txtPort.Location = new System.Drawing.Point(40, 14);
            this.txtPort.Name = "txtPort";
            this.txtPort.Size = new System.Drawing.Size(89, 21);
            this.txtPort.TabIndex = 15;
            // 
            // chkAuto
            // 
            this.chkAuto.Location = new System.Drawing.Point(40, 41);
            this.chkAuto.Name = "chkAuto";
            this.chkAuto.Size = new System.Drawing.Size(109, 20);
            this.chkAuto.TabIndex = 18;
            this.chkAuto.Text = "AutoConnect";
            // 
            // FormChooseHost
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(240, 311);
            this.ControlBox = false;
            this.Controls.Add(this.chkAuto);
            this.Controls.Add(this.txtPort);
            this.Controls.Add(this.txtHost);
            this.Controls.Add(this.btApply);
            this.Controls.Add(this.lbPort);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lvHost);
            this.Location = new System.Drawing.Point(0, 0);
            this.Menu = this.mainMenu1;
            this.MinimizeBox = false;
            this.Name = "FormChooseHost";
            this.Text = "FormChooseHost";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Closed += new System.EventHandler(this.FormChooseHost_Closed);
            this.ResumeLayout(false);
        }

        #endregion

        #endregion

        private MainMenu mainMenu1;
        private Label label1;
        private ListView lvHost;
        private MenuItem menuOK;
        private Label lbPort;
        private Button btApply;
        private MenuItem menuCANCEL;

        private FormMain myFM;
        private int myPort;
        private bool myIsUDP;

        private TextBox txtHost;
        private TextBox txtPort;
        private CheckBox chkAuto;
        private Timer myTimer;

        private List<string> myList;

        /// <summary>
        /// The timer is created here but stays disabled until InitUDP or InitCOM enables it.
        /// </summary>
        public FormChooseHost()
        {
            InitializeComponent();
            
            myFM = null;
            myList = new List<string>();
            myTimer = new Timer();
            myTimer.Interval = 500;
            myTimer.Tick += new EventHandler(myTimer_Tick);
            
        } // constructor

        /// <summary>
        /// Sets the form up for UDP, with the port field starting from fm.UDPPort. Clearing
        /// AllDevices makes the list view fill again from scratch as devices are found.
        /// </summary>
        public void InitUDP(FormMain fm)
        {
            myFM = fm;
            myPort = fm.UDPPort;
            myIsUDP = true;
            lbPort.Text = "Port:";
            txtPort.Text = "" + myPort;
            chkAuto.Checked = fm.AutoConnect;
            myTimer.Enabled = true;

            myFM.PDAComm.AllDevices.Clear();

        } // InitUDP

        /// <summary>
        /// Same setup as InitUDP but for a serial port: it takes fm.COMPort and relabels the field
        /// as COM.
        /// </summary>
        public void InitCOM(FormMain fm)
        {
            myFM = fm;
            myPort = fm.COMPort;
            myIsUDP = false;
            lbPort.Text = "COM:";
            txtPort.Text = "" + myPort;
            chkAuto.Checked = fm.AutoConnect;
            myTimer.Enabled = true;

            myFM.PDAComm.AllDevices.Clear();

        } // InitCOM

        private void lvHost_SelectedIndexChanged(object sender, EventArgs e)
        {
            if(lvHost.SelectedIndices.Count > 0)
            {
                txtHost.Text = lvHost.Items[lvHost.SelectedIndices[0]].Text;
            }

        } // lvHost_SelectedIndexChanged

        /// <summary>
        /// The host box is read-only, so this fires only when a list item is selected or when Apply
        /// clears it. An empty host disables OK.
        /// </summary>
        private void txtHost_TextChanged(object sender, EventArgs e)
        {
            menuOK.Enabled = (txtHost.Text.Length > 0);
        } // txtHost_TextChanged
        /// <summary>
        /// Stores the chosen host, the auto-connect flag and the connection kind on the main form.
        /// Setting DialogResult then closes the form when it is shown as a modal dialog.
        /// </summary>
        private void menuOK_Click(object sender, EventArgs e )
        {
            myFM.AutoConnect = chkAuto.Checked;
            myFM.RemoteHost = txtHost.Text;
            if(myIsUDP)
            { myFM.Connection = "UDP"; }
            else
            { myFM.Connection = "COM"; }
            DialogResult = DialogResult.OK;
        } // menuOK_Click

        private void menuCANCEL_Click(object sender, EventArgs e )
        {
            DialogResult = DialogResult.Cancel;
        } // menuCANCEL_Click

        /// <summary>
        /// Port text that cannot be parsed falls back to myPort, the value read at init, not the
        /// last applied one. For example, "abc" with UDPPort 5000 at init writes 5000 back. The
        /// device list, list view and host are then cleared so discovery starts over for the new
        /// port.
        /// </summary>
        private void btApply_Click(object sender, EventArgs e)
        {
            int val = -1;
            try { val = Convert.ToInt32( txtPort.Text) ; }
            catch { val = myPort; }

            if (myIsUDP)
            {
                txtPort.Text = "" + val;
                myFM.UDPPort = val;
            }
            else
            {
                txtPort.Text = "" + val;
                myFM.COMPort = val;
            }

            myFM.PDAComm.AllDevices.Clear();
            lvHost.Items.Clear();
            txtHost.Text = "";

        } // btApply_Click

        /// <summary>
        /// Only devices at indices from the current item count upward are added, so existing
        /// entries stay and new ones are appended in discovery order. With 2 items and 5 devices,
        /// indices 2 to 4 are added.
        /// </summary>
        private void myTimer_Tick(object sender, EventArgs e)
        {
            ListViewItem lvi;

            if (lvHost.Items.Count != myFM.PDAComm.AllDevices.Count)
            {
                for (int i = lvHost.Items.Count; i < myFM.PDAComm.AllDevices.Count; i++)
                {
                    lvi = new ListViewItem(myFM.PDAComm.AllDevices[i]);
                    lvi.ImageIndex = 0;
                    lvHost.Items.Add(lvi);
                }
            
            }


        } // myTimer_Tick

        private void FormChooseHost_Closed(object sender, EventArgs e)
        {
            myTimer.Enabled = false;
        } // FormChooseHost_Closed

    } // class FormChooseHost

} // namespace BrineNex
