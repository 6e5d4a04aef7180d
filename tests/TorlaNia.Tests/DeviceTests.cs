/*
 * Checks the download and setup of pedometers that the tests write as .ped text files in the
 * devices folder named by XYFD_DEVICES. Each file holds key=value lines for version, id, name,
 * clock and text, followed by one data= line per reading. The main form is expected to find each
 * file, download it into the day, set its clock, and write back names and initialisation. frmSetup
 * is expected to list the files and change their version, clock, ID, name and colour. The tests
 * read the files back with Value and wait with Ui.Pump until the form's state shows the work done.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using EWSet;
using Xunit;

namespace TorlaNia.Tests
{
    public class DeviceTests
    {
        /// <summary>
        /// Today in the yyyy-MM-dd form that data= and clock= lines begin with.
        /// </summary>
        static readonly string Today = DateTime.Today.ToString("yyyy-MM-dd");

        /// <summary>Plugs a stand-in pedometer in: a .ped file in the devices folder.</summary>
        static string Plug(string devices, string file, int version, int id, string name, string clock, params string[] data)
        {
            string path = Path.Combine(devices, file);
            // Writes version, id, name, clock and an empty text line, each ending in a newline.
            // Each reading follows as data=date time activity steps.
            File.WriteAllText(path, "version=" + version + "\nid=" + id + "\nname=" + name + "\nclock=" + clock + "\ntext=\n"
                + string.Concat(data.Select(d => "data=" + d + "\n")));
            return path;
        }

        static string Value(string ped, string key)
        {
            // Returns the value on the first line that starts with key=. First throws if no such
            // line exists.
            return File.ReadAllLines(ped).First(l => l.StartsWith(key + "=")).Substring(key.Length + 1);
        }

        static bool Downloaded(frmMain f)
        {
            // Counts the download as done once the shown day has a first pedometer, exporting is
            // off and the progress bar is hidden.
            return App.Day(f).peds[0] != null && !Ui.Get<bool>(f, "exporting") && !Ui.Get<ProgressBar>(f, "pg1").Visible;
        }

        [Fact]
        public void APedometerPluggedInIsDownloadedSavedAndShown()
        {
            Ui.Run(() =>
            {
                string data = Ui.TempDir(), devices = Ui.TempDir();
                // Two readings of activity 0 and one of activity 1 today, plus one from yesterday
                // that must not enter today's day.
                string ped = Plug(devices, "anna.ped", 6000, 523413, "ANNA", "",
                    Today + " 09:02 0 57", Today + " 09:04 0 80", Today + " 09:06 1 120",
                    DateTime.Today.AddDays(-1).ToString("yyyy-MM-dd") + " 09:02 0 99");
                frmMain f = App.Open(data, devices);
                Assert.True(Ui.Pump(() => Downloaded(f)));

                EWStruct2 saved = Days.ReadDay(data, DateTime.Today).peds[0];
                Assert.Equal("ANNA", saved.pedName);
                Assert.Equal(523413, saved.pedID);
                // Index 9 * 30 + 1 holds 09:02 and 9 * 30 + 2 holds 09:04, so each slot spans two
                // minutes counted from midnight.
                Assert.Equal(57, saved.wStep[9 * 30 + 1]);     // yesterday's 09:02 stays out
                Assert.Equal(80, saved.wStep[9 * 30 + 2]);
                // Activity 0 runs from slot 271 to 273 with 57 + 80 = 137 steps, and activity 1
                // from 273 to 274 with its 120. Each end is one slot past the last reading.
                Assert.Equal(new[] { 271, 273, 137 }, new[] { saved.pedActs[0].aStart, saved.pedActs[0].aEnd, (int)saved.pedActs[0].steps });
                Assert.Equal(new[] { 273, 274, 120 }, new[] { saved.pedActs[1].aStart, saved.pedActs[1].aEnd, (int)saved.pedActs[1].steps });
                Assert.Equal(DateTime.Today.AddHours(9).AddMinutes(2), saved.pedActs[0].dStart);
                Assert.Equal(0, saved.pedActs[2].steps);
                // The download sets the pedometer's clock to today.
                Assert.StartsWith(Today, Value(ped, "clock"));

                TextBox name = Ui.Get<TextBox>(f, "tb1");
                Assert.Equal("ANNA", name.Text);
                Assert.Equal("137", Ui.Get<Label>(f, "c0").Text);
                // The name shows red while the file is present and turns black once the file is
                // deleted.
                Assert.Equal(Color.Red, name.ForeColor);
                File.Delete(ped);
                Assert.True(Ui.Pump(() => name.ForeColor == Color.Black), "unplugged, the row greys");
                f.Close();
            });
        }

        [Fact]
        public void ANewPedometerIsInitialisedAndAskedToBeReplugged()
        {
            Ui.Run(() =>
            {
                string devices = Ui.TempDir();
                // Version 0 and ID 0 mark a pedometer that has not been initialised.
                string ped = Plug(devices, "new.ped", 0, 0, "", "");
                frmMain f = App.Open(Ui.TempDir(), devices);
                // The form writes INIT into the text, gives the pedometer version 6000 and a
                // nonzero ID, and leaves nextPed at -1.
                Assert.True(Ui.Pump(() => Value(ped, "text") == "INIT"));
                Assert.Equal("6000", Value(ped, "version"));
                Assert.True(int.Parse(Value(ped, "id")) > 0);
                Assert.Equal(-1, Ui.Get<int>(f, "nextPed"));

                frmError message = App.Find<frmError>(x => x.Text == "Pedometer Not Initialised");
                Assert.NotNull(message);
                Assert.Contains("\"INIT\"", Ui.Get<Label>(message, "lText").Text);
                // frmError belongs to another thread, so it is closed through Invoke on that
                // thread.
                message.Invoke(new Action(message.Close));
                f.Close();
            });
        }

        [Fact]
        public void ARenameReachesThePedometerAtOnceOrThroughTheRetryQueue()
        {
            Ui.Run(() =>
            {
                string data = Ui.TempDir(), devices = Ui.TempDir();
                // This pedometer already has a clock set, one reading and the name ANNA.
                string ped = Plug(devices, "anna.ped", 6000, 523413, "ANNA", Today + " 08:00:00", Today + " 09:02 0 57");
                frmMain f = App.Open(data, devices);
                Assert.True(Ui.Pump(() => Downloaded(f)));
                TextBox name = Ui.Get<TextBox>(f, "tb1");

                // Double click opens the name for editing and Leave commits it, writing both the
                // .ped file and the day file.
                Ui.Call(f, "pedName_DoubleClick", name, EventArgs.Empty);
                name.Text = "ZOE";
                Ui.Call(f, "pedName_Leave", name, EventArgs.Empty);
                Assert.Equal("ZOE", Value(ped, "name"));
                Assert.Equal("ZOE", Days.ReadDay(data, DateTime.Today).peds[0].pedName);

                // While the pedometer downloads it answers busy, and the name waits in the queue.
                Ui.Call(f, "AddToDownloadList", Ui.Get<Array>(f, "peds").Cast<object>().Select(p => Ui.Get<int>(p, "pedHandle")).First());
                // The first pedometer is queued for download by the pedHandle read from the form's
                // peds array, and the test waits until exporting is on.
                Assert.True(Ui.Pump(() => Ui.Get<bool>(f, "exporting")));
                Ui.Call(f, "pedName_DoubleClick", name, EventArgs.Empty);
                name.Text = "MAX";
                Ui.Call(f, "pedName_Leave", name, EventArgs.Empty);
                // While exporting, the new name does not reach the file at once. It lands later
                // through the retry queue, which logs the command in lbSet.
                Assert.Equal("ZOE", Value(ped, "name"));
                Assert.True(Ui.Pump(() => Value(ped, "name") == "MAX"));
                Assert.Contains("SetName: 0, MAX", Ui.Get<ListBox>(f, "lbSet").Items.Cast<string>());
                f.Close();
            });
        }

        [Fact]
        public void EWSetListsThePedometersAndSetsThem()
        {
            Ui.Run(() =>
            {
                string devices = Ui.TempDir();
                // One pedometer that is already set up and one new one; frmSetup lists both once
                // messages have been pumped.
                string ben = Plug(devices, "ben.ped", 6000, 100021, "BEN", Today + " 08:00:00");
                string ped = Plug(devices, "new.ped", 0, 0, "", "");
                Environment.SetEnvironmentVariable("XYFD_DEVICES", devices);
                frmSetup s = new frmSetup();
                s.Show();
                ComboBox list = Ui.Get<ComboBox>(s, "cbPed");
                Assert.True(Ui.Pump(() => list.Items.Count == 2));
                Assert.Contains("100021:  BEN", list.Items.Cast<string>());
                // The new pedometer, with ID 0 and no name, is listed as 000000:  ERROR, and its
                // version box turns dark salmon.
                list.SelectedIndex = list.Items.IndexOf("000000:  ERROR");
                Assert.Equal(Color.DarkSalmon, Ui.Get<TextBox>(s, "tbVersion").BackColor);

                // Sets the version, clock, ID and name in turn, each written to the selected .ped
                // file.
                Ui.Call(s, "bSetVersion_Click", s, EventArgs.Empty);
                Ui.Call(s, "bSetDate_Click", s, EventArgs.Empty);
                Ui.Get<TextBox>(s, "tbID").Text = "777";
                Ui.Call(s, "bSetID_Click", s, EventArgs.Empty);
                Ui.Get<TextBox>(s, "tbName").Text = "ZOE";
                Ui.Call(s, "bSetName_Click", s, EventArgs.Empty);
                Assert.Equal("6000", Value(ped, "version"));
                Assert.StartsWith(Today, Value(ped, "clock"));
                Assert.Equal("777", Value(ped, "id"));
                Assert.Equal("ZOE", Value(ped, "name"));
                // The list shows the ID padded to six digits, followed by the new name.
                Assert.Contains("000777:  ZOE", list.Items.Cast<string>());
                // Pasted text that is no number sets no ID.
                Ui.Get<TextBox>(s, "tbID").Text = "77x";
                Ui.Call(s, "bSetID_Click", s, EventArgs.Empty);
                Assert.Equal("777", Value(ped, "id"));

                // A colour is the last digit of the ID.
                Ui.Call(s, "c_Click", Ui.Get<Label>(s, "c4"), EventArgs.Empty);
                Ui.Call(s, "bSetColour_Click", s, EventArgs.Empty);
                Assert.EndsWith("4", Value(ped, "id"));
                Assert.Equal(Color.FromArgb(255, 155, 0), Ui.Get<Label>(s, "l1").BackColor);
                Assert.Equal("BEN", Value(ben, "name"));
                s.Close();
            });
        }

        [Fact]
        public void EWSetKeepsMoreOrLessForItsNextStart()
        {
            Ui.Run(() =>
            {
                Environment.SetEnvironmentVariable("XYFD_DEVICES", Ui.TempDir());
                foreach (bool more in new[] { true, false })
                {
                    frmSetup s = new frmSetup();
                    s.Show();
                    // Toggles the size only when it differs from the wanted one. A new frmSetup
                    // must then open in the same state: 372 high when expanded, 212 otherwise.
                    if (Ui.Get<bool>(s, "expanded") != more) Ui.Call(s, "bMore_Click", s, EventArgs.Empty);
                    s.Close();
                    s = new frmSetup();
                    s.Show();
                    Assert.Equal(more, Ui.Get<bool>(s, "expanded"));
                    Assert.Equal(more ? 372 : 212, s.Height);
                    s.Close();
                }
            });
        }
    }
}
