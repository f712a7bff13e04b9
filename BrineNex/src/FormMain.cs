/*
 * Runs the main window of a display client. It loads an XML settings document, builds one page
 * control per child element of its root, and opens a UDP or serial link on a background reader
 * thread. The reader thread hands received bytes to DecodeData on the UI thread. DecodeData feeds
 * them to a PDACommunication decoder and passes each completed frame's data to every page. Two
 * timers drive the rest: one sends a check frame every 5 s and counts the unanswered ones, and the
 * other, every 500 ms, handles the lock scroll bars, long Return presses and the stale-data
 * colour. Settings changed through properties or menus go straight back into the XML document,
 * which is then saved.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Net;
using System.Net.Sockets;
using System.Xml;
using System.IO.Ports;
using System.Windows.Forms;
using System.Globalization;
using PDALib;

namespace BrineNex
{
    /// <summary>
    /// Holds the page list, the link state and the XML settings document. Pages and configuration
    /// forms reach back into it through its public members.
    /// </summary>
    public class FormMain : Form
    {
        /// <summary>
        /// Native call into SmartNetInfo. The four orientation menu handlers use it, and so does
        /// FormMain_Load when the ORIENTATION attribute is set. No call shown uses the returned
        /// value.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("SmartNetInfo", EntryPoint="NetInfo_SetDisplayOrientation")]
        public static extern uint NetInfo_SetDisplayOrientation(uint NewOrientation);

        /// <summary>
        /// Native backlight switch. menuOn passes 1 and menuOff passes 0, and both wrap the call in
        /// try/catch, so a missing native library does not end the program.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("SmartNetInfo", EntryPoint="NetInfo_SetBacklightPower")]
        public static extern uint NetInfo_SetBacklightPower(uint NewRequierement);

        /// <summary>
        /// Created once in the constructor and reused by both reader threads for every Invoke.
        /// </summary>
        private DelegateDecodeData m_DelegateDecodeData;
        
        /// <summary>
        /// Decoder and encoder. After AddToDecode reports a frame type, the handlers read its
        /// InNames, InDoubles, InStrings and Last* members. Its ReadDevice text appears in the page
        /// title.
        /// </summary>
        private PDACommunication	myPDAComm;
        /// <summary>
        /// Kept in the same order as the items in menuPages. menuPage_Click and DelPage depend on a
        /// page's list index matching its menu item index.
        /// </summary>
        private List<ucPage>		myPages;

        /// <summary>
        /// The current reader thread. InitConnection and InitAutoConnection each start a new one,
        /// and it ends once myRunning is false.
        /// </summary>
        private Thread			myThread;
        /// <summary>
        /// The serial port and both UDP clients are null while closed. The reader threads open them
        /// lazily, and CloseConnection and the port setters null them again.
        /// </summary>
        private SerialPort		mySerialPort;
        private UdpClient       myReadUDP;
        /// <summary>
        /// Created in DecodeData on the first complete frame. It targets the sender's address at
        /// myUDPPort + 1.
        /// </summary>
        private UdpClient       myWriteUDP;
        /// <summary>
        /// Receive overwrites this with each sender's endpoint. DecodeData uses its address to aim
        /// replies.
        /// </summary>
        private IPEndPoint      myIPend;
        private XmlDocument		myXMLDocument;
        /// <summary>
        /// Every Save writes here. If the absolute path fails to load, the constructor switches
        /// this to the relative file name for good.
        /// </summary>
        private string			myXMLPath;
        /// <summary>
        /// The port and baud defaults below hold until FormMain_Load replaces them with the
        /// UDPPORT, COMPORT and COMBAUD attributes.
        /// </summary>
        private int				myUDPPort;
        private int				myCOMPort;
        private int				myCOMBaud;

        /// <summary>
        /// Counts timer1 ticks since a lock scroll bar last moved. After 6 ticks, timer1 snaps the
        /// bars back to Maximum.
        /// </summary>
        private int			myCountScroll	= 0;
        /// <summary>
        /// Counts timer1 ticks while Return is held down. More than 6 ticks toggles the lock.
        /// </summary>
        private int			myCountButton	= 0;
        /// <summary>
        /// Index of the page shown. It is persisted as FRONTPAGE.
        /// </summary>
        private int			myFrontPage;
        private string		myLocalHost;
        private string		myRemoteHost;
        /// <summary>
        /// "COM" selects ThreadCOM in InitAutoConnection. Any other value selects ThreadUDP.
        /// </summary>
        private string		myConnection;
        private bool		myAutoConnect;
        /// <summary>
        /// The reader threads loop while this is true. CloseConnection clears it.
        /// </summary>
        private bool		myRunning		= false;
        /// <summary>
        /// Set on Return key down and cleared on key up. timer1 polls it to measure a long press.
        /// </summary>
        private bool		myBtPressed		= false;
        public bool			myBtAction		= false;
        /// <summary>
        /// While true, the menu is hidden and arrow keys do not change pages.
        /// </summary>
        private bool		myLocked		= false;

        /// <summary>
        /// Check frames sent by timer2 since the last ACK. Passing 8 raises the status dialog.
        /// </summary>
        private int			myChkCount		= 0;
        /// <summary>
        /// Encoded once, because the host name it carries does not change while running.
        /// </summary>
        private byte[]		myChkSend;
        /// <summary>
        /// Last NACK reason. It stays empty until a NACK or a timeout fills it, and UpdateACK
        /// clears it.
        /// </summary>
        private string		myRegStatus		= "";
        /// <summary>
        /// When false, UpdatePageValues stops pushing values into pages until an ACK arrives.
        /// </summary>
        private bool		myRegistered	= true;
        private bool		myIsVELNONOR		= false;

        private int			myIntPageName	= 0;
        /// <summary>
        /// Title text set by PageToFront, in the form "name (device)". It blinks with dashes on
        /// alternate FRLSV frames.
        /// </summary>
        private string		myStrPageName	= "";
        /// <summary>
        /// Flips on every FRLSV frame to choose the plain or decorated title.
        /// </summary>
        private bool		myBoolPageName	= false;

        /// <summary>
        /// myAlarmText keeps the last value set. myOldAlarmText keeps the last non-empty value
        /// until its hold count runs out.
        /// </summary>
        private string		myAlarmText	= "";
        private string		myOldAlarmText = "";
        private int			myAlarmCnt	= 0;
       
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.HScrollBar HScroll;
        private System.Windows.Forms.VScrollBar VScroll;
        private System.Windows.Forms.Panel mainPanel;

        private System.Windows.Forms.MainMenu mainMenu;
        private System.Windows.Forms.MenuItem menuPages;
        private System.Windows.Forms.MenuItem menuConfig;
        private System.Windows.Forms.MenuItem menuConfigPages;
        private System.Windows.Forms.MenuItem menuWindow;
        private System.Windows.Forms.MenuItem menuLock;
        private System.Windows.Forms.MenuItem menuExit;

        /// <summary>
        /// Taken from PDAComm and exposed through Format for the pages.
        /// </summary>
        private NumberFormatInfo		myFormat;

        private System.Windows.Forms.Timer timer1;

        private System.Windows.Forms.MenuItem menuNewPage;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.MenuItem menuItem1;
        private System.Windows.Forms.MenuItem menuItem3;
        private System.Windows.Forms.MenuItem menuItem4;
        private System.Windows.Forms.MenuItem menuItem5;
        private System.Windows.Forms.MenuItem menuItem6;
        private System.Windows.Forms.MenuItem menuConn;
        private System.Windows.Forms.Label lbName;
        private System.Windows.Forms.MenuItem menuItem8;
        private System.Windows.Forms.MenuItem menuItem7;
        private System.Windows.Forms.MenuItem menuOn;
        private System.Windows.Forms.MenuItem menuOff;
        private System.Windows.Forms.MenuItem menuItem2;
        private System.Windows.Forms.Timer timer2;

        /// <summary>
        /// Only prepares state and loads or creates the settings document. Pages, connection,
        /// orientation and lock are applied later in FormMain_Load.
        /// </summary>
        public FormMain()
        {
            InitializeComponent();

            // Wrapping DecodeData in a delegate lets the reader threads marshal it with
            // Control.Invoke.
            m_DelegateDecodeData	= new DelegateDecodeData(DecodeData);

            myPDAComm				= new PDACommunication(DeviceType.CLIENT);
            myXMLDocument			= new XmlDocument();
            // A null resolver keeps Load from fetching external resources such as DTDs referenced
            // by the file.
            myXMLDocument.XmlResolver	= null;
            myXMLPath				= @"\VelnoNor\VelnoNor Display PPC\VELNONOR Display PPC.xml";
            myPages					= new List<ucPage>();
            // Any address and port 0. The first Receive replaces it with the real sender.
            myIPend                 = new IPEndPoint(IPAddress.Any, 0);

            myThread				= null;
            mySerialPort			= null;
            myReadUDP               = null;
            myWriteUDP              = null;
            myUDPPort				= 50005;
            myCOMPort				= 9;
            myCOMBaud				= 9600;

            // The local host name goes into the check frame so the remote side can tell clients
            // apart.
            myLocalHost				= Dns.GetHostName();
            myRemoteHost			= "UNKNOWN";
            myConnection			= "UDP";
            myAutoConnect			= false;

            myChkSend				= myPDAComm.CodeFrame(FrameType.FRCHK, myLocalHost);
            myRegStatus				= "";
            myRegistered			= true;
            myIsVELNONOR				= false;

            myIntPageName			= 0;
            myStrPageName			= "";
            myBoolPageName			= false;

            myAlarmText				= "";
            myOldAlarmText			= "";
            myAlarmCnt				= 0;
            
            // Pages format numbers with the decoder's NumberFormat, so both sides agree on
            // separators.
            myFormat				= myPDAComm.NumberFormat;

            // reads XML file
            try
            {
                // The absolute device path is tried first. Any exception falls through to the
                // relative file name.
                myXMLDocument.Load(myXMLPath);
            }
            catch
            {
                try
                {
                    // The path field is changed before loading, so later saves go to the relative
                    // file even if this load fails.
                    myXMLPath = "VELNONOR Display PPC.xml";
                    myXMLDocument.Load(myXMLPath);
                }
                catch(Exception xErr)
                {
                    // Only a missing file creates defaults. Any other error, such as malformed
                    // XML, shows its message and leaves the document without a root, so
                    // FormMain_Load then fails and closes the form.
                    if(xErr is System.IO.FileNotFoundException)
                    {
                        // The default root carries connection attributes and one grid page (TYPE
                        // 0) named Default, matching what FormMain_Load expects to read.
                        myXMLDocument.AppendChild(myXMLDocument.CreateElement("BrineNex"));
                        XmlElement xConfigElem  = myXMLDocument.DocumentElement;

                        xConfigElem.SetAttribute("UDPPORT", "50005");
                        xConfigElem.SetAttribute("COMPORT", "9");
                        xConfigElem.SetAttribute("FRONTPAGE", "0");
                        xConfigElem.SetAttribute("AUTOCONNECT", "0");
                        xConfigElem.SetAttribute("REMOTEHOST", "UNKNOWN");
                        xConfigElem.SetAttribute("CONNECTION", "UDP");

                        XmlElement xPageElem  = myXMLDocument.CreateElement("Page");
                        xPageElem.SetAttribute("TYPE", "0");
                        xPageElem.SetAttribute("NAME", "Default");

                        xConfigElem.AppendChild(xPageElem);

                        myXMLDocument.Save(myXMLPath);
                    }else{
                        MessageBox.Show(xErr.Message);
                    }
                }
            }


        }

        /// <summary>
        /// Runs on the UI thread through Invoke. Bytes go to the decoder one at a time. AddToDecode
        /// returns NONE until a frame completes, then returns its type, so one buffer can hold part
        /// of a frame or several frames.
        /// </summary>
        private void DecodeData(byte[] recvData)
        {
            for(int iIndex = 0; iIndex < recvData.Length; iIndex++)
            {
                FrameType recvType = myPDAComm.AddToDecode(recvData[iIndex]);

                // Replies go to the last sender on the next port up. For example, listening on
                // 50005 sends on 50006. Until the first frame arrives, or after Send drops a
                // failed socket, Send writes nothing over UDP.
                if((myReadUDP != null) && (myWriteUDP == null) && (recvType != FrameType.NONE))
                {
	                myWriteUDP = new UdpClient(myIPend.Address.ToString(), myUDPPort+1);
                }
                
                // Exceptions from page updates are swallowed so the remaining bytes of the buffer
                // are still decoded.
                try
                {
                    switch(recvType)
                    {
                        case FrameType.FRLSN:
                            UpdatePageNames();
                            break;
                        case FrameType.FRLSV:
                            UpdatePageValues();
                            break;
                        case FrameType.FRRVA:
                            UpdateVarValue();
                            break;
                        // FRRST is handled exactly like FRRVA: one named value pushed to every
                        // page.
                        case FrameType.FRRST:
                            UpdateVarValue();
                            break;
                        case FrameType.FRRCM:
                            UpdateRecvShell();
                            break;
                        // FRFCK and FRACK both register the client. Only FRFCK sets the IsVELNONOR
                        // flag true.
                        case FrameType.FRFCK:
                            UpdateACK(true);
                            break;
                        case FrameType.FRACK:
                            UpdateACK(false);
                            break;
                        // A NACK only records the reason. The check count keeps rising, and timer2
                        // shows the reason once it passes 8.
                        case FrameType.FRNCK:
                            UpdateNACK("Limit Exceeded!");
                            break;
                        case FrameType.FRNRG:
                            UpdateNACK("Unregistered!");
                            break;
                    }
                }
                catch{}
            }
        }
        /// <summary>
        /// Runs once per FRLSV frame. The alarm hold counter, the label blinking and the "still
        /// receiving" watchdog all advance on incoming frames, not on time.
        /// </summary>
        private void UpdatePageValues()
        {
            // The AlarmText setter arms the count at 20. Each FRLSV frame lowers it, and the
            // alarm text is cleared on the frame after it reaches 0, so an alarm stays shown for
            // 21 frames after the last non-empty AlarmText.
            if(myOldAlarmText != "")
            {
                if(myAlarmCnt > 0)
                    myAlarmCnt--;
                else
                    myOldAlarmText = "";
            }

            // Colours switch only from navy to orange and back. A red stale title with a new alarm
            // turns navy further down and orange on the next frame.
            if(myOldAlarmText != "")
            {
                if(lbName.BackColor == Color.Navy)
                {
                    lbName.BackColor = Color.Orange;
                    lbName.ForeColor = Color.Black;
                }
            }
            else
            {
                if(lbName.BackColor == Color.Orange)
                {
                    lbName.BackColor = Color.Navy;
                    lbName.ForeColor = Color.White;
                }
            }

            // Alternates between plain and decorated text each frame. A page titled "Main (X)"
            // shows "- Main (X) -" and then "Main (X)".
            if(myBoolPageName)
            {
                if(myOldAlarmText != "")
                    lbName.Text = myOldAlarmText;
                else
                    lbName.Text = myStrPageName;
                myBoolPageName = false;
            }
            else
            {
                if(myOldAlarmText != "")
                    lbName.Text = "! " + myOldAlarmText + " !";
                else
                    lbName.Text = "- " + myStrPageName + " -";
                myBoolPageName = true;
            }
            // Refresh repaints at once, because the UI thread is still busy decoding the rest of
            // the buffer.
            lbName.Refresh();

            // Resets the tick counter that timer1 uses. If no FRLSV frame arrives for about five
            // 500 ms ticks, timer1 turns the navy title red. The next frame here turns it back to
            // navy.
            if(myRegistered)
            {
                myIntPageName = 0;
                if(lbName.BackColor == Color.Red)
                    lbName.BackColor = Color.Navy;

                // Values go to every page, hidden ones included, so a page is current when brought
                // to front.
                for(int iIndex = 0; iIndex < myPages.Count; iIndex++)
                {
                    myPages[iIndex].UpdateValues(myPDAComm.InDoubles, myPDAComm.InStrings);
                }
            }
        }
        /// <summary>
        /// Pushes the decoder's name table from an FRLSV-style name list frame to every page.
        /// </summary>
        private void UpdatePageNames()
        {
            for(int iIndex = 0; iIndex < myPages.Count; iIndex++)
            {
                myPages[iIndex].UpdateNames(myPDAComm.InNames);
            }
        }
        /// <summary>
        /// Pushes one variable, identified by LastName, to all pages. Each page decides whether it
        /// shows that name.
        /// </summary>
        private void UpdateVarValue()
        {
            for(int iIndex = 0; iIndex < myPages.Count; iIndex++)
            {
                myPages[iIndex].UpdateVarValue(myPDAComm.LastName, myPDAComm.LastDouble, myPDAComm.LastString);
            }
        }
        /// <summary>
        /// Text received from the remote shell is drawn black. UpdateSendShell draws local text
        /// red, so the two can be told apart.
        /// </summary>
        private void UpdateRecvShell()
        {
            for(int iIndex = 0; iIndex < myPages.Count; iIndex++)
            {
                myPages[iIndex].UpdateShell(myPDAComm.LastString, Color.Black);
            }
        }
        /// <summary>
        /// Public so that pages can echo what they send into every shell view.
        /// </summary>
        public void UpdateSendShell(string sValue)
        {
            for(int iIndex = 0; iIndex < myPages.Count; iIndex++)
            {
                myPages[iIndex].UpdateShell(sValue, Color.Red);
            }
        }
        /// <summary>
        /// Resets the check count so timer2 does not raise the status dialog, and re-enables page
        /// updates.
        /// </summary>
        private void UpdateACK(bool bIsVelnonor)
        {
            myChkCount			= 0;
            myRegStatus			= "";
            myRegistered		= true;
            myIsVELNONOR			= bIsVelnonor;
        }
        /// <summary>
        /// Changes neither myRegistered nor the check count. It only sets the message timer2 will
        /// show.
        /// </summary>
        private void UpdateNACK(string strStatus)
        {
            myRegStatus			= strStatus;
        }
        /// <summary>
        /// Shows only page iPage and hides every other page, releasing its graphics. An
        /// out-of-range index hides every page and is still stored and saved.
        /// </summary>
        public void PageToFront(int iPage)
        {
            for(int iIndex = 0; iIndex < myPages.Count; iIndex++)
            {
                if(iIndex == iPage)
                {
                    myPages[iIndex].Visible = true;
                    // The chosen page is refreshed with the decoder's latest names and values
                    // before it is brought forward, so it does not show stale data.
                    myPages[iIndex].UpdateNames(myPDAComm.InNames);
                    myPages[iIndex].UpdateValues(myPDAComm.InDoubles, myPDAComm.InStrings);
                    myPages[iIndex].BringToFront();
                    
                    // For example "Main (Disconnected)" after CloseConnection, or "Main (host)"
                    // once connected.
                    lbName.Text = myPages[iIndex].PageName + " (" + myPDAComm.ReadDevice + ")";
                    myStrPageName = lbName.Text;

                    // Graphics are set up only for the visible page. Hidden pages release theirs
                    // above.
                    myPages[iIndex].InitGraphics();
                }
                else
                {
                    myPages[iIndex].Visible = false;
                    myPages[iIndex].ReleaseGraphics();
                }
            }
            myFrontPage = iPage;
            try
            {
                // Persisting the front page is best effort, and a failed save is ignored.
                myXMLDocument.DocumentElement.SetAttribute("FRONTPAGE", "" + myFrontPage);
                myXMLDocument.Save(myXMLPath);
            }catch{}
        }
        
        /// <summary>
        /// Adds the page to three parallel collections: panel controls, myPages and menuPages.
        /// Appending to both lists keeps the menu index equal to the page index.
        /// </summary>
        private void AddPage(ucPage newPage)
        {
            newPage.Dock = DockStyle.Fill;

            this.mainPanel.Controls.Add(newPage);

            myPages.Add(newPage);

            MenuItem newItem = new MenuItem();
            newItem.Text	= newPage.PageName;
            newItem.Click	+= new EventHandler(this.menuPage_Click);
            this.menuPages.MenuItems.Add(newItem);
        }
        /// <summary>
        /// Removes the menu item at the page's old index to keep menu and list aligned. An unknown
        /// page changes nothing.
        /// </summary>
        private void DelPage(ucPage delPage)
        {
            int iPage = myPages.IndexOf(delPage);
            if(iPage > -1)
            {
                this.mainPanel.Controls.Remove(delPage);

                myPages.Remove(delPage);

                this.menuPages.MenuItems.RemoveAt(iPage);
            }
        }

        /// <summary>
        /// Sets ReadDevice before PageToFront so the title shows "Disconnected". Clearing myRunning
        /// lets the reader loop exit. Closing the sockets interrupts a blocked Receive.
        /// </summary>
        private void CloseConnection()
        {
            myPDAComm.ReadDevice = "Disconnected";

            myRunning = false;
            
			try
			{
				if(mySerialPort != null)
					mySerialPort.Close();
			}catch{}

            try
            {
                if(myReadUDP != null)
					myReadUDP.Close();
			}catch{}

            try
            {
                if(myWriteUDP != null)
					myWriteUDP.Close();
			}catch{}

            mySerialPort = null;
            myReadUDP = null;
            myWriteUDP= null;

            PageToFront(myFrontPage);
        }

        /// <summary>
        /// Connects with the stored host and connection type, without dialogs. A thread that fails
        /// to start is ignored.
        /// </summary>
        private void InitAutoConnection()
        {
            myPDAComm.ReadDevice = myRemoteHost;

            if(myConnection == "COM")
                myThread = new Thread(new ThreadStart(this.ThreadCOM));
            else
                myThread = new Thread(new ThreadStart(this.ThreadUDP));

            myRunning = true;

            try
            {
			    myThread.Start();
            }catch{}

            PageToFront(myFrontPage);
        }
        /// <summary>
        /// Always closes any old link first. In the first dialog, Cancel leaves the link closed, No
        /// selects serial, and any other result selects UDP.
        /// </summary>
        private void InitConnection()
        {
            CloseConnection();

            FormChooseWB		formWB		= new FormChooseWB();
            FormChooseHost		formPort	= new FormChooseHost();

			DialogResult DlgRes = formWB.ShowDialog();
			if(DialogResult.Cancel != DlgRes)
			{
				if(DialogResult.No == DlgRes)
				{
				    myThread = new Thread(new ThreadStart(this.ThreadCOM));
					formPort.InitCOM(this);
				}else{
				    myThread = new Thread(new ThreadStart(this.ThreadUDP));
					formPort.InitUDP(this);
				}
                
				// The reader thread starts before the host dialog opens, so the link is live while
				// the user chooses. Any result other than OK closes it again.
				myRunning = true;

                try
                {
				    myThread.Start();
                }catch{}

				if(DialogResult.OK != formPort.ShowDialog())
				{
					CloseConnection();
				}else{

                    PageToFront(myFrontPage);
                }
				
			}
            formWB.Dispose();
            formPort.Dispose();
        }

        /// <summary>
        /// Maps the stored integer to a variable control. The plain and double clock variants share
        /// their base class, and unknown values fall back to ucVarValue. VarIntType keeps the raw
        /// integer, unknown ones included.
        /// </summary>
        public ucVar CreateVar(int newType, XmlNode newXmlNode, ucPage newPage)
        {
            ucVar result;

            switch((VarType)newType)
            {
                case VarType.NORMAL:
                case VarType.CLOCK_UTC:
                case VarType.CLOCK_SEC:
                    result = new ucVarValue(newXmlNode, newPage);
                    break;
                case VarType.DOUBLE:
                case VarType.DBL_CLOCK_UTC:
                case VarType.DBL_CLOCK_SEC:
                    result = new ucVar2Value(newXmlNode, newPage);
                    break;
                // Bar
                case VarType.BAR_H:
                    result = new ucVarBarH(newXmlNode, newPage);
                    break;
                // Remote
                case VarType.SELECT:
                    result = new ucVarSelect(newXmlNode, newPage);
                    break;
                case VarType.UPDOWN:
                    result = new ucVarUpDown(newXmlNode, newPage);
                    break;
                case VarType.ACTION:
                    result = new ucVarAction(newXmlNode, newPage);
                    break;
                case VarType.SET_VALUE:
                    result = new ucVarSet(newXmlNode, newPage);
                    break;
                case VarType.PING:
        			result = new ucVarPing(newXmlNode, newPage);
                    break;
                case VarType.TEXT:
                    result = new ucVarText(newXmlNode, newPage);
                    break;
                case VarType.ALARM:
                    result = new ucVarAlarm(newXmlNode, newPage);
                    break;
                case VarType.DBL_ALARM:
                    result = new ucVar2Alarm(newXmlNode, newPage);
                    break;
                case VarType.SHELL:
                    result = new ucVarShell(newXmlNode, newPage);
                    break;
                default:
                    result = new ucVarValue(newXmlNode, newPage);
                    break;
            }

            result.VarIntType = newType;

            return result;
        }
        /// <summary>
        /// Type 0 is grid, 1 is rows and 2 is columns, and any other value becomes a grid. PageType
        /// keeps the raw number, so an unknown type survives a save.
        /// </summary>
        public ucPage CreatePage(int newType, XmlNode newXmlNode)
        {
            ucPage result;

            switch(newType)
            {
                case 0:
                    result = new ucPageGrid(newXmlNode, this);
                    break;
                case 1:
                    result = new ucPageRows(newXmlNode, this);
                    break;
                case 2:
                    result = new ucPageColumns(newXmlNode, this);
                    break;
                default:
                    result = new ucPageGrid(newXmlNode, this);
                    break;
            }

            result.PageType = newType;

            return result;
        }
        /// <summary>
        /// Swaps both the control and its XML element. The new page goes to the end of the list,
        /// menu and document, so its index changes. Nothing is saved here.
        /// </summary>
        public void UpdatePage(ucPage oldPage, ucPage newPage)
        {
            int iPage = myPages.IndexOf(oldPage);
            if(iPage > -1)
            {
                DelPage(oldPage);

                myXMLDocument.DocumentElement.RemoveChild(oldPage.PageXml);

                AddPage(newPage);

                myXMLDocument.DocumentElement.AppendChild(newPage.PageXml);
            }
        }

        /// <summary>
        /// Returns the first page whose name matches, or -1. Setting the index to Count ends the
        /// loop early.
        /// </summary>
        public int IndexOfPage(string newName)
        {
            int iResult = -1;

            for(int iIndex = 0; iIndex < myPages.Count; iIndex++)
            {
                if(myPages[iIndex].PageName == newName)
                {
                    iResult = iIndex;
                    iIndex = myPages.Count;
                }
            }

            return iResult;
        }

        /// <summary>
        /// Returns "" for any index outside the list instead of throwing.
        /// </summary>
        public string NameOfPage(int index)
        {
            string strResult = "";

            if((index > -1) && (index < myPages.Count))
            {
                strResult = myPages[index].PageName;
            }

            return strResult;
        }

        public int PagesCount()
        {
            return myPages.Count;
        }

        /// <summary>
        /// Writes to every transport that is open. A UDP failure closes and nulls the write socket,
        /// and DecodeData recreates it on the next frame. Serial write errors are ignored.
        /// </summary>
        public void Send(byte[] newFrame)
        {
            if(myWriteUDP != null)
            {
                try
                {
        		    myWriteUDP.Send(newFrame, newFrame.Length);
                }
                catch
                {
                    try
                    {
                        if(myWriteUDP != null)
						    myWriteUDP.Close();
                    }catch{}
                    myWriteUDP = null;
                }
            }

            if(mySerialPort != null)
            {
                if(mySerialPort.IsOpen)
                {
                    try
                    {
                        mySerialPort.Write(newFrame, 0, newFrame.Length);
                    }
                    catch{}
                }
            }
        }

        /// <summary>
        /// Closing both sockets makes a running UDP reader recreate its socket on the new port on
        /// its next loop. Close on a null client throws and is caught.
        /// </summary>
        public int UDPPort
        {
            get{ return myUDPPort; }
            set
            {
                try
                {
                    this.myReadUDP.Close();
                }catch{}
                try
                {
                    this.myWriteUDP.Close();
                }catch{}

                this.myReadUDP = null;
                this.myWriteUDP= null;

                myUDPPort = value;
                try
                {
                    myXMLDocument.DocumentElement.SetAttribute("UDPPORT", "" + myUDPPort);
                    myXMLDocument.Save(myXMLPath);
                }catch{}
            }
        }
        /// <summary>
        /// A running ThreadCOM reopens the port under the new number on its next loop.
        /// </summary>
        public int COMPort
        {
            get{ return myCOMPort; }
            set
            {
                try
                {
                    mySerialPort.Close();
                }catch{}
                mySerialPort = null;
                myCOMPort = value;
                try
                {
                    myXMLDocument.DocumentElement.SetAttribute("COMPORT", "" + myCOMPort);
                    myXMLDocument.Save(myXMLPath);
                }catch{}
            }
        }

        public PDACommunication PDAComm
        {
            get{ return myPDAComm; }
        }

        public string LocalHost
        {
            get{ return myLocalHost; }
        }
        /// <summary>
        /// Also updates ReadDevice, so the new host appears in the page title.
        /// </summary>
        public string RemoteHost
        {
            get{ return myRemoteHost; }
            set
            {
                myRemoteHost = value;
                myPDAComm.ReadDevice = value;
                try
                {
                    myXMLDocument.DocumentElement.SetAttribute("REMOTEHOST", myRemoteHost);
                    myXMLDocument.Save(myXMLPath);
                }catch{}
            }
        }

        /// <summary>
        /// Write-only. The value is read only by InitAutoConnection on the next automatic start.
        /// </summary>
        public string Connection
        {
            set
            {
                myConnection = value;
                try
                {
                    myXMLDocument.DocumentElement.SetAttribute("CONNECTION", myConnection);
                    myXMLDocument.Save(myXMLPath);
                }catch{}
            }
        }
        /// <summary>
        /// Stored as "1" or "0". FormMain_Load treats only "1" as true.
        /// </summary>
        public bool AutoConnect
        {
            get{ return myAutoConnect; }
            set
            {
                myAutoConnect = value;
                try
                {
                    if(myAutoConnect)
                        myXMLDocument.DocumentElement.SetAttribute("AUTOCONNECT", "1");
                    else
                        myXMLDocument.DocumentElement.SetAttribute("AUTOCONNECT", "0");

                    myXMLDocument.Save(myXMLPath);
                }catch{}
            }
        }

        public bool Locked
        {
            get{ return myLocked; }
        }
        public bool IsVELNONOR
        {
            get{ return myIsVELNONOR; }
        }

        public NumberFormatInfo Format
        {
            get{ return myFormat; }
        }
        public string XMLPath
        {
            get{ return myXMLPath; }
        }

        /// <summary>
        /// Setting "" leaves an alarm already shown in place until its hold count runs out.
        /// </summary>
        public string AlarmText
        {
            get{ return myAlarmText; }
            set
            {
                myAlarmText = value;
                if(myAlarmText != "")
                {
                    myOldAlarmText = myAlarmText;
                    myAlarmCnt = 20;
                }
            }
        }

        /// <summary>
        /// Order matters: settings, then pages, then the connection, then orientation and lock. Any
        /// exception in the outer block shows its message and closes the form.
        /// </summary>
        private void FormMain_Load(object sender, System.EventArgs e)
        {
            HScroll.Visible = false;
            VScroll.Visible = false;

            this.timer1.Enabled = true;
            this.timer2.Enabled = true;

            // The menu stays detached here. FormMain_Resize attaches it on a later resize unless
            // the form is locked.
            this.Menu = null;

            try
            {
                XmlElement recvConfig	= myXMLDocument.DocumentElement;

                int iPage = 0;
                string recvCOMPort	= recvConfig.GetAttribute("COMPORT");
                string recvCOMBaud	= recvConfig.GetAttribute("COMBAUD");
                string recvUDPPort	= recvConfig.GetAttribute("UDPPORT");
                string recvFrontPage= recvConfig.GetAttribute("FRONTPAGE");
                string recvAutoConn	= recvConfig.GetAttribute("AUTOCONNECT");
                myRemoteHost		= recvConfig.GetAttribute("REMOTEHOST");
                myConnection		= recvConfig.GetAttribute("CONNECTION");
                myAutoConnect		= (recvAutoConn == "1")?true:false;

                // An empty attribute keeps the constructor default. Non-numeric text throws and
                // closes the form.
                if(recvCOMPort	!= "") myCOMPort	= Convert.ToInt32(recvCOMPort);
                if(recvCOMBaud	!= "") myCOMBaud	= Convert.ToInt32(recvCOMBaud);
                if(recvUDPPort	!= "") myUDPPort	= Convert.ToInt32(recvUDPPort);
                if(recvFrontPage!= "") myFrontPage	= Convert.ToInt32(recvFrontPage);

                // Paginas
                for(iPage = 0; iPage < recvConfig.ChildNodes.Count; iPage++)
                {
                    int iPageType		= Convert.ToInt32(((XmlElement)recvConfig.ChildNodes[iPage]).GetAttribute("TYPE"));
                
                    ucPage addPage		= CreatePage(iPageType, recvConfig.ChildNodes[iPage]);
                    // Pages start hidden. PageToFront, called when connecting, shows the front
                    // page.
                    addPage.Visible		= false;

                    AddPage(addPage);
                }

                if(myAutoConnect)
                    InitAutoConnection();
                else
                    InitConnection();

                // Orientation
                try
                {
                    // The window is set to Normal around the native call and maximised again.
                    // Orientation errors are ignored.
                    string recvOrienta	= recvConfig.GetAttribute("ORIENTATION");
                    if(recvOrienta != "")
                    {
                        this.WindowState = FormWindowState.Normal;
				        NetInfo_SetDisplayOrientation(Convert.ToUInt32(recvOrienta));
                        this.WindowState = FormWindowState.Maximized;
                    }
                }catch{}

                // Locked
                string recvLocked	= recvConfig.GetAttribute("LOCKED");
                // "V" means a vertical bar on the left and "H" a horizontal bar at the bottom.
                // Each starts at Maximum, and dragging it to 0 unlocks.
                if(recvLocked == "V")
                {
                    myLocked = true;
                    this.Menu = null;
                    VScroll.Visible = true;
                    VScroll.Value = VScroll.Maximum;
                }
                else if(recvLocked == "H")
                {
                    myLocked = true;
                    this.Menu = null;
                    HScroll.Visible = true;
                    HScroll.Value = HScroll.Maximum;
                }
            }
            catch(Exception xErr)
            {
                MessageBox.Show(xErr.Message);
                this.Close();
            }
        }

        /// <summary>
        /// Stops both timers before closing the link, so no check frame is sent to a closing
        /// socket.
        /// </summary>
        private void FormMain_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            this.timer1.Enabled = false;
            this.timer2.Enabled = false;

            this.CloseConnection();
        }

        /// <summary>
        /// Up or Right moves to the next page and wraps. With three pages and the last one visible,
        /// the loop finds nothing and ends at 2, so page 0 is shown. A found page sets the index
        /// past the wrap test.
        /// </summary>
        private void FormMain_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            myBtAction = true;
            if(!myLocked)
            {
                if(myPages.Count > 0)
                {
                    int iIndex;
                    if((e.KeyCode == Keys.Up) || (e.KeyCode == Keys.Right))
                    {
                        for(iIndex = 0; iIndex < myPages.Count-1; iIndex++)
                        {
                            if(myPages[iIndex].Visible)
                            {
                                PageToFront(iIndex+1);
                                iIndex = myPages.Count;
                            }
                        }
                        if(iIndex == (myPages.Count-1))
                            PageToFront(0);

                    }
                    else if((e.KeyCode == Keys.Down) || (e.KeyCode == Keys.Left))
                    {
                        // Down or Left mirrors this. With page 0 visible, the loop ends at 0 and
                        // the last page is shown. A match sets the index to 0, and the loop
                        // decrement takes it to -1, which skips the wrap.
                        for(iIndex = myPages.Count-1; iIndex > 0; iIndex--)
                        {
                            if(myPages[iIndex].Visible)
                            {
                                PageToFront(iIndex-1);
                                iIndex = 0;
                            }
                        }
                        if(iIndex == 0)
                            PageToFront(myPages.Count-1);
                    }
                }
            }
            // Return is tracked even when locked, because a long press is the way to unlock.
            if(e.KeyCode == Keys.Return)
            {
                myBtPressed = true;
            }
        }
        private void FormMain_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if(e.KeyCode == Keys.Return)
            {
                myBtPressed = false;
            }
        }

        /// <summary>
        /// Reattaches the menu after a resize unless the form is locked.
        /// </summary>
        private void FormMain_Resize(object sender, System.EventArgs e)
        {
            if(!myLocked)
            {
                if(this.Menu == null)
                    this.Menu = this.mainMenu;
            }
        }

        private void menuConn_Click(object sender, System.EventArgs e)
        {
            InitConnection();
        }

        private void menuExit_Click(object sender, System.EventArgs e)
        {
            DialogResult Resp =
            MessageBox.Show(	"Are you Sure?",
            "Exit Program",
            MessageBoxButtons.YesNo,
            MessageBoxIcon.Question,
            MessageBoxDefaultButton.Button1);

            if(Resp == DialogResult.Yes)
            {
                this.Close();
            }
		
        }

        /// <summary>
        /// A wide window gets the vertical bar and a tall one the horizontal bar. timer1 also calls
        /// this with null arguments after a long Return press.
        /// </summary>
        private void menuLock_Click(object sender, System.EventArgs e)
        {
            myLocked = true;
            this.Menu = null;
            if(this.Width > this.Height)
            {
                VScroll.Visible = true;
                VScroll.Value = VScroll.Maximum;
                myXMLDocument.DocumentElement.SetAttribute("LOCKED", "V");
            }
            else
            {
                HScroll.Visible = true;
                HScroll.Value = HScroll.Maximum;
                myXMLDocument.DocumentElement.SetAttribute("LOCKED", "H");
            }

            myXMLDocument.Save(myXMLPath);
        }

        private void menuNewPage_Click(object sender, System.EventArgs e)
        {
            // The element is added to the document before the dialog. Cancelling removes it again
            // without saving.
            XmlElement	newElement	= myXMLDocument.CreateElement("Page");
            myXMLDocument.DocumentElement.AppendChild(newElement);
            newElement.SetAttribute("TYPE", "0");
            newElement.SetAttribute("NAME", "Page");

            ucPage newPage = new ucPageGrid(newElement, this);
            AddPage(newPage);

            FormConfigPage	formConf	= new FormConfigPage(newPage);
            DialogResult DlgRes			= formConf.ShowDialog();
            if(DlgRes == DialogResult.OK)
            {
                PageToFront(myPages.Count-1);
                myXMLDocument.Save(myXMLPath);
            }else{
                DelPage(newPage);

                myXMLDocument.DocumentElement.RemoveChild(newPage.PageXml);
            }
        }

		/// <summary>
		/// Configures only the first visible page. OK shows the last page, which is where
		/// UpdatePage appends a replacement. Abort deletes the page and saves.
		/// </summary>
		private void menuConfigPages_Click(object sender, System.EventArgs e)
        {
            for(int iIndex = 0; iIndex < myPages.Count; iIndex++)
            {
                if(myPages[iIndex].Visible)
                {
                    FormConfigPage formConf	= new FormConfigPage(myPages[iIndex]);

                    DialogResult DlgRes = formConf.ShowDialog();
					if(DlgRes == DialogResult.OK)
					{
					    PageToFront(myPages.Count-1);
						myXMLDocument.Save(myXMLPath);
					}

					if(DlgRes == DialogResult.Abort)
					{
                        ucPage delPage = myPages[iIndex];

                        DelPage(delPage);

                        myXMLDocument.DocumentElement.RemoveChild(delPage.PageXml);
                        myXMLDocument.Save(myXMLPath);
                    }
                    iIndex = myPages.Count;
                }
            }
        }

        /// <summary>
        /// The item's position in its parent menu equals the page's index in myPages.
        /// </summary>
        private void menuPage_Click(object sender, System.EventArgs e)
        {
            MenuItem selItem	= (MenuItem)sender;
            Menu parMenu		= selItem.Parent;
            int iPage			= parMenu.MenuItems.IndexOf(selItem);

            PageToFront(iPage);
        }

        private void menuOff_Click(object sender, System.EventArgs e)
        {
            try
            {
                NetInfo_SetBacklightPower(0);
            }
            catch{}
        }
        private void menuOn_Click(object sender, System.EventArgs e)
        {
            try
            {
                NetInfo_SetBacklightPower(1);
            }
            catch{}
        }

        /// <summary>
        /// The orientation items act as radio buttons. Each one checks itself, applies its value
        /// and saves it as ORIENTATION. This one passes 0.
        /// </summary>
        private void menuItem3_Click(object sender, System.EventArgs e)
        {
            try
            {
                this.menuItem3.Checked = true;
                this.menuItem4.Checked = false;
                this.menuItem5.Checked = false;
                this.menuItem6.Checked = false;

                this.WindowState = FormWindowState.Normal;
				NetInfo_SetDisplayOrientation(0);
                this.WindowState = FormWindowState.Maximized;

                myXMLDocument.DocumentElement.SetAttribute("ORIENTATION", "0");
                myXMLDocument.Save(myXMLPath);
            }
            catch{}
        }
        private void menuItem4_Click(object sender, System.EventArgs e)
        {
            try
            {
                this.menuItem3.Checked = false;
                this.menuItem4.Checked = true;
                this.menuItem5.Checked = false;
                this.menuItem6.Checked = false;

                this.WindowState = FormWindowState.Normal;
				NetInfo_SetDisplayOrientation(1);
                this.WindowState = FormWindowState.Maximized;

                myXMLDocument.DocumentElement.SetAttribute("ORIENTATION", "1");
                myXMLDocument.Save(myXMLPath);
            }
            catch{}
        }
        private void menuItem5_Click(object sender, System.EventArgs e)
        {
            try
            {
                this.menuItem3.Checked = false;
                this.menuItem4.Checked = false;
                this.menuItem5.Checked = true;
                this.menuItem6.Checked = false;

                this.WindowState = FormWindowState.Normal;
				NetInfo_SetDisplayOrientation(2);
                this.WindowState = FormWindowState.Maximized;

                myXMLDocument.DocumentElement.SetAttribute("ORIENTATION", "2");
                myXMLDocument.Save(myXMLPath);
            }
            catch{}
        }
        /// <summary>
        /// The 270º item passes 4 to the native call and stores "4".
        /// </summary>
        private void menuItem6_Click(object sender, System.EventArgs e)
        {
            try
            {
                this.menuItem3.Checked = false;
                this.menuItem4.Checked = false;
                this.menuItem5.Checked = false;
                this.menuItem6.Checked = true;

                this.WindowState = FormWindowState.Normal;
				NetInfo_SetDisplayOrientation(4);
                this.WindowState = FormWindowState.Maximized;

                myXMLDocument.DocumentElement.SetAttribute("ORIENTATION", "4");
                myXMLDocument.Save(myXMLPath);
            }
            catch{}
        }

        /// <summary>
        /// Any bar movement restarts the snap-back count. Reaching 0 unlocks and saves LOCKED as
        /// "0".
        /// </summary>
        private void HScroll_ValueChanged(object sender, System.EventArgs e)
        {
            myCountScroll = 0;

            if(HScroll.Value == 0)
            {
                myLocked = false;
                HScroll.Visible = false;
                this.Menu = mainMenu;

                myXMLDocument.DocumentElement.SetAttribute("LOCKED", "0");
                myXMLDocument.Save(myXMLPath);
            }
        }

        private void VScroll_ValueChanged(object sender, System.EventArgs e)
        {
            myCountScroll = 0;

            if(VScroll.Value == 0)
            {
                myLocked = false;
                VScroll.Visible = false;
                this.Menu = mainMenu;

                myXMLDocument.DocumentElement.SetAttribute("LOCKED", "0");
                myXMLDocument.Save(myXMLPath);
            }
        }

        /// <summary>
        /// Locked: after 6 quiet ticks (about 3 s) a partly dragged bar snaps back to Maximum. In
        /// both states, holding Return for 7 ticks (about 3.5 s) toggles the lock.
        /// </summary>
        private void timer1_Tick(object sender, System.EventArgs e)
        {
            if(myLocked)
            {
                if(myCountScroll < 6)
                {
                    myCountScroll++;
                }
                else
                {
                    VScroll.Value = VScroll.Maximum;
                    HScroll.Value = HScroll.Maximum;
                }

                if(myBtPressed)
                {
                    myCountButton++;
                    if(myCountButton > 6)
                    {
                        myCountButton = 0;
                        myLocked = false;
                        HScroll.Visible = false;
                        VScroll.Visible = false;
                        this.Menu = mainMenu;

                        myXMLDocument.DocumentElement.SetAttribute("LOCKED", "0");
                        myXMLDocument.Save(myXMLPath);
                    }
                }else{
                    myCountButton = 0;
                }
            }else
            {
                if(myBtPressed)
                {
                    myCountButton++;
                    if(myCountButton > 6)
                    {
                        myCountButton	= 0;
                        
                        menuLock_Click(null, null);
                    }
                }else{
                    myCountButton = 0;
                }
            }

            // Counts ticks since the last FRLSV frame, which resets it. Past 4 ticks a navy title
            // turns red. An orange alarm title is left as is.
            if(myIntPageName < 4)
            {
                myIntPageName++;
            }else{
                if(lbName.BackColor == Color.Navy)
                {
                    lbName.BackColor = Color.Red;
                }
            }
        }

        /// <summary>
        /// Every 5 s it sends a check frame. The 9th unanswered send (about 45 s) shows the status
        /// dialog, stops page updates and restarts the count.
        /// </summary>
        private void timer2_Tick(object sender, System.EventArgs e)
        {		
            myChkCount++;
            Send(myChkSend);

            if(myChkCount > 8)
            {
                if(myRegStatus == "")
                    myRegStatus = "No response!";

                myChkCount = 0;
                myRegistered = false;

                FormRegStatus formStatus = new FormRegStatus(myRegStatus);
                formStatus.ShowDialog();
                formStatus.Dispose();
            }
        }

        /// <summary>
        /// Creates the listening socket lazily on myUDPPort, then blocks in Receive. Invoke waits
        /// until the UI thread has decoded the datagram. Other errors retry after 1 s.
        /// </summary>
        private void ThreadUDP()
        {
            while(true == myRunning)
            {
                try
                {
                    if(myReadUDP != null)
                    {
			            byte[] recvData	= myReadUDP.Receive(ref myIPend);
                        
                        this.Invoke(m_DelegateDecodeData, new object[]{recvData});

                        if(recvData.Length == 0)
                            Thread.Sleep(100);
                    }else{
				        myReadUDP = new UdpClient(myUDPPort);
                    }
                }
                catch(Exception xErr)
                {
                    if(xErr is SocketException)
                    {
                        // These codes are expected when CloseConnection or the UDPPort setter closes
                        // the socket during Receive, so no message is shown for them: Windows
                        // reports Interrupted (10004), Mono TimedOut (10060).
                        SocketError sockError = ((SocketException)xErr).SocketErrorCode;
                        if((sockError != SocketError.Interrupted) && (sockError != SocketError.TimedOut))
                            MessageBox.Show(xErr.Message, "UDP");
                    }
                    Thread.Sleep(1000);
                }
            }

			try
			{
				if(myReadUDP != null)
					myReadUDP.Close();
			}catch{}
			
            myReadUDP = null;
        }
        /// <summary>
        /// Polls the port rather than blocking. It opens "COM" + number (for example COM9) at the
        /// stored baud with 8 data bits, no parity and one stop bit, then reads all available bytes
        /// or sleeps 100 ms.
        /// </summary>
        private void ThreadCOM()
        {
            while(true == myRunning)
            {
                try
                {
                    if(mySerialPort != null)
                    {
                        if(mySerialPort.IsOpen)
                        {
			                if(mySerialPort.BytesToRead>0)
			                {
				                byte[] recvData	= new byte[mySerialPort.BytesToRead];
				                mySerialPort.Read(recvData, 0, recvData.Length);
				                this.Invoke(m_DelegateDecodeData, new object[]{recvData});
			                }else{
				                Thread.Sleep(100);
			                }
                        }else{
                            mySerialPort.Open();
                        }
                    }else{
                        mySerialPort = new SerialPort("COM" + myCOMPort, myCOMBaud, Parity.None, 8, StopBits.One);
                        mySerialPort.Open();
                    }
                }
                catch
                {
                    // Failures to open or read are retried every 100 ms without a message.
                    Thread.Sleep(100);
                }
            }

			try
			{
				if(mySerialPort != null)
					mySerialPort.Close();
			}catch{}
            mySerialPort = null;
        }

		/// <summary>
		/// Disposes the designer components container along with the form.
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

        /// <summary>
        /// Builds the designer layout: the three-level menu, the lock scroll bars docked left and
        /// bottom, the navy title label, and the 500 ms and 5 s timers. KeyPreview lets the form
        /// see keys before child controls do.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMain));
            this.mainMenu = new System.Windows.Forms.MainMenu();
            this.menuPages = new System.Windows.Forms.MenuItem();
            this.menuConfig = new System.Windows.Forms.MenuItem();
            this.menuNewPage = new System.Windows.Forms.MenuItem();
            this.menuItem8 = new System.Windows.Forms.MenuItem();
            this.menuConfigPages = new System.Windows.Forms.MenuItem();
            this.menuWindow = new System.Windows.Forms.MenuItem();
            this.menuLock = new System.Windows.Forms.MenuItem();
            this.menuItem1 = new System.Windows.Forms.MenuItem();
            this.menuItem3 = new System.Windows.Forms.MenuItem();
            this.menuItem4 = new System.Windows.Forms.MenuItem();
            this.menuItem5 = new System.Windows.Forms.MenuItem();
            this.menuItem6 = new System.Windows.Forms.MenuItem();
            this.menuItem7 = new System.Windows.Forms.MenuItem();
            this.menuOn = new System.Windows.Forms.MenuItem();
            this.menuOff = new System.Windows.Forms.MenuItem();
            this.menuItem2 = new System.Windows.Forms.MenuItem();
            this.menuConn = new System.Windows.Forms.MenuItem();
            this.menuExit = new System.Windows.Forms.MenuItem();
            this.HScroll = new System.Windows.Forms.HScrollBar();
            this.VScroll = new System.Windows.Forms.VScrollBar();
            this.mainPanel = new System.Windows.Forms.Panel();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.timer1 = new System.Windows.Forms.Timer();
            this.lbName = new System.Windows.Forms.Label();
            this.timer2 = new System.Windows.Forms.Timer();
            this.mainPanel.SuspendLayout();
            this.SuspendLayout();
            this.mainMenu.MenuItems.Add(this.menuPages);
            this.mainMenu.MenuItems.Add(this.menuConfig);
            this.mainMenu.MenuItems.Add(this.menuWindow);
            this.menuPages.Text = "[ &Pages ]";
            this.menuConfig.MenuItems.Add(this.menuNewPage);
            this.menuConfig.MenuItems.Add(this.menuItem8);
            this.menuConfig.MenuItems.Add(this.menuConfigPages);
            this.menuConfig.Text = "[ &Config ]";
            this.menuNewPage.Text = "&New Page";
            this.menuNewPage.Click += new System.EventHandler(this.menuNewPage_Click);
            this.menuItem8.Text = "-";
            this.menuConfigPages.Text = "Config &Page";
            this.menuConfigPages.Click += new System.EventHandler(this.menuConfigPages_Click);
            this.menuWindow.MenuItems.Add(this.menuLock);
            this.menuWindow.MenuItems.Add(this.menuItem1);
            this.menuWindow.MenuItems.Add(this.menuItem7);
            this.menuWindow.MenuItems.Add(this.menuItem2);
            this.menuWindow.MenuItems.Add(this.menuConn);
            this.menuWindow.MenuItems.Add(this.menuExit);
            this.menuWindow.Text = "[ &Window ]";
            this.menuLock.Text = "&Lock";
            this.menuLock.Click += new System.EventHandler(this.menuLock_Click);
            this.menuItem1.MenuItems.Add(this.menuItem3);
            this.menuItem1.MenuItems.Add(this.menuItem4);
            this.menuItem1.MenuItems.Add(this.menuItem5);
            this.menuItem1.MenuItems.Add(this.menuItem6);
            this.menuItem1.Text = "&Orientation";
            this.menuItem3.Text = "0º";
            this.menuItem3.Click += new System.EventHandler(this.menuItem3_Click);
            this.menuItem4.Text = "90º";
            this.menuItem4.Click += new System.EventHandler(this.menuItem4_Click);
            this.menuItem5.Text = "180º";
            this.menuItem5.Click += new System.EventHandler(this.menuItem5_Click);
            this.menuItem6.Text = "270º";
            this.menuItem6.Click += new System.EventHandler(this.menuItem6_Click);
            this.menuItem7.MenuItems.Add(this.menuOn);
            this.menuItem7.MenuItems.Add(this.menuOff);
            this.menuItem7.Text = "&Backlight";
            this.menuOn.Text = "ON";
            this.menuOn.Click += new System.EventHandler(this.menuOn_Click);
            this.menuOff.Text = "OFF";
            this.menuOff.Click += new System.EventHandler(this.menuOff_Click);
            this.menuItem2.Text = "-";
            this.menuConn.Text = "&Connection";
            this.menuConn.Click += new System.EventHandler(this.menuConn_Click);
            this.menuExit.Text = "&Exit";
            this.menuExit.Click += new System.EventHandler(this.menuExit_Click);
            this.HScroll.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.HScroll.LargeChange = 5;
            this.HScroll.Location = new System.Drawing.Point(0, 290);
            this.HScroll.Name = "HScroll";
            this.HScroll.Size = new System.Drawing.Size(240, 30);
            this.HScroll.TabIndex = 0;
            this.HScroll.ValueChanged += new System.EventHandler(this.HScroll_ValueChanged);
            this.VScroll.Dock = System.Windows.Forms.DockStyle.Left;
            this.VScroll.LargeChange = 5;
            this.VScroll.Location = new System.Drawing.Point(0, 0);
            this.VScroll.Name = "VScroll";
            this.VScroll.Size = new System.Drawing.Size(30, 290);
            this.VScroll.TabIndex = 2;
            this.VScroll.ValueChanged += new System.EventHandler(this.VScroll_ValueChanged);
            this.mainPanel.Controls.Add(this.pictureBox1);
            this.mainPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainPanel.Location = new System.Drawing.Point(30, 15);
            this.mainPanel.Name = "mainPanel";
            this.mainPanel.Size = new System.Drawing.Size(210, 275);
            this.pictureBox1.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(0, 13);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(210, 249);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.timer1.Interval = 500;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            this.lbName.BackColor = System.Drawing.Color.Navy;
            this.lbName.Dock = System.Windows.Forms.DockStyle.Top;
            this.lbName.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.lbName.ForeColor = System.Drawing.Color.White;
            this.lbName.Location = new System.Drawing.Point(30, 0);
            this.lbName.Name = "lbName";
            this.lbName.Size = new System.Drawing.Size(210, 15);
            this.lbName.Text = "Name";
            this.lbName.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.timer2.Interval = 5000;
            this.timer2.Tick += new System.EventHandler(this.timer2_Tick);
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.AutoValidate = System.Windows.Forms.AutoValidate.EnablePreventFocusChange;
            this.ClientSize = new System.Drawing.Size(240, 320);
            this.ControlBox = false;
            this.Controls.Add(this.mainPanel);
            this.Controls.Add(this.lbName);
            this.Controls.Add(this.VScroll);
            this.Controls.Add(this.HScroll);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.Location = new System.Drawing.Point(0, 0);
            this.MinimizeBox = false;
            this.Name = "FormMain";
            this.Text = "VelnoNor Advanced Systems";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.FormMain_Load);
            this.Closing += new System.ComponentModel.CancelEventHandler(this.FormMain_Closing);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.FormMain_KeyUp);
            this.Resize += new System.EventHandler(this.FormMain_Resize);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormMain_KeyDown);
            this.mainPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }

    /// <summary>
    /// The reader threads Invoke DecodeData through this, so decoding runs on the UI thread.
    /// </summary>
    public delegate void DelegateDecodeData(byte[] recvData);
}
