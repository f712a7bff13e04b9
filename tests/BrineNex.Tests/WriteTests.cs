/*
 * Checks that input tiles on a loaded "Pages" display send the expected write, save and command
 * frames, and that the ping form reports its replies. Each test opens a Display, feeds it values
 * and drains what was already written. Then it clicks a tile and compares the frames the display
 * sent with strings built the same way as the tile builds them. Modal forms are answered by
 * handlers that are registered before the click that opens them.
 */
using System.Collections.Generic;
using System.Net;
using System.Windows.Forms;
using PDALib;
using Xunit;

namespace BrineNex.Tests
{
    /// <summary>Tiles that write to the Engine, heard on the display's reply port, and the ping tile.</summary>
    public class WriteTests
    {
        /// <summary>
        /// The local host name, which every expected frame carries as its second field.
        /// </summary>
        static readonly string Me = Dns.GetHostName();

        /// <summary>
        /// Builds the expected write frame, for example "$FRSVA,&lt;host&gt;,Setpoint,45".
        /// </summary>
        static string Write(string name, string value)
        {
            return "$FRSVA," + Me + "," + name + "," + value;
        }

        /// <summary>
        /// Builds the expected save frame, which has a name but no value.
        /// </summary>
        static string Save(string name)
        {
            return "$FRESV," + Me + "," + name;
        }

        [Fact]
        public void UpDownSendsTheSteppedValueThenSaves()
        {
            using (Display d = new Display("Pages"))
            {
                // Writes() returns what has been sent since the last call, so this first call
                // drops anything the feed caused.
                d.Feed();
                d.Writes();
                ucVarUpDown tile = (ucVarUpDown)d.Tile(1, 1, 0);
                // The fed value is 40, so one step up gives 45; IsSave is still on, so a save
                // follows.
                Ui.Click(tile, "btUp_Click");
                Assert.Equal(new[] { Write("Setpoint", "45"), Save("Setpoint") }, d.Writes());
                tile.IsSave = false;
                // Down also yields 40 (40 − 5), not 45 − 5, because the shown value is still the
                // fed 40 and not the value just written.
                Ui.Click(tile, "btDown_Click");
                Assert.Equal(new[] { Write("Setpoint", "40") }, d.Writes());
            }
        }

        [Fact]
        public void SelectSendsThePickedOptionsIndex()
        {
            using (Display d = new Display("Pages"))
            {
                d.Feed();
                d.Writes();
                ucVarSelect tile = (ucVarSelect)d.Tile(1, 0, 1);
                bool okAtFirst = true;
                // The handler must be registered before btSel_Click, because the click opens the
                // form modally.
                Ui.Answer<FormVarSelect>(f =>
                {
                    // OK is read before any option is picked, to show that it starts disabled.
                    okAtFirst = Ui.Get<MenuItem>(f, "miOK").Enabled;
                    Assert.False(Ui.Get<RadioButton>(f, "rbOpt3").Visible);
                    Ui.Get<RadioButton>(f, "rbOpt2").Checked = true;
                    Ui.Click(f, "miOK_Click");
                });
                Ui.Click(tile, "btSel_Click");
                Assert.False(okAtFirst);
                // Choosing the second option writes its index 2, not its text.
                Assert.Equal(new[] { Write("Mode", "2") }, d.Writes());

                // Cancel must close the form without sending anything.
                Ui.Answer<FormVarSelect>(f => Ui.Click(f, "miCancel_Click"));
                Ui.Click(tile, "btSel_Click");
                Assert.Empty(d.Writes());
            }
        }

        [Fact]
        public void AttSelectWritesOptionsColoursAndReadOnly()
        {
            using (Display d = new Display("Pages"))
            {
                // Brings page 1 to the front before the feed, and no drain follows because this
                // test asserts no frames.
                d.FM.PageToFront(1);
                d.Feed();
                ucVarSelect tile = (ucVarSelect)d.Tile(1, 0, 1);
                Assert.True(Ui.Get<Button>(tile, "btSel").Visible);
                Ui.Answer<FormAttSelect>(f =>
                {
                    Ui.Get<TextBox>(f, "txtOpt2").Text = "Hand";
                    Ui.Get<Panel>(f, "pnlCol2").BackColor = System.Drawing.Color.Yellow;
                    Ui.Get<TextBox>(f, "txtMum").Text = "6";
                    Ui.Get<CheckBox>(f, "chkReadOnly").Checked = true;
                    Ui.Click(f, "miOK_Click");
                });
                // Filling the form only changes the tile after EditAttributes, and InitGraphics
                // then redraws it.
                tile.EditAttributes();
                tile.InitGraphics();
                Assert.Equal("Hand", tile.Options[2]);
                Assert.Equal(System.Drawing.Color.Yellow.ToArgb(), tile.Colors[2].ToArgb());
                Assert.Equal(6, tile.NumOfDigit);
                Assert.True(tile.IsReadOnly);
                // The read-only flag is also stored in the tile's XML, as the attribute value "1".
                Assert.Equal("1", ((System.Xml.XmlElement)tile.VarXml).GetAttribute("IsReadOnly"));
                d.Feed();
                // After the feed, the value is shown by its option text, so the renamed option 2
                // appears as "Hand".
                Assert.Equal("Hand", tile.VarValueString);
                Assert.False(Ui.Get<Button>(tile, "btSel").Visible);
                // Clearing IsReadOnly alone does not bring the button back; InitGraphics has to
                // run again.
                tile.IsReadOnly = false;
                tile.InitGraphics();
                Assert.True(Ui.Get<Button>(tile, "btSel").Visible);
            }
        }

