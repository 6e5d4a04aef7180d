/*
 * Draws the day's step data as pie, vertical bar, horizontal bar, time or table charts into an
 * off-screen bitmap that is shown as a picture box background. doDraw lays out the chart area,
 * replaces the bitmap and dispatches on drStyle. Each draw method opens a Graphics on img, sizes
 * the inner chart rectangle and uses the shared count, sum and max queries, which work over ticked
 * pedometers when showPeds is set and over checked activities otherwise. Values come from sData or
 * the per-pedometer wStep slots and are shown in steps, in distance (steps times stride over 100,
 * rounded) or as a percent of the total, depending on idxUnits. Value axes are rounded up to whole
 * multiples of a major tick from getMajor or getMajorT. The pie, bar and time charts draw at most
 * nine series, coloured from cols.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Resources;
using System.Text;

namespace TorlaNia
{
	/// <summary>
	/// Main form and code
	/// </summary>
	/// 
	public partial class frmMain : System.Windows.Forms.Form
	{
		private int imax(int x,int y)
		{
			if (x>y) return x;
			else return y;
		}
		/// <summary>
		/// Counts the selected series: ticked pedometers when showPeds is set, stopping once
		/// MaxPedlist are found, or else checked activity boxes. The bar charts divide their width
		/// or height by this count, and they test for zero before doing so.
		/// </summary>
		private int countChecked()
		{
			int n=0;
			if (showPeds)
			{
				for (int x=0;x<MaxPeds&&n<MaxPedlist;++x)
					if (peds[x].ticked) ++n;
			}
			else
			{
				for (int x=0;x<MaxActivities;++x)
					if (d[x].Checked) ++n;
			}
			return n;
		}

		/// <summary>
		/// Totals sData over the selected series; this is the denominator for pie angles and
		/// percentages. In pedometer mode only the first nine ticked entries count, matching the
		/// nine-series cap of the charts. With DIST each value is converted before it is added,
		/// e.g. 1234 steps at stride 75 gives (92550+50)/100 = 926, so rounding happens per series
		/// and not on the total.
		/// </summary>
		private int sumChecked()
		{
			int sd=0, n=0;
			if (showPeds)
			{
				for (int x=0;x<MaxPeds&&n<9;++x)
					if (peds[x].ticked)
					{
						++n;
						if (idxUnits==DIST)
						{
							if (showPeds)
								sd += (sData[x]*today.peds[x].pedStride + 50)/100;
							else
								sd += (sData[x]*today.peds[selectedPed].pedStride + 50)/100;
						}
						else
							sd += sData[x];
					}
			}
			else
			{
				for (int x=0;x<MaxActivities;++x)
					if (d[x].Checked)
					{
						if (idxUnits==DIST)
							sd += (sData[x]*today.peds[selectedPed].pedStride + 50)/100;
						else
							sd += sData[x];
					}
			}
			return sd;
		}

		/// <summary>
		/// Returns the largest single selected value, using the same selection and unit conversion
		/// as sumChecked; the bar charts size their value axis from it. Returns 0 when nothing is
		/// selected or every selected value is zero.
		/// </summary>
		private int maxChecked()
		{
			int sd=0, n=0;
			if (showPeds)
			{
				for (int x=0;x<MaxPeds&&n<9;++x)
					if (peds[x].ticked)
					{
						++n;
						if (idxUnits==DIST)
							sd = imax((sData[x]*today.peds[x].pedStride + 50)/100,sd);
						else
							sd = imax(sData[x],sd);
					}
			}
			else
			{
				for (int x=0;x<MaxActivities;++x)
					if (d[x].Checked)
					{
						if (idxUnits==DIST)
							sd = imax((sData[x]*today.peds[selectedPed].pedStride + 50)/100,sd);
						else
							sd = imax(sData[x],sd);
					}
			}
			return sd;
		}

		/// <summary>
		/// Returns the largest wStep slot over each selected series' time window, in raw steps; it
		/// sets the top of the time chart's value axis. In pedometer mode the window is
		/// startTime..endTime as absolute slot indices, or else runs from the first activity's
		/// aStart to the latest aEnd. In activity mode startTime and endTime are offsets from each
		/// activity's aStart, and the end is clipped to aEnd; e.g. aStart 100, aEnd 130 and window
		/// 10..50 scan slots 110..129.
		/// </summary>
		private int maxActivityValue()
		{
			int sd=0, n=0;
			int idx1, idx2;
			if (showPeds)
			{
				for (int x=0;x<nextPed+1&&n<9;++x)
					if (peds[x].ticked)
					{
						if (startTime!=0||endTime!=0)
						{
							idx1 = startTime;
							idx2 = endTime;
						}
						else
						{
							idx1 = today.peds[x].pedActs[0].aStart;
							idx2 = idx1;
							for (int y=0;y<MaxActivities;++y)
								idx2 = (int)mmax(idx2,today.peds[x].pedActs[y].aEnd);
						}
						for (int y=idx1;y<idx2;++y)
							sd = (int)mmax(sd,today.peds[x].wStep[y]);
						++n;
					}
			}
			else
			{
				for (int x=0;x<MaxActivities;++x)
					if (d[x].Checked)
					{
						if (startTime!=0||endTime!=0)
						{
							idx1 = startTime+today.peds[selectedPed].pedActs[x].aStart;
							idx2 = (int)mmin(endTime+today.peds[selectedPed].pedActs[x].aStart,
								today.peds[selectedPed].pedActs[x].aEnd);
						}
						else
						{
							idx1 = today.peds[selectedPed].pedActs[x].aStart;
							idx2 = today.peds[selectedPed].pedActs[x].aEnd;
						}
						for (int y=idx1;y<idx2;++y)
							sd = (int)mmax(sd,today.peds[selectedPed].wStep[y]);
					}
			}
			return sd;
		}

		/// <summary>
		/// Gives the time axis width in slots when no window is set. In pedometer mode it is the
		/// latest aEnd of any selected pedometer, because that mode plots from slot 0. In activity
		/// mode it is the longest aEnd minus aStart, because each activity is plotted from its own
		/// start.
		/// </summary>
		private int maxActivityLength()	// For Time chart
		{
			int m=0,n=0;
			if (showPeds)
			{
				for (int x=0;x<nextPed+1&&n<9;++x)
					if (peds[x].ticked)
					{
						for (int y=0;y<MaxActivities;++y)
							m = (int)mmax(m,today.peds[x].pedActs[y].aEnd);
						++n;
					}
			}
			else
			{
				for (int x=0;x<MaxActivities;++x)
					if (d[x].Checked)
						m = (int)mmax(m,today.peds[selectedPed].pedActs[x].aEnd-today.peds[selectedPed].pedActs[x].aStart);
			}
			return m;
		}

		/// <summary>
		/// Returns the largest running total of any selected series, converted for DIST. For a
		/// pedometer this is the sum of its pedActs steps; for an activity it is the sum of the
		/// wStep slots inside that activity.
		/// </summary>
		private int maxCumulative()	// For Cumulative chart
		{
			int m=0,n=0,s;
			if (showPeds)
			{
				for (int x=0;x<nextPed+1&&n<9;++x)
					if (peds[x].ticked)
					{
						s = 0;
						for (int y=0;y<MaxActivities;++y)
							s += today.peds[x].pedActs[y].steps;
						if (idxUnits==DIST)
							s = (s*today.peds[x].pedStride + 50)/100;
						m = imax(m,s);
						++n;
					}
			}
			else
			{
				for (int x=0;x<MaxActivities;++x)
					if (d[x].Checked)
					{
						s = 0;
						for (int y=today.peds[selectedPed].pedActs[x].aStart;y<today.peds[selectedPed].pedActs[x].aEnd;++y)
							s += today.peds[selectedPed].wStep[y];
						if (idxUnits==DIST)
							s = (s*today.peds[selectedPed].pedStride + 50)/100;
						m = imax(m,s);
					}
			}
			return m;
		}

		/// <summary>
		/// Picks the major tick step for a value axis that tops out at n; callers then round n up
		/// to a multiple of it. E.g. n=730 gives 100, then (730+99)/100 = 8 ticks and an axis top
		/// of 800. Exactly 1438 is matched before the &gt;1000 test and gets 120.
		/// </summary>
		private int getMajor(int n)
		{
			int maj;

			if (n>10000) maj = 2000;
			else
				if (n>5000) maj = 1000;
			else
				if (n>2500) maj = 500;
			else
				if (n==1438) maj = 120;
			else
				if (n>1000) maj = 200;
			else
				if (n>500) maj = 100;
			else
				if (n>250) maj = 50;
			else
				if (n>100) maj = 20;
			else
				if (n>50) maj = 10;
			else
				maj = 5;
			return maj;
		}

		/// <summary>
		/// Picks the tick step for the time axis; it is called with twice the slot count. E.g.
		/// n=600 gives 30, so the axis has 20 ticks. At 20 or below the step equals n, so the whole
		/// axis is one tick, and n=0 returns 0.
		/// </summary>
		private int getMajorT(int n)
		{
			int maj;

			if (n>10000) maj = 2000;
			else
				if (n>5000) maj = 1000;
			else
				if (n>2500) maj = 500;
			else
				if (n>=1438) maj = 120;
			else
				if (n>718) maj = 60;
			else
				if (n>478) maj = 30;
			else
				if (n>238) maj = 50;
			else
				if (n>118) maj = 20;
			else
				if (n>20) maj = 10;
			else
				maj = n;
			return maj;
		}

		/// <summary>
		/// Formats a data label. It returns an empty string when labels are switched off, or in
		/// percent mode when pc is not positive. In DIST, idx&gt;=0 means val is raw steps and is
		/// converted with the stride of pedometer idx (pedometer mode) or of the selected
		/// pedometer. idx&lt;0 means val is already a distance, which is how the average-line
		/// labels call it.
		/// </summary>
		private string getS(int val,int pc,int idx)
		{
			string s="";
			int stride=0;
			if (cbLab.Checked == true)
			switch (idxUnits)
			{
				case STEPS:
					s = val.ToString();
					break;
				case DIST:
					if (showPeds&&idx>=0)
						stride = today.peds[idx].pedStride;
					else
						stride = today.peds[selectedPed].pedStride;
					if (idx>=0)
						s = ((val*stride+50)/100).ToString()+"m";
					else
						s = val.ToString()+"m";
					break;
				case PERCENT:
					if (pc>0)
						s = pc.ToString()+"%";
					break;
			}
			return s;
		}

		private void doDraw()
		{
			// Rebuilds the chart from scratch. Nothing is drawn while allowDraw is false or while
			// the form is smaller than its minimum size.
			if (allowDraw)
			{
				if ((this.Width>=this.MinimumSize.Width)&&(this.Height>=this.MinimumSize.Height))
				{
					brushChart.Color = settings.colChart;
					brushChart1.Color = settings.colAxes;
					// Each draw method sets validChart only when it had data to draw; the title
					// check and drawTBar's zoom fallback rely on it starting false here.
					validChart = false;
					if (fullScreen)
					{
						chart1.X = 0;
						chart1.Y = 0;
						chart1.Width = this.Width-8;
						chart1.Height = pan3.Top;
						pan1.Visible = false;
						pan4.Visible = false;
					}
					else
					{
						chart1.X = pan1.Width+10;
						chart1.Y = pan1.Top;
						chart1.Width = this.Width-pan1.Width-30;
						chart1.Height = chartHeight;
						pan1.Visible = true;
						pan4.Visible = true;
					}
					// The picture box takes chart1's place on the form. chart1 is then moved to
					// the origin, because the draw methods paint into the bitmap, whose
					// coordinates start at 0,0.
					pb2.Left = chart1.Left;
					pb2.Top = chart1.Top;
					pb2.Width = chart1.Width;
					pb2.Height = chart1.Height;
					chart1.X=chart1.Y=0;
					// The previous bitmap is disposed before it is replaced, so repeated redraws
					// do not keep old form-sized images alive.
					if (img!=null) img.Dispose();
					img = new Bitmap(chart1.Width,chart1.Height);
					pb2.BackgroundImage = img;
					// Only the time chart (LINE) keeps a start/end window. Every other style
					// clears it, so coming back to the time chart starts unzoomed.
					if (drStyle!=LINE) startTime = endTime = 0;
					switch (drStyle)
					{
						case PIE:
							drawPie();
							break;
						case VBAR:
							drawVBar();
							break;
						case HBAR:
							drawHBar();
							break;
						case LINE:
							drawLine();
							break;
						case TABLE:
							drawTable();
							break;
					}
					tbTitle.Visible = false;
				}
			}
		}

		/// <summary>
		/// Resets cols to the default palette. In pedometer mode it then gives each ticked
		/// pedometer, in tick order, a colour chosen by the last decimal digit of its pedID. Digits
		/// 0 to 5 each get up to three shades: defcols[digit], [digit+6] and [digit+12]. Digits 6
		/// to 9, and any fourth use of a digit, take the next palette entry from 18 upward. E.g.
		/// pedIDs 12, 22, 32 and 42 get defcols 2, 8, 14 and then 18.
		/// </summary>
		private void setColours()
		{
			int pn=0;
			int i;
			int p=18;		// Start from colour pallette
			int col,idx;
			// c2 counts how many times each last digit has been used so far.
			int[] c2=new int[30];

			for(i=0;i<MaxPedlist;++i)
				c2[i]=0;
			initColours();
			if (showPeds)
			{
				for (i=0;i<MaxPedlist;++i)
					if (peds[i].ticked)
					{
						idx = today.peds[i].pedID;
						col = idx-(idx/10)*10;		// idx % 10
						// A negative pedID yields a negative remainder and takes no colour slot,
						// so every later pedometer moves up one slot.
						if (col >= 0) {
							if (col >= 6 || c2[col] > 2) {
								cols[pn++] = defcols[p++];
							} else {
								cols[pn++] = defcols[col + c2[col] * 6];
								c2[col]++;
							}
						}
					}
			}
		}

		private void initColours()
		{
			for (int i=0;i<MaxPedlist;++i)
				cols[i] = defcols[i];
		}

		private void drawPie()
		{
			int n=0;
			int ii=MaxActivities;
			float angle = 0.0F, spoke, angle2, s;
			int pc,pn=0;
			Point p = new Point();
			gg = Graphics.FromImage(img);
			if (cbTitle.Checked == true)
				chart.Y = chart1.Y+tbTitle.Height;
			else
				chart.Y = chart1.Y+10;
			// The pie is a square that fills the height below the title, centred horizontally;
			// spoke, a third of its width, is the radius at which labels are placed.
			chart.Width = chart.Height = chart1.Bottom-chart.Top-10;
			chart.X = chart1.Left + (chart1.Width - chart.Height)/2+10;
			string s1;
			Font f = new Font("Comic sans", 16);
			SolidBrush b = new SolidBrush(Color.Black);
			SolidBrush b2 = new SolidBrush(Color.Black);
			spoke = chart.Width/3.0F;
			n = sumChecked();
			if (n>0)
			{
				validChart = true;
				// Degrees per unit of the total. E.g. selected values 300 and 100 give 0.9, so the
				// slices are 270 and 90 degrees, labelled 75% and 25%.
				s = 360.0F/n;
				gg.FillRectangle(brushChart1,chart1);
				gg.FillRectangle(brushChart,chart);
				myPen.Width = 1;
				myPen.Color = Color.Black;
				if (showPeds) ii = nextPed+1;
				for (int ix=0;ix<ii&&pn<9;++ix)
					if ((!showPeds && d[ix].Checked)||(showPeds && peds[ix].ticked))
					{
						b2.Color = cols[pn];
						if (idxUnits==DIST&&showPeds)
							angle2 = s*((sData[ix]*today.peds[ix].pedStride + 50)/100);
						else if (idxUnits==DIST)
							angle2 = s*((sData[ix]*today.peds[selectedPed].pedStride + 50)/100);
						else
							angle2 = s*sData[ix];
						pc = (int)(0.5F+(float)(sData[ix]*100)/(float)n);
						// Converts the slice's mid-angle from degrees to radians, so the label
						// sits at spoke distance along the centre line of its slice.
						float ra = (angle+angle2/2.0F)*0.017453292F;
						p.X = chart.X+chart.Width/2+(int)(System.Math.Cos(ra)*spoke);
						p.Y = chart.Y+chart.Height/2+(int)(System.Math.Sin(ra)*spoke);
						gg.FillPie(b2,chart,angle,angle2);
						gg.DrawPie(myPen,chart,angle,angle2);
						s1 = getS(sData[ix],pc,ix);
						if (s1!="") gg.DrawString(s1,f,b,p);
						// Each slice starts where the previous one ended, and pn advances so the
						// next slice takes the next colour.
						angle += angle2;
						++pn;
					}
			}
			f.Dispose();
			b.Dispose();
			b2.Dispose();
			if (cbTitle.Checked == true && validChart)
				drawTitle();
			gg.Dispose();
		}

		private void drawVBar()
		{
			int s,c,b,m,j,i,p,mo,mj,h,pc;
			int pn=0;
			int cs = 0;
			int npeds = MaxActivities;
			int pn2=0;
			float sc;
			string s1,fi = "";
			Point p1 = new Point();
			Font f = new Font("Comic Sans",16);
			SolidBrush b2 = new SolidBrush(Color.Black);
			gg = Graphics.FromImage(img);
			if (cbTitle.Checked == true)
				chart.Y = chart1.Y+tbTitle.Height;
			else
				chart.Y = chart1.Y+10;
			// Leaves 80 px on the left for the value axis and 40 px below the baseline m for axis
			// text.
			chart.Height = chart1.Bottom-chart.Top-40;
			chart.X = chart1.Left+80;
			chart.Width = chart1.Width-90;
			b = chart.Left;
			m = chart.Top+chart.Height;
			c = countChecked();
			s = sumChecked();
			if (c>0)
			{
				mj = maxChecked();
				if (mj>0)
				{
					validChart = true;
					p = sumChecked();
					j = p/c;
					gg.FillRectangle(brushChart1,chart1);
					gg.FillRectangle(brushChart,chart);
					// Each of the c bars gets a slot of chart.Width/c. The bar is i wide with a 10
					// px gap, and b starts at the centre of the first bar, because each bar is
					// drawn as one thick pen line. E.g. width 600 and 3 bars give i=190 and
					// centres at left+100, +300 and +500.
					i = chart.Width/c-10;
					b += 5+i/2;
					if (settings.valVThin == true)
						myPen.Width = 15;
					else
						myPen.Width = i;
					cs = mj;
					switch (idxUnits)
					{
						case STEPS:
							fi = LocRM.GetString("Steps");
							break;
						case DIST:
							fi = LocRM.GetString("Distance");
							break;
						case PERCENT:
							fi = LocRM.GetString("Percent");
							// In percent mode the axis covers the largest share of the total, e.g.
							// a maximum of 300 out of a sum of 400 gives 75.
							cs = (int)(0.5F+(float)(mj*100)/(float)s);
							break;
					}
					int maj = getMajor(cs);
					// Rounds the axis top up to whole major ticks; sc is then pixels per unit, so
					// every bar height is m minus value times sc.
					mo = (cs+maj-1)/maj;
					mj = mo*maj;
					sc = (float)chart.Height/(float)mj;
					if (showPeds)
						npeds = nextPed+1;
					for (int ix=0;ix<npeds&&pn2<9;++ix)
						if ((!showPeds && d[ix].Checked)||(showPeds && peds[ix].ticked))
					{
						myPen.Color = cols[pn2];
						h = (int)(m-sData[ix]*sc);
						pc = (int)(0.5F+(float)(sData[ix]*100)/(float)s);
						if (idxUnits==PERCENT)
							h = (int)(m-pc*sc);
						else
							if (idxUnits==DIST)
							{
								if (showPeds)
									h = (int)(m-(sData[ix]*today.peds[ix].pedStride + 50)/100*sc);
								else
									h = (int)(m-(sData[ix]*today.peds[selectedPed].pedStride + 50)/100*sc);
							}
						gg.DrawLine(myPen,b,m,b,h);
						p1.X = b;
						b += i+10;
						++pn;
						if (cbLab.Checked == true)
						{
							s1 = getS(sData[ix],pc,ix);
							SizeF stringSize = new SizeF();
							stringSize = gg.MeasureString(s1,f);
							int fh = (int)stringSize.Height;
							// The label goes above the bar top when it fits below the chart top,
							// and otherwise just under the bar top.
							if (h>chart.Top+fh)
								p1.Y = h-fh;
							else
								p1.Y = h;
							p1.X = p1.X-(int)(gg.MeasureString(s1,f).Width/2.0F);
							gg.DrawString(s1,f,b2,p1);
						}
						++pn2;
					}
					if (showPeds)
						drawAxis(fi, LocRM.GetString("Pedometer"), cs);
					else
						drawAxis(fi, LocRM.GetString("Activity"), cs);
					if (cbAvg.Checked == true)
					{
						myPen.Width = 2;
						myPen.Color = Color.Black;
						// The average line is drawn at the integer mean of the selected values; in
						// percent mode it is drawn at the equal share 100/c instead.
						h = (int)(m-j*sc);
						if (idxUnits==PERCENT)
							h = (int)(m-(int)(100.0/(double)c)*sc);
						else
							if (idxUnits==DIST)
								h = (int)(m-j*sc);
						gg.DrawLine(myPen,chart.X,h,chart.X+chart.Width,h);
						if (cbLab.Checked == true)
						{
							s1 = getS(j,(int)(100.0/(double)c),-1);
							SizeF stringSize = new SizeF();
							stringSize = gg.MeasureString(s1,f);
							int fh = (int)stringSize.Height;
							if (h>chart.Top+fh)
								p1.Y = h-fh;
							else
								p1.Y = h;
							p1.X = chart.X+chart.Width-(int)gg.MeasureString(s1,f).Width;
							gg.DrawString(s1,f,b2,p1);
						}
					}
				}
			}
			f.Dispose();
			b2.Dispose();
			if (cbTitle.Checked == true && validChart)
				drawTitle();
			gg.Dispose();
		}

		private void drawHBar()
		{
			int s,c,b,m,j,i,p,mo,mj,k;
			int pn=0;
			int cs = 0;
			int npeds = MaxActivities;
			int pn2=0;
			float sc;
			string s1,fi="";
			Point p1 = new Point();
			Font f = new Font("Comic Sans",16);
			StringFormat sf = new StringFormat(StringFormatFlags.DirectionVertical);
			SolidBrush b2 = new SolidBrush(Color.Black);
			gg = Graphics.FromImage(img);
			if (cbTitle.Checked == true)
				chart.Y = chart1.Y+tbTitle.Height;
			else
				chart.Y = chart1.Y+10;
			// Mirrors drawVBar with rows instead of columns. Bars grow rightward from the left
			// edge b, and m walks down from the first row's centre by i+10 per row.
			chart.Height = chart1.Bottom-chart.Top-80;
			chart.X = chart1.Left+40;
			chart.Width = chart1.Width-50;
			b = chart.Left;
			m = chart.Top;
			c = countChecked();
			s = sumChecked();
			if (c>0)
			{
				mj = maxChecked();
				if (mj>0)
				{
					validChart = true;
					p = sumChecked();
					j = p/c;
					gg.FillRectangle(brushChart1,chart1);
					gg.FillRectangle(brushChart,chart);
					i = chart.Height/c-10;
					if (settings.valHThin == true)
						myPen.Width = 15;
					else
						myPen.Width = i;
					m += 5+i/2;
					cs = mj;
					switch (idxUnits)
					{
						case STEPS:
							fi = LocRM.GetString("Steps");
							break;
						case DIST:
							fi = LocRM.GetString("Distance");
							break;
						case PERCENT:
							fi = LocRM.GetString("Percent");
							cs = (int)(0.5F+(float)(mj*100)/(float)s);
							break;
					}
					int maj = getMajor(cs);
					mo = (cs+maj-1)/maj;
					mj = mo*maj;
					sc = (float)chart.Width/(float)mj;
					if (showPeds)
						npeds = nextPed+1;
					for (int ix=0;ix<npeds&&pn2<9;++ix)
						if ((!showPeds && d[ix].Checked) || (showPeds && peds[ix].ticked))
					{
						myPen.Color = cols[pn2];
						k = (int)(b+sData[ix]*sc);
						int pc = (int)(0.5F+(float)(sData[ix]*100)/(float)s);
						if (idxUnits == PERCENT)
							k = (int)(b + pc*sc);
						else
							if (idxUnits==DIST)
						{
							if (showPeds)
								k = (int)(b + (sData[ix]*today.peds[ix].pedStride + 50)/100*sc);
							else
								k = (int)(b + (sData[ix]*today.peds[selectedPed].pedStride + 50)/100*sc);
						}
						gg.DrawLine(myPen,b,m,k,m);
						p1.Y = m-12;
						m += i+10;
						++pn;
						if (cbLab.Checked == true)
						{
							s1 = getS(sData[ix],pc,ix);
							SizeF stringSize = new SizeF();
							stringSize = gg.MeasureString(s1,f);
							int fw = (int)stringSize.Width;
							// The label sits right of the bar end, unless it would run past the
							// chart's right edge.
							if (k<chart.Right-fw)
								p1.X = k;
							else
								p1.X = k-fw;
							gg.DrawString(s1,f,b2,p1);
						}
						++pn2;
					}
					if (showPeds)
						drawHAxis(fi, LocRM.GetString("Pedometer"), cs, false);
					else
						drawHAxis(fi, LocRM.GetString("Activity"), cs, false);
					if (cbAvg.Checked == true)
					{
						myPen.Width = 2;
						myPen.Color = Color.Black;
						k = (int)(b+j*sc);
						if (idxUnits == PERCENT)
							k = (int)(b+(int)(100.0/(double)c)*sc);
						else
							if (idxUnits==DIST)
								k = (int)(b+j*sc);
						gg.DrawLine(myPen,k,chart.Y,k,chart.Y+chart.Height);
						if (cbLab.Checked == true)
						{
							s1 = getS(j,(int)(100.0/(double)c),-1);
							// The average label is drawn vertically with sf, so its measured
							// height is the width it takes across the chart.
							int fw = (int)gg.MeasureString(s1,f).Height;
							if (k<chart.Right-fw)
								p1.X = k;
							else
								p1.X = k-fw;
							p1.Y = chart.Y;
							gg.DrawString(s1,f,b2,p1,sf);
						}
					}
				}
			}
			f.Dispose();
			b2.Dispose();
			sf.Dispose();
			if (cbTitle.Checked == true && validChart)
				drawTitle();
			gg.Dispose();
		}

		/// <summary>
		/// With valLThin set, the time chart is drawn by drawTCumulative; otherwise drawTBar draws
		/// it as per-slot bars.
		/// </summary>
		private void drawLine()
		{
			if (settings.valLThin)
				drawTCumulative();
			else
				drawTBar();
		}

		/// <summary>
		/// Plots each selected series over cm time slots taken from wStep, either as side-by-side
		/// bars inside each slot or as connected lines.
		/// </summary>
		private void drawTBar()
		{
			int n,c,m,c1,cm;
			int[] c2=new int[9];
			Point p1 = new Point();
			Point p2 = new Point();
			int l,cummax=0,s=0,fw;
			int npeds = MaxActivities;
			int pn=0;
			float f=0;
			float offset,xticks,fn2;
			Point p3 = new Point();
			Font f1 = new Font("Comic Sans",16);
			SolidBrush b2 = new SolidBrush(Color.Black);
			int tmax=0;
			string s1,fi="";
			gg = Graphics.FromImage(img);
			if (cbTitle.Checked == true)
				chart.Y = chart1.Y+tbTitle.Height;
			else
				chart.Y = chart1.Y+10;
			chart.Height = chart1.Bottom-chart.Top-80;
			chart.X = chart1.Left+80;
			chart.Width = chart1.Width-90;
			// cm is the number of slots shown: the zoom window's length when one is set, or else
			// the span from maxActivityLength.
			if (startTime>0||endTime>0)
				cm = endTime-startTime;
			else
				cm = maxActivityLength();
			s = sumChecked();
			c = countChecked();
			if (cm>0)
			{
				cummax = maxActivityValue();
				if (cummax>0)
				{
					validChart = true;
					m = chart.Top+chart.Height-1;
					tmax = cummax;
					switch (idxUnits)
					{
						case STEPS:
							fi = LocRM.GetString("Steps");
							break;
						case DIST:
							fi = LocRM.GetString("Distance");
							// The distance axis uses the selected pedometer's stride for every
							// series.
							tmax = (cummax*today.peds[selectedPed].pedStride + 50)/100;
							break;
						case PERCENT:
							fi = LocRM.GetString("Percent");
							tmax = (int)(0.5F+(float)(cummax*100)/(float)s);
							break;
					}
					int maj = getMajor(tmax);
					int mo = (tmax+maj-1)/maj;
					tmax = mo*maj;
					fn2 = (float)chart.Height/(float)tmax;
					// The time axis is labelled over cm*2 units, rounded up to the tick step, and
					// xticks is pixels per slot. E.g. cm=300: getMajorT(600) is 30, giving 20
					// ticks and xticks = chart.Width/300. For cm up to 4 the step is cm*2 itself,
					// so xticks = chart.Width/cm.
					maj = getMajorT(cm*2);
					if (maj>=10)
						xticks = 2.0F*chart.Width/(maj*((cm*2+maj-1)/maj));
					else
						xticks = 2.0F*chart.Width/maj;
					gg.FillRectangle(brushChart1,chart1);
					gg.FillRectangle(brushChart,chart);
					myPen.Width = 2;
					myPen.Color = Color.Black;
					if (showPeds)
						npeds = nextPed+1;
					// BARLINE is true whenever valLThin is off, so it is always true when drawLine
					// calls this method; a single slot also forces bars.
					BARLINE = !settings.valLThin||(cm==1);
					int ii=0;
					for (int ix=0;ix<npeds&&pn<9;++ix)
						if ((!showPeds && d[ix].Checked)||(showPeds && peds[ix].ticked))
					{
						l = chart.Left;
						f = 0;
						p1.X = 0;
						// p1.X = 0 marks that there is no previous point, so in line mode the
						// first slot draws no connecting segment.
						for (int ix1=0;ix1<cm;++ix1)
						{
							p2.X = l;
							// Pedometer mode reads absolute slots from startTime. Activity mode
							// reads relative to the activity's aStart and treats slots at or past
							// aEnd as zero.
							if (showPeds)
								n = today.peds[ix].wStep[ix1+startTime];
							else
							{
								c1 = today.peds[selectedPed].pedActs[ix].aStart;
								n = 0;
								if (c1 + ix1+startTime<today.peds[selectedPed].pedActs[ix].aEnd)
									n = today.peds[selectedPed].wStep[c1 + ix1+startTime];
							}
							p2.Y = (int)(m-(n*fn2));
							if (idxUnits==PERCENT)
								p2.Y = (int)(m-(int)(0.5F+(float)(n*100)/(float)s)*fn2);
							else
								if (idxUnits==DIST)
									p2.Y = (int)(m-(n*today.peds[selectedPed].pedStride +50)/100*fn2);
							if (BARLINE)
							{
								offset = MaxColours/2;
							}
							else
								offset = xticks/2;
							if (p1.X>0||BARLINE)
							{
								myPen.Color = cols[ii];
								if (BARLINE)
								{
									// Each of the c series gets a sub-bar within the slot. E.g.
									// xticks 40 and c=3 give width 12, centres at 6, 18 and 30,
									// and pen width 11.
									float blw=(xticks-4)/c;
									offset = blw*(ii+0.5F);
									myPen.Width = blw-1;
									gg.DrawLine(myPen,p2.X+offset,
										chart.Bottom,p2.X+offset,p2.Y);
								}
								else
								{
									myPen.Width = 2;
									gg.DrawLine(myPen,p1.X+offset,p1.Y,p2.X+offset,p2.Y);
								}
								// Where newActivity reports true for this slot, a marker is drawn:
								// a short 7 px dash on lines, or a small diamond above the bar
								// top.
								if (showPeds && newActivity(ix,ix1+startTime) && !BARLINE)
								{
									myPen.Width = 7;
									gg.DrawLine(myPen,p2.X-3+offset,p2.Y,p2.X+4+offset,p2.Y);
									myPen.Width = 2;
								}
								if (showPeds && newActivity(ix,ix1+startTime) && BARLINE)
								{
									myPen.Width = 1;
									gg.DrawLine(myPen,p2.X+offset,p2.Y-9,p2.X+offset,p2.Y-3);
									gg.DrawLine(myPen,p2.X+offset-1,p2.Y-8,p2.X+offset-1,p2.Y-4);
									gg.DrawLine(myPen,p2.X+offset+1,p2.Y-8,p2.X+offset+1,p2.Y-4);
									gg.DrawLine(myPen,p2.X+offset-2,p2.Y-7,p2.X+offset+(-2),p2.Y-5);
									gg.DrawLine(myPen,p2.X+offset+2,p2.Y-7,p2.X+offset+2,p2.Y-5);
									gg.DrawLine(myPen,p2.X+offset-3,p2.Y-6,p2.X+offset+3,p2.Y-6);
								}
							}
							p1.X = p2.X;
							p1.Y = p2.Y;
							p3.X = l;
							f += xticks;
							l = chart.Left+(int)f;
							if (n>0)
							{
								// c2 keeps each series' raw step total for the average line, which
								// is drawn at c2 divided by cm.
								c2[ii] += n;
								if (cbLab.Checked == true)
								{
									s1 = getS(n,0,ix);
									SizeF stringSize = new SizeF();
									stringSize = gg.MeasureString(s1,f1);
									int h2 = (int)stringSize.Height;
									if (p2.Y>chart.Top+h2)
										p3.Y = p2.Y-h2;
									else
										p3.Y = p2.Y;
									stringSize = gg.MeasureString(s1,f1);
									fw = (int)stringSize.Width;
									// The label is centred on the bar or point, clamped to the
									// chart's left edge, and shifted left by its own width near
									// the right edge.
									int fw2 = p3.X+(int)offset;
									fw2 -= fw/2;
									if (fw2<chart.Left)
										fw2 = chart.Left;
									if (fw2>(chart.Right-fw/2))
										fw2 -= fw;
									p3.X = fw2;
									gg.DrawString(s1,f1,b2,p3);
								}
							}
						}
						++pn;
						++ii;
					}
					drawAxis(fi, "", tmax);
					if (showPeds)
						drawHAxis(LocRM.GetString("Time"), "", cm*2, true);
					else
						drawHAxis(LocRM.GetString("HoursMinutes"), "", cm*2, true);
					if (cbAvg.Checked == true)
					{
						myPen.Width = 2;
						int k;
						for (k = 0;k<ii;++k)
						{
							myPen.Color = cols[k];
							int h1;
							h1 = (int)(m-c2[k]*fn2/cm);
							if (idxUnits==PERCENT)
								h1 = (int)(m-(int)(100.0/(double)cm)*fn2);
							else
								if (idxUnits==DIST)
									h1 = (int)(m-(c2[k]*today.peds[selectedPed].pedStride + 50)/(100*cm)*fn2);
							gg.DrawLine(myPen,chart.X,h1,chart.X+chart.Width,h1);
							if (cbLab.Checked == true && c2[k]/cm>0)
							{
								s1 = getS(c2[k]/cm,0,k);
								SizeF stringSize = new SizeF();
								stringSize = gg.MeasureString(s1,f1);
								int h2 = (int)(stringSize.Height);
								if (h1>chart.Top+h2)
									p3.Y = h1-h2;
								else
									p3.Y = h1;
								p3.X = chart.X+chart.Width-(int)gg.MeasureString(s1,f1).Width;
								gg.DrawString(s1,f1,b2,p3);
							}
						}
					}
				}
			}
			f1.Dispose();
			b2.Dispose();
			if (cbTitle.Checked == true && validChart)
				drawTitle();
			gg.Dispose();
			// A zoom window that produced nothing to draw falls back to the last window that drew,
			// or to no window, and then redraws. lastValid is cleared first, so a second failure
			// resets the window to zero and the redrawing stops.
			if (startTime!=0||endTime!=0)
			{
				if (!validChart)
				{
					if (lastValid)
					{
						startTime = lastStart;
						endTime = lastEnd;
					}
					else
						startTime = endTime = 0;
					lastValid = false;
					doDraw();
					return;
				}
			}
			// Records the window that just drew, as the fallback for a later empty zoom.
			lastStart = startTime;
			lastEnd = endTime;
			lastValid = true;
		}
	}
}
