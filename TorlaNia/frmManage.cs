/*
 * A Windows Forms manager for daily step data: it scans a data folder for .ewd files laid out as
 * year\month\yyyymmdd.ewd, marks their dates bold on a calendar and loads the chosen day into the
 * shared EWData2 object today. Files that hold the older EWData type are converted into today.
 * Each day holds up to 50 peds, packed from index 0, and each ped has nine activities bounded by
 * start and end slot indexes into 720 two-minute step counts. Edits to slot counts, activity names
 * and boundaries go into today, then reCalc re-sums each activity and requireSave marks the day
 * dirty. SerializeDate writes the day back, changing dates and closing ask first, the day can be
 * exported as comma-separated text, and the data folder path is kept in the per-user registry
 * area.
 */
using System;
using System.Windows.Forms;
using System.Runtime.Serialization.Formatters.Binary;
using System.Runtime.Serialization;
using System.IO;
using System.Resources;

namespace TorlaNia
{
	/// <summary>
	/// Summary description for frmManage.
	/// </summary>
	public class frmManage : System.Windows.Forms.Form
	{
		/// <summary>
		/// Capacity of today.peds. setupPeds, countPeds and bDelete_Click scan exactly this many
		/// slots, and the array is kept packed so that the first null ends the list.
		/// </summary>
		private const int MaxPeds = 50;
		/// <summary>
		/// Number of activities per ped and the size of the acts, names, starts and ends label
		/// arrays. Used as a boundary index, it means the end of the last activity.
		/// </summary>
		private const int MaxActivities = 9;
		/// <summary>
		/// Highest slot index. Slots run 0..719, 720 in all, at two minutes each, so getTime(719)
		/// gives hh = 23 and mm = (719 - 690) * 2 = 58, that is 23:58.
		/// </summary>
		private const int MaxSteps = 719;
		/// <summary>
		/// Appended to aPath by SerializeLocals and DeserializeLocals, so the leading backslash
		/// supplies the separator.
		/// </summary>
		private const string MGRFILE = @"\ewmgr.dat";
        /// <summary>
        /// Length of the fixed prefix of each lb1 row: a three-digit slot, three spaces, hh:mm and
        /// three spaces, 3 + 3 + 5 + 3 = 14. Everything after it is the step count.
        /// </summary>
        private const int StepTextLen = 14;
        /// <summary>
        /// Total pixel width shared by the four bar labels lLeft, lMid1, lMid2 and lRight in
        /// drawScroller.
        /// </summary>
        private const int scrWidth = 438;
		public ResourceManager LocRM;

        /// <summary>
        /// Parallel lists filled by getDateFiles: fileList[i] is a day file path and fileDates[i]
        /// is the date parsed from its name. Only the first fileCount entries are valid.
        /// </summary>
        private string[] fileList;
        private int fileCount;
        private DateTime[] fileDates;
		/// <summary>
		/// The day being shown and edited. DeserializeDate replaces the whole object, so the code
		/// reads it afresh through today each time rather than holding on to it.
		/// </summary>
		private EWData2 today = new EWData2(MaxPeds); 
		/// <summary>
		/// Target for reading files that hold the older EWData type; convert2 copies it into today.
		/// </summary>
		private EWData today2 = new EWData(MaxPeds);
		/// <summary>
		/// Application startup folder, used as the default data path and as the base for MGRFILE.
		/// </summary>
		private string aPath;				// Application paths

		public int edPed = 0;
		public int edAct = 0;

		/// <summary>
		/// Index-to-control maps filled by setArrays, so that loops can address the nine activity
		/// rows by number.
		/// </summary>
		private Label[] acts = new Label[MaxActivities];
		private TextBox[] names = new TextBox[MaxActivities];
		private Label[] starts = new Label[MaxActivities];
		private Label[] ends = new Label[MaxActivities];

		/// <summary>
		/// True while today holds edits that have not yet been written. requireSave sets it
		/// together with the Save button colour.
		/// </summary>
		private bool needSave = false;
		/// <summary>
		/// Selected boundary, 0..MaxActivities. Boundary i is the start of activity i and the end
		/// of activity i - 1, so boundary 0 has no previous activity and MaxActivities has no next
		/// one.
		/// </summary>
		private int selectedTime;
		private int selectedActivity;
		/// <summary>
		/// Cleared by nUpdate while it replaces a list row, so that the selection change this
		/// causes does not reload the editor.
		/// </summary>
		private bool canSelect = true;
		/// <summary>
		/// Range the scroll handler clamps to. setScroller recomputes it for each boundary, and
		/// initScroller zeroes it.
		/// </summary>
		private int scrMax = MaxSteps;
		/// <summary>
		/// Step text as it stood when the row was selected. The Enter and Leave handlers compare it
		/// numerically with the box to detect a real change.
		/// </summary>
		private string oldstr = "";

		/// <summary>
		/// Starts true, so saveLocals writes the data path to the registry on every close, not only
		/// after a folder is picked.
		/// </summary>
		private bool appChanged = true;
		/// <summary>
		/// Writer for the export file, opened and closed inside bExport_Click.
		/// </summary>
		private StreamWriter wFile;
		private int scrMin = 0;
		private string dataPath;

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.GroupBox gb1;
		private System.Windows.Forms.TextBox tbDatapath;
		private System.Windows.Forms.Button fb1;
		private System.Windows.Forms.Button bDate;
		private System.Windows.Forms.MonthCalendar mc1;
		private System.Windows.Forms.Button bNextDate;
		private System.Windows.Forms.Button bPrevDate;
		private System.Windows.Forms.FolderBrowserDialog fbd1;
		private System.Windows.Forms.ComboBox cbPed;
		private System.Windows.Forms.Label lNumber;
		private System.Windows.Forms.Label lnPeds;
		private System.Windows.Forms.Label lnTotal;
		private System.Windows.Forms.Label lTotal;
		private System.Windows.Forms.GroupBox gb2;
		private System.Windows.Forms.Label lnAct0;
		private System.Windows.Forms.Label lnAct1;
		private System.Windows.Forms.Label lnAct2;
		private System.Windows.Forms.Label lnAct3;
		private System.Windows.Forms.Label lnAct4;
		private System.Windows.Forms.Label lnAct5;
		private System.Windows.Forms.Label lnAct6;
		private System.Windows.Forms.Label lnAct7;
		private System.Windows.Forms.Label lnAct8;
		private System.Windows.Forms.GroupBox gb3;
		private System.Windows.Forms.Label st8;
		private System.Windows.Forms.Label st7;
		private System.Windows.Forms.Label st6;
		private System.Windows.Forms.Label st5;
		private System.Windows.Forms.Label st4;
		private System.Windows.Forms.Label st3;
		private System.Windows.Forms.Label st2;
		private System.Windows.Forms.Label st1;
		private System.Windows.Forms.Label st0;
		private System.Windows.Forms.ToolTip toolTip1;
		private System.Windows.Forms.Button bSave;
		private System.Windows.Forms.ListBox lb1;
		private System.Windows.Forms.TextBox nSteps;
		private System.Windows.Forms.TextBox tAct0;
		private System.Windows.Forms.TextBox tAct8;
		private System.Windows.Forms.TextBox tAct7;
		private System.Windows.Forms.TextBox tAct6;
		private System.Windows.Forms.TextBox tAct5;
		private System.Windows.Forms.TextBox tAct4;
		private System.Windows.Forms.TextBox tAct3;
		private System.Windows.Forms.TextBox tAct2;
		private System.Windows.Forms.TextBox tAct1;
		private System.Windows.Forms.Button bUp;
		private System.Windows.Forms.Label lStart;
		private System.Windows.Forms.Label lName;
		private System.Windows.Forms.Label lStep;
		private System.Windows.Forms.Button bDown;
		private System.Windows.Forms.Label lAdjust;
		private System.Windows.Forms.TextBox lSteps;
		private System.Windows.Forms.GroupBox gb4;
		private System.Windows.Forms.Button bDelete;
		private System.Windows.Forms.Label lEnd;
		private System.Windows.Forms.Label end8;
		private System.Windows.Forms.Label end7;
		private System.Windows.Forms.Label end6;
		private System.Windows.Forms.Label end5;
		private System.Windows.Forms.Label end4;
		private System.Windows.Forms.Label end3;
		private System.Windows.Forms.Label end2;
		private System.Windows.Forms.Label end1;
		private System.Windows.Forms.Label end0;
		private System.Windows.Forms.Button bExport;
		private System.Windows.Forms.SaveFileDialog sfd1;
		private System.Windows.Forms.Label lHeading;
		private System.Windows.Forms.HScrollBar tScroll;
		private System.Windows.Forms.Label lMax;
		private System.Windows.Forms.Label lMin;
		private System.Windows.Forms.Label lRight;
		private System.Windows.Forms.Label lMid1;
		private System.Windows.Forms.Label lLeft;
		private System.Windows.Forms.Label lMid2;

		/// <summary>
		/// Order matters here. dataPath must be read from the registry before getDateFiles scans
		/// it. setArrays must fill the label arrays before selectDate, because a successful load
		/// calls setActivity and setTime, which index those arrays. initScroller then resets the
		/// bar, and initResources replaces the designer captions with localised ones.
		/// </summary>
		public frmManage()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			LocRM = new ResourceManager("TorlaNia.ewm", typeof(frmManage).Assembly);

			bDate.Text = DateTime.Today.ToLocalTime().ToLongDateString();
			aPath = Application.StartupPath;
			InitLocals();
			getDateFiles();
			setArrays();
			// Loads a file only if getDateFiles found one for this date; otherwise no day is
			// loaded and the ped list stays empty.
			selectDate(DateTime.Today.ToLocalTime());
			initScroller();
			initResources();
		}

		/// <summary>
		/// Windows Forms needs a single-threaded apartment for its common dialogs, such as the
		/// folder and save dialogs used here.
		/// </summary>
		[STAThread]
		static void Main()
		{
			Application.Run(new frmManage());
		}

		/// <summary>
		/// Overwrites the designer captions with strings from LocRM, so it must run after
		/// InitializeComponent.
		/// </summary>
		private void initResources()
		{
			Text = LocRM.GetString("frmManage");
			gb1.Text = LocRM.GetString("database");
			gb2.Text = LocRM.GetString("selectPed");
			gb3.Text = LocRM.GetString("actData");
			gb4.Text = LocRM.GetString("stepData");
			lNumber.Text = LocRM.GetString("number");
			lHeading.Text = LocRM.GetString("heading");
			lStep.Text = LocRM.GetString("steps");
			lTotal.Text = LocRM.GetString("totalSteps");
			lName.Text = LocRM.GetString("Name");
			lStart.Text = LocRM.GetString("startTime");
			lEnd.Text = LocRM.GetString("endTime");
			lAdjust.Text = LocRM.GetString("adjust");
			bExport.Text = LocRM.GetString("export");
			bSave.Text = LocRM.GetString("save");
		}

