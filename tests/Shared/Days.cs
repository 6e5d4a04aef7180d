using System;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using Xunit;

namespace TorlaNia.Tests
{
    /// <summary>
    /// Day files and dialogs, for the tests of both programs.
    /// </summary>
    static class Days
    {
        /// <summary>A pedometer whose activities follow each other from slot start, one array of
        /// two-minute counts each.</summary>
        public static EWStruct2 Ped(int id, string name, int start, params int[][] acts)
        {
            EWStruct2 p = new EWStruct2();
            p.pedID = id;
            p.pedName = name;
            p.pedStride = 70;
            int slot = start;
            for (int a = 0; a < acts.Length; a++)
            {
                p.pedActs[a].aStart = (short)slot;
                p.pedActs[a].dStart = DateTime.Today.AddMinutes(slot * 2);
                foreach (int n in acts[a])
                {
                    p.wStep[slot++] = (ushort)n;
                    p.pedActs[a].steps += (ushort)n;
                }
                p.pedActs[a].aEnd = (short)slot;
                p.pedActs[a].dEnd = DateTime.Today.AddMinutes(slot * 2);
            }
            return p;
        }

        public static string PathOf(string data, DateTime date)
        {
            return Path.Combine(data, date.ToString("yyyy"), date.ToString("MM"), date.ToString("yyyyMMdd") + ".ewd");
        }

        /// <summary>Writes a day file as another program would.</summary>
        public static void Write(string data, object day, DateTime date)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(PathOf(data, date)));
            using (FileStream fs = File.Create(PathOf(data, date)))
                new BinaryFormatter().Serialize(fs, day);
        }

        public static EWData2 ReadDay(string data, DateTime date)
        {
            using (FileStream fs = File.OpenRead(PathOf(data, date)))
                return (EWData2)new BinaryFormatter().Deserialize(fs);
        }

        /// <summary>Answers the modal dialog that open() shows, as a user would.</summary>
        public static void Answer(Action open, Action<Form> answer)
        {
            Timer wait = new Timer { Interval = 50 };
            wait.Tick += (s, e) =>
            {
                Form dialog = Application.OpenForms.Cast<Form>().LastOrDefault(x => x.Modal && x.Visible);
                if (dialog == null) return;
                wait.Stop();
                answer(dialog);
            };
            wait.Start();
            open();
            Assert.False(wait.Enabled, "no dialog opened");
        }

        /// <summary>Types the path as the file name of a file dialog and presses Save or Open.</summary>
        public static void FileName(Form dialog, string path)
        {
            dialog.Controls.OfType<ComboBox>().First(c => c.GetType() == typeof(ComboBox) && c.DropDownStyle == ComboBoxStyle.DropDown).Text = path;
            ((Button)dialog.AcceptButton).PerformClick();
        }

        /// <summary>Presses a message box's button.</summary>
        public static void Press(Form dialog, string button)
        {
            dialog.Controls.OfType<Button>().First(b => b.Text == button).PerformClick();
        }
    }
}