        [Fact]
        public void ActionButtonWritesByItsOpAndGoesToItsPage()
        {
            using (Display d = new Display("Pages"))
            {
                d.Feed();
                d.Writes();
                ucVarAction tile = (ucVarAction)d.Tile(1, 1, 1);
                tile.ActionOp = "=";
                tile.ActionVal = 5;
                Ui.Click(tile, "btAction_Click");
                tile.ActionOp = "+";
                tile.ActionVal = 2;
                Ui.Click(tile, "btAction_Click");
                tile.ActionOp = "-";
                Ui.Click(tile, "btAction_Click");
                // Each op works on the fed 40: "=" sends 5, "+2" sends 42 and "-2" sends 38.
                Assert.Equal(new[] { Write("Setpoint", "5"), Write("Setpoint", "42"), Write("Setpoint", "38") }, d.Writes());

                // Pulse sends its value, then the value shown before; then the save.
                tile.ActionOp = "Pulse";
                tile.ActionVal = 1;
                tile.IsSave = true;
                // A non-empty PageName makes the click switch to that page, which is checked
                // through Pages[2].
                tile.PageName = "Columns";
                Ui.Click(tile, "btAction_Click");
                Assert.Equal(new[] { Write("Setpoint", "1"), Write("Setpoint", "40"), Save("Setpoint") }, d.Writes());
                Assert.True(d.Pages[2].Visible);

                // A command goes out, is echoed red in the shell tile, and the reply shows black.
                tile.ActionOp = "Command";
                tile.ActionCmd = "uptime";
                // The page name is cleared so that the command click stays on the current page.
                tile.PageName = "";
                Ui.Click(tile, "btAction_Click");
                Assert.Equal(new[] { "$FRECM," + Me + ",uptime" }, d.Writes());
                d.Send(d.Comm.CodeFrame(FrameType.FRRCM, Display.Host, "uptime done"));
                // The condition is always false, so this pumps messages for the whole 300 to let
                // the reply arrive.
                Ui.Pump(() => false, 300);
                ucVarShell shell = (ucVarShell)d.Tile(2, 1, 2);
                // The shell keeps its newest line first, so the reply comes before the echoed
                // command.
                Assert.Equal(new[] { "uptime done", "uptime" }, Ui.Get<List<string>>(shell, "myValue"));
                List<System.Drawing.Brush> brushes = Ui.Get<List<System.Drawing.Brush>>(shell, "myBrush");
                Assert.Equal(System.Drawing.Color.Red, ((System.Drawing.SolidBrush)brushes[1]).Color);

                // A key press just before swallows one click.
                Ui.Call(d.FM, "FormMain_KeyDown", d.FM, new KeyEventArgs(Keys.F1));
                Ui.Click(tile, "btAction_Click");
                Assert.Empty(d.Writes());
            }
        }

        [Fact]
        public void SetSendsTheTypedNumberOnly()
        {
            using (Display d = new Display("Pages"))
            {
                d.Feed();
                d.Writes();
                ucVarSet tile = (ucVarSet)d.Tile(1, 1, 2);
                // Setpoint was fed as 40 and is shown with one decimal.
                Assert.Equal("40.0", tile.VarValueString);
                bool okWhenEmpty = true;
                Ui.Answer<FormVarSet>(f =>
                {
                    // OK is read while the text box is still empty, to show that it starts
                    // disabled.
                    okWhenEmpty = Ui.Get<MenuItem>(f, "miOK").Enabled;
                    Ui.Get<TextBox>(f, "txtValue").Text = "42.5";
                    Ui.Click(f, "miOK_Click");
                });
                Ui.Click(tile, "btSet_Click");
                Assert.False(okWhenEmpty);
                Assert.Equal(new[] { Write("Setpoint", "42.5") }, d.Writes());

                Ui.Answer<FormVarSet>(f =>
                {
                    // Text that is not a number is dropped, with no frame sent.
                    Ui.Get<TextBox>(f, "txtValue").Text = "abc";
                    Ui.Click(f, "miOK_Click");
                });
                Ui.Click(tile, "btSet_Click");
                Assert.Empty(d.Writes());
            }
        }

        [Fact]
        public void PingListsRepliesFromLoopbackAndFailuresForAnUnknownName()
        {
            using (Display d = new Display("Pages"))
            {
                FormVarPing ping = new FormVarPing((ucVarPing)d.Tile(2, 0, 0));
                Assert.Equal("localhost", Ui.Get<TextBox>(ping, "txtHost").Text);
                ListBox replies = Ui.Get<ListBox>(ping, "lstReply");
                Ui.Click(ping, "btPing_Click");
                // The expected count of four holds for loopback and, below, for a failing name, so
                // the list is replaced on each ping and not appended to.
                Assert.Equal(4, replies.Items.Count);
                Assert.All(replies.Items.Cast(), r => Assert.StartsWith("Reply from", r));

                // Names under .invalid never resolve, so each attempt ends as a failure line.
                Ui.Get<TextBox>(ping, "txtHost").Text = "no-such-host.invalid";
                Ui.Click(ping, "btPing_Click");
                Assert.Equal(4, replies.Items.Count);
                Assert.All(replies.Items.Cast(), r => Assert.StartsWith("Failed", r));
                // The form is disposed here because it was created outside the Display's using
                // block.
                ping.Dispose();
            }
        }
    }

    static class ItemsExtension
    {
        /// <summary>
        /// Gives Assert.All a sequence of strings by casting each item, and it throws if an item is
        /// not a string.
        /// </summary>
        public static IEnumerable<string> Cast(this ListBox.ObjectCollection items)
        {
            foreach (object o in items) yield return (string)o;
        }
    }
}