		private void setArrays()
		{
			acts[0] = this.lnAct0;
			acts[1] = this.lnAct1;
			acts[2] = this.lnAct2;
			acts[3] = this.lnAct3;
			acts[4] = this.lnAct4;
			acts[5] = this.lnAct5;
			acts[6] = this.lnAct6;
			acts[7] = this.lnAct7;
			acts[8] = this.lnAct8;
			names[0] = this.tAct0;
			names[1] = this.tAct1;
			names[2] = this.tAct2;
			names[3] = this.tAct3;
			names[4] = this.tAct4;
			names[5] = this.tAct5;
			names[6] = this.tAct6;
			names[7] = this.tAct7;
			names[8] = this.tAct8;
			starts[0] = this.st0;
			starts[1] = this.st1;
			starts[2] = this.st2;
			starts[3] = this.st3;
			starts[4] = this.st4;
			starts[5] = this.st5;
			starts[6] = this.st6;
			starts[7] = this.st7;
			starts[8] = this.st8;
			ends[0] = this.end0;
			ends[1] = this.end1;
			ends[2] = this.end2;
			ends[3] = this.end3;
			ends[4] = this.end4;
			ends[5] = this.end5;
			ends[6] = this.end6;
			ends[7] = this.end7;
			ends[8] = this.end8;
		}

		/// <summary>
		/// Reads dataPath from the per-user registry area, defaulting to the startup folder. If the
		/// read throws, dataPath stays null and the box shows empty text. getDateFiles then finds
		/// no dates, because its search fails.
		/// </summary>
		private void InitLocals()
		{
			try 
			{
				dataPath = Application.UserAppDataRegistry.GetValue("dataPath", aPath).ToString();
			} 
			catch (Exception ex) 
			{
				MessageBox.Show(ex.Message);
			}
			tbDatapath.Text = dataPath;
		}

		/// <summary>
		/// Writes dataPath back only when appChanged is set. A failure is reported but does not
		/// stop the form from closing.
		/// </summary>
		private void saveLocals()
		{
			if (appChanged) 
			{
				try 
				{
					Application.UserAppDataRegistry.SetValue("dataPath", dataPath);
				} 
				catch(Exception ex) 
				{ 
					MessageBox.Show(ex.Message); } 
			} 
		}

		/// <summary>
		/// Writes the given Locals object with BinaryFormatter to MGRFILE under the startup folder,
		/// replacing any existing file. If the file cannot be opened, the message box shows the
		/// path in its caption.
		/// </summary>
		private void SerializeLocals(Locals q)
		{
			try 
			{
				FileStream fsOut = new FileStream(aPath + MGRFILE, FileMode.Create); 
				BinaryFormatter bFmt = new BinaryFormatter(); 
				try 
				{ 
					bFmt.Serialize(fsOut, q); 
				} 
				catch(SerializationException SerExc) 
				{ 
					MessageBox.Show("Failed to serialize. Reason: " + SerExc.Message); 
				} 
				finally 
				{ 
					fsOut.Close(); 
				} 
			} 
			catch 
			{ 
				MessageBox.Show("Could not save Local Configuration file" , aPath + MGRFILE); 
			} 
		}

		/// <summary>
		/// Reads a Locals object back from MGRFILE. q is null whenever the file is missing or
		/// unreadable. Only a format error is reported; other failures are silent.
		/// </summary>
		private void DeserializeLocals(out Locals q)
		{
			FileStream fsIn = null;
			q = null;
			try 
			{ 
				fsIn = new FileStream(aPath + MGRFILE, FileMode.Open); 
				try 
				{ 
					BinaryFormatter bFmt= new BinaryFormatter(); 
					q = (Locals)bFmt.Deserialize(fsIn); 
				} 
				catch(SerializationException SerExc) 
				{ 
					MessageBox.Show("Failed to deserialize. Reason: " + SerExc.Message); 
				} 
				finally 
				{ 
					fsIn.Close(); 
				} 
			} 
			catch 
			{ 
				// .. something bad happened	  
			} 
		}

		/// <summary>
		/// Opens the folder browser at the current path and adopts its result as dataPath. The path
		/// is then flagged for saving to the registry, and the folder is rescanned so the
		/// calendar's bold dates match it.
		/// </summary>
		private void fb1_Click(object sender, System.EventArgs e)
		{
			fbd1.SelectedPath = tbDatapath.Text;
			fbd1.ShowDialog();
			tbDatapath.Text = fbd1.SelectedPath;
			dataPath = tbDatapath.Text;
			appChanged = true;
			getDateFiles();
		}

