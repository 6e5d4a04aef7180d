using System;
using System.Drawing;
using System.Windows.Forms;

namespace TorlaNia
{
	public partial class frmMain : System.Windows.Forms.Form
	{
		[STAThread]
		static void Main()
		{
			Application.Run(new frmMain());
		}

		private double mmin(double x, double y)
		{
			return (x < y) ? x : y;
		}

		private double mmax(double x, double y)
		{
			return (x > y) ? x : y;
		}

		/// <summary>
		/// Puts the activity panel under the pedometer strip, no taller than the room above pan3.
		/// </summary>
		private void pan1Layout()
		{
			pan1.Top = pan4.Bottom;
			pan1.Height = (int)mmin(pan1.Height, pan3.Top - pan4.Bottom);
		}

		/// <summary>
		/// Shows only the chart types and options that the teacher allows.
		/// </summary>
		private void setOptions()
		{
			bPie.Visible = settings.allowPie;
			bVBar.Visible = settings.allowVBar;
			bHBar.Visible = settings.allowHBar;
			bLine.Visible = settings.allowLine;
			bTable.Visible = settings.allowTable;
			cbAvg.Visible = settings.allowAverage;
			cbAxes.Visible = settings.allowAxes;
			cbLab.Visible = settings.allowLabels;
			cbTitle.Visible = settings.allowTitle;
			bUnits.Visible = settings.allowUnits;
		}

		/// <summary>
		/// The time chart has no percent view (bUnits_Click skips it there), so it falls back to steps.
		/// </summary>
		private void setOptions2()
		{
			if (bLine.Checked && idxUnits == PERCENT)
			{
				idxUnits = STEPS;
				bUnits.Text = "";
				bUnits.BackgroundImage = u0.BackgroundImage;
			}
		}

		private void chartType_CheckedChanged(object sender, EventArgs e)
		{
			RadioButton rb = sender as RadioButton;
			if (!rb.Checked)
				return;
			if (rb == bPie) drStyle = PIE;
			else if (rb == bVBar) drStyle = VBAR;
			else if (rb == bHBar) drStyle = HBAR;
			else if (rb == bLine) drStyle = LINE;
			else drStyle = TABLE;
			setOptions2();
			doDraw();
		}

		/// <summary>
		/// A row's box ticks it for the chart: a pedometer in the by-activity view, an activity otherwise.
		/// </summary>
		private void d_CheckedChanged(object sender, EventArgs e)
		{
			if (!allowPaint)
				return;		// listPeds is filling the boxes
			CheckBox cb = sender as CheckBox;
			if (showPeds)
				peds[Convert.ToInt32(cb.Name.Substring(1)) + pOffset].ticked = cb.Checked;
			listPeds(showPeds ? selectedActivity : selectedPed, true, false);
		}

		private void cbAll_CheckedChanged(object sender, EventArgs e)
		{
			if (!allowPaint)
				return;
			allowPaint = false;
			for (int i = 0; i < MaxPeds; i++)
			{
				if (showPeds)
					peds[i].ticked = cbAll.Checked && today.peds[i] != null;
				else if (i < MaxActivities)
					d[i].Checked = cbAll.Checked;
			}
			listPeds(showPeds ? selectedActivity : selectedPed, true, false);
		}

		/// <summary>
		/// Starts the time-chart zoom that pb2_MouseMove and pb2_MouseUp finish.
		/// </summary>
		private void pb2_MouseDown(object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left && drStyle == LINE && validChart)
			{
				gSave();
				gg = Graphics.FromImage(img);
				zoomStart = zoomLast = (int)mmax(chart.Left, mmin(e.X, chart.Right));
				zooming = true;
			}
		}

		private bool newActivity(int ped, int sample)
		{
			for (int a = 0; a < MaxActivities; a++)
				if (today.peds[ped].pedActs[a].aStart == sample && today.peds[ped].pedActs[a].aEnd > sample)
					return true;
			return false;
		}

		private bool anySteps(int ped)
		{
			for (int a = 0; a < MaxActivities; a++)
				if (today.peds[ped].pedActs[a].steps > 0)
					return true;
			return false;
		}

		private unsafe string getName(int pHandle)
		{
			int rslt;
			byte[] buf = new byte[32];
			if (pHandle <= 0)
				return "";
			fixed (byte* p = buf)
			{
				rslt = USB_GetName(pHandle, p, buf.Length);
			}
			if (rslt != 0)
				showMsg("USB_GetName", "Error " + rslt.ToString());
			return System.Text.Encoding.ASCII.GetString(buf).Split('\0')[0];
		}

