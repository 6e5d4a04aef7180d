using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace TorlaNia.Tests
{
    /// <summary>
    /// TorlaNia as a user starts it, on a data folder and a folder of stand-in pedometers of the test's own.
    /// </summary>
    static class App
    {
        public static frmMain Open(string data, string devices = null)
        {
            Environment.SetEnvironmentVariable("XYFD_DEVICES", devices ?? Ui.TempDir());
            frmMain f = new frmMain();
            // The splash runs on a thread of its own, and Mono's X11 driver trips when a window of
            // another thread closes meanwhile: the test goes on once the splash has closed itself.
            Ui.Pump(() => Application.OpenForms.OfType<frmSplash>().Any(), 2000);
            Ui.Pump(() => !Application.OpenForms.OfType<frmSplash>().Any(), 10000);
            f.Show();
            f.configPath = data;
            f.settings.dataPath = data;
            f.getDateFiles();
            Ui.Call(f, "selectDate", DateTime.Today, true);
            return f;
        }

        /// <summary>The day shown.</summary>
        public static EWData2 Day(frmMain f)
        {
            return Ui.Get<EWData2>(f, "today");
        }

        /// <summary>Saves a day of these pedometers, as the download does, and opens it.</summary>
        public static void ShowDay(frmMain f, DateTime date, params EWStruct2[] peds)
        {
            EWData2 d = new EWData2(50);
            d.date = date;
            peds.CopyTo(d.peds, 0);
            Ui.Call(f, "SerializeDate", d);
            f.getDateFiles();
            Ui.Call(f, "selectDate", date, false);
        }

        /// <summary>The two pedometers most tests show: ANNA walks three activities, BEN two.</summary>
        public static void TwoPeds(frmMain f)
        {
            ShowDay(f, DateTime.Today,
                Days.Ped(523413, "ANNA", 270, new[] { 57, 80 }, new[] { 120, 110, 95 }, new[] { 30 }),
                Days.Ped(100021, "BEN", 270, new[] { 40, 60 }, new[] { 90, 0, 10 }));
        }

        public static bool HasColour(Bitmap img, Color c)
        {
            for (int x = 0; x < img.Width; x += 2)
                for (int y = 0; y < img.Height; y += 2)
                    if (img.GetPixel(x, y).ToArgb() == c.ToArgb()) return true;
            return false;
        }

        /// <summary>Waits for a form of another thread (frmError, a dialog) to open.</summary>
        public static T Find<T>(Func<T, bool> which = null) where T : Form
        {
            T found = null;
            Ui.Pump(() => (found = Application.OpenForms.OfType<T>().FirstOrDefault(which ?? (x => true))) != null);
            return found;
        }
    }
}