		/// <summary>
		/// Enter commits the typed path and rescans. Esc puts back the last committed path and
		/// moves the caret to the end of it.
		/// </summary>
		private void tbDatapath_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			// Use RETURN or ESC keys with TextBox widgets
			if (e.KeyChar == 0x0d) 
			{
				dataPath = tbDatapath.Text;
				appChanged = true;
				getDateFiles();
				e.Handled = true;
			} 
			else if (e.KeyChar == 0x1b) 
			{
				tbDatapath.Text = dataPath;
				tbDatapath.Select(tbDatapath.Text.Length, 0);
				e.Handled = true;
			}
		}

		private void bDate_Click(object sender, System.EventArgs e)
		{
			mc1.Visible = !mc1.Visible; if (mc1.Visible) mc1.Focus();
		}

		/// <summary>
		/// Hides the calendar unless focus is moving to bDate, whose own click toggles it.
		/// bDate.Focus lies outside the if, so it runs in either case.
		/// </summary>
		private void mc1_Leave(object sender, System.EventArgs e)
		{
			if (!bDate.Focused) mc1.Visible = false; bDate.Focus();
		}

		private void frmManage_Click(object sender, System.EventArgs e)
		{
			mc1.Visible = false;
		}

		/// <summary>
		/// Rescans first, so that files saved since the last scan count as valid. A date without a
		/// file is refused by putting the calendar back on the date shown on bDate, which holds the
		/// loaded day as a long date string.
		/// </summary>
		private void mc1_DateSelected(object sender, System.Windows.Forms.DateRangeEventArgs e)
		{
			mc1.Visible = false;
			getDateFiles();				// refresh date list
			if (isDateValid(mc1.SelectionStart))
			{
				selectDate(mc1.SelectionStart);
			} 
			else mc1.SelectionStart = DateTime.Parse(bDate.Text);
		}

		/// <summary>
		/// Switches the form to another day. Unsaved edits are offered for saving first. Cancel, or
		/// Yes followed by a failed save, puts the calendar back and keeps the current day; No
		/// drops the dirty flag. After a successful load the first ped is selected, which fills the
		/// labels through cbPed_SelectedIndexChanged, and then activity 0 and boundary 0 are
		/// selected.
		/// </summary>
		private void selectDate(DateTime date)
		{
			bool loaded = false;
			// Change dates?
			if (needSave) 
			{
				DialogResult dlg = MessageBox.Show(LocRM.GetString("querySave"), 
					LocRM.GetString("Changed"), 
					MessageBoxButtons.YesNoCancel);

				// v1.1.0.1 added Cancel; a save that fails cancels too, and the calendar goes back
				if (dlg == DialogResult.Yes && !SerializeDate(today)) dlg = DialogResult.Cancel;
				if (dlg == DialogResult.Cancel) { mc1.SelectionStart = DateTime.Parse(bDate.Text); return; }
				requireSave(false);
			}

			// Select new data file
			if (isDateValid(date)) loaded = loadDateFile(date);
			if (loaded)
			{
				setupPeds();
				if (cbPed.Items.Count > 0) cbPed.SelectedIndex = 0;
				setActivity(0);
				setTime(0);
			}
		}

		/// <summary>
		/// Rebuilds the combo from the peds array in order, stopping at the first null, so combo
		/// index i is peds[i]. Each item reads "name  (id)".
		/// </summary>
		private void setupPeds()
		{
			int count = 0;
			cbPed.Items.Clear();
			for (int i = 0; i < MaxPeds; i++)
			{
				if (today.peds[i] == null) break;
				count++;
				cbPed.Items.Add(today.peds[i].pedName + "  (" + today.peds[i].pedID.ToString() + ")");
			}
			lnPeds.Text = count.ToString();
		}

		/// <summary>
		/// Counts every non-null slot without stopping at a gap. It agrees with setupPeds while the
		/// array is packed, as bDelete_Click keeps it.
		/// </summary>
		private int countPeds()
		{
			int i;
			int count = 0;
			for (i = 0; i < MaxPeds; i++)
			{
				if (today.peds[i] != null) count++;
			}
			return count;
		}

		/// <summary>
		/// Walks forward one day at a time, up to today, and loads the first date that has a file;
		/// if there is none, nothing happens. If selectDate is cancelled it resets the calendar, so
		/// the button text ends up showing the unchanged day.
		/// </summary>
		private void bNextDate_Click(object sender, System.EventArgs e)
		{
			DateTime d = mc1.SelectionStart;
			d = d.AddDays(1);
			while (d <= DateTime.Today)
			{
				if (isDateValid(d))
				{
					mc1.SelectionStart = d;
					selectDate(d);
					bDate.Text = mc1.SelectionStart.ToLongDateString();
					break;
				} 
				d = d.AddDays(1);
			}
		}

		/// <summary>
		/// Linear search with exact DateTime equality, so the date must carry no time of day.
		/// Calendar selections and dates parsed from file names are both at midnight.
		/// </summary>
		private bool isDateValid(DateTime date)
		{
			for (int i = 0; i < fileCount; i++)
			{
				if (fileDates[i] == date) return true;
			}
			return false;
		}

		/// <summary>
		/// Smallest file date, starting from today. An empty scan therefore returns today, and the
		/// loop in bPrevDate_Click does not run.
		/// </summary>
		private DateTime getEarliestDate()
		{
            // v1.1.0.1
            DateTime minDate = new DateTime(DateTime.Today.Ticks);
			for (int i = 0; i < fileCount; i++)
			{
				if (fileDates[i] < minDate) minDate = fileDates[i];
			}
			return minDate;
		}

		/// <summary>
		/// Same walk as bNextDate_Click but going back, bounded by the earliest file date instead
		/// of today.
		/// </summary>
		private void bPrevDate_Click(object sender, System.EventArgs e)
		{
			DateTime d = mc1.SelectionStart;
			DateTime first = getEarliestDate();
			d = d.AddDays(-1);
			while (d >= first)
			{
				if (isDateValid(d))
				{
					mc1.SelectionStart = d;
					selectDate(d);
					bDate.Text = mc1.SelectionStart.ToLongDateString();
					break;
				} 
				d = d.AddDays(-1);
			}		
		}

		/// <summary>
		/// Enter loads the highlighted date but leaves the calendar open; selectDate itself skips
		/// dates without a file. Esc only hides the calendar.
		/// </summary>
		private void mc1_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			if (e.KeyChar == 0x0d) 
			{ 
				selectDate(mc1.SelectionStart); 
				e.Handled = true; 
			} 
			if (e.KeyChar == 0x1b) 
			{ 
				mc1.Visible = false; 
				e.Handled = true; 
			} 
		}

		/// <summary>
		/// Rebuilds fileList, fileDates and the calendar's bold dates from every .ewd file under
		/// dataPath, subfolders included. Any failure of the search, such as a missing folder or a
		/// null path, yields no dates.
		/// </summary>
		void getDateFiles()
		{
			bool ok = false;
			mc1.RemoveAllBoldedDates();
			try 
			{
				fileList = Directory.GetFiles(dataPath, "*.ewd", SearchOption.AllDirectories);
			} 
			catch { fileList = null; } // v1.1.0.1 ignore bad path: no dates

			fileCount = 0;
			if (fileList != null) fileCount = fileList.GetUpperBound(0) + 1;
			if (fileCount > 0) 
            {
				// Layout check, done on the first file only. The three characters after dataPath
				// must be a separator followed by "20", meaning a year folder directly below the
				// data folder. A dataPath that ends in a separator shifts this window, the check
				// fails and fileCount becomes 0.
				string tt = fileList[0].Substring(dataPath.Length, 3);
				if (tt == Path.DirectorySeparatorChar + "20") ok = true;
			}
			if (ok == true)
			{
				fileDates = new DateTime[fileCount];
				for (int i = 0; i < fileCount; i++)
				{
					// The last 12 characters of the path are yyyymmdd.ewd. Of the first 8,
					// characters 0-3 give the year, 4-5 the month and 6-7 the day.
					string s = fileList[i].Substring(fileList[i].Length - 12, 8);
					try 
					{
						// v1.1.0.1 switch blocks as Parse could throw up
						int yy = Convert.ToInt16(s.Substring(0,4)); 
						int mm = Convert.ToInt16(s.Substring(4,2)); 
						int dd = Convert.ToInt16(s.Substring(6,2)); 
						DateTime d = new DateTime(yy,mm,dd);
						fileDates[i] = d;
						mc1.AddBoldedDate(d);
					} 
					catch 
					{
						// A name that does not parse to a valid date is dropped by shifting the
						// later paths down one place. i-- makes the loop re-read the path that
						// moved into slot i, which keeps fileDates parallel with fileList.
						for (int j = i; j < fileCount - 1; j++)
						{
							fileList[j] = fileList[j + 1];
						}
						fileCount --;
						i--;
					}
				}
			} 
			else fileCount = 0;
		}

		/// <summary>
		/// Finds the file for date d and reads it into today. The peds are cleared and the date is
		/// set first, so if the read fails the form shows an empty day for d rather than the
		/// previous day's entries. Returns true whenever a file matched, even if reading it failed.
		/// </summary>
		private bool loadDateFile(DateTime d)
		{
			for (int i = 0; i < fileCount; i++)
			{
				if (fileDates[i] == d)			// DateTime compare
				{
					today.date = d;
					// Clear today's data first
					for (int j = 0; j < MaxPeds; j++) today.peds[j] = null;
					DeserializeDate(fileList[i]);
					bDate.Text = d.ToLongDateString();
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Reads a day file as EWData2. When the file holds the older EWData type, the cast throws
		/// InvalidCastException, which the inner catch does not take. The inner finally closes the
		/// stream, and the outer catch reopens the file, reads it as EWData and converts it into
		/// today. Other failures only show a message.
		/// </summary>
		private void DeserializeDate(string id)
		{
			FileStream fsIn = null;
			try 
			{ 
				fsIn = new FileStream(id, FileMode.Open); 
				try 
				{ 
					BinaryFormatter binFm= new BinaryFormatter(); 
					today = (EWData2)binFm.Deserialize(fsIn); 
				} 
				catch(SerializationException SerExc) 
				{ 
					MessageBox.Show("Failed to deserialize. Reason: " + SerExc.Message); 
				} 
				finally 
				{ 
					fsIn.Close(); 
				} 
			} 
			catch(Exception ValExc)
			{
				if (ValExc is InvalidCastException) 
				{
					fsIn = new FileStream(id, FileMode.Open);
					try 
					{ 
						BinaryFormatter binFm= new BinaryFormatter(); 
						today2 = (EWData)binFm.Deserialize(fsIn); 
						convert2(today2);
					} 
					catch(Exception e) 
					{ 
						MessageBox.Show("Failed convert old file. Reason: " + e.Message); 
					} 
					finally 
					{ 
						fsIn.Close();
					} 

				}
				else MessageBox.Show("Failed to deserialize. Reason: " + ValExc.Message);
			}
		}

		/// <summary>
		/// Copies today2 into the existing today object field by field; today2 is the same object
		/// DeserializeDate passes as oldEW. Copying stops at the first null ped, so the remaining
		/// slots stay null from the clearing loop. Step counts are narrowed to ushort.
		/// </summary>
		private void convert2(EWData oldEW)
		{
			int xi;
			for (xi = 0; xi < MaxPeds; xi++) today.peds[xi] = null;
			today.date = today2.date;
			// Copy activity names
			for (int yi = 0; yi < MaxActivities; yi++) 
			{
				today.actTitles[yi] = today2.actTitles[yi];
			}
			// Copy pedometers
			for (xi = 0; xi < MaxPeds; xi++)
			{
				if (today2.peds[xi] == null) return;	// Eof
				today.peds[xi] = new EWStruct2();
				today.peds[xi].pedID = today2.peds[xi].pedID;
				today.peds[xi].pedName = today2.peds[xi].pedName;
				today.peds[xi].pedStride = today2.peds[xi].pedStride;
				today.peds[xi].pedTitle = today2.peds[xi].pedTitle;
				for (int yi = 0; yi < MaxActivities; yi++) 
				{
					today.peds[xi].pedActs[yi].actName = today2.peds[xi].pedActs[yi].actName;
					today.peds[xi].pedActs[yi].aEnd = today2.peds[xi].pedActs[yi].aEnd;
					today.peds[xi].pedActs[yi].aStart = today2.peds[xi].pedActs[yi].aStart;
					today.peds[xi].pedActs[yi].dEnd = today2.peds[xi].pedActs[yi].dEnd;
					today.peds[xi].pedActs[yi].dStart = today2.peds[xi].pedActs[yi].dStart;
					today.peds[xi].pedActs[yi].steps = (ushort)today2.peds[xi].pedActs[yi].steps;
				}
				// Copies MaxSteps + 2 = 721 slot counts, one more than the 720 rows lb1 shows.
				for (int yi = 0; yi < MaxSteps + 2; yi++) 
				{
					today.peds[xi].wStep[yi] = (ushort)today2.peds[xi].wStep[yi];
				}
			}
		}

		/// <summary>
		/// Writes d to tbDatapath\yyyy\mm\yyyymmdd.ewd, creating the folders as needed; this is the
		/// same layout getDateFiles expects. The path comes from the text box, not from dataPath.
		/// Returns false on any failure, so callers keep the dirty flag or cancel. A date with a
		/// year of 1999 or earlier, such as an unset DateTime, writes nothing and still counts as
		/// success.
		/// </summary>
		private bool SerializeDate(EWData2 d)
		{
			if (d.date.Year > 1999)
			{
				string fStr;
				string yyyy;
				string mm;
				string dd;
				// Padding to d4 and d2 keeps the file name at eight digits, which getDateFiles
				// relies on when it reads the last 12 characters.
				yyyy = d.date.Year.ToString("d4");
				mm = d.date.Month.ToString("d2");
				dd = d.date.Day.ToString("d2");
				fStr = tbDatapath.Text + @"\" + yyyy + @"\" + mm;
				try 
				{
					if (!Directory.Exists(fStr)) Directory.CreateDirectory(fStr);
					fStr = fStr + @"\" + yyyy + mm + dd + ".ewd";
					FileStream fsOut = new FileStream(fStr, FileMode.Create);
					BinaryFormatter bFmt = new BinaryFormatter(); 
					try 
					{ 
						bFmt.Serialize(fsOut, d); 
					} 
					catch(SerializationException SerExc) 
					{ 
						MessageBox.Show("Failed to serialize. Reason: " + SerExc.Message); 
						return false;
					} 
					finally 
					{ 
						fsOut.Close(); 
					} 
				} 
				catch(Exception ex) 
				{ 
					MessageBox.Show("Could not save Date file:  " + ex.Message , fStr); 
					return false;
				} 
			}
			return true;
		}

		/// <summary>
		/// The registry path is written before the prompt, so it is saved even when the close is
		/// then cancelled. Cancel, or Yes followed by a failed save, keeps the form open; No closes
		/// without saving.
		/// </summary>
		private void frmManage_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
		{
			// Manager serialization
			saveLocals();

			// v1.1.0.1 added Cancel
			// If data changed, ask to save
			if (needSave) 
			{
				DialogResult dlg = MessageBox.Show(LocRM.GetString("querySave"), 
					LocRM.GetString("Changed"), 
					MessageBoxButtons.YesNoCancel);
				if (dlg == DialogResult.Cancel) e.Cancel = true;
				else if (dlg == DialogResult.Yes) 
				{
					if (SerializeDate(today)) requireSave(false);
					else e.Cancel = true;
				}
			}
		}	

		/// <summary>
		/// Selecting another ped refreshes its labels and step list, and returns to activity 0 and
		/// boundary 0.
		/// </summary>
		private void cbPed_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			updateSteps();
			setActivity(0);
			setTime(0);
		}

		/// <summary>
		/// Fills the nine activity rows for the selected ped and shows their sum as the total. An
		/// empty name shows the localised default "Activity n", numbered from 1. Each start and end
		/// label shows the time followed by the slot index in brackets. A ped must be selected,
		/// because peds is indexed by cbPed.SelectedIndex.
		/// </summary>
		private void updateSteps()
		{
			int a = 0; uint n;
			int p = cbPed.SelectedIndex;
			for (int i = 0; i < MaxActivities; i++)
			{
				n = today.peds[p].pedActs[i].steps;
				a += (int)n;
				acts[i].Text = n.ToString();
				string actName = today.peds[p].pedActs[i].actName;
				if (actName != null && actName != "")
				{
					names[i].Text = actName;
				} 
				else names[i].Text = LocRM.GetString("Activity") + " " + (i + 1).ToString();
				starts[i].Text = today.peds[p].pedActs[i].dStart.ToLongTimeString() + " (" + today.peds[p].pedActs[i].aStart.ToString() + ")";
				ends[i].Text = today.peds[p].pedActs[i].dEnd.ToLongTimeString() + " (" + today.peds[p].pedActs[i].aEnd.ToString() + ")";
			}
			lnTotal.Text = a.ToString();
		}

		/// <summary>
		/// Sets needSave and colours the Save button to match: chartreuse while edits are pending,
		/// transparent once they are saved or discarded.
		/// </summary>
		private void requireSave(bool required)
		{
			needSave = required;
			if (required) bSave.BackColor = System.Drawing.Color.Chartreuse;
			else bSave.BackColor = System.Drawing.Color.Transparent;
		}

		/// <summary>
		/// The activity number is the sixth character of the label name, so "lnAct3" gives 3. The
		/// row is highlighted and the list jumps to the activity's first slot, taken as the
		/// previous activity's end (0 for the first activity). Through lb1_SelectedIndexChanged
		/// this opens that slot for editing. selectedActivity is not changed here.
		/// </summary>
		private void lnAct_Click(object sender, System.EventArgs e)
		{
			Label g = sender as Label;
			int i = Convert.ToInt32(g.Name.Substring(5,1));
			for (int j = 0; j < MaxActivities; j++)
			{
				if (j == i) acts[j].BackColor = System.Drawing.Color.Chartreuse;
				else acts[j].BackColor = System.Drawing.Color.White;
			}
			int start = 0;
			if (i > 0) 
			{
				start = today.peds[cbPed.SelectedIndex].pedActs[i - 1].aEnd;
			}
			lb1.SelectedIndex = start;
		}

		/// <summary>
		/// Records and highlights activity idx, then rebuilds lb1 with one row per slot from 0 to
		/// MaxSteps, each as "nnn   hh:mm   count". With no ped selected, the list is left empty.
		/// </summary>
		private void setActivity(int idx)
		{
			string s;
			selectedActivity = idx;
			for (int i = 0; i < MaxActivities; i++)
			{
				if (i == idx) acts[i].BackColor = System.Drawing.Color.Chartreuse;
				else acts[i].BackColor = System.Drawing.Color.White;
			}
			lb1.Items.Clear();
			int ped = cbPed.SelectedIndex;
			if (ped >= 0)
			{
				for (int j = 0; j < MaxSteps + 1; j++)
				{
					s = getTime (j);
					lb1.Items.Add(j.ToString("d3") + "   " + s + "   " + today.peds[ped].wStep[j].ToString());
				}
			}
		}

		/// <summary>
		/// Converts a slot to clock time at two minutes per slot. For example, step 95 gives hh =
		/// 95 / 30 = 3 and mm = (95 - 90) * 2 = 10, so "03:10".
		/// </summary>
		private string getTime(int step)
		{
			int hh = step / 30;
			int mm = (step - (hh * 30)) * 2;
			return (hh.ToString("D2") + ":" + mm.ToString("D2"));
		}

		/// <summary>
		/// Splits the selected row at StepTextLen. The slot and time go to the read-only lSteps,
		/// and the count goes to nSteps and oldstr. The null check covers the case where nothing is
		/// selected.
		/// </summary>
		private void lb1_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (canSelect)
			{
				string selStr = lb1.SelectedItem as string;
				if (selStr != null) 
				{
					lSteps.Text = selStr.Substring(0, StepTextLen);
					oldstr = nSteps.Text =  selStr.Substring(StepTextLen, selStr.Length - StepTextLen);
					nSteps.Enabled = true;
					nSteps.Focus();
				}
			}
		}

		/// <summary>
		/// Enter commits a changed value, or otherwise returns focus to the list. Esc restores both
		/// boxes from the selected row. The last test swallows every key except digits and
		/// backspace, and that includes Enter and Esc.
		/// </summary>
		private void nSteps_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			if (e.KeyChar == 0x0d) 
			{ 
				// e.Handled is set after the if-else, so Enter is consumed in both cases.
				if (nSteps.Text != "" && Convert.ToInt32(oldstr) != Convert.ToInt32(nSteps.Text)) nUpdate();
				else lb1.Focus(); e.Handled = true; 
			} 
			if (e.KeyChar == 0x1b) 
			{ 
				string selStr = lb1.SelectedItem as string; 
				lSteps.Text = selStr.Substring(0, StepTextLen); 
				nSteps.Text = selStr.Substring(StepTextLen, selStr.Length - StepTextLen);	
				lb1.Focus(); e.Handled = true; 
			} 
			if (!Char.IsDigit(e.KeyChar) && e.KeyChar != 0x08)
			{
				e.Handled = true;
			}
		}

		/// <summary>
		/// Leaving the box commits a change, as Enter does. nUpdate empties nSteps before moving
		/// focus, so the Leave that this triggers sees empty text and does not update a second
		/// time.
		/// </summary>
		private void nSteps_Leave(object sender, System.EventArgs e)
		{
			if (nSteps.Text != "" && Convert.ToInt32(oldstr) != Convert.ToInt32(nSteps.Text)) nUpdate();
		}

		/// <summary>
		/// Stores the edited count in the wStep slot named by the row's first three digits, and
		/// rewrites that row in place. canSelect is off while the row is removed and reinserted, so
		/// the editor is not reloaded. A value over 65535 makes Convert.ToUInt16 throw
		/// OverflowException. reCalc(false) re-sums the activities without rebuilding the 720-row
		/// list.
		/// </summary>
		private void nUpdate()
		{
			canSelect = false;
			int listPos = lb1.SelectedIndex;
			ushort steps = Convert.ToUInt16(nSteps.Text);
			string selStr = lb1.SelectedItem as string;
			if (selStr != null)
			{
				// The row text is rebuilt from the parsed number, so an entry of "007" is shown as
				// 7.
				selStr = selStr.Substring(0, StepTextLen) + steps.ToString();
				lb1.Items.RemoveAt(listPos);
				lb1.Items.Insert(listPos, selStr);
				lb1.SelectedIndex = listPos;
				int p = Convert.ToInt32(selStr.Substring(0,3));
				today.peds[cbPed.SelectedIndex].wStep[p] = steps;
				nSteps.Text = ""; lSteps.Text = ""; bSave.Focus();
				nSteps.Enabled = false;
				reCalc(false);
				requireSave(true);
			}
			canSelect = true;
		}

		/// <summary>
		/// The boundary number is the third character of the name, so "st4" is boundary 4, the
		/// start of activity 4.
		/// </summary>
		private void st_Click(object sender, System.EventArgs e)
		{
			Label g = sender as Label;
			int i = Convert.ToInt32(g.Name.Substring(2,1));
			setTime(i);
		}

		/// <summary>
		/// "end4" is the end of activity 4, which is boundary 5. "end8" gives MaxActivities, the
		/// end of the last activity.
		/// </summary>
		private void end_Click(object sender, System.EventArgs e)
		{
			Label g = sender as Label;
			int i = Convert.ToInt32(g.Name.Substring(3,1));
			setTime(i + 1);
		}

		/// <summary>
		/// Highlights both sides of boundary idx: start label idx and end label idx - 1. At
		/// boundary 0 only a start label is lit, and at MaxActivities only the last end label. It
		/// then positions the scroll bar and the list on the boundary.
		/// </summary>
		private void setTime(int idx)
		{
			selectedTime = idx;
			for (int i = 0; i < MaxActivities; i++)
			{
				if (i == selectedTime) starts[i].BackColor = System.Drawing.Color.Chartreuse;
				else starts[i].BackColor = System.Drawing.Color.White;
				if (i == selectedTime - 1) ends[i].BackColor = System.Drawing.Color.Chartreuse;
				else ends[i].BackColor = System.Drawing.Color.White;
			}
			setScroller(idx);
			setList(idx);
		}

		/// <summary>
		/// Moves the selected boundary one slot earlier. minFor is the boundary's current position:
		/// the previous activity's end for the last boundary or when the next start is still 0, and
		/// otherwise that start. The move happens only while this position is above the previous
		/// activity's start. For example, with a start of 10, boundary 11 moves to 10, and then it
		/// moves no further. A start already at 0 is not decremented.
		/// </summary>
		private void bUp_Click(object sender, System.EventArgs e)
		{
			int ped = cbPed.SelectedIndex;
			int minFor;
			if (selectedTime == 0) minFor = 0;
			else if (selectedTime == MaxActivities || today.peds[ped].pedActs[selectedTime].aStart == 0) minFor = today.peds[ped].pedActs[selectedTime - 1].aEnd;
			else minFor = today.peds[ped].pedActs[selectedTime].aStart;
			if (selectedTime >= 0 && ped >= 0)
			{
				if (selectedTime == 0 || (minFor > today.peds[ped].pedActs[selectedTime - 1].aStart))
				{
					if (selectedTime < MaxActivities && today.peds[ped].pedActs[selectedTime].aStart > 0)
					{
						today.peds[ped].pedActs[selectedTime].aStart--;
                    }
					if (selectedTime > 0)
					{
						today.peds[ped].pedActs[selectedTime - 1].aEnd--;
                    }
					if (selectedTime < MaxActivities)
					{
						today.peds[ped].pedActs[selectedTime].dStart = StepToTime(today.peds[ped].pedActs[selectedTime].aStart);
                    }
					if (selectedTime > 0) 
					{
						today.peds[ped].pedActs[selectedTime - 1].dEnd = StepToTime(today.peds[ped].pedActs[selectedTime - 1].aEnd);
					}
					reCalc(true);
				}
			}
		}

		/// <summary>
		/// Moves an inner boundary (1..8) one slot later. The new position is the larger of
		/// previous end + 1 and previous start + 1, so a previous activity with start 20 and end
		/// still 0 gets boundary 21. The move is allowed when the next activity is unset (end 0),
		/// or when its start is above 0 and below its end.
		/// </summary>
		private void bDown_Click(object sender, System.EventArgs e)
		{
			int ped = cbPed.SelectedIndex;
			if (selectedTime > 0 && selectedTime < MaxActivities)
			{
				int aStart1 = today.peds[ped].pedActs[selectedTime - 1].aStart;
				int aStart2 = today.peds[ped].pedActs[selectedTime].aStart;
				int aEnd1 = today.peds[ped].pedActs[selectedTime - 1].aEnd;
				int aEnd2 = today.peds[ped].pedActs[selectedTime].aEnd;
				if (aEnd2 == 0)
				{
					aEnd1 = imax(aEnd1 + 1, aStart1 + 1);
					today.peds[ped].pedActs[selectedTime - 1].aEnd = (short)aEnd1;
					today.peds[ped].pedActs[selectedTime - 1].dEnd = StepToTime(today.peds[ped].pedActs[selectedTime - 1].aEnd);
					today.peds[ped].pedActs[selectedTime].aStart = (short)aEnd1;
					today.peds[ped].pedActs[selectedTime].dStart = StepToTime(today.peds[ped].pedActs[selectedTime].aStart);
					reCalc(true);
				} 
				else if (aStart2 > 0 && aStart2 < aEnd2)
				{
					aEnd1 = imax(aEnd1 + 1, aStart1 + 1);
					today.peds[ped].pedActs[selectedTime - 1].aEnd = (short)aEnd1;
					today.peds[ped].pedActs[selectedTime - 1].dEnd = StepToTime(today.peds[ped].pedActs[selectedTime - 1].aEnd);
					today.peds[ped].pedActs[selectedTime].aStart = (short)aEnd1;
					today.peds[ped].pedActs[selectedTime].dStart = StepToTime(today.peds[ped].pedActs[selectedTime].aStart);
					reCalc(true);
				}
			}
		}

		/// <summary>
		/// Uses the same slot arithmetic as getTime but returns a time on today's date. Slots must
		/// stay within 0..719, since slot 720 would give hour 24, which the DateTime constructor
		/// rejects.
		/// </summary>
		DateTime StepToTime(int step)
		{
			int hh = step / 30;
			int mm = (step - (hh * 30)) * 2;
			return new DateTime(today.date.Year, today.date.Month, today.date.Day, hh, mm, 0);
		}

		/// <summary>
		/// Re-sums each activity over the half-open slot range [aStart, aEnd). For example, 30 and
		/// 33 add slots 30, 31 and 32, and an unset 0..0 activity sums to 0. The sum is held in a
		/// ushort, so under default unchecked arithmetic it wraps above 65535. With doSteps, lb1 is
		/// also rebuilt through setActivity; the slot-edit and scroll paths pass false.
		/// </summary>
		private void reCalc(bool doSteps)
		{
			int ped = cbPed.SelectedIndex;
			for (int i = 0; i < MaxActivities; i++)
			{
				ushort steps = 0;
				for (int j = today.peds[ped].pedActs[i].aStart; j < today.peds[ped].pedActs[i].aEnd; j++)
				{
					steps += today.peds[ped].wStep[j];
				}
				today.peds[ped].pedActs[i].steps = steps;
			}
			requireSave(true);
			if (doSteps) setActivity(selectedActivity);
			updateSteps();
		}

		/// <summary>
		/// Saves only when edits are pending. A failed save leaves the flag and the highlight in
		/// place, so it can be retried.
		/// </summary>
		private void bSave_Click(object sender, System.EventArgs e)
		{
			if (needSave && SerializeDate(today)) 
			{
				bSave.BackColor = System.Drawing.Color.Transparent; 
				needSave = false;
           }
		}

		/// <summary>
		/// The activity number is the fifth character of the name, as in "tAct5". Enter stores the
		/// text as the name and moves focus to Save, and the Leave that follows redisplays the
		/// stored name, or the default if it is empty. Esc restores the stored name. Typed text
		/// that is not confirmed with Enter is discarded when the box loses focus.
		/// </summary>
		private void tAct_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			TextBox g = sender as TextBox;
			int idx = Convert.ToInt32(g.Name.Substring(4,1));
			if (e.KeyChar == 0x0d) 
			{ 
				today.peds[cbPed.SelectedIndex].pedActs[idx].actName = names[idx].Text;
				requireSave(true);
				e.Handled = true;
				bSave.Focus();
			} 
			if (e.KeyChar == 0x1b) 
			{ 
				leaveActname(idx);
				e.Handled = true; 
			} 
		}

		private void tAct_Leave(object sender, System.EventArgs e)
		{
			TextBox g = sender as TextBox;
			int idx = Convert.ToInt32(g.Name.Substring(4,1));
			leaveActname(idx);
		}

		/// <summary>
		/// Shows the stored name of activity act for the selected ped, or the localised "Activity
		/// n" when the name is empty.
		/// </summary>
		private void leaveActname(int act)
		{
			int ped = cbPed.SelectedIndex;
			if (ped >= 0) 
			{
			    string nameText = today.peds[ped].pedActs[act].actName;
			    if (nameText == null || nameText == "") nameText = LocRM.GetString("Activity") +  " " + (act + 1).ToString();
				names[act].Text = nameText;
			}
		}

		/// <summary>
		/// After confirmation, removes the selected ped by shifting every later entry down one
		/// place, stopping at the first null, so the array stays packed. For example, with entries
		/// 0..3 and entry 1 deleted, entries 2 and 3 move to 1 and 2, slot 3 takes null from slot
		/// 4, and the loop stops. The change reaches disk only through Save.
		/// </summary>
		private void bDelete_Click(object sender, System.EventArgs e)
		{
			DialogResult dlg;
			if (cbPed.SelectedIndex >=0)
			{
				int j = cbPed.SelectedIndex;
				dlg = MessageBox.Show(LocRM.GetString("querySure"), 
					LocRM.GetString("Delete") + " "	+ today.peds[j].pedName + "  (" 
					+ today.peds[j].pedID.ToString() + ")", 
					MessageBoxButtons.OKCancel);
				if (dlg == DialogResult.OK)
				{
					for (; j < MaxPeds; j++) 
					{
						if (today.peds[j] == null) break;
						today.peds[j] = (j + 1 < MaxPeds) ? today.peds[j + 1] : null;
					}
					setupPeds();
					if (cbPed.Items.Count > 0) cbPed.SelectedIndex = 0;
					setActivity(0);
					setTime(0);
					requireSave(true);
				}
			}
		}

		/// <summary>
		/// Writes the loaded day as comma-separated text, retrying file creation until it succeeds
		/// or is cancelled. For each ped it writes a title line, a row of activity headings with an
		/// empty first cell, then the names, start and end slots, start and end times and totals.
		/// One row per slot offset follows, up to the longest activity, and two blank lines close
		/// each ped.
		/// </summary>
		private void bExport_Click(object sender, System.EventArgs e)
		{
			DialogResult dlg;
			if (sfd1.ShowDialog() == DialogResult.OK) 
			{
				while (true)
				{
					try
					{
						wFile = File.CreateText(sfd1.FileName);
						break;
					} 
					catch
					{
						dlg = MessageBox.Show(LocRM.GetString("errorExport"), sfd1.FileName, MessageBoxButtons.RetryCancel);
						if (dlg == DialogResult.Cancel) return;
					}
				}
				wFile.WriteLine("TorlaNia," + today.date.ToShortDateString());	// Culture-dependent
				int j, i;
				int peds = countPeds();
				for (j = 0; j < peds; j++)
				{
					wFile.WriteLine(LocRM.GetString("Ped") + j.ToString() + "," + LocRM.GetString("ID") + "=" + today.peds[j].pedID.ToString() + "," + LocRM.GetString("Name") + "=" + today.peds[j].pedName);
					for (i = 0; i < MaxActivities; i++) 
					{
						wFile.Write("," + LocRM.GetString("Activity") + (i + 1).ToString());
					}
					wFile.WriteLine();
					for (i = 0; i < MaxActivities; i++) 
					{
						wFile.Write("," + today.peds[j].pedActs[i].actName);
					}
					wFile.WriteLine();
					wFile.Write(LocRM.GetString("Start"));
					for (i = 0; i < MaxActivities; i++) 
					{
						wFile.Write("," + today.peds[j].pedActs[i].aStart.ToString());
					}
					wFile.WriteLine();
					wFile.Write(LocRM.GetString("End"));
					for (i = 0; i < MaxActivities; i++) 
					{
						wFile.Write("," + today.peds[j].pedActs[i].aEnd.ToString());
					}
					wFile.WriteLine();
					wFile.Write(LocRM.GetString("startTime"));
					for (i = 0; i < MaxActivities; i++) 
					{
						wFile.Write("," + today.peds[j].pedActs[i].dStart.ToLongTimeString());
					}
					wFile.WriteLine();
					wFile.Write(LocRM.GetString("endTime"));
					for (i = 0; i < MaxActivities; i++) 
					{
						wFile.Write("," + today.peds[j].pedActs[i].dEnd.ToLongTimeString());
					}
					wFile.WriteLine();
					wFile.Write(LocRM.GetString("TOTAL"));
					for (i = 0; i < MaxActivities; i++) 
					{
						wFile.Write("," + today.peds[j].pedActs[i].steps.ToString());
					}
					wFile.WriteLine();
					// Row k holds, for each activity, the count at slot aStart + k while that slot
					// is inside the activity, and an empty cell otherwise. The first column is the
					// offset k * 2 minutes from each activity's start, not a clock time.
					for (int k = 0, len = maxActivityLength(j); k < len; k++)
					{
						wFile.Write(MinsToTime(k * 2));
						for (int l = 0; l < MaxActivities; l++)
						{
							int start = today.peds[j].pedActs[l].aStart;
							if (start + k < today.peds[j].pedActs[l].aEnd) 
							{
								wFile.Write("," + today.peds[j].wStep[start + k].ToString());
							} 
							else wFile.Write(",");
						}
						wFile.WriteLine();
					}
					wFile.WriteLine();
					wFile.WriteLine();
				}
				wFile.Close();
			}
		}

		/// <summary>
		/// Converts minutes to hh:mm. For example, offset k = 37 is 74 minutes, giving hh = 1 and
		/// mm = 14, so "01:14".
		/// </summary>
		private string MinsToTime(int mins)
		{
			int hh = mins / 60;
			int mm = mins - hh * 60;
			return hh.ToString("d2") + ":" + mm.ToString("d2");
		}

		/// <summary>
		/// Longest aEnd - aStart over all activities. It starts from 0, so an activity whose end
		/// lies before its start adds no rows.
		/// </summary>
		private int maxActivityLength(int ped)
		{
			int maxLen = 0;
			for (int i = 0; i < MaxActivities; i++)
			{
				maxLen = imax (maxLen, today.peds[ped].pedActs[i].aEnd - today.peds[ped].pedActs[i].aStart);
			}
			return maxLen;
		}

		private int imax(int x, int y)
		{
			if (x > y) return x; return y;
		}

		/// <summary>
		/// Dragging the bar moves the selected boundary; nothing happens without a selected ped.
		/// The value is clamped to scrMin..scrMax through e.NewValue, then written as the start of
		/// the selected activity and the end of the previous one. The activities are then re-summed
		/// without rebuilding the list. The move is skipped when the previous activity already
		/// starts at MaxSteps.
		/// </summary>
		private void tScroll_Scroll(object sender, System.Windows.Forms.ScrollEventArgs e)
		{
            if (cbPed.SelectedIndex >= 0)
            {
				EWStruct2 t = today.peds[cbPed.SelectedIndex];
				tScroll.Value = e.NewValue;
				if (e.NewValue < scrMin) e.NewValue = scrMin;
				else if (e.NewValue > scrMax) e.NewValue = scrMax;
				tScroll.Value = e.NewValue;
				if (selectedTime == 0 || (selectedTime > 0 && t.pedActs[selectedTime - 1].aStart != MaxSteps)) 
				{
					if (selectedTime < MaxActivities)
					{
						t.pedActs[selectedTime].aStart = (short)tScroll.Value;
						t.pedActs[selectedTime].dStart = StepToTime(t.pedActs[selectedTime].aStart);
					}
					if (selectedTime > 0) 
					{
						t.pedActs[selectedTime - 1].aEnd = (short)tScroll.Value; 
						t.pedActs[selectedTime - 1].dEnd = StepToTime(t.pedActs[selectedTime - 1].aEnd);
					}
					reCalc(false);
					drawScroller(tScroll.Value);
				}
			}
		}

		/// <summary>
		/// Resets the bar to an empty state: lLeft spans the full width, the other three labels
		/// have zero width, and the range is 0..0.
		/// </summary>
		private void initScroller()
		{
			lLeft.Width = scrWidth;
			lMid1.Left = lLeft.Right; 
			lMid1.Width = 0;
			lMid2.Left = lMid1.Right; 
			lMid2.Width = 0;
			lRight.Left = lMid2.Right;
			lRight.Width = 0;
            scrMin = scrMax = 0;
			lMid1.Text = lMid2.Text = "";
		}

		/// <summary>
		/// Places the bar on boundary idx and sets its range. For a boundary followed by a fully
		/// unset activity (previous end, next start and next end all 0), the bar starts at the
		/// previous start and ranges up to MaxSteps. Otherwise the minimum is 0 at the first
		/// boundary or at position 0, and the previous start elsewhere. The maximum is MaxSteps at
		/// the last boundary, at position MaxSteps or when the next end is 0, and that next end
		/// otherwise. For example, idx 2 with previous start 100, start 130 and end 160 gives 130
		/// within 100..160.
		/// </summary>
		private void setScroller(int idx)
		{
            if (cbPed.SelectedIndex >= 0)
            {
				EWStruct2 p = today.peds[cbPed.SelectedIndex];
				int st = (idx == MaxActivities) ? p.pedActs[idx - 1].aEnd : p.pedActs[idx].aStart;
				tScroll.Value = st;
				if (idx > 0 && idx < MaxActivities && p.pedActs[idx - 1].aEnd == 0 && p.pedActs[idx].aStart == 0 && p.pedActs[idx].aEnd == 0) 
				{
					tScroll.Value = scrMin = p.pedActs[idx - 1].aStart;
					scrMax = MaxSteps;
				}
				else
				{
					if (st == 0 || idx == 0) scrMin = scrMax = 0;
					else if (idx > 0) scrMin = p.pedActs[idx - 1].aStart;
					if (st == MaxSteps || idx == MaxActivities) scrMax = MaxSteps;
					else if (p.pedActs[idx].aEnd == 0) scrMax = MaxSteps;
					else if (idx < MaxActivities) scrMax = p.pedActs[idx].aEnd;
				}
				// These show the 1-based numbers of the activities on either side of the boundary,
				// matching the "Activity n" naming.
				lMid1.Text = idx.ToString();
				lMid2.Text = (idx + 1).ToString();
				drawScroller(tScroll.Value);
			}
		}

		/// <summary>
		/// Draws the range as four adjoining labels at 438 / 720 ≈ 0.608 px per slot: lLeft covers
		/// 0..scrMin, lMid1 scrMin..Value, lMid2 Value..scrMax and lRight the rest. For example,
		/// 100, 130 and 160 give widths 60, 18 and 18, and lRight takes 438 - 96 = 342, so the four
		/// widths add up to scrWidth.
		/// </summary>
		private void drawScroller(int Value)
		{
			lMin.Text = "Min: " + scrMin.ToString();
			lMax.Text = "Max: " + scrMax.ToString();
			float x = 1F * scrWidth / (MaxSteps + 1);
			lLeft.Width = (int)(scrMin * x);
			lMid1.Left = lLeft.Right;
			lMid1.Width = (int)((Value - scrMin)  * x);
			lMid2.Left = lMid1.Right;
			lMid2.Width = (int)((scrMax - Value) * x);
			lRight.Left = lMid2.Right;
			lRight.Width = scrWidth - lLeft.Width - lMid1.Width - lMid2.Width;
		}

		/// <summary>
		/// Selects the boundary's slot in lb1, so the editor opens on it. Selecting the row 25
		/// further on first scrolls the list so the rows after the boundary come into view; near
		/// the end, the last row is used instead. Each assignment raises lb1_SelectedIndexChanged,
		/// and the final one leaves slot st in the editor.
		/// </summary>
		private void setList(int idx)
		{
            if (cbPed.SelectedIndex >= 0)
            {
                EWStruct2 p = today.peds[cbPed.SelectedIndex];
				int st = (idx == MaxActivities) ? p.pedActs[idx - 1].aEnd : p.pedActs[idx].aStart;
				if (st < MaxSteps - 25)
				{
					lb1.SelectedIndex = st + 25;
					lb1.SelectedIndex = st;
				} 
                else 
                {
					lb1.SelectedIndex = MaxSteps;
					lb1.SelectedIndex = st;
				}
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmManage));
            this.gb1 = new System.Windows.Forms.GroupBox();
            this.tbDatapath = new System.Windows.Forms.TextBox();
            this.fb1 = new System.Windows.Forms.Button();
            this.bDate = new System.Windows.Forms.Button();
            this.bNextDate = new System.Windows.Forms.Button();
            this.bPrevDate = new System.Windows.Forms.Button();
            this.fbd1 = new System.Windows.Forms.FolderBrowserDialog();
            this.cbPed = new System.Windows.Forms.ComboBox();
            this.lNumber = new System.Windows.Forms.Label();
            this.lnPeds = new System.Windows.Forms.Label();
            this.lnTotal = new System.Windows.Forms.Label();
            this.lTotal = new System.Windows.Forms.Label();
            this.gb2 = new System.Windows.Forms.GroupBox();
            this.bDelete = new System.Windows.Forms.Button();
            this.lnAct0 = new System.Windows.Forms.Label();
            this.lnAct1 = new System.Windows.Forms.Label();
            this.lnAct2 = new System.Windows.Forms.Label();
            this.lnAct3 = new System.Windows.Forms.Label();
            this.lnAct4 = new System.Windows.Forms.Label();
            this.lnAct5 = new System.Windows.Forms.Label();
            this.lnAct6 = new System.Windows.Forms.Label();
            this.lnAct7 = new System.Windows.Forms.Label();
            this.lnAct8 = new System.Windows.Forms.Label();
            this.gb3 = new System.Windows.Forms.GroupBox();
            this.lRight = new System.Windows.Forms.Label();
            this.lMid1 = new System.Windows.Forms.Label();
            this.lLeft = new System.Windows.Forms.Label();
            this.lMax = new System.Windows.Forms.Label();
            this.lMin = new System.Windows.Forms.Label();
            this.tScroll = new System.Windows.Forms.HScrollBar();
            this.lEnd = new System.Windows.Forms.Label();
            this.end8 = new System.Windows.Forms.Label();
            this.end7 = new System.Windows.Forms.Label();
            this.end6 = new System.Windows.Forms.Label();
            this.end5 = new System.Windows.Forms.Label();
            this.end4 = new System.Windows.Forms.Label();
            this.end3 = new System.Windows.Forms.Label();
            this.end2 = new System.Windows.Forms.Label();
            this.end1 = new System.Windows.Forms.Label();
            this.end0 = new System.Windows.Forms.Label();
            this.lAdjust = new System.Windows.Forms.Label();
            this.lStart = new System.Windows.Forms.Label();
            this.lName = new System.Windows.Forms.Label();
            this.lStep = new System.Windows.Forms.Label();
            this.bDown = new System.Windows.Forms.Button();
            this.bUp = new System.Windows.Forms.Button();
            this.tAct8 = new System.Windows.Forms.TextBox();
            this.tAct7 = new System.Windows.Forms.TextBox();
            this.tAct6 = new System.Windows.Forms.TextBox();
            this.tAct5 = new System.Windows.Forms.TextBox();
            this.tAct4 = new System.Windows.Forms.TextBox();
            this.tAct3 = new System.Windows.Forms.TextBox();
            this.tAct2 = new System.Windows.Forms.TextBox();
            this.tAct1 = new System.Windows.Forms.TextBox();
            this.tAct0 = new System.Windows.Forms.TextBox();
            this.st8 = new System.Windows.Forms.Label();
            this.st7 = new System.Windows.Forms.Label();
            this.st6 = new System.Windows.Forms.Label();
            this.st5 = new System.Windows.Forms.Label();
            this.st4 = new System.Windows.Forms.Label();
            this.st3 = new System.Windows.Forms.Label();
            this.st2 = new System.Windows.Forms.Label();
            this.st1 = new System.Windows.Forms.Label();
            this.st0 = new System.Windows.Forms.Label();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.bSave = new System.Windows.Forms.Button();
            this.lb1 = new System.Windows.Forms.ListBox();
            this.nSteps = new System.Windows.Forms.TextBox();
            this.lSteps = new System.Windows.Forms.TextBox();
            this.gb4 = new System.Windows.Forms.GroupBox();
            this.lHeading = new System.Windows.Forms.Label();
            this.bExport = new System.Windows.Forms.Button();
            this.sfd1 = new System.Windows.Forms.SaveFileDialog();
            this.mc1 = new System.Windows.Forms.MonthCalendar();
            this.lMid2 = new System.Windows.Forms.Label();
            this.gb1.SuspendLayout();
            this.gb2.SuspendLayout();
            this.gb3.SuspendLayout();
            this.gb4.SuspendLayout();
            this.SuspendLayout();
            // 
            // gb1
            // 
            this.gb1.Controls.Add(this.tbDatapath);
            this.gb1.Controls.Add(this.fb1);
            resources.ApplyResources(this.gb1, "gb1");
            this.gb1.Name = "gb1";
            this.gb1.TabStop = false;
            // 
            // tbDatapath
            // 
            this.tbDatapath.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.tbDatapath, "tbDatapath");
            this.tbDatapath.Name = "tbDatapath";
            this.tbDatapath.ReadOnly = true;
            this.tbDatapath.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbDatapath_KeyPress);
            // 
            // fb1
            // 
            resources.ApplyResources(this.fb1, "fb1");
            this.fb1.Name = "fb1";
            this.fb1.UseVisualStyleBackColor = true;
            this.fb1.Click += new System.EventHandler(this.fb1_Click);
            // 
            // bDate
            // 
            resources.ApplyResources(this.bDate, "bDate");
            this.bDate.Name = "bDate";
            this.bDate.UseVisualStyleBackColor = true;
            this.bDate.Click += new System.EventHandler(this.bDate_Click);
            // 
            // bNextDate
            // 
            resources.ApplyResources(this.bNextDate, "bNextDate");
            this.bNextDate.Name = "bNextDate";
            this.bNextDate.UseVisualStyleBackColor = true;
            this.bNextDate.Click += new System.EventHandler(this.bNextDate_Click);
            // 
            // bPrevDate
            // 
            resources.ApplyResources(this.bPrevDate, "bPrevDate");
            this.bPrevDate.Name = "bPrevDate";
            this.bPrevDate.UseVisualStyleBackColor = true;
            this.bPrevDate.Click += new System.EventHandler(this.bPrevDate_Click);
            // 
            // cbPed
            // 
            this.cbPed.FormattingEnabled = true;
            resources.ApplyResources(this.cbPed, "cbPed");
            this.cbPed.Name = "cbPed";
            this.cbPed.SelectedIndexChanged += new System.EventHandler(this.cbPed_SelectedIndexChanged);
            // 
            // lNumber
            // 
            resources.ApplyResources(this.lNumber, "lNumber");
            this.lNumber.Name = "lNumber";
            // 
            // lnPeds
            // 
            this.lnPeds.BackColor = System.Drawing.SystemColors.Window;
            this.lnPeds.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.lnPeds, "lnPeds");
            this.lnPeds.Name = "lnPeds";
            // 
            // lnTotal
            // 
            this.lnTotal.BackColor = System.Drawing.SystemColors.Window;
            this.lnTotal.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.lnTotal, "lnTotal");
            this.lnTotal.Name = "lnTotal";
            // 
            // lTotal
            // 
            resources.ApplyResources(this.lTotal, "lTotal");
            this.lTotal.Name = "lTotal";
            // 
            // gb2
            // 
            this.gb2.Controls.Add(this.bDelete);
            this.gb2.Controls.Add(this.lnPeds);
            this.gb2.Controls.Add(this.lNumber);
            this.gb2.Controls.Add(this.cbPed);
            resources.ApplyResources(this.gb2, "gb2");
            this.gb2.Name = "gb2";
            this.gb2.TabStop = false;
            // 
            // bDelete
            // 
            resources.ApplyResources(this.bDelete, "bDelete");
            this.bDelete.Name = "bDelete";
            this.bDelete.UseVisualStyleBackColor = true;
            this.bDelete.Click += new System.EventHandler(this.bDelete_Click);
            // 
            // lnAct0
            // 
            this.lnAct0.BackColor = System.Drawing.SystemColors.Window;
            this.lnAct0.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.lnAct0, "lnAct0");
            this.lnAct0.Name = "lnAct0";
            this.lnAct0.Click += new System.EventHandler(this.lnAct_Click);
            // 
            // lnAct1
            // 
            this.lnAct1.BackColor = System.Drawing.SystemColors.Window;
            this.lnAct1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.lnAct1, "lnAct1");
            this.lnAct1.Name = "lnAct1";
            this.lnAct1.Click += new System.EventHandler(this.lnAct_Click);
            // 
            // lnAct2
            // 
            this.lnAct2.BackColor = System.Drawing.SystemColors.Window;
            this.lnAct2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.lnAct2, "lnAct2");
            this.lnAct2.Name = "lnAct2";
            this.lnAct2.Click += new System.EventHandler(this.lnAct_Click);
            // 
            // lnAct3
            // 
            this.lnAct3.BackColor = System.Drawing.SystemColors.Window;
            this.lnAct3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.lnAct3, "lnAct3");
            this.lnAct3.Name = "lnAct3";
            this.lnAct3.Click += new System.EventHandler(this.lnAct_Click);
            // 
            // lnAct4
            // 
            this.lnAct4.BackColor = System.Drawing.SystemColors.Window;
            this.lnAct4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.lnAct4, "lnAct4");
            this.lnAct4.Name = "lnAct4";
            this.lnAct4.Click += new System.EventHandler(this.lnAct_Click);
            // 
            // lnAct5
            // 
            this.lnAct5.BackColor = System.Drawing.SystemColors.Window;
            this.lnAct5.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.lnAct5, "lnAct5");
            this.lnAct5.Name = "lnAct5";
            this.lnAct5.Click += new System.EventHandler(this.lnAct_Click);
            // 
            // lnAct6
            // 
            this.lnAct6.BackColor = System.Drawing.SystemColors.Window;
            this.lnAct6.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.lnAct6, "lnAct6");
            this.lnAct6.Name = "lnAct6";
            this.lnAct6.Click += new System.EventHandler(this.lnAct_Click);
            // 
            // lnAct7
            // 
            this.lnAct7.BackColor = System.Drawing.SystemColors.Window;
            this.lnAct7.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.lnAct7, "lnAct7");
            this.lnAct7.Name = "lnAct7";
            this.lnAct7.Click += new System.EventHandler(this.lnAct_Click);
            // 
            // lnAct8
            // 
            this.lnAct8.BackColor = System.Drawing.SystemColors.Window;
            this.lnAct8.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.lnAct8, "lnAct8");
            this.lnAct8.Name = "lnAct8";
            this.lnAct8.Click += new System.EventHandler(this.lnAct_Click);
            // 
            // gb3
            // 
            this.gb3.Controls.Add(this.lMid2);
            this.gb3.Controls.Add(this.lRight);
            this.gb3.Controls.Add(this.lMid1);
            this.gb3.Controls.Add(this.lLeft);
            this.gb3.Controls.Add(this.lMax);
            this.gb3.Controls.Add(this.lMin);
            this.gb3.Controls.Add(this.tScroll);
            this.gb3.Controls.Add(this.lEnd);
            this.gb3.Controls.Add(this.end8);
            this.gb3.Controls.Add(this.end7);
            this.gb3.Controls.Add(this.end6);
            this.gb3.Controls.Add(this.end5);
            this.gb3.Controls.Add(this.end4);
            this.gb3.Controls.Add(this.end3);
            this.gb3.Controls.Add(this.end2);
            this.gb3.Controls.Add(this.end1);
            this.gb3.Controls.Add(this.end0);
            this.gb3.Controls.Add(this.lAdjust);
            this.gb3.Controls.Add(this.lStart);
            this.gb3.Controls.Add(this.lName);
            this.gb3.Controls.Add(this.lStep);
            this.gb3.Controls.Add(this.bDown);
            this.gb3.Controls.Add(this.bUp);
            this.gb3.Controls.Add(this.tAct8);
            this.gb3.Controls.Add(this.tAct7);
            this.gb3.Controls.Add(this.tAct6);
            this.gb3.Controls.Add(this.tAct5);
            this.gb3.Controls.Add(this.tAct4);
            this.gb3.Controls.Add(this.tAct3);
            this.gb3.Controls.Add(this.tAct2);
            this.gb3.Controls.Add(this.tAct1);
            this.gb3.Controls.Add(this.tAct0);
            this.gb3.Controls.Add(this.st8);
            this.gb3.Controls.Add(this.st7);
            this.gb3.Controls.Add(this.st6);
            this.gb3.Controls.Add(this.st5);
            this.gb3.Controls.Add(this.st4);
            this.gb3.Controls.Add(this.st3);
            this.gb3.Controls.Add(this.st2);
            this.gb3.Controls.Add(this.st1);
            this.gb3.Controls.Add(this.st0);
            this.gb3.Controls.Add(this.lnAct8);
            this.gb3.Controls.Add(this.lnAct7);
            this.gb3.Controls.Add(this.lnAct6);
            this.gb3.Controls.Add(this.lnAct5);
            this.gb3.Controls.Add(this.lnAct4);
            this.gb3.Controls.Add(this.lnAct3);
            this.gb3.Controls.Add(this.lnAct2);
            this.gb3.Controls.Add(this.lnAct1);
            this.gb3.Controls.Add(this.lnAct0);
            this.gb3.Controls.Add(this.lnTotal);
            this.gb3.Controls.Add(this.lTotal);
            resources.ApplyResources(this.gb3, "gb3");
            this.gb3.Name = "gb3";
            this.gb3.TabStop = false;
            // 
            // lRight
            // 
            this.lRight.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.lRight, "lRight");
            this.lRight.Name = "lRight";
            // 
            // lMid1
            // 
            this.lMid1.BackColor = System.Drawing.Color.Khaki;
            this.lMid1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.lMid1, "lMid1");
            this.lMid1.Name = "lMid1";
            // 
            // lLeft
            // 
            this.lLeft.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.lLeft, "lLeft");
            this.lLeft.Name = "lLeft";
            // 
            // lMax
            // 
            resources.ApplyResources(this.lMax, "lMax");
            this.lMax.Name = "lMax";
            // 
            // lMin
            // 
            resources.ApplyResources(this.lMin, "lMin");
            this.lMin.Name = "lMin";
            // 
            // tScroll
            // 
            this.tScroll.LargeChange = 1;
            resources.ApplyResources(this.tScroll, "tScroll");
            this.tScroll.Maximum = 719;
            this.tScroll.Name = "tScroll";
            this.toolTip1.SetToolTip(this.tScroll, resources.GetString("tScroll.ToolTip"));
            this.tScroll.Scroll += new System.Windows.Forms.ScrollEventHandler(this.tScroll_Scroll);
            // 
            // lEnd
            // 
            resources.ApplyResources(this.lEnd, "lEnd");
            this.lEnd.Name = "lEnd";
            // 
            // end8
            // 
            this.end8.BackColor = System.Drawing.SystemColors.Window;
            this.end8.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.end8, "end8");
            this.end8.Name = "end8";
            this.end8.Click += new System.EventHandler(this.end_Click);
            // 
            // end7
            // 
            this.end7.BackColor = System.Drawing.SystemColors.Window;
            this.end7.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.end7, "end7");
            this.end7.Name = "end7";
            this.end7.Click += new System.EventHandler(this.end_Click);
            // 
            // end6
            // 
            this.end6.BackColor = System.Drawing.SystemColors.Window;
            this.end6.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.end6, "end6");
            this.end6.Name = "end6";
            this.end6.Click += new System.EventHandler(this.end_Click);
            // 
            // end5
            // 
            this.end5.BackColor = System.Drawing.SystemColors.Window;
            this.end5.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.end5, "end5");
            this.end5.Name = "end5";
            this.end5.Click += new System.EventHandler(this.end_Click);
            // 
            // end4
            // 
            this.end4.BackColor = System.Drawing.SystemColors.Window;
            this.end4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.end4, "end4");
            this.end4.Name = "end4";
            this.end4.Click += new System.EventHandler(this.end_Click);
            // 
            // end3
            // 
            this.end3.BackColor = System.Drawing.SystemColors.Window;
            this.end3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.end3, "end3");
            this.end3.Name = "end3";
            this.end3.Click += new System.EventHandler(this.end_Click);
            // 
            // end2
            // 
            this.end2.BackColor = System.Drawing.SystemColors.Window;
            this.end2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.end2, "end2");
            this.end2.Name = "end2";
            this.end2.Click += new System.EventHandler(this.end_Click);
            // 
            // end1
            // 
            this.end1.BackColor = System.Drawing.SystemColors.Window;
            this.end1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.end1, "end1");
            this.end1.Name = "end1";
            this.end1.Click += new System.EventHandler(this.end_Click);
            // 
            // end0
            // 
            this.end0.BackColor = System.Drawing.SystemColors.Window;
            this.end0.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.end0, "end0");
            this.end0.Name = "end0";
            this.end0.Click += new System.EventHandler(this.end_Click);
            // 
            // lAdjust
            // 
            resources.ApplyResources(this.lAdjust, "lAdjust");
            this.lAdjust.Name = "lAdjust";
            // 
            // lStart
            // 
            resources.ApplyResources(this.lStart, "lStart");
            this.lStart.Name = "lStart";
            // 
            // lName
            // 
            resources.ApplyResources(this.lName, "lName");
            this.lName.Name = "lName";
            // 
            // lStep
            // 
            resources.ApplyResources(this.lStep, "lStep");
            this.lStep.Name = "lStep";
            // 
            // bDown
            // 
            resources.ApplyResources(this.bDown, "bDown");
            this.bDown.Name = "bDown";
            this.toolTip1.SetToolTip(this.bDown, resources.GetString("bDown.ToolTip"));
            this.bDown.UseVisualStyleBackColor = true;
            this.bDown.Click += new System.EventHandler(this.bDown_Click);
            // 
            // bUp
            // 
            resources.ApplyResources(this.bUp, "bUp");
            this.bUp.Name = "bUp";
            this.toolTip1.SetToolTip(this.bUp, resources.GetString("bUp.ToolTip"));
            this.bUp.UseVisualStyleBackColor = true;
            this.bUp.Click += new System.EventHandler(this.bUp_Click);
            // 
            // tAct8
            // 
            resources.ApplyResources(this.tAct8, "tAct8");
            this.tAct8.Name = "tAct8";
            this.tAct8.Leave += new System.EventHandler(this.tAct_Leave);
            this.tAct8.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tAct_KeyPress);
            // 
            // tAct7
            // 
            resources.ApplyResources(this.tAct7, "tAct7");
            this.tAct7.Name = "tAct7";
            this.tAct7.Leave += new System.EventHandler(this.tAct_Leave);
            this.tAct7.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tAct_KeyPress);
            // 
            // tAct6
            // 
            resources.ApplyResources(this.tAct6, "tAct6");
            this.tAct6.Name = "tAct6";
            this.tAct6.Leave += new System.EventHandler(this.tAct_Leave);
            this.tAct6.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tAct_KeyPress);
            // 
            // tAct5
            // 
            resources.ApplyResources(this.tAct5, "tAct5");
            this.tAct5.Name = "tAct5";
            this.tAct5.Leave += new System.EventHandler(this.tAct_Leave);
            this.tAct5.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tAct_KeyPress);
            // 
            // tAct4
            // 
            resources.ApplyResources(this.tAct4, "tAct4");
            this.tAct4.Name = "tAct4";
            this.tAct4.Leave += new System.EventHandler(this.tAct_Leave);
            this.tAct4.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tAct_KeyPress);
            // 
            // tAct3
            // 
            resources.ApplyResources(this.tAct3, "tAct3");
            this.tAct3.Name = "tAct3";
            this.tAct3.Leave += new System.EventHandler(this.tAct_Leave);
            this.tAct3.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tAct_KeyPress);
            // 
            // tAct2
            // 
            resources.ApplyResources(this.tAct2, "tAct2");
            this.tAct2.Name = "tAct2";
            this.tAct2.Leave += new System.EventHandler(this.tAct_Leave);
            this.tAct2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tAct_KeyPress);
            // 
            // tAct1
            // 
            resources.ApplyResources(this.tAct1, "tAct1");
            this.tAct1.Name = "tAct1";
            this.tAct1.Leave += new System.EventHandler(this.tAct_Leave);
            this.tAct1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tAct_KeyPress);
            // 
            // tAct0
            // 
            resources.ApplyResources(this.tAct0, "tAct0");
            this.tAct0.Name = "tAct0";
            this.tAct0.Leave += new System.EventHandler(this.tAct_Leave);
            this.tAct0.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tAct_KeyPress);
            // 
            // st8
            // 
            this.st8.BackColor = System.Drawing.SystemColors.Window;
            this.st8.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.st8, "st8");
            this.st8.Name = "st8";
            this.st8.Click += new System.EventHandler(this.st_Click);
            // 
            // st7
            // 
            this.st7.BackColor = System.Drawing.SystemColors.Window;
            this.st7.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.st7, "st7");
            this.st7.Name = "st7";
            this.st7.Click += new System.EventHandler(this.st_Click);
            // 
            // st6
            // 
            this.st6.BackColor = System.Drawing.SystemColors.Window;
            this.st6.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.st6, "st6");
            this.st6.Name = "st6";
            this.st6.Click += new System.EventHandler(this.st_Click);
            // 
            // st5
            // 
            this.st5.BackColor = System.Drawing.SystemColors.Window;
            this.st5.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.st5, "st5");
            this.st5.Name = "st5";
            this.st5.Click += new System.EventHandler(this.st_Click);
            // 
            // st4
            // 
            this.st4.BackColor = System.Drawing.SystemColors.Window;
            this.st4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.st4, "st4");
            this.st4.Name = "st4";
            this.st4.Click += new System.EventHandler(this.st_Click);
            // 
            // st3
            // 
            this.st3.BackColor = System.Drawing.SystemColors.Window;
            this.st3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.st3, "st3");
            this.st3.Name = "st3";
            this.st3.Click += new System.EventHandler(this.st_Click);
            // 
            // st2
            // 
            this.st2.BackColor = System.Drawing.SystemColors.Window;
            this.st2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.st2, "st2");
            this.st2.Name = "st2";
            this.st2.Click += new System.EventHandler(this.st_Click);
            // 
            // st1
            // 
            this.st1.BackColor = System.Drawing.SystemColors.Window;
            this.st1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.st1, "st1");
            this.st1.Name = "st1";
            this.st1.Click += new System.EventHandler(this.st_Click);
            // 
            // st0
            // 
            this.st0.BackColor = System.Drawing.SystemColors.Window;
            this.st0.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.st0, "st0");
            this.st0.Name = "st0";
            this.st0.Click += new System.EventHandler(this.st_Click);
            // 
            // bSave
            // 
            resources.ApplyResources(this.bSave, "bSave");
            this.bSave.Name = "bSave";
            this.bSave.UseVisualStyleBackColor = true;
            this.bSave.Click += new System.EventHandler(this.bSave_Click);
            // 
            // lb1
            // 
            resources.ApplyResources(this.lb1, "lb1");
            this.lb1.FormattingEnabled = true;
            this.lb1.Name = "lb1";
            this.lb1.SelectedIndexChanged += new System.EventHandler(this.lb1_SelectedIndexChanged);
            // 
            // nSteps
            // 
            resources.ApplyResources(this.nSteps, "nSteps");
            this.nSteps.Name = "nSteps";
            this.nSteps.Leave += new System.EventHandler(this.nSteps_Leave);
            this.nSteps.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.nSteps_KeyPress);
            // 
            // lSteps
            // 
            resources.ApplyResources(this.lSteps, "lSteps");
            this.lSteps.Name = "lSteps";
            this.lSteps.ReadOnly = true;
            // 
            // gb4
            // 
            this.gb4.Controls.Add(this.lHeading);
            this.gb4.Controls.Add(this.lb1);
            this.gb4.Controls.Add(this.lSteps);
            this.gb4.Controls.Add(this.nSteps);
            resources.ApplyResources(this.gb4, "gb4");
            this.gb4.Name = "gb4";
            this.gb4.TabStop = false;
            // 
            // lHeading
            // 
            resources.ApplyResources(this.lHeading, "lHeading");
            this.lHeading.Name = "lHeading";
            // 
            // bExport
            // 
            resources.ApplyResources(this.bExport, "bExport");
            this.bExport.Name = "bExport";
            this.bExport.UseVisualStyleBackColor = true;
            this.bExport.Click += new System.EventHandler(this.bExport_Click);
            // 
            // sfd1
            // 
            this.sfd1.FileName = "torlania.csv";
            resources.ApplyResources(this.sfd1, "sfd1");
            // 
            // mc1
            // 
            resources.ApplyResources(this.mc1, "mc1");
            this.mc1.MaxSelectionCount = 1;
            this.mc1.Name = "mc1";
            this.mc1.TrailingForeColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.mc1.DateSelected += new System.Windows.Forms.DateRangeEventHandler(this.mc1_DateSelected);
            this.mc1.Leave += new System.EventHandler(this.mc1_Leave);
            // 
            // lMid2
            // 
            this.lMid2.BackColor = System.Drawing.Color.FromArgb(192, 255, 192);
            this.lMid2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.lMid2, "lMid2");
            this.lMid2.Name = "lMid2";
            // 
            // frmManage
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.mc1);
            this.Controls.Add(this.bExport);
            this.Controls.Add(this.gb4);
            this.Controls.Add(this.bSave);
            this.Controls.Add(this.gb3);
            this.Controls.Add(this.gb2);
            this.Controls.Add(this.bDate);
            this.Controls.Add(this.bNextDate);
            this.Controls.Add(this.bPrevDate);
            this.Controls.Add(this.gb1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Name = "frmManage";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Click += new System.EventHandler(this.frmManage_Click);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmManage_FormClosing);
            this.gb1.ResumeLayout(false);
            this.gb1.PerformLayout();
            this.gb2.ResumeLayout(false);
            this.gb2.PerformLayout();
            this.gb3.ResumeLayout(false);
            this.gb3.PerformLayout();
            this.gb4.ResumeLayout(false);
            this.gb4.PerformLayout();
            this.ResumeLayout(false);

		}
		#endregion
	}
}