		private unsafe int doSetName(int pHandle, string pName)
		{
			byte[] buf = System.Text.Encoding.ASCII.GetBytes(pName + "\0");
			fixed (byte* p = buf)
			{
				return USB_SetName(pHandle, p);
			}
		}

		private unsafe int doTextOut(int pHandle, string txtout)
		{
			byte[] buf = System.Text.Encoding.ASCII.GetBytes(txtout + "\0");
			fixed (byte* p = buf)
			{
				return USB_TextOut(pHandle, p);
			}
		}

		/// <summary>
		/// The end of a download: the device's records of today go into its pedometer's record, the
		/// day is saved, the device clock set, and timer1 goes on to the next pedometer.
		/// </summary>
		private unsafe void onPedExportComplete(int wp, int lp)
		{
			int count, i, j, a;
			int[] rec = new int[7];
			int[] first = new int[MaxActivities];
			int[] last = new int[MaxActivities];
			int ID = getID(currHandle);

			for (j = 0; j <= nextPed; j++)
				if (today.peds[j].pedID == ID)
					break;
			if (j <= nextPed && USB_GetDataCount(currHandle, &count) == 0)
			{
				EWStruct2 ped = today.peds[j];
				for (a = 0; a < MaxActivities; a++)
					first[a] = last[a] = -1;
				for (i = 0; i < count; i++)
				{
					fixed (int* r = rec)
					{
						if (USB_GetData(currHandle, i, r) != 0)
							continue;
					}
					if (rec[0] + 2000 != today.date.Year || rec[1] != today.date.Month || rec[2] != today.date.Day)
						continue;
					// A record is the two minutes starting at hour:minute, slot hour*30 + minute/2.
					int idx = rec[3] * 30 + rec[4] / 2;
					ped.wStep[idx] = (ushort)rec[6];
					a = rec[5];
					if (first[a] < 0 || idx < first[a]) first[a] = idx;
					if (idx > last[a]) last[a] = idx;
				}
				for (a = 0; a < MaxActivities; a++)
				{
					if (first[a] < 0)
						continue;
					activity2 act = ped.pedActs[a];
					act.aStart = (short)first[a];
					act.aEnd = (short)(last[a] + 1);
					act.dStart = today.date.AddMinutes(act.aStart * 2);
					act.dEnd = today.date.AddMinutes(act.aEnd * 2);
					act.steps = 0;
					for (i = act.aStart; i < act.aEnd; i++)
						act.steps += ped.wStep[i];
				}
				SerializeDate(today);
			}
			setDate(currHandle);
			exporting = false;
			currProgress += 1000;
			timer1.Enabled = true;
		}

		/// <summary>
		/// The value axis up the left of chart and the category axis along its bottom.
		/// </summary>
		private void drawAxis(string vCaption, string hCaption, int max)
		{
			if (!cbAxes.Checked || max <= 0)
				return;
			int maj = getMajor(max);
			// The time charts pass a top already rounded to whole ticks; the bar charts pass their
			// largest value, rounded up here as drawVBar rounds it.
			int top = (hCaption == "") ? max : (max + maj - 1) / maj * maj;
			Font f = new Font("Comic Sans", 10);
			Pen p = new Pen(Color.Black, 2);
			gg.DrawLine(p, chart.Left, chart.Top, chart.Left, chart.Bottom);
			gg.DrawLine(p, chart.Left, chart.Bottom, chart.Right, chart.Bottom);
			p.Width = 1;
			for (int v = 0; v <= top; v += maj)
			{
				int y = chart.Bottom - (int)((long)v * chart.Height / top);
				SizeF sz = gg.MeasureString(v.ToString(), f);
				gg.DrawLine(p, chart.Left - 5, y, chart.Left, y);
				gg.DrawString(v.ToString(), f, Brushes.Black, chart.Left - 6 - sz.Width, y - sz.Height / 2);
			}
			drawUpwards(vCaption, f, chart1.Left + 2, chart.Top + chart.Height / 2);
			SizeF hs = gg.MeasureString(hCaption, f);
			gg.DrawString(hCaption, f, Brushes.Black, chart.Left + (chart.Width - hs.Width) / 2, chart.Bottom + 6);
			f.Dispose();
			p.Dispose();
		}

		/// <summary>
		/// An axis caption reading upwards, centred on y.
		/// </summary>
		private void drawUpwards(string s, Font f, float x, float y)
		{
			System.Drawing.Drawing2D.GraphicsState state = gg.Save();
			gg.TranslateTransform(x, y + gg.MeasureString(s, f).Width / 2);
			gg.RotateTransform(-90);
			gg.DrawString(s, f, Brushes.Black, 0, 0);
			gg.Restore(state);
		}

