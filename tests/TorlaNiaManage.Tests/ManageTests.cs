/*
 * Drives the pedometer manager form through its private handlers, with no user input, and checks
 * what it shows and what it writes to the day files in a temporary data folder. Each test builds
 * its data with TwoDays or by hand, then opens the form with Open. That helper loads the folder
 * and then picks today, so later steps always act on a loaded day. Ui.Call and Ui.Get reach the
 * form's handlers and controls by name. Days.Answer runs a step and answers the dialog it raises,
 * so prompts to save, error boxes and file pickers are covered without a person.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace TorlaNia.Tests
{
    public class ManageTests
    {
        /// <summary>
        /// One date shared by every test, so files written in TwoDays and the dates picked in Open
        /// match.
        /// </summary>
        static readonly DateTime Day = DateTime.Today;

        /// <summary>A data folder with today's file of two pedometers, and yesterday's of one.</summary>
        static string TwoDays()
        {
            string data = Ui.TempDir();
            EWData2 d = new EWData2(50);
            d.date = Day;
            // The totals asserted later imply ANNA's counts fill slots from 270 in activity order:
            // 57 and 80 for activity 0 (137), then 120, 110 and 95 for activity 1 (325), then 30
            // for activity 2.
            d.peds[0] = Days.Ped(523413, "ANNA", 270, new[] { 57, 80 }, new[] { 120, 110, 95 }, new[] { 30 });
            d.peds[1] = Days.Ped(100021, "BEN", 270, new[] { 40, 60 }, new[] { 90, 0, 10 });
            Days.Write(data, d, Day);
            d.date = Day.AddDays(-1);
            // The same object is written again as yesterday, so BEN is cleared to leave that day
            // with ANNA only.
            d.peds[1] = null;
            Days.Write(data, d, Day.AddDays(-1));
            return data;
        }

        /// <summary>The manager, with the data folder typed into its box and today picked.</summary>
        static frmManage Open(string data)
        {
            frmManage m = new frmManage();
            m.Show();
            TextBox box = Ui.Get<TextBox>(m, "tbDatapath");
            box.Text = data;
            // Enter in the path box is what loads the folder; picking the date after it reads the
            // day from that folder.
            Ui.Call(m, "tbDatapath_KeyPress", box, new KeyPressEventArgs('\r'));
            Ui.Call(m, "mc1_DateSelected", m, new DateRangeEventArgs(Day, Day));
            return m;
        }

        static string Text(frmManage m, string control)
        {
            return Ui.Get<Control>(m, control).Text;
        }

        [Fact]
        public void TheChosenFolderIsListedAndRememberedAtTheNextStart()
        {
            Ui.Run(() =>
            {
                string data = TwoDays();
                frmManage m = Open(data);
                ComboBox peds = Ui.Get<ComboBox>(m, "cbPed");
                Assert.Equal(new[] { "ANNA  (523413)", "BEN  (100021)" }, peds.Items.Cast<string>());
                // The total is the sum of the three activities: 137 + 325 + 30 = 492.
                Assert.Equal(new[] { "2", "137", "325", "30", "492", "Activity 1" }, new[] { "lnPeds", "lnAct0", "lnAct1", "lnAct2", "lnTotal", "tAct0" }.Select(c => Text(m, c)));
                Assert.EndsWith("(270)", Text(m, "st0"));
                // Activity 0 uses slots 270 and 271, and its end label shows 272, one past its
                // last slot.
                Assert.EndsWith("(272)", Text(m, "end0"));
                peds.SelectedIndex = 1;
                // Selecting BEN shows his own first activity: 40 + 60 = 100.
                Assert.Equal("100", Text(m, "lnAct0"));
                m.Close();

                // A fresh form that is never given a path still shows the folder and its
                // pedometers, so the choice outlives the first form.
                m = new frmManage();
                m.Show();
                Assert.Equal(data, Text(m, "tbDatapath"));
                Assert.Equal(2, Ui.Get<ComboBox>(m, "cbPed").Items.Count);
                m.Close();
            });
        }

        /// <summary>Picks a two-minute count in the list and types a new one.</summary>
        static void EditSteps(frmManage m, int slot, string steps)
        {
            Ui.Get<ListBox>(m, "lb1").SelectedIndex = slot;
            TextBox box = Ui.Get<TextBox>(m, "nSteps");
            box.Text = steps;
            Ui.Call(m, "nSteps_KeyPress", box, new KeyPressEventArgs('\r'));
        }

        [Fact]
        public void AnEditedCountIsSavedOnSaveOnDayChangeAndOnClose()
        {
            Ui.Run(() =>
            {
                string data = TwoDays();
                frmManage m = Open(data);
                // Slot 271 lies in activity 0, so the shown total becomes 57 + 99 = 156 at once,
                // while the file keeps 80 until a save.
                EditSteps(m, 271, "99");
                Assert.Equal("156", Text(m, "lnAct0"));
                Assert.Equal(80, Days.ReadDay(data, Day).peds[0].wStep[271]);
                Ui.Call(m, "bSave_Click", m, EventArgs.Empty);
                Assert.Equal(99, Days.ReadDay(data, Day).peds[0].wStep[271]);
                Assert.Equal(156, Days.ReadDay(data, Day).peds[0].pedActs[0].steps);

                EditSteps(m, 270, "1");
                // Going to the previous day with an unsaved edit raises a prompt, and Yes writes
                // today's change before the day switches.
                Days.Answer(() => Ui.Call(m, "bPrevDate_Click", m, EventArgs.Empty), d => Days.Press(d, "Yes"));
                Assert.Equal(1, Days.ReadDay(data, Day).peds[0].wStep[270]);
                Assert.Equal(Day.AddDays(-1).ToLongDateString(), Text(m, "bDate"));

                // A count above 32767 is kept, as two-minute counts are unsigned.
                EditSteps(m, 272, "40000");
                // On yesterday's day, activity 1 sums 40000 + 110 + 95 = 40205.
                Assert.Equal("40205", Text(m, "lnAct1"));
                EditSteps(m, 272, "7");
                // A save that fails leaves the change unsaved, to be asked about on close.
                TextBox folder = Ui.Get<TextBox>(m, "tbDatapath");
                // A plain file named as the folder makes the save fail, and OK dismisses the error
                // box.
                File.WriteAllText(Path.Combine(data, "blocked"), "");
                folder.Text = Path.Combine(data, "blocked");
                Days.Answer(() => Ui.Call(m, "bSave_Click", m, EventArgs.Empty), d => Days.Press(d, "OK"));
                Assert.True(Ui.Get<bool>(m, "needSave"));
                folder.Text = data;
                // Closing asks about the pending edit, and Yes writes it to yesterday's file
                // through the restored path.
                Days.Answer(() => m.Close(), d => Days.Press(d, "Yes"));
                Assert.Equal(7, Days.ReadDay(data, Day.AddDays(-1)).peds[0].wStep[272]);
            });
        }

        [Fact]
        public void ActivityBoundariesMoveAndTheStepsFollow()
        {
            Ui.Run(() =>
            {
                frmManage m = Open(TwoDays());
                Ui.Call(m, "st_Click", Ui.Get<Label>(m, "st1"), EventArgs.Empty);
                // With the start of activity 1 selected, Down moves it from 272 to 273, so 120
                // passes to activity 0: 137 + 120 = 257 and 325 − 120 = 205.
                Ui.Call(m, "bDown_Click", m, EventArgs.Empty);
                Assert.Equal(new[] { "257", "205" }, new[] { Text(m, "lnAct0"), Text(m, "lnAct1") });
                Ui.Call(m, "bUp_Click", m, EventArgs.Empty);
                Assert.Equal(new[] { "137", "325" }, new[] { Text(m, "lnAct0"), Text(m, "lnAct1") });
                // Scrolling the start to 274 gives activity 0 slots 270 to 273 (57 + 80 + 120 +
                // 110 = 367), and activity 1 keeps only 95.
                Ui.Call(m, "tScroll_Scroll", m, new ScrollEventArgs(ScrollEventType.ThumbPosition, 274));
                Assert.Equal(new[] { "367", "95" }, new[] { Text(m, "lnAct0"), Text(m, "lnAct1") });
                Assert.EndsWith("(274)", Text(m, "st1"));
                Ui.Call(m, "bSave_Click", m, EventArgs.Empty);
                m.Close();
            });
        }

        [Fact]
        public void APedometerIsDeletedAndAnActivityRenamed()
        {
            Ui.Run(() =>
            {
                string data = TwoDays();
                frmManage m = Open(data);
                Days.Answer(() => Ui.Call(m, "bDelete_Click", m, EventArgs.Empty), d => Days.Press(d, "OK"));
                Assert.Equal(new[] { "BEN  (100021)" }, Ui.Get<ComboBox>(m, "cbPed").Items.Cast<string>());
                TextBox name = Ui.Get<TextBox>(m, "tAct0");
                name.Text = "Run";
                Ui.Call(m, "tAct_KeyPress", name, new KeyPressEventArgs('\r'));
                Ui.Call(m, "bSave_Click", m, EventArgs.Empty);
                EWData2 saved = Days.ReadDay(data, Day);
                Assert.Equal("BEN", saved.peds[0].pedName);
                Assert.Equal("Run", saved.peds[0].pedActs[0].actName);
                Assert.Null(saved.peds[1]);
                m.Close();
            });
        }

        [Fact]
        public void TheLastActivityAndTheLastPedometerStayInRange()
        {
            Ui.Run(() =>
            {
                string data = TwoDays();
                frmManage m = Open(data);
                // Activity 9's end is the end of the last activity, not a tenth one.
                Ui.Call(m, "end_Click", Ui.Get<Label>(m, "end8"), EventArgs.Empty);
                // 719 is the last index of a day's two-minute slots.
                Assert.Equal("Max: 719", Text(m, "lMax"));
                // Moves that end to 0 before the next boundary is picked.
                Ui.Call(m, "tScroll_Scroll", m, new ScrollEventArgs(ScrollEventType.ThumbPosition, 0));
                // The last activity in use starts at most at its own end, not at the unused next start.
                Ui.Call(m, "st_Click", Ui.Get<Label>(m, "st2"), EventArgs.Empty);
                // Activity 2 starts at 275 and holds one slot, so its own end, 276, caps its
                // start.
                Assert.Equal("Max: 276", Text(m, "lMax"));
                Ui.Call(m, "tScroll_Scroll", m, new ScrollEventArgs(ScrollEventType.ThumbPosition, 300));
                // A scroll to 300 ends as if at 276: activity 1 gains slot 275 (120 + 110 + 95 +
                // 30 = 355), and activity 2 is left empty.
                Assert.Equal(new[] { "355", "0" }, new[] { Text(m, "lnAct1"), Text(m, "lnAct2") });
                // Deleting the last pedometer left is saved as a day without pedometers.
                for (int i = 0; i < 2; i++)
                    Days.Answer(() => Ui.Call(m, "bDelete_Click", m, EventArgs.Empty), d => Days.Press(d, "OK"));
                // Two deletes, each confirmed, remove both pedometers.
                Assert.Empty(Ui.Get<ComboBox>(m, "cbPed").Items);
                Ui.Call(m, "bSave_Click", m, EventArgs.Empty);
                Assert.Null(Days.ReadDay(data, Day).peds[0]);
                m.Close();
                // ... and that day opens again, with no pedometer to pick.
                m = new frmManage();
                m.Show();
                // The form reopens the remembered folder and today, which now has no pedometers.
                Assert.Equal("0", Text(m, "lnPeds"));
                m.Close();
            });
        }

        [Fact]
        public void AnOldFormatDayOpensConverted()
        {
            Ui.Run(() =>
            {
                string data = Ui.TempDir();
                // A day in the older EWData layout, to check the form reads it and shows the same
                // names and counts.
                EWData old = new EWData(50);
                old.date = Day;
                old.peds[0] = new EWStruct { pedID = 5, pedName = "OLD" };
                old.peds[0].pedActs[0].aStart = 271;
                old.peds[0].pedActs[0].aEnd = 272;
                old.peds[0].pedActs[0].steps = 30000;
                old.peds[0].wStep[271] = 30000;
                Days.Write(data, old, Day);
                frmManage m = Open(data);
                Assert.Equal(new[] { "OLD  (5)" }, Ui.Get<ComboBox>(m, "cbPed").Items.Cast<string>());
                // The single count of 30000 in slot 271 shows unchanged as activity 0's total.
                Assert.Equal("30000", Text(m, "lnAct0"));
                m.Close();
            });
        }

        [Fact]
        public void TheDayIsExportedAsCsv()
        {
            Ui.Run(() =>
            {
                string csv = Path.Combine(Ui.TempDir(), "day.csv");
                frmManage m = Open(TwoDays());
                // The save dialog is answered with the target path, so the export is written
                // there.
                Days.Answer(() => Ui.Call(m, "bExport_Click", m, EventArgs.Empty), d => Days.FileName(d, csv));
                string[] lines = File.ReadAllLines(csv);
                Assert.Equal("TorlaNia," + Day.ToShortDateString(), lines[0]);
                Assert.Equal("Ped0,ID=523413,Name=ANNA", lines[1]);
                // The TOTAL row holds nine activity totals, with the unused ones written as 0.
                Assert.Contains("TOTAL,137,325,30,0,0,0,0,0,0", lines);
                // The row labelled 00:02 holds the second count of each activity: 80 from slot 271
                // and 110 from slot 273. Activity 2 has only one count, so its field and the later
                // ones are blank.
                Assert.Contains("00:02,80,110,,,,,,,", lines);
                m.Close();
            });
        }
    }
}
