/*
 * Drives the main window end to end with Display and Ui. Each test starts a window on its own port
 * and folder, feeds sender frames or invokes private handlers, and then checks the tile text, the
 * title label's text and colour, and the saved settings file. Modal dialogs are answered by timers
 * armed before the call that opens them. Timer handlers are called directly rather than waited
 * for, so counts such as five, seven or nine ticks stand for elapsed time.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Net;
using System.Threading;
using System.Windows.Forms;
using PDALib;
using Xunit;

namespace BrineNex.Tests
{
    /// <summary>The main window: start, link, live values, registration, pages, lock, device, exit.</summary>
    public class DisplayTests
    {
        static string Title(Display d)
        {
            // The title label shows the page name followed by the host or link state in
            // parentheses.
            return Ui.Get<Label>(d.FM, "lbName").Text;
        }

        [Fact]
        public void StartWithoutSettingsWritesTheDefaultPageAndAsksForTheLink()
        {
            bool asked = false;
            // Armed before the Display is built, because with no settings file the link dialog
            // opens while the form starts.
            Ui.Answer<FormChooseWB>(f => { asked = true; f.DialogResult = DialogResult.Cancel; });
            using (Display d = new Display(null))
            {
                Assert.True(asked);
                Assert.Contains("<Page TYPE=\"0\" NAME=\"Default\">", d.Settings);
                Assert.Contains("<Var0 TYPE=\"0\" DECIMAL=\"0\" SIZE=\"1\"", d.Settings);
                Assert.IsType<ucPageGrid>(d.Pages[0]);
                // A tile that has had no value yet shows "-".
                Assert.Equal("-", d.Tile(0, 0, 0).VarValueString);
                Assert.Equal("Default (Disconnected)", Title(d));
            }
        }

        [Fact]
        public void ConnectionPicksAHeardHostAndSavesIt()
        {
            // Answers the link dialog if it opens at startup.
            Ui.Answer<FormChooseWB>(f => f.DialogResult = DialogResult.Cancel);
            using (Display d = new Display("<BrineNex UDPPORT=\"50005\"><Page TYPE=\"0\" NAME=\"Default\" /></BrineNex>"))
            {
                bool stop = false;
                // This thread resends the names frame every 100 ms from ENGINE, so the host
                // chooser has a host to list while it is open.
                Thread engine = new Thread(() =>
                {
                    while (!stop)
                    {
                        d.Send(d.Comm.CodeOutNames(Display.Host, Display.Names));
                        Thread.Sleep(100);
                    }
                });
                engine.Start();
                try
                {
                    // Bluetooth: the same dialog asks for the COM number, and CANCEL closes the link.
                    Ui.Answer<FormChooseWB>(f => f.DialogResult = DialogResult.No);
                    Ui.Answer<FormChooseHost>(f =>
                    {
                        Assert.Equal("COM:", Ui.Get<Label>(f, "lbPort").Text);
                        Ui.Get<TextBox>(f, "txtPort").Text = "3";
                        Ui.Click(f, "btApply_Click");
                        // Applying the COM number saves it; CANCEL then leaves the read device as
                        // "Disconnected", as asserted below.
                        Ui.Click(f, "menuCANCEL_Click");
                    });
                    // This one handler opens both dialogs in turn: the answer No to the first
                    // leads to the COM prompt.
                    Ui.Click(d.FM, "menuConn_Click");
                    Assert.Contains("COMPORT=\"3\"", d.Settings);
                    Assert.Equal("Disconnected", d.FM.PDAComm.ReadDevice);

                    // WiFi: the Engine's host is heard, picked and saved with AutoConnect.
                    Ui.Answer<FormChooseWB>(f => f.DialogResult = DialogResult.Yes);
                    Ui.Answer<FormChooseHost>(f =>
                    {
                        ListView hosts = Ui.Get<ListView>(f, "lvHost");
                        // Pumping inside the dialog's handler keeps messages flowing while the
                        // host list fills from the frames the thread sends.
                        Assert.True(Ui.Pump(() => hosts.Items.Count > 0));
                        hosts.Items[0].Selected = true;
                        Ui.Get<CheckBox>(f, "chkAuto").Checked = true;
                        Ui.Click(f, "menuOK_Click");
                    });
                    Ui.Click(d.FM, "menuConn_Click");
                }
                finally
                {
                    // Stopped in finally so the thread ends even if an assertion throws; Join
                    // waits for its last send.
                    stop = true;
                    engine.Join();
                }
                Assert.Contains("AUTOCONNECT=\"1\" REMOTEHOST=\"ENGINE\" CONNECTION=\"UDP\"", d.Settings);
                Assert.Equal("Default (ENGINE)", Title(d));
            }
        }

        [Fact]
        public void LiveValuesReachEveryTileAndTheDisplayChecksItsRegistration()
        {
            // "Pages" loads Pages.xml from the test output folder as the settings file.
            using (Display d = new Display("Pages"))
            {
                d.Feed();
                d.Feed();
                Assert.Equal("21.5", d.Tile(0, 0, 0).VarValueString);
                // The raw value 123456 is shown as 12:34:56. The next tile shows 3725 as 01:02:05,
                // since 3725 seconds is 1 hour, 2 minutes and 5 seconds.
                Assert.Equal("12:34:56", d.Tile(0, 0, 1).VarValueString);
                Assert.Equal("01:02:05", d.Tile(0, 1, 0).VarValueString);
                Assert.Equal("1.25", d.Tile(0, 1, 1).VarValueString);
                Assert.Equal("63", d.Tile(1, 0, 0).VarValueString);
                Assert.Equal("Manual", d.Tile(1, 0, 1).VarValueString);
                // The alarm tile turns the title orange and shows the alarm in it.
                Assert.Equal(Color.Orange, Ui.Get<Label>(d.FM, "lbName").BackColor);
                Assert.Contains("HighTemp", Title(d));

                // A reply updates the tiles of that name at once; another host is not read.
                d.Send(d.Comm.CodeFrame(FrameType.FRRVA, Display.Host, "Temperature", "30.5"));
                Ui.Pump(() => d.Tile(0, 0, 0).VarValueString == "30.5");
                Assert.Equal("30.5", d.Tile(0, 0, 0).VarValueString);
                List<string> other = new List<string>(Display.Values);
                other[0] = "99";
                // The same frames from host OTHER are not read, so the tile keeps 30.5 rather than
                // 99.
                d.Feed(other, "OTHER");
                Assert.Equal("30.5", d.Tile(0, 0, 0).VarValueString);

                // Every 5 s the display sends FRCHK to the sender, at port + 1.
                d.Received();
                Ui.Click(d.FM, "timer2_Tick");
                // The check frame carries this machine's host name.
                Assert.Contains("$FRCHK," + Dns.GetHostName(), d.Received());
            }
        }

        [Fact]
        public void UnansweredChecksStopTheUpdatesUntilAnAck()
        {
            using (Display d = new Display("Pages"))
            {
                List<string> values = new List<string>(Display.Values);
                // The alarm value is emptied so the title colours show only the link state, not an
                // alarm.
                values[7] = "";
                Label title = Ui.Get<Label>(d.FM, "lbName");
                Assert.Equal("Grid (ENGINE)", title.Text);
                d.Feed(values);
                // A frame arriving turns the title navy.
                Assert.Equal(Color.Navy, title.BackColor);
                // The title blinks with each frame and turns red once frames stop.
                string shown = title.Text;
                d.Feed(values);
                Assert.NotEqual(shown, title.Text);
                // Five timer1 ticks without frames turn the title red.
                for (int i = 0; i < 5; i++) Ui.Click(d.FM, "timer1_Tick");
                Assert.Equal(Color.Red, title.BackColor);

                string status = null;
                Form dialog = null;
                Ui.Answer<FormRegStatus>(f => { dialog = f; status = Ui.Get<Label>(f, "lbStatus").Text; Ui.Click(f, "btClose_Click"); });
                // Nine checks with no answer bring up the status dialog reading "No response!".
                for (int i = 0; i < 9; i++) Ui.Click(d.FM, "timer2_Tick");
                Assert.Equal("No response!", status);
                Assert.True(dialog.IsDisposed);

                // While unregistered, new values are not applied, so the tile keeps 21.5 from the
                // first feed.
                values[0] = "99";
                d.Feed(values);
                Assert.Equal("21.5", d.Tile(0, 0, 0).VarValueString);

                d.Send(d.Comm.CodeFrame(FrameType.FRACK, Display.Host));
                d.Feed(values);
                // After FRACK the values are read again; this tile shows 99 with one decimal
                // place.
                Assert.Equal("99.0", d.Tile(0, 0, 0).VarValueString);

                // A refusal names its reason once the checks run out.
                d.Send(d.Comm.CodeFrame(FrameType.FRNCK, Display.Host));
                // Pumps so the refusal is read before the checks run out.
                Ui.Pump(() => false, 200);
                Ui.Answer<FormRegStatus>(f => { status = Ui.Get<Label>(f, "lbStatus").Text; Ui.Click(f, "btClose_Click"); });
                for (int i = 0; i < 9; i++) Ui.Click(d.FM, "timer2_Tick");
                Assert.Equal("Limit Exceeded!", status);
            }
        }

        [Fact]
        public void PagesMenuAndArrowKeysBringAPageToFront()
        {
            using (Display d = new Display("Pages"))
            {
                MenuItem pages = Ui.Get<MenuItem>(d.FM, "menuPages");
                // The clicked menu item is passed as sender, and the handler brings page 1 to the
                // front.
                Ui.Call(d.FM, "menuPage_Click", pages.MenuItems[1], System.EventArgs.Empty);
                Assert.True(d.Pages[1].Visible);
                Assert.False(d.Pages[0].Visible);
                Assert.Equal("Rows (ENGINE)", Title(d));
                Assert.Contains("FRONTPAGE=\"1\"", d.Settings);

                // From page 1, Right goes to 2 and then wraps to 0; Left from 0 wraps back to 2,
                // and the new front page is saved.
                Ui.Call(d.FM, "FormMain_KeyDown", d.FM, new KeyEventArgs(Keys.Right));
                Assert.True(d.Pages[2].Visible);
                Ui.Call(d.FM, "FormMain_KeyDown", d.FM, new KeyEventArgs(Keys.Right));
                Assert.True(d.Pages[0].Visible);
                Ui.Call(d.FM, "FormMain_KeyDown", d.FM, new KeyEventArgs(Keys.Left));
                Assert.True(d.Pages[2].Visible);
                Assert.Contains("FRONTPAGE=\"2\"", d.Settings);
            }
        }

        [Fact]
        public void LockHidesTheMenuUntilTheSliderOrAHeldReturnUnlocks()
        {
            using (Display d = new Display("Pages"))
            {
                Ui.Click(d.FM, "menuLock_Click");
                Assert.True(d.FM.Locked);
                Assert.Null(d.FM.Menu);
                HScrollBar slider = Ui.Get<HScrollBar>(d.FM, "HScroll");
                Assert.True(slider.Visible);
                Assert.Contains("LOCKED=\"H\"", d.Settings);

                // Moving the slider to 0 unlocks, brings the menu back and saves LOCKED="0".
                slider.Value = 0;
                Assert.False(d.FM.Locked);
                Assert.NotNull(d.FM.Menu);
                Assert.Contains("LOCKED=\"0\"", d.Settings);

                // Holding Return for seven ticks locks, and again unlocks.
                Ui.Call(d.FM, "FormMain_KeyDown", d.FM, new KeyEventArgs(Keys.Return));
                for (int i = 0; i < 7; i++) Ui.Click(d.FM, "timer1_Tick");
                Assert.True(d.FM.Locked);
                for (int i = 0; i < 7; i++) Ui.Click(d.FM, "timer1_Tick");
                Assert.False(d.FM.Locked);

                // Locked is restored at the next start.
                Ui.Click(d.FM, "menuLock_Click");
                d.FM.Close();
                // Created while the working directory is still Dir, so it reads the settings the
                // first window saved.
                FormMain again = new FormMain();
                again.Show();
                Assert.True(again.Locked);
                Assert.Null(again.Menu);
                again.Close();
            }
        }

        [Fact]
        public void OrientationCallsTheDeviceAndIsSaved()
        {
            using (Display d = new Display("Pages"))
            {
                Ui.Click(d.FM, "menuItem4_Click");
                Assert.Contains("ORIENTATION=\"1\"", d.Settings);
                // The orientation menu item is checked once chosen.
                Assert.True(Ui.Get<MenuItem>(d.FM, "menuItem4").Checked);
                Ui.Click(d.FM, "menuOff_Click");
            }
        }

        [Fact]
        public void ExitAsksAndClosesTheLink()
        {
            using (Display d = new Display("Pages"))
            {
                // The dialog is found by its title text; No keeps the window open.
                Ui.Answer(f => f.Text == "Exit Program", f => f.DialogResult = DialogResult.No);
                Ui.Click(d.FM, "menuExit_Click");
                Assert.True(d.FM.Visible);

                // The reader thread is taken before exiting, so its end can be watched after the
                // form is gone.
                Thread reader = Ui.Get<Thread>(d.FM, "myThread");
                Ui.Answer(f => f.Text == "Exit Program", f => f.DialogResult = DialogResult.Yes);
                Ui.Click(d.FM, "menuExit_Click");
                Assert.False(d.FM.Visible);
                // Answering Yes hides the window and closes the link; the reader thread must end
                // within 3 s.
                Assert.True(Ui.Pump(() => !reader.IsAlive, 3000));
            }
        }
    }
}