		/// <summary>
		/// The value axis along the bottom of chart (of time, for the time charts) and the category
		/// axis up its left. The time axis also sets the scale that zoomToTime reads.
		/// </summary>
		private void drawHAxis(string vCaption, string hCaption, int max, bool time)
		{
			int maj, top;
			if (time)
			{
				// Minutes, rounded up as drawTBar spaces its samples.
				maj = getMajorT(max);
				top = (maj >= 10) ? maj * ((max + maj - 1) / maj) : maj;
				scaleMin = startTime;
				scaleMax = top;
			}
			else
			{
				maj = getMajor(max);
				top = (max + maj - 1) / maj * maj;
			}
			if (!cbAxes.Checked || top <= 0 || maj <= 0)
				return;
			Font f = new Font("Comic Sans", 10);
			Pen p = new Pen(Color.Black, 2);
			gg.DrawLine(p, chart.Left, chart.Top, chart.Left, chart.Bottom);
			gg.DrawLine(p, chart.Left, chart.Bottom, chart.Right, chart.Bottom);
			p.Width = 1;
			float h = 0, free = chart1.Left;
			for (int v = 0; v <= top; v += maj)
			{
				int x = chart.Left + (int)((long)v * chart.Width / top);
				string s = time ? MinsToTime(startTime * 2 + v) : v.ToString();
				SizeF sz = gg.MeasureString(s, f);
				float left = Math.Min(x - sz.Width / 2, chart1.Right - sz.Width);
				h = sz.Height;
				gg.DrawLine(p, x, chart.Bottom, x, chart.Bottom + 5);
				// A number that would overlap the one before is left out; its tick stays.
				if (left >= free)
				{
					gg.DrawString(s, f, Brushes.Black, left, chart.Bottom + 6);
					free = left + sz.Width + sz.Height;
				}
			}
			SizeF vs = gg.MeasureString(vCaption, f);
			gg.DrawString(vCaption, f, Brushes.Black, chart.Left + (chart.Width - vs.Width) / 2, chart.Bottom + 10 + h);
			drawUpwards(hCaption, f, chart1.Left + 2, chart.Top + chart.Height / 2);
			f.Dispose();
			p.Dispose();
		}

		/// <summary>
		/// The title strip, tbTitle's height, above the chart.
		/// </summary>
		private void drawTitle()
		{
			SizeF sz = gg.MeasureString(lPed.Text, tbTitle.Font);
			gg.DrawString(lPed.Text, tbTitle.Font, Brushes.Black, chart1.Left + (chart1.Width - sz.Width) / 2, chart1.Top + (tbTitle.Height - sz.Height) / 2);
		}

		/// <summary>
		/// The ticked rows with their names and values, in the units chosen, and their total.
		/// </summary>
		private void drawTable()
		{
			int ii = MaxActivities, pn = 0, sum = 0, total = 0;
			gg = Graphics.FromImage(img);
			if (cbTitle.Checked == true)
				chart.Y = chart1.Y + tbTitle.Height;
			else
				chart.Y = chart1.Y + 10;
			chart.X = chart1.Left + 10;
			chart.Width = chart1.Width - 20;
			chart.Height = chart1.Bottom - chart.Top - 10;
			if (showPeds) ii = nextPed + 1;
			for (int ix = 0; ix < ii; ++ix)
				if ((!showPeds && d[ix].Checked) || (showPeds && peds[ix].ticked))
					sum += sData[ix];
			Font f = new Font("Comic Sans", 14);
			int rh = f.Height + 8;
			int right = chart.Right - 10;
			string unit = LocRM.GetString(idxUnits == STEPS ? "Steps" : idxUnits == DIST ? "Distance" : "Percent");
			gg.FillRectangle(brushChart1, chart1);
			gg.FillRectangle(brushChart, chart);
			gg.DrawString(LocRM.GetString(showPeds ? "Pedometer" : "Activity"), f, Brushes.Black, chart.Left + 30, chart.Top + 4);
			gg.DrawString(unit, f, Brushes.Black, right - gg.MeasureString(unit, f).Width, chart.Top + 4);
			int y = chart.Top + rh;
			for (int ix = 0; ix < ii && pn < 9; ++ix)
				if ((!showPeds && d[ix].Checked) || (showPeds && peds[ix].ticked))
				{
					int stride = today.peds[showPeds ? ix : selectedPed].pedStride;
					int v = sData[ix];
					string name = showPeds ? today.peds[ix].pedName : (b[ix].Text != "" ? b[ix].Text : a[ix].Text);
					string s = v.ToString();
					if (idxUnits == DIST)
					{
						v = (v * stride + 50) / 100;
						s = v.ToString() + "m";
					}
					else if (idxUnits == PERCENT)
						s = ((sum > 0) ? (int)(0.5F + v * 100F / sum) : 0).ToString() + "%";
					total += v;
					SolidBrush sw = new SolidBrush(cols[pn]);
					gg.FillRectangle(sw, chart.Left + 6, y + 4, 18, rh - 10);
					sw.Dispose();
					gg.DrawLine(Pens.Gray, chart.Left, y, right, y);
					gg.DrawString(name, f, Brushes.Black, chart.Left + 30, y + 4);
					gg.DrawString(s, f, Brushes.Black, right - gg.MeasureString(s, f).Width, y + 4);
					y += rh;
					++pn;
				}
			if (pn > 0)
			{
				validChart = true;
				string t = (idxUnits == PERCENT) ? "100%" : total.ToString() + (idxUnits == DIST ? "m" : "");
				gg.DrawLine(Pens.Black, chart.Left, y, right, y);
				gg.DrawString(LocRM.GetString("Total"), f, Brushes.Black, chart.Left + 30, y + 4);
				gg.DrawString(t, f, Brushes.Black, right - gg.MeasureString(t, f).Width, y + 4);
			}
			f.Dispose();
			if (cbTitle.Checked == true && validChart)
				drawTitle();
			gg.Dispose();
		}

