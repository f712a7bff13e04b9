/*
 * xUnit tests that drive a Display and its FM the way a user would, mostly by reaching private
 * fields and handlers by name through Ui. One test builds a page from hand-made XML and checks
 * each tile's text before and after values arrive. Others reshape rows, add, configure and delete
 * pages, and change or reconfigure tiles through their dialogs. Each test registers its dialog
 * answers with Ui.Answer before the click or call that opens those dialogs. The tests then check
 * that the tile lists, the page's controls, the XML and the saved settings all agree.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using Xunit;

namespace BrineNex.Tests
{
    /// <summary>Pages and tiles built from the settings, and their editors.</summary>
    public class ConfigTests
    {
        /// <summary>
        /// Builds a Var element with only NAME, TYPE (the enum as an integer) and DECIMAL. The
        /// element is returned unattached, and the caller appends it to a row.
        /// </summary>
        static XmlElement Var(XmlDocument doc, string name, VarType type, int decimals)
        {
            XmlElement v = doc.CreateElement("Var");
            v.SetAttribute("NAME", name);
            v.SetAttribute("TYPE", "" + (int)type);
            v.SetAttribute("DECIMAL", "" + decimals);
            return v;
        }

        [Fact]
        public void APageBuiltFromItsXmlShowsEachValueInItsFormat()
        {
            using (Display d = new Display(null, false))
            {
                XmlDocument doc = new XmlDocument();
                XmlElement page = doc.CreateElement("Page");
                // TYPE 1 is the row layout; the assertions below expect a ucPageRows.
                page.SetAttribute("TYPE", "1");
                page.SetAttribute("NAME", "P");
                XmlElement row = doc.CreateElement("Struct0");
                row.AppendChild(Var(doc, "Pressure", VarType.NORMAL, 2));
                row.AppendChild(Var(doc, "Clock", VarType.CLOCK_UTC, 0));
                row.AppendChild(Var(doc, "Uptime", VarType.CLOCK_SEC, 0));
                // This name is expected to find no value, so the tile keeps the OnNoFound
                // placeholder through both updates.
                row.AppendChild(Var(doc, "Missing", VarType.NORMAL, 2));
                page.AppendChild(row);

                ucPage p = d.FM.CreatePage(1, page);
                List<ucVar> vars = p.PageStruct[0].Vars;
                Assert.IsType<ucPageRows>(p);
                Assert.Equal(1, p.PageStruct[0].Size);
                Assert.All(vars, v => Assert.IsType<ucVarValue>(v));
                Assert.All(vars, v => Assert.Contains(v, p.Controls.Cast()));
                // Before any names are known, each tile shows the OnNoFound text: 2 decimals give
                // "-.--", and both clock kinds give "--:--".
                Assert.Equal(new[] { "-.--", "--:--", "--:--", "-.--" }, vars.ConvertAll(v => v.VarValueString));

                p.UpdateNames(Display.Names);
                // Pressure is expected to show 1.25 although its own slot holds 0, so values reach
                // the tiles through the names given to UpdateNames, not by tile order. Clock
                // 123456 is at least 10000, giving "12:34:56". Uptime 3725 gives 62 minutes, 1
                // hour and 5 seconds, which repack as 10205 and show as "01:02:05".
                p.UpdateValues(new List<double> { 0, 123456, 3725, 1.25 }, new List<string> { "", "", "", "1.25" });
                Assert.Equal(new[] { "1.25", "12:34:56", "01:02:05", "-.--" }, vars.ConvertAll(v => v.VarValueString));
                // 1234 is below 10000, so the clock shows "12:34". 125 seconds give 2 minutes, 5
                // seconds and no hours, which repack as 205 and show as "02:05". A value of 1 with
                // 2 decimals shows "1.00".
                p.UpdateValues(new List<double> { 0, 1234, 125, 1 }, new List<string> { "", "", "", "1" });
                Assert.Equal(new[] { "1.00", "12:34", "02:05", "-.--" }, vars.ConvertAll(v => v.VarValueString));
            }
        }

        [Fact]
        public void CheckStructAndUpdateVarKeepRowControlsAndXmlInStep()
        {
            using (Display d = new Display("Pages"))
            {
                ucPage page = d.Pages[0];
                VarStruct row = page.PageStruct[0];
                XmlNode rowXml = page.PageXml.FirstChild;

                // Growing a row to 4 adds tiles, adds XML children named Var plus their index with
                // TYPE 0, and adds the new tiles to the page's controls.
                row.CheckStruct(4);
                Assert.Equal(4, row.Vars.Count);
                Assert.Equal(4, rowXml.ChildNodes.Count);
                Assert.Equal("Var3", rowXml.LastChild.Name);
                Assert.Equal("0", ((XmlElement)rowXml.LastChild).GetAttribute("TYPE"));
                Assert.Contains(row.Vars[3], page.Controls.Cast());

                ucVar gone = row.Vars[3];
                // Shrinking removes the surplus tiles from the list, from the row XML and from the
                // page's controls.
                row.CheckStruct(1);
                Assert.Single(row.Vars);
                Assert.Equal(1, rowXml.ChildNodes.Count);
                Assert.DoesNotContain(gone, page.Controls.Cast());

                ucVar old = row.Vars[0];
                int at = page.Controls.GetChildIndex(old);
                // The clone is a new tile of the bar kind. UpdateVar must put it at the old tile's
                // child index, list slot and XML node, so the order on screen and in the settings
                // is unchanged.
                ucVar bar = old.CreateClon((int)VarType.BAR_H);
                page.UpdateVar(old, bar);
                Assert.Same(bar, row.Vars[0]);
                Assert.Equal(at, page.Controls.GetChildIndex(bar));
                Assert.Same(bar.VarXml, rowXml.FirstChild);
                Assert.Equal("6", ((XmlElement)rowXml.FirstChild).GetAttribute("TYPE"));

                // Setting Size writes straight through to the row's SIZE attribute.
                row.Size = 3;
                Assert.Equal("3", ((XmlElement)rowXml).GetAttribute("SIZE"));
            }
        }

        [Fact]
        public void NewPageIsAddedShownAndSavedOrLeavesNothingOnCancel()
        {
            using (Display d = new Display("Pages"))
            {
                // Ui.Get reads private fields of FM by name, so renaming these fields breaks the
                // test.
                XmlDocument doc = Ui.Get<XmlDocument>(d.FM, "myXMLDocument");
                MenuItem menu = Ui.Get<MenuItem>(d.FM, "menuPages");

                // Cancelling must leave the page count, the menu entries and the XML children all
                // at the three that Display("Pages") starts with.
                Ui.Answer<FormConfigPage>(f => Ui.Click(f, "miCancel_Click"));
                Ui.Click(d.FM, "menuNewPage_Click");
                Assert.Equal(3, d.Pages.Count);
                Assert.Equal(3, menu.MenuItems.Count);
                Assert.Equal(3, doc.DocumentElement.ChildNodes.Count);

                Ui.Answer<FormConfigPage>(f =>
                {
                    Ui.Get<TextBox>(f, "txtName").Text = "Mine";
                    // Layout index 1 must give a rows page, saved as TYPE 1.
                    Ui.Get<ComboBox>(f, "cmbLayout").SelectedIndex = 1;
                    Ui.Click(f, "miOK_Click");
                });
                Ui.Click(d.FM, "menuNewPage_Click");
                Assert.Null(Ui.Failed);
                Assert.Equal(4, d.Pages.Count);
                Assert.IsType<ucPageRows>(d.Pages[3]);
                Assert.True(d.Pages[3].Visible);
                Assert.Equal("Mine", menu.MenuItems[3].Text);
                Assert.Contains("<Page TYPE=\"1\" NAME=\"Mine\">", d.Settings);
            }
        }

        [Fact]
        public void ConfigPageAppliesRowsAndLayoutAndDeleteRemovesThePage()
        {
            using (Display d = new Display("Pages"))
            {
                Ui.Answer<FormConfigPage>(f =>
                {
                    ucConfigPage rows = Ui.Get<ucConfigPage>(f, "myConfig");
                    // btPlus adds a third row editor; index 2 of each list below belongs to it.
                    Ui.Click(rows, "btPlus_Click");
                    List<NumericUpDown> elems = Ui.Get<List<NumericUpDown>>(rows, "myNumElemList");
                    List<NumericUpDown> sizes = Ui.Get<List<NumericUpDown>>(rows, "myNumSizeList");
                    elems[2].Value = 3;
                    sizes[2].Value = 2;
                    // Sets the second tile of the new row to size 4; the assertions below check it
                    // as VarSize.
                    Ui.Get<List<List<NumericUpDown>>>(rows, "myNumVarSList")[2][1].Value = 4;
                    Ui.Get<TextBox>(f, "txtName").Text = "Cols";
                    Ui.Get<ComboBox>(f, "cmbLayout").SelectedIndex = 2;
                    Ui.Click(f, "miOK_Click");
                });
                Ui.Click(d.FM, "menuConfigPages_Click");

                ucPage page = d.Pages[2];
                // Layout index 2 must rebuild page 2 as a ucPageColumns at the same position and
                // keep it shown.
                Assert.IsType<ucPageColumns>(page);
                Assert.True(page.Visible);
                Assert.Equal("Cols", Ui.Get<MenuItem>(d.FM, "menuPages").MenuItems[2].Text);
                Assert.Equal(3, page.PageStruct.Count);
                Assert.Equal(3, page.PageStruct[2].Vars.Count);
                Assert.Equal(2, page.PageStruct[2].Size);
                Assert.Equal(4, page.PageStruct[2].Vars[1].VarSize);
                Assert.Contains("<Struct2 SIZE=\"2\">", d.Settings);

                // Delete in the same dialog removes the page, and its name disappears from the
                // saved settings.
                Ui.Answer<FormConfigPage>(f => Ui.Click(f, "miDelete_Click"));
                Ui.Click(d.FM, "menuConfigPages_Click");
                Assert.Equal(2, d.Pages.Count);
                Assert.DoesNotContain("Cols", d.Settings);
            }
        }

        [Fact]
        public void ConfigVarRenamesAndChangesTheKindInPlace()
        {
            using (Display d = new Display("Pages"))
            {
                d.Feed();
                ucVar old = d.Tile(0, 0, 0);
                Point at = old.Location;

                Ui.Answer<FormConfigVar>(f => Ui.Click(f, "miCancel_Click"));
                // Calls the private double-click handler directly with the tile as sender; Cancel
                // must leave the same tile instance and its name.
                Ui.Call(old, "ucVar_DoubleClick", old, System.EventArgs.Empty);
                Assert.Same(old, d.Tile(0, 0, 0));
                Assert.Equal("Temperature", old.VarName);

                Ui.Answer<FormConfigVar>(f =>
                {
                    // btVar opens FormChooseVar during this answer. That dialog's answer is
                    // registered next, before the double-click that opens both.
                    Ui.Click(f, "btVar_Click");
                    Ui.Get<NumericUpDown>(f, "numDecimal").Value = 2;
                    Ui.Get<ComboBox>(f, "cmbType").SelectedIndex = (int)VarType.BAR_H;
                    Ui.Click(f, "miOK_Click");
                });
                Ui.Answer<FormChooseVar>(f =>
                {
                    Ui.Get<ListBox>(f, "lstVar").SelectedItem = "Pressure";
                    Ui.Click(f, "miOK_Click");
                });
                Ui.Call(old, "ucVar_DoubleClick", old, System.EventArgs.Empty);

                ucVar bar = d.Tile(0, 0, 0);
                Assert.IsType<ucVarBarH>(bar);
                Assert.Equal(at, bar.Location);
                // The new tile must show the fed value of Pressure with 2 decimals at once,
                // without waiting for another feed.
                Assert.Equal("1.25", bar.VarValueString);
                Assert.DoesNotContain(old, d.Pages[0].Controls.Cast());
                // The alias survives the rename; only NAME, TYPE and DECIMAL change in the saved
                // element.
                Assert.Contains("<Var0 NAME=\"Pressure\" ALIAS=\"Temp\" TYPE=\"6\" DECIMAL=\"2\"", d.Settings);

                d.FM.PageToFront(1);
                ucVar level = d.Tile(1, 0, 0);
                // Only the size changes, so the tile is kept in place rather than replaced, and it
                // shrinks to its neighbour's width.
                Assert.True(level.Width > d.Tile(1, 0, 1).Width);
                Ui.Answer<FormConfigVar>(f =>
                {
                    Ui.Get<NumericUpDown>(f, "numSize").Value = 1;
                    Ui.Click(f, "miOK_Click");
                });
                Ui.Call(level, "ucVar_DoubleClick", level, System.EventArgs.Empty);
                Assert.Same(level, d.Tile(1, 0, 0));
                Assert.Equal(d.Tile(1, 0, 1).Width, level.Width);
            }
        }

        [Fact]
        public void BarAttributesSetScaleAndThresholdsAndTextThatIsNoNumberKeepsItsValue()
        {
            using (Display d = new Display("Pages"))
            {
                d.FM.PageToFront(1);
                d.Feed();
                ucVarBarH bar = (ucVarBarH)d.Tile(1, 0, 0);
                // A settings file may make a threshold a percent; the dialog keeps the flag.
                bar.IsPercent1 = true;
                Ui.Answer<FormAttBar>(f =>
                {
                    Ui.Get<TextBox>(f, "txtMax").Text = "200";
                    // "x" is not a number, so MinValue keeps its previous 0 while the other fields
                    // still apply.
                    Ui.Get<TextBox>(f, "txtMin").Text = "x";
                    Ui.Get<CheckBox>(f, "chkRtL").Checked = true;
                    Ui.Get<CheckBox>(f, "chkZero").Checked = false;
                    Ui.Get<CheckBox>(f, "chkVal1").Checked = true;
                    Ui.Get<TextBox>(f, "txtVal1").Text = "50";
                    // An empty second threshold must not fail the dialog; Ui.Failed staying null
                    // checks this.
                    Ui.Get<TextBox>(f, "txtVal2").Text = "";
                    Ui.Click(f, "miOK_Click");
                });
                bar.EditAttributes();
                Assert.Null(Ui.Failed);
                Assert.Equal(0, bar.MinValue);
                Assert.Equal(200, bar.MaxValue);
                Assert.Equal("200", ((XmlElement)bar.VarXml).GetAttribute("MaxValue"));

                // 63 is below 50 % of 0..200; 150 is above it. The fill runs to the bar's right end.
                d.Feed();
                // With the normal feed, the bar draws in its foreground colour; past the first
                // threshold, it switches to Color1.
                Assert.Equal(bar.VarForeColor, Ui.Call(bar, "BarColor"));
                List<string> values = new List<string>(Display.Values);
                values[4] = "150";
                d.Feed(values);
                Assert.Equal(bar.Color1, Ui.Call(bar, "BarColor"));
                Assert.Equal(Ui.Get<Rectangle>(bar, "myBarRect").Right, Ui.Get<Rectangle>(bar, "myFillRect").Right);

                ucVarValue value = (ucVarValue)d.Tile(0, 0, 0);
                float digits = value.NumOfDigit;
                Ui.Answer<FormAttValue>(f =>
                {
                    // Text that is not a number must leave NumOfDigit at its earlier value.
                    Ui.Get<TextBox>(f, "txtMum").Text = "x";
                    Ui.Click(f, "miOK_Click");
                });
                value.EditAttributes();
                Assert.Null(Ui.Failed);
                Assert.Equal(digits, value.NumOfDigit);
            }
        }

        [Fact]
        public void Att2AlarmSetsTheSecondNameAndColour()
        {
            using (Display d = new Display("Pages"))
            {
                // Tile(2, 1, 1) is page 2, row 1, tile 1 of the settings loaded by
                // Display("Pages").
                ucVar2Alarm alarm = (ucVar2Alarm)d.Tile(2, 1, 1);
                Ui.Answer<FormAtt2Alarm>(f =>
                {
                    Ui.Get<TextBox>(f, "txtName2").Text = "Level";
                    Ui.Get<Panel>(f, "pnlColor2").BackColor = Color.Green;
                    Ui.Click(f, "miOK_Click");
                });
                alarm.EditAttributes();
                Assert.Equal("Level", alarm.Name2);
                Assert.Equal(Color.Green.ToArgb(), alarm.Color2.ToArgb());
                // COLOR2 is saved as the colour's ARGB integer in text form.
                Assert.Equal("" + Color.Green.ToArgb(), ((XmlElement)alarm.VarXml).GetAttribute("COLOR2"));
            }
        }
    }

    /// <summary>
    /// ControlCollection is non-generic; Cast yields its members as IEnumerable&lt;Control&gt;, so
    /// Assert.Contains can search them.
    /// </summary>
    static class ControlsExtension
    {
        public static IEnumerable<Control> Cast(this Control.ControlCollection controls)
        {
            foreach (Control c in controls) yield return c;
        }
    }
}
