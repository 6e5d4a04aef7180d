/*
 * Checks the row panel under the chart and the actions around it. It covers activity and pedometer
 * rows with their tick boxes, activity names with their suggestions and copying, row selection and
 * scrolling, stride editing, the units cycle, the background dialog and the CSV export. Most tests
 * start from App.TwoPeds. ANNA has activity steps 57 and 80, then 120, 110 and 95, then 30; BEN
 * has 40 and 60, then 90, 0 and 10. Results are read from the controls, from the day file through
 * Days.ReadDay, or from the exported file.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace TorlaNia.Tests
{
    public class PanelTests
    {
        [Fact]
        public void RowsShowActivitiesOrPedometersAndTickForTheChart()
        {
            Ui.Run(() =>
            {
                frmMain f = App.Open(Ui.TempDir());
                App.TwoPeds(f);
                // ANNA's rows show activity names and totals: 57 + 80 = 137 for the first activity
                // and 30 for the third.
                Assert.Equal(new[] { "Act1", "137", "Act3", "30" }, new[] { Ui.Get<Button>(f, "a0").Text, Ui.Get<Label>(f, "c0").Text, Ui.Get<Button>(f, "a2").Text, Ui.Get<Label>(f, "c2").Text });
                Ui.Get<CheckBox>(f, "d1").Checked = false;
                // Unticking the second row leaves two of the three activities counted.
                Assert.Equal(2, Ui.Call(f, "countChecked"));

                // An activity's button shows every pedometer for that activity.
                Ui.Call(f, "a_Click", Ui.Get<Button>(f, "a1"), EventArgs.Empty);
                Assert.Equal("Activity: 2", Ui.Get<Label>(f, "lPed").Text);
                // For activity 2, ANNA has 120 + 110 + 95 = 325 and BEN has 90 + 0 + 10 = 100.
                Assert.Equal(new[] { "ANNA", "325", "BEN", "100" }, new[] { Ui.Get<Button>(f, "a0").Text, Ui.Get<Label>(f, "c0").Text, Ui.Get<Button>(f, "a1").Text, Ui.Get<Label>(f, "c1").Text });
                Ui.Get<CheckBox>(f, "d1").Checked = false;
                Assert.Equal(1, Ui.Call(f, "countChecked"));
                // cbAll ticks every row, and unticking it leaves none, so the chart is no longer
                // valid.
                CheckBox all = Ui.Get<CheckBox>(f, "cbAll");
                all.Checked = true;
                Assert.Equal(2, Ui.Call(f, "countChecked"));
                all.Checked = false;
                Assert.Equal(0, Ui.Call(f, "countChecked"));
                Assert.False(Ui.Get<bool>(f, "validChart"));

                // A pedometer's button goes back to its activities.
                Ui.Call(f, "a_Click", Ui.Get<Button>(f, "a1"), EventArgs.Empty);
                Assert.Equal("Pedometer: BEN", Ui.Get<Label>(f, "lPed").Text);
                // BEN's second activity is 90 + 0 + 10 = 100.
                Assert.Equal("100", Ui.Get<Label>(f, "c1").Text);
                f.Close();
            });
        }

        [Fact]
        public void ActivityNamesAreSavedSuggestedEverywhereAndCopied()
        {
            Ui.Run(() =>
            {
                string data = Ui.TempDir();
                frmMain f = App.Open(data);
                App.TwoPeds(f);
                TextBox b0 = Ui.Get<TextBox>(f, "b0");
                b0.Text = "Football";
                // Leave saves the name into the day file and into the suggestions of other rows
                // such as b13, and marks the configuration changed.
                Ui.Call(f, "actName_Leave", b0, EventArgs.Empty);
                Assert.Equal("Football", Days.ReadDay(data, DateTime.Today).peds[0].pedActs[0].actName);
                Assert.Contains("Football", Ui.Get<TextBox>(f, "b13").AutoCompleteCustomSource.Cast<string>());
                Assert.True(f.cfgChanged);

                // bCopy copies ANNA's activity names to the day's other pedometer.
                Ui.Call(f, "bCopy_Click", f, EventArgs.Empty);
                Assert.Equal("Football", Days.ReadDay(data, DateTime.Today).peds[1].pedActs[0].actName);
                // A day without pedometers, opened after one with two, has none to copy to.
                App.ShowDay(f, DateTime.Today.AddDays(-1));
                // On a day with no pedometers, copying must not create a second pedometer from the
                // day seen before.
                Ui.Call(f, "bCopy_Click", f, EventArgs.Empty);
                Assert.Null(Days.ReadDay(data, DateTime.Today.AddDays(-1)).peds[1]);
                f.Close();
            });
        }

        [Fact]
        public void PedometersAreSelectedScrolledAndGivenAStride()
        {
            Ui.Run(() =>
            {
                string data = Ui.TempDir();
                frmMain f = App.Open(data);
                // Eight pedometers, P0 to P7, with IDs 10 to 17; the right scroll button shows
                // because they are more than the rows.
                App.ShowDay(f, DateTime.Today, Enumerable.Range(0, 8).Select(i => Days.Ped(10 + i, "P" + i, 271, new[] { 10 * i + 1 })).ToArray());
                // tb2 is the second row, so clicking it selects P1.
                Ui.Call(f, "name_Click", Ui.Get<TextBox>(f, "tb2"), EventArgs.Empty);
                Assert.Equal("Pedometer: P1", Ui.Get<Label>(f, "lPed").Text);

                Button right = Ui.Get<Button>(f, "rScroll");
                Assert.True(right.Visible);
                // Each right click moves the first row on by one pedometer. After two clicks the
                // first row shows P2 and the right button hides.
                Ui.Call(f, "rScroll_Click", f, EventArgs.Empty);
                Ui.Call(f, "rScroll_Click", f, EventArgs.Empty);
                Assert.Equal("P2", Ui.Get<TextBox>(f, "tb1").Text);
                Assert.False(right.Visible);
                Ui.Call(f, "lScroll_Click", f, EventArgs.Empty);
                Assert.Equal("P1", Ui.Get<TextBox>(f, "tb1").Text);

                // The stride is shown with distance and edited in place.
                Ui.Call(f, "bUnits_Click", f, EventArgs.Empty);
                TextBox len = Ui.Get<TextBox>(f, "len2");
                Assert.True(len.Visible);
                Ui.Call(f, "len_DoubleClick", len, EventArgs.Empty);
                len.Text = "82";
                // Enter commits the box. len2 is the second row, which is P2 while the first row
                // shows P1, so the stride is saved as peds[2].
                Ui.Call(f, "len_KeyPress", len, new KeyPressEventArgs('\r'));
                Assert.Equal(82, Days.ReadDay(data, DateTime.Today).peds[2].pedStride);
                // An emptied box keeps the stride it had.
                Ui.Call(f, "len_DoubleClick", len, EventArgs.Empty);
                len.Text = "";
                Ui.Call(f, "len_KeyPress", len, new KeyPressEventArgs('\r'));
                Assert.Equal("82", len.Text);
                Assert.Equal(82, Days.ReadDay(data, DateTime.Today).peds[2].pedStride);
                f.Close();
            });
        }

        [Fact]
        public void UnitsGoRoundAndTheTimeChartHasNoPercent()
        {
            Ui.Run(() =>
            {
                frmMain f = App.Open(Ui.TempDir());
                App.TwoPeds(f);
                int[] seen = new int[4];
                for (int i = 0; i < 4; i++)
                {
                    Ui.Call(f, "bUnits_Click", f, EventArgs.Empty);
                    seen[i] = f.idxUnits;
                }
                // Units start at 0, and each click moves them one step round 0, 1, 2.
                Assert.Equal(new[] { 1, 2, 0, 1 }, seen);
                Ui.Call(f, "bUnits_Click", f, EventArgs.Empty);
                Assert.Equal(2, f.idxUnits);
                Ui.Get<RadioButton>(f, "bLine").Checked = true;
                // Choosing the time chart sets the units back to 0 from 2. Two clicks from there
                // come back to 0, where the full cycle would reach 2.
                Assert.Equal(0, f.idxUnits);
                Ui.Call(f, "bUnits_Click", f, EventArgs.Empty);
                Ui.Call(f, "bUnits_Click", f, EventArgs.Empty);
                Assert.Equal(0, f.idxUnits);
                f.Close();
            });
        }

        [Fact]
        public void TheBackgroundChosenIsShownAndSavedOnClose()
        {
            Ui.Run(() =>
            {
                string data = Ui.TempDir(), picture = Path.Combine(Ui.TempDir(), "bg.png");
                using (Bitmap bmp = new Bitmap(8, 8)) bmp.Save(picture);
                frmMain f = App.Open(data);
                frmBackground b = new frmBackground(f);
                b.Show();
                // Days.Answer clicks bPlain and answers the colour dialog with Teal and OK.
                Days.Answer(() => Ui.Call(b, "bPlain_Click", b, EventArgs.Empty), d =>
                {
                    Ui.Get<ColorDialog>(b, "cd1").Color = Color.Teal;
                    d.DialogResult = DialogResult.OK;
                });
                Assert.Equal(Color.Teal.ToArgb(), f.BackColor.ToArgb());
                // A plain colour clears any background image.
                Assert.Null(f.BackgroundImage);
                b.Close();
                f.Close();
                f = App.Open(data);
                // The settings come back in args[0], because reflection writes a ref or out
                // argument back into the array.
                object[] args = { null };
                Ui.Call(f, "DeserializeSettings", args);
                // Closing and reopening the form saved the colour, and reading the settings gives
                // Teal.
                Assert.Equal(Color.Teal.ToArgb(), ((Settings)args[0]).backcolour.ToArgb());

                b = new frmBackground(f);
                b.Show();
                // The picture is chosen through a file dialog that is given the path of the 8 × 8
                // PNG.
                Days.Answer(() => Ui.Call(b, "bPicture_Click", b, EventArgs.Empty), d => Days.FileName(d, picture));
                Assert.Equal(8, f.BackgroundImage.Width);
                b.Close();
                f.Close();
                f = App.Open(data);
                Ui.Call(f, "DeserializeSettings", args);
                Assert.Equal(8, ((Settings)args[0]).background.Width);
                f.Close();
            });
        }

        [Fact]
        public void TheDayIsExportedAsCsv()
        {
            Ui.Run(() =>
            {
                string csv = Path.Combine(Ui.TempDir(), "day.csv");
                frmMain f = App.Open(Ui.TempDir());
                App.TwoPeds(f);
                // The export's save dialog is given the CSV path.
                Days.Answer(() => Ui.Call(f, "bExport_Click", f, EventArgs.Empty), d => Days.FileName(d, csv));
                string[] lines = File.ReadAllLines(csv);
                // The first line is the name and today's short date, followed by a header line for
                // each pedometer with its index, ID and name.
                Assert.Equal("TorlaNia," + DateTime.Today.ToShortDateString(), lines[0]);
                Assert.Equal("Ped0,ID=523413,Name=ANNA", lines[1]);
                // ANNA's TOTAL row holds her three activity totals and zeros across the other six
                // activity columns. The row 00:02 holds each activity's second reading, 80 and
                // 110, and stays empty for activities with fewer readings.
                Assert.Contains("TOTAL,137,325,30,0,0,0,0,0,0", lines);
                Assert.Contains("00:02,80,110,,,,,,,", lines);
                Assert.Contains("Ped1,ID=100021,Name=BEN", lines);
                f.Close();
            });
        }
    }
}