		/// <summary>
		/// The line form of the time chart: each ticked series' running total over the window.
		/// </summary>
		private void drawTCumulative()
		{
			int cm, cummax, npeds = MaxActivities, ii = 0;
			Font f1 = new Font("Comic Sans", 16);
			gg = Graphics.FromImage(img);
			if (cbTitle.Checked == true)
				chart.Y = chart1.Y + tbTitle.Height;
			else
				chart.Y = chart1.Y + 10;
			chart.Height = chart1.Bottom - chart.Top - 80;
			chart.X = chart1.Left + 80;
			chart.Width = chart1.Width - 90;
			if (startTime > 0 || endTime > 0)
				cm = endTime - startTime;
			else
				cm = maxActivityLength();
			cummax = maxCumulative();
			if (cm > 0 && cummax > 0)
			{
				validChart = true;
				int maj = getMajor(cummax);
				int tmax = (cummax + maj - 1) / maj * maj;
				float fn2 = (float)chart.Height / tmax;
				maj = getMajorT(cm * 2);
				float xticks = (maj >= 10) ? 2.0F * chart.Width / (maj * ((cm * 2 + maj - 1) / maj)) : 2.0F * chart.Width / maj;
				int m = chart.Top + chart.Height - 1;
				gg.FillRectangle(brushChart1, chart1);
				gg.FillRectangle(brushChart, chart);
				if (showPeds)
					npeds = nextPed + 1;
				for (int ix = 0; ix < npeds && ii < 9; ++ix)
					if ((!showPeds && d[ix].Checked) || (showPeds && peds[ix].ticked))
					{
						int ped = showPeds ? ix : selectedPed;
						int start = showPeds ? startTime : today.peds[ped].pedActs[ix].aStart + startTime;
						int end = showPeds ? today.peds[ped].wStep.Length : today.peds[ped].pedActs[ix].aEnd;
						int total = 0, v = 0;
						PointF[] pts = new PointF[cm + 1];
						pts[0] = new PointF(chart.Left, m);
						for (int k = 0; k < cm; ++k)
						{
							if (start + k < end)
								total += today.peds[ped].wStep[start + k];
							v = (idxUnits == DIST) ? (total * today.peds[ped].pedStride + 50) / 100 : total;
							pts[k + 1] = new PointF(chart.Left + xticks * (k + 1), m - v * fn2);
						}
						myPen.Color = cols[ii];
						myPen.Width = 2;
						gg.DrawLines(myPen, pts);
						if (cbAvg.Checked == true)
						{
							// The even pace that reaches the same total.
							myPen.Width = 1;
							myPen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
							gg.DrawLine(myPen, pts[0], pts[cm]);
							myPen.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
						}
						string s1 = getS(total, 0, ix);
						if (s1 != "")
							gg.DrawString(s1, f1, Brushes.Black, pts[cm].X - gg.MeasureString(s1, f1).Width, pts[cm].Y - f1.Height);
						++ii;
					}
				drawAxis(LocRM.GetString(idxUnits == DIST ? "Distance" : "Steps"), "", tmax);
				drawHAxis(LocRM.GetString(showPeds ? "Time" : "HoursMinutes"), "", cm * 2, true);
			}
			f1.Dispose();
			if (cbTitle.Checked == true && validChart)
				drawTitle();
			gg.Dispose();
		}
	}
}
