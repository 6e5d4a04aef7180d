/*
 * Checks the main window as it opens and the teacher's settings. It covers the title and labels of
 * an empty day, settings saved by SerializeSettings and read back by InitSettings, the Ctrl+T
 * teacher dialog and the Ctrl+A about box. For the two dialogs, the key press call returns only
 * after the dialog closes. Each test therefore starts a Windows Forms timer first, whose ticks
 * find the dialog in Application.OpenForms and answer it.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace TorlaNia.Tests
{
    public class MainWindowTests
    {
        [Fact]
        public void OpensOnAnEmptyDay()
        {
            Ui.Run(() =>
            {
                frmMain f = App.Open(Ui.TempDir());
                Assert.Equal("TorlaNia", f.Text);
                Assert.Equal(DateTime.Today.ToLongDateString(), Ui.Get<Button>(f, "bDate").Text);
                Assert.Equal("Pedometer: None", Ui.Get<Label>(f, "lPed").Text);
                // With no pedometer file in the devices folder, nextPed stays -1.
                Assert.Equal(-1, Ui.Get<int>(f, "nextPed"));
                // Colours keeps its place at the left of the bottom bar wherever the window opens.
                Assert.Equal(10, Ui.Get<Button>(f, "bColours").Left);
                f.Close();
            });
        }

        [Fact]
        public void TeacherChoicesAreSavedAndLoaded()
        {
            Ui.Run(() =>
            {
                string data = Ui.TempDir();
                frmMain f = App.Open(data);
                f.settings.allowPie = false;
                f.settings.valAverage = true;
                f.settings.defaultStride = 64;
                f.settings.colChart = Color.FromArgb(127, 10, 20, 30);
                f.actlist.Add("Football");
                // Saves the changed settings together with the activity list.
                Ui.Call(f, "SerializeSettings", f.settings);

                // Empties the in-memory state, so InitSettings must read all of it back.
                f.actlist.Clear();
                f.settings = new Settings();
                Ui.Call(f, "InitSettings");
                Assert.False(f.settings.allowPie);
                // allowVBar was not changed and comes back true.
                Assert.True(f.settings.allowVBar);
                Assert.True(Ui.Get<CheckBox>(f, "cbAvg").Checked);
                Assert.Equal(64, f.settings.defaultStride);
                // Compared as ARGB, so the alpha of 127 must survive the save.
                Assert.Equal(Color.FromArgb(127, 10, 20, 30).ToArgb(), f.settings.colChart.ToArgb());
                Assert.Equal(data, f.settings.dataPath);
                Assert.Contains("Football", f.actlist.Cast<string>());
                f.Close();
            });
        }

        [Fact]
        public void CtrlTOpensTheTeacherDialogWhoseOkKeepsTheChanges()
        {
            Ui.Run(() =>
            {
                frmMain f = App.Open(Ui.TempDir());
                string stride = "80", folder = f.settings.dataPath;
                // Ticks every 50 ms until the teacher dialog exists, then stops and fills it in.
                // stride and folder are read at each tick, so the second round uses their new
                // values.
                Timer answer = new Timer { Interval = 50 };
                answer.Tick += (s, e) =>
                {
                    frmTeacher t = Application.OpenForms.OfType<frmTeacher>().FirstOrDefault();
                    if (t == null) return;
                    answer.Stop();
                    Ui.Get<CheckBox>(t, "cbPie").Checked = false;
                    Ui.Get<TextBox>(t, "tbStride").Text = stride;
                    Ui.Get<TextBox>(t, "datapath").Text = folder;
                    Ui.Call(t, "bOK_Click", t, EventArgs.Empty);
                };
                answer.Start();
                // Character 20 is Ctrl+T.
                Ui.Call(f, "frmMain_KeyPress", f, new KeyPressEventArgs((char)20));
                Assert.False(f.settings.allowPie);
                Assert.False(Ui.Get<RadioButton>(f, "bPie").Visible);
                Assert.Equal(80, f.settings.defaultStride);
                // cfgChanged marks the settings as changed.
                Assert.True(f.cfgChanged);

                // An emptied stride keeps the one before; what follows it on the dialog is kept.
                stride = "";
                folder = Ui.TempDir();
                answer.Start();
                Ui.Call(f, "frmMain_KeyPress", f, new KeyPressEventArgs((char)20));
                // The empty stride leaves 80 in place, and the new data folder is still taken.
                Assert.Equal(80, f.settings.defaultStride);
                Assert.Equal(folder, f.settings.dataPath);
                f.Close();
            });
        }

        [Fact]
        public void CtrlAShowsTheAboutBoxUntilAKey()
        {
            Ui.Run(() =>
            {
                frmMain f = App.Open(Ui.TempDir());
                Timer answer = new Timer { Interval = 50 };
                answer.Tick += (s, e) =>
                {
                    // The about box is a frmSplash whose timer1 is off, which sets it apart from
                    // the start-up splash.
                    frmSplash about = Application.OpenForms.OfType<frmSplash>().FirstOrDefault(x => !Ui.Get<Timer>(x, "timer1").Enabled);
                    if (about == null) return;
                    answer.Stop();
                    Assert.StartsWith("Version ", Ui.Get<Label>(about, "lVersion").Text);
                    Ui.Call(about, "frmSplash_KeyPress", about, new KeyPressEventArgs('x'));
                };
                answer.Start();
                // Character 1 is Ctrl+A. Once the call returns, the timer must have found the
                // about box and stopped.
                Ui.Call(f, "frmMain_KeyPress", f, new KeyPressEventArgs((char)1));
                Assert.False(answer.Enabled);
                f.Close();
            });
        }
    }
}
