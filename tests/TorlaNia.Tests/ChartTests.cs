/*
 * Checks that every chart style draws the day of the two pedometers that App.TwoPeds saves. It
 * covers the style radio buttons, the units, the thin-line settings, the per-pedometer view and
 * zooming on the time chart. Each test opens the main form on a fresh data folder inside Ui.Run
 * and sets private state by reflection. It then either calls doDraw or relies on the radio
 * button's change to redraw, and reads back the validChart flag and the img bitmap.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Xunit;

namespace TorlaNia.Tests
{
    public class ChartTests
    {
        /// <summary>
        /// The chart style buttons, in the order of frmMain's style constants: the button at index
        /// i sets drStyle to PIE + i.
        /// </summary>
        static readonly string[] Types = { "bPie", "bVBar", "bHBar", "bLine", "bTable" };

        [Fact]
        public void EachChartTypeDrawsTheDay()
        {
            Ui.Run(() =>
            {
                frmMain f = App.Open(Ui.TempDir());
                App.TwoPeds(f);
                for (int i = 0; i < Types.Length; i++)
                {
                    Ui.Get<RadioButton>(f, Types[i]).Checked = true;
                    Assert.Equal(frmMain.PIE + i, f.drStyle);
                    Assert.True(Ui.Get<bool>(f, "validChart"), Types[i]);
                    // The first pedometer colour must appear in the image. HasColour samples every
                    // second pixel in each direction.
                    Assert.True(App.HasColour(Ui.Get<Bitmap>(f, "img"), f.cols[0]), Types[i]);
                }
                // The line form of the time chart, the teacher's thin choice for bLine.
                f.settings.valLThin = true;
                Ui.Get<RadioButton>(f, "bLine").Checked = true;
                Assert.True(Ui.Get<bool>(f, "validChart"));
                Assert.True(App.HasColour(Ui.Get<Bitmap>(f, "img"), f.cols[0]));
                f.Close();
            });
        }

        [Fact]
        public void EveryChartDrawsInEachUnitWithTheOptionsOnAndOff()
        {
            Ui.Run(() =>
            {
                frmMain f = App.Open(Ui.TempDir());
                App.TwoPeds(f);
                // ANNA's activities in metres at a 70 cm stride, the total that the average and
                // the pie share out, as for the pedometers.
                f.idxUnits = 1;
                // ANNA's totals are 137 (57 + 80), 325 (120 + 110 + 95) and 30 steps. At 0.7 m
                // these give 95.9, 227.5 and 21, which round to 96 + 228 + 21 = 345.
                Assert.Equal(96 + 228 + 21, Ui.Call(f, "sumChecked"));
                string[] options = { "cbAvg", "cbAxes", "cbLab", "cbTitle" };
                foreach (bool byActivity in new[] { false, true })
                {
                    // Clicking the second activity's button switches the rows to the pedometers of
                    // that activity, so the second pass draws the per-pedometer view.
                    if (byActivity) Ui.Call(f, "a_Click", Ui.Get<Button>(f, "a1"), EventArgs.Empty);
                    foreach (bool on in new[] { true, false })
                        foreach (string o in options) Ui.Get<CheckBox>(f, o).Checked = on;
                    for (int units = 0; units < 3; units++)
                        foreach (bool thin in new[] { false, true })
                            for (int i = 0; i < Types.Length; i++)
                            {
                                f.settings.valLThin = f.settings.valHThin = f.settings.valVThin = thin;
                                Ui.Get<RadioButton>(f, Types[i]).Checked = true;
                                f.idxUnits = units;
                                // idxUnits is set after the style button and doDraw is called
                                // afterwards. This makes every style draw in every unit, even
                                // though choosing bLine resets the units to 0.
                                Ui.Call(f, "doDraw");
                                Assert.True(Ui.Get<bool>(f, "validChart"), Types[i] + " units " + units);
                            }
                }
                f.Close();
            });
        }

        [Fact]
        public void TheTableFollowsTheUnits()
        {
            Ui.Run(() =>
            {
                frmMain f = App.Open(Ui.TempDir());
                App.TwoPeds(f);
                Ui.Get<RadioButton>(f, "bTable").Checked = true;
                Bitmap[] drawn = new Bitmap[3];
                for (int units = 0; units < 3; units++)
                {
                    f.idxUnits = units;
                    Ui.Call(f, "doDraw");
                    // Clone keeps each unit's drawing separate from later draws into img.
                    drawn[units] = (Bitmap)Ui.Get<Bitmap>(f, "img").Clone();
                }
                f.idxUnits = 0;
                Ui.Call(f, "doDraw");
                // Drawing units 0 again gives the same pixels, so any difference among the three
                // drawings comes from the units alone.
                Assert.True(Same(drawn[0], Ui.Get<Bitmap>(f, "img")));
                Assert.False(Same(drawn[0], drawn[1]));
                Assert.False(Same(drawn[0], drawn[2]));
                Assert.False(Same(drawn[1], drawn[2]));
                f.Close();
            });
        }

        /// <summary>
        /// Compares pixel by pixel over a's size, so b must be at least as large as a.
        /// </summary>
        static bool Same(Bitmap a, Bitmap b)
        {
            for (int x = 0; x < a.Width; x++)
                for (int y = 0; y < a.Height; y++)
                    if (a.GetPixel(x, y) != b.GetPixel(x, y)) return false;
            return true;
        }

        [Fact]
        public void DraggingOverTheTimeChartZoomsAndAnEmptyWindowFallsBack()
        {
            Ui.Run(() =>
            {
                frmMain f = App.Open(Ui.TempDir());
                App.TwoPeds(f);
                Ui.Get<RadioButton>(f, "bLine").Checked = true;
                Rectangle chart = f.chart;
                int y = chart.Top + chart.Height / 2;
                // Presses at one fifth of the chart's width and drags to three fifths at mid
                // height. The time window then starts before it ends.
                Ui.Call(f, "pb2_MouseDown", f, new MouseEventArgs(MouseButtons.Left, 1, chart.Left + chart.Width / 5, y, 0));
                Ui.Call(f, "pb2_MouseMove", f, new MouseEventArgs(MouseButtons.Left, 0, chart.Left + chart.Width * 3 / 5, y, 0));
                Ui.Call(f, "pb2_MouseUp", f, new MouseEventArgs(MouseButtons.Left, 1, chart.Left + chart.Width * 3 / 5, y, 0));
                int start = Ui.Get<int>(f, "startTime"), end = Ui.Get<int>(f, "endTime");
                Assert.True(end > start, start + ".." + end);
                Assert.True(Ui.Get<bool>(f, "validChart"));

                // A window past every activity draws nothing, so the last window that drew comes back.
                Ui.Set(f, "startTime", 600);
                Ui.Set(f, "endTime", 650);
                // doDraw finds nothing to draw in this window and puts back the start and end that
                // the drag set.
                Ui.Call(f, "doDraw");
                Assert.Equal(start, Ui.Get<int>(f, "startTime"));
                Assert.Equal(end, Ui.Get<int>(f, "endTime"));
                Assert.True(Ui.Get<bool>(f, "validChart"));

                // A right click shows the whole time again.
                Ui.Call(f, "pb2_MouseClick", f, new MouseEventArgs(MouseButtons.Right, 1, chart.Left + 5, y, 0));
                // After the right click, start and end add up to zero, which is the unzoomed
                // state.
                Assert.Equal(0, Ui.Get<int>(f, "startTime") + Ui.Get<int>(f, "endTime"));
                f.Close();
            });
        }
    }
}
