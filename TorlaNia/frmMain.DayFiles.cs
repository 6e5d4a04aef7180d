/*
 * Loads and saves per-day data files, and handles mouse zooming on the chart and the drawing-style
 * buttons of the main form. getDateFiles scans settings.dataPath for .ewd files, bolds their dates
 * and fills fileList and fileDates. loadDateFile searches those arrays to choose the file that
 * DeserializeDate reads into today; older EWData files are rebuilt through convert2. SerializeDate
 * writes today back in the same yyyy\mm\yyyymmdd.ewd layout. Dragging on pb2 paints a translucent
 * band that gRestore can undo from the img1 copy made by gSave, and releasing the button turns the
 * band's pixel span into startTime and endTime before redrawing.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace TorlaNia
{
	public partial class frmMain : System.Windows.Forms.Form
	{
		/// <summary>
		/// Reads the file at id into today. A SerializationException is reported and today is not
		/// assigned. An InvalidCastException escapes the inner try after its finally closes the
		/// stream, and the outer catch retries the file as the older EWData type.
		/// </summary>
		private void DeserializeDate(string id)
		{
			// Open the file containing the data that we want to deserialize.
			System.IO.FileStream fs = null;
			try
			{
				fs = new System.IO.FileStream(id, System.IO.FileMode.Open);
				// Construct a BinaryFormatter and use it to deserialize the data to the stream.
				try
				{
					System.Runtime.Serialization.Formatters.Binary.BinaryFormatter formatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
					
					today = (EWData2)formatter.Deserialize(fs);
				}	
				catch (System.Runtime.Serialization.SerializationException e)
				{
					MessageBox.Show("Failed to deserialize. Reason: " + e.Message);
				}
				finally
				{
					fs.Close();
					lastFile = System.IO.File.GetLastWriteTime(id);
				}
			}
			catch(Exception e)
			{
				if(e is InvalidCastException)
				{
					// The inner finally already closed the first stream, so the file is reopened
					// to read it from the start.
					fs = new System.IO.FileStream(id, System.IO.FileMode.Open);
					// try as EWData
					try
					{
						System.Runtime.Serialization.Formatters.Binary.BinaryFormatter formatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
						today2 = (EWData)formatter.Deserialize(fs);
						convert2(today2);
					}
					catch(Exception e2)
					{
						MessageBox.Show("Failed convert old file. Reason: " + e2.Message);
					}
					finally
					{
						fs.Close();
						lastFile = System.IO.File.GetLastWriteTime(id);
					}
				}
				else
				{
					lastFile = System.IO.File.GetLastWriteTime(id);
					MessageBox.Show("Failed to load. Reason: " + e.Message);
				}
			}
		}

		/// <summary>
		/// Rebuilds today from the old-format today2. The peds are cleared first, then copied in
		/// order up to the first null slot, so a gap ends the copy and the later slots stay null.
		/// </summary>
		private void convert2(EWData oldEW)
		{
			int k;
			for(k=0; k<MaxPeds; k++)
			{
				today.peds[k] = null;
			}
			today.date = today2.date;
			for(k=0; k<MaxActivities; k++)
			{
				today.actTitles[k] = today2.actTitles[k];
			}
			for(k=0; k<MaxPeds; k++)
			{
				if(today2.peds[k] == null){ return;}

				today.peds[k] = new EWStruct2();
				today.peds[k].pedID = today2.peds[k].pedID;
				today.peds[k].pedName = today2.peds[k].pedName;
				today.peds[k].pedStride = today2.peds[k].pedStride;
				today.peds[k].pedTitle = today2.peds[k].pedTitle;

				int i;
				for(i=0; i<MaxActivities; i++)
				{
					today.peds[k].pedActs[i].actName = today2.peds[k].pedActs[i].actName;
					today.peds[k].pedActs[i].aEnd = today2.peds[k].pedActs[i].aEnd;
					today.peds[k].pedActs[i].aStart = today2.peds[k].pedActs[i].aStart;
					today.peds[k].pedActs[i].dEnd = today2.peds[k].pedActs[i].dEnd;
					today.peds[k].pedActs[i].dStart = today2.peds[k].pedActs[i].dStart;
					// Step counts are narrowed to ushort to fit the new structure.
					today.peds[k].pedActs[i].steps = (ushort)today2.peds[k].pedActs[i].steps;
				}
				for(i=0; i<721; i++)
				{
					// All 721 wStep entries are copied with the same narrowing.
					today.peds[k].wStep[i] = (ushort)today2.peds[k].wStep[i];
				}
			}
		}
		/// <summary>
		/// Rebuilds the list of day files and the calendar's bolded dates. If the search throws or
		/// the layout check fails, fileCount is 0 and no day can be loaded.
		/// </summary>
		public void getDateFiles()
		{
			bool yeardir = false;
			mc1.RemoveAllBoldedDates();
			try 
			{
				fileList = System.IO.Directory.GetFiles(settings.dataPath, "*.ewd", System.IO.SearchOption.AllDirectories);
			}
			catch { fileList = null; }
			fileCount = 0;
			// GetUpperBound(0) + 1 is the array length.
			if(fileList != null) { fileCount = fileList.GetUpperBound(0) + 1; }

			if(fileCount > 0)
			{
				// Only the first file is checked. For dataPath "C:\data", a file
				// "C:\data\2xxx\..." gives "\2x", which must read separator plus "20".
				string xx = fileList[0].Substring(settings.dataPath.Length,3);
				yeardir = (xx == System.IO.Path.DirectorySeparatorChar + "20");
			}
			if(yeardir)
			{
				fileDates = new DateTime[fileCount];

				for(int i=0; i<fileCount; i++)
				{
					// Takes the 8 characters before the 4-character ".ewd" extension, so
					// "...\yyyymmdd.ewd" yields "yyyymmdd".
					string ss = fileList[i].Substring(fileList[i].Length-12,8);

					try
					{
						int year = Convert.ToInt16(ss.Substring(0,4));
						int mth = Convert.ToInt16(ss.Substring(4,2));
						int day = Convert.ToInt16(ss.Substring(6,2));

						DateTime d = new DateTime(year,mth,day);
						fileDates[i] = d;

						mc1.AddBoldedDate(d);
					}
					catch
					{
						// A name that fails to parse or to form a valid date is removed by
						// shifting the later entries left. Decrementing i makes the loop
						// re-examine the entry that moved into this index.
						for(int j=i; j<fileCount-1; j++)
						{
							fileList[j]=fileList[j+1];
						}
						fileCount--;
						i--;
					}
				}
			}
			else { fileCount = 0; }
		}
	
		/// <summary>
		/// Matches d exactly, time of day included. It returns true whenever a file's date matches,
		/// even if loading then fails, because DeserializeDate reports its own errors.
		/// </summary>
		private bool loadDateFile(DateTime d)
		{
			for(int i=0; i<fileCount; i++)
			{
				if(fileDates[i] == d)
				{
					today.date = d;
					for(int j=0; j<MaxPeds; j++)
					{
						today.peds[j] = null;
					}
					DeserializeDate(fileList[i]);
					// check stride has a reasonable value
					for(int j=0; j<MaxPeds && today.peds[j] != null; j++)
					{
						// Only the slots before the first null ped are checked. A stride of zero
						// or less is replaced by settings.defaultStride.
						if(today.peds[j].pedStride <= 0)
						{
							today.peds[j].pedStride = settings.defaultStride;
						}
					}
					return true;
				}
			}
			return false;
		}

		private void SerializeDate(EWData2 d)
		{
			// Dates in 1999 or earlier are never saved.
			if(d.date.Year > 1999)
			{
				string dpath="", ys="", ms="", ds="";
				System.IO.FileStream fs;
				System.Runtime.Serialization.Formatters.Binary.BinaryFormatter formatter;

				ys = d.date.Year.ToString("d4");
				ms = d.date.Month.ToString("d2");
				ds = d.date.Day.ToString("d2");
				// Builds dataPath\yyyy\mm, the folder layout that getDateFiles parses back.
				dpath = settings.dataPath + "\\" + ys + "\\" + ms;

				try
				{
					if(!System.IO.Directory.Exists(dpath))
					{
						System.IO.Directory.CreateDirectory(dpath);
					}
					dpath = dpath + "\\" + ys + ms + ds + ".ewd";

					// FileMode.Create overwrites any existing file for the same day.
					fs = new System.IO.FileStream(dpath, System.IO.FileMode.Create);
					formatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();

					try
					{
						formatter.Serialize(fs, d);
					}
					catch (System.Runtime.Serialization.SerializationException e)
					{
						showError(dpath,"Could not save Date file:  " + e.Message);
					}
					finally
					{
						fs.Close();
						lastFile = System.IO.File.GetLastWriteTime(dpath);
					}
				}
				catch(Exception e)
				{
					// Catches failures to create the folder or the file.
					showError(dpath,"Could not save Date file:  " + e.Message);
				}
			}
		}

		private void pb2_MouseMove(object sender, MouseEventArgs e)
		{
			Rectangle r;
			int mx, mx2;
			// Alpha 127 makes the highlight half-transparent over the chart.
			SolidBrush b = new SolidBrush(Color.FromArgb(127,255,127,127));

			mx = e.X; mx2 = zoomLast;

			if(e.Button == MouseButtons.Left && drStyle==LINE && validChart && zooming)
			{
				// if the mouse is right of the zoom position
				if(mx > zoomStart)
				{
					if(mx > chart.Right) { mx = chart.Right; }

					// if we have movement
					if(mx < zoomLast || zoomLast<zoomStart)
					{
						// When the mouse has moved back toward zoomStart, or the band was last on
						// the other side, the pixels between the old and new edges are restored
						// from img1 before painting.
						gRestore(zoomLast,chart.Y,mx,chart.Bottom);
					}

					// mx2 is the old edge clamped to zoomStart, so only the newly covered strip is
					// filled. For example, with zoomStart 100, zoomLast 150 and the mouse at 170,
					// x 150..170 is filled.
					if(mx2 < zoomStart) { mx2 = zoomStart; }

					r = new Rectangle(mx2, chart.Y, mx-mx2, chart.Height);
					// r2 spans the old and new edges in either direction, so both filled and
					// restored pixels are repainted.
					Rectangle r2 = new Rectangle((int)mmin(mx,zoomLast), chart.Y, System.Math.Abs(mx-zoomLast), chart.Height);
					gg.FillRectangle(b,r);
					pb2.Invalidate(r2);
					zoomLast = mx;
				}
				// the left of the zoom position
				else if(mx < zoomStart)
				{
					if(mx < chart.Left) { mx = chart.Left; }

					if(mx > zoomLast || zoomLast>zoomStart)
					{
						gRestore(zoomLast,chart.Y,mx,chart.Bottom);
					}

					if(mx2 > zoomStart) { mx2 = zoomStart; }

					r = new Rectangle(mx, chart.Y, mx2-mx, chart.Height);
					Rectangle r2 = new Rectangle((int)mmin(mx,zoomLast), chart.Y, System.Math.Abs(zoomLast-mx), chart.Height);
					gg.FillRectangle(b,r);
					pb2.Invalidate(r2);
					zoomLast = mx;
				}
			}
			b.Dispose();
		}
		
		private void pb2_MouseUp(object sender, MouseEventArgs e)
		{
			if(e.Button == MouseButtons.Left && drStyle==LINE && validChart)
			{
				gg.Dispose();
				zooming = false;
				// okay to zoom right
				if(zoomLast > zoomStart)
				{
					// cUpdate always gets the smaller edge first. A click with no drag leaves the
					// pair equal and the zoom unchanged.
					cUpdate(zoomStart, zoomLast);
				}
				// zoom left
				else if(zoomLast < zoomStart)
				{
					cUpdate(zoomLast, zoomStart);
				}
			}
		}
		private void gSave()
		{
			// The previous snapshot is disposed before it is replaced.
			if(img1 != null) { img1.Dispose(); }
			img1 = img.Clone() as Bitmap;
		}

		private void gRestore(int x1, int y1, int x2, int y2)
		{
			int x,y,t;

			// The corners are put in order and negative values clamped to 0. Each pixel in the
			// half-open box is then copied from img1 back to img.
			if(x2 < x1) { t = x2; x2 = x1; x1 = t; }
			if(y2 < y1) { t = y2; y2 = y1; y1 = t; }

			if(x1<0) { x1 = 0; }
			if(x2<0) { x2 = 0; }
			if(y1<0) { y1 = 0; }
			if(y2<0) { y2 = 0; }

			for(x=x1; x<x2; x++)
			{
				for(y=y1; y<y2; y++)
				{
					img.SetPixel(x,y,img1.GetPixel(x,y));
				}
			}
		}
		private void cUpdate(int start, int end)
		{
			startTime = zoomToTime(start);
			endTime = zoomToTime(end);
			// Equal times above 0 are widened by 2 so that the range isn't empty. A pair of zeros
			// stays as it is, because that is the unzoomed state that right click sets.
			if(startTime == endTime)
			{
				if(startTime > 0)
				{
					endTime+=2;
				}
			}
			doDraw();
		}

		private int zoomToTime(int x)
		{
			int a = x - chart.X;
			// Integer maths: with chart.X 10, Width 200, scaleMin 0, scaleMax 1440 and x 110, a is
			// 100, (144000+100)/200 is 720, and halving gives 360.
			int t = this.scaleMin + (a * this.scaleMax + (chart.Width/2))/chart.Width/2;

			return t;
		}
		
		private void pb2_MouseClick(object sender, MouseEventArgs e)
		{
			if(e.Button == MouseButtons.Right)
			{
				// Right click clears the zoom, redrawing only if a zoom was active.
				if(startTime>0 || endTime>0)
				{
					startTime=endTime=0;
					doDraw();
				}
			}
			else if(e.Button == MouseButtons.Left)
			{
				bColours.Focus();
			}
		}

		private void bColours_Click(object sender, System.EventArgs e)
		{
			frmBackground f = new frmBackground(this);
			// The dialog is modal, so the redraw runs after it closes.
			f.ShowDialog();
			doDraw();
		} // end of bColours_Click

		private void bLine_Click(object sender, System.EventArgs e)
		{
			lClick();
		}

		private void lClick()
		{
			// lLast counts calls. The first call only counts. The second sets the button image and
			// redraws without toggling. Later calls flip valLThin when settings.allowThin is set.
			// Only this handler also calls setOptions2.
			if(lLast >= 1)
			{
				if(lLast >1 && settings.allowThin)
				{
					settings.valLThin = !settings.valLThin;
				}
				if(settings.valLThin)
					 bLine.BackgroundImage = i5.BackgroundImage;
				else bLine.BackgroundImage = i15.BackgroundImage;
				doDraw();
				setOptions2();
			}
			lLast++;
		}

		private void bHBar_Click(object sender, System.EventArgs e)
		{
			hClick();
		}

		private void hClick()
		{
			// Follows the same pattern as lClick, using hLast and valHThin.
			if(hLast >= 1)
			{
				if(hLast >1 && settings.allowThin)
				{
					settings.valHThin = !settings.valHThin;
				}
				if(settings.valHThin)
					 bHBar.BackgroundImage = i13.BackgroundImage;
				else bHBar.BackgroundImage = i9.BackgroundImage;
				doDraw();
			}
			hLast++;
		}

		private void bVBar_Click(object sender, System.EventArgs e)
		{
			vClick();
		}

		private void vClick()
		{
			// Follows the same pattern as lClick, using vLast and valVThin.
			if(vLast >= 1)
			{
				if(vLast >1 && settings.allowThin)
				{
					settings.valVThin = !settings.valVThin;
				}
				if(settings.valVThin)
					 bVBar.BackgroundImage = i11.BackgroundImage;
				else bVBar.BackgroundImage = i3.BackgroundImage;
				doDraw();
			}
			vLast++;
		}
	} // end of class
} // end of namespace
