/*
 * Checks how the main form finds, opens and reloads day files. It covers bolded calendar dates,
 * previous and next buttons that skip days without a file, the calendar panel, conversion of a day
 * saved in the older EWData types, and reloading when the day's file changes on disk. Days are
 * written into a temporary data folder with App.ShowDay or the Days helpers. The form's private
 * handlers are then called by reflection, and App.Day reads the day shown.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace TorlaNia.Tests
{
    public class DayTests
    {
        [Fact]
        public void SavedDaysAreBoldedAndReachedByCalendarPreviousAndNext()
        {
            Ui.Run(() =>
            {
                frmMain f = App.Open(Ui.TempDir());
                DateTime d3 = DateTime.Today.AddDays(-3), d1 = DateTime.Today.AddDays(-1);
                App.ShowDay(f, d3, Days.Ped(1, "ANNA", 271, new[] { 57 }));
                App.ShowDay(f, d1, Days.Ped(2, "BEN", 271, new[] { 40 }));
                // Goes back to today, which has no file, then rereads the file list so the
                // calendar bolds both saved days.
                Ui.Call(f, "selectDate", DateTime.Today, true);
                f.getDateFiles();
                MonthCalendar mc1 = Ui.Get<MonthCalendar>(f, "mc1");
                Assert.Contains(d3, mc1.BoldedDates);
                Assert.Contains(d1, mc1.BoldedDates);

                // Starting from today, previous lands first on d1 and then on d3, skipping the
                // days in between that have no file.
                Ui.Call(f, "bPrevDate_Click", f, EventArgs.Empty);
                Assert.Equal("BEN", App.Day(f).peds[0].pedName);
                Ui.Call(f, "bPrevDate_Click", f, EventArgs.Empty);
                Assert.Equal("ANNA", App.Day(f).peds[0].pedName);
                Assert.Equal(d3.ToLongDateString(), Ui.Get<Button>(f, "bDate").Text);
                Ui.Call(f, "bNextDate_Click", f, EventArgs.Empty);
                Assert.Equal(d1, App.Day(f).date);

                // bDate opens panel1, which holds the calendar.
                Ui.Call(f, "bDate_Click", f, EventArgs.Empty);
                Panel panel1 = Ui.Get<Panel>(f, "panel1");
                Assert.True(panel1.Visible);
                // It opens over the date buttons and the chart, so it must lie above them.
                Assert.All(new[] { "pan4", "pb2" }, c => Assert.True(f.Controls.GetChildIndex(panel1) < f.Controls.GetChildIndex(Ui.Get<Control>(f, c))));
                mc1.SelectionStart = d3;
                // SelectionStart is set before the handler runs, as a real click would leave it.
                Ui.Call(f, "mc1_DateSelected", mc1, new DateRangeEventArgs(d3, d3));
                Assert.Equal("ANNA", App.Day(f).peds[0].pedName);
                Assert.False(panel1.Visible);
                // A day without a file is refused; the calendar goes back to the day shown.
                mc1.SelectionStart = d3.AddDays(1);
                Ui.Call(f, "mc1_DateSelected", mc1, new DateRangeEventArgs(d3.AddDays(1), d3.AddDays(1)));
                // d3 + 1 has no file, so the selection is put back on d3.
                Assert.Equal(d3, mc1.SelectionStart);
                f.Close();
            });
        }

        [Fact]
        public void AnOldFormatDayFileOpensConverted()
        {
            Ui.Run(() =>
            {
                string data = Ui.TempDir();
                DateTime day = DateTime.Today.AddDays(-2);
                // A day in the older EWData and EWStruct types. Once opened, the form holds it as
                // EWData2 and keeps the name, stride, slot steps and first activity, with no
                // second pedometer.
                EWData old = new EWData(50);
                old.date = day;
                old.peds[0] = new EWStruct { pedID = 5, pedName = "OLD", pedStride = 60 };
                old.peds[0].wStep[271] = 30000;
                old.peds[0].pedActs[0].actName = "Run";
                old.peds[0].pedActs[0].aStart = 271;
                old.peds[0].pedActs[0].aEnd = 272;
                old.peds[0].pedActs[0].steps = 30000;
                Days.Write(data, old, day);

                frmMain f = App.Open(data);
                f.getDateFiles();
                Ui.Call(f, "selectDate", day, false);
                EWStruct2 ped = App.Day(f).peds[0];
                Assert.Equal("OLD", ped.pedName);
                Assert.Equal(60, ped.pedStride);
                Assert.Equal(30000, ped.wStep[271]);
                Assert.Equal(30000, ped.pedActs[0].steps);
                Assert.Equal("Run", ped.pedActs[0].actName);
                Assert.Null(App.Day(f).peds[1]);
                f.Close();
            });
        }

        [Fact]
        public void TheDayIsReloadedWhenItsFileChangesOnDisk()
        {
            Ui.Run(() =>
            {
                string data = Ui.TempDir();
                frmMain f = App.Open(data);
                App.TwoPeds(f);
                EWData2 changed = Days.ReadDay(data, DateTime.Today);
                changed.peds[0].pedName = "NINA";
                Days.Write(data, changed, DateTime.Today);
                // Moves the file's write time two seconds ahead so that it differs from the time
                // of the save App.TwoPeds made.
                File.SetLastWriteTime(Days.PathOf(data, DateTime.Today), DateTime.Now.AddSeconds(2));
                // Calls the timer's handler directly instead of waiting for the timer to fire.
                Ui.Call(f, "timer5_Tick", f, EventArgs.Empty);
                Assert.Equal("NINA", App.Day(f).peds[0].pedName);
                f.Close();
            });
        }
    }
}
