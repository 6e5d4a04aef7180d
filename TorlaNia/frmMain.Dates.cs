/*
 * Runs the date side of the main form: it localises captions and tooltips, picks which day's data
 * file is shown, and edits pedometer and activity names for that day. A date reaches selectDate
 * from the calendar popup, the previous and next buttons or the Enter key. selectDate loads the
 * file through loadDateFile, rebuilds the peds flags from today.peds and redraws with showList and
 * listPeds. The day's record lives in the shared today object, and accepted name edits are written
 * back with SerializeDate. isDateValid and getEarliestDate search fileDates up to fileCount, which
 * getDateFiles fills, and a timer reloads the day when its file changes on disk.
 */
using System;
using System.ComponentModel;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Media;
using System.IO;

namespace TorlaNia
{
	public partial class frmMain : System.Windows.Forms.Form
	{
		private void initResources()
		{
			// Each caption is looked up by key in LocRM; lPed starts as the Pedometer text
			// followed by the lNone text until a pedometer name is accepted.
			this.Text		=	LocRM.GetString ("frmMain");	
			bColours.Text	=	LocRM.GetString ("bColours");	
			bExport.Text	=	LocRM.GetString ("bExport");	
			cbAvg.Text		=	LocRM.GetString ("cbAvg");	
			cbLab.Text		=	LocRM.GetString ("cbLab");	
			cbAxes.Text		=	LocRM.GetString ("cbAxes");	
			cbTitle.Text	=	LocRM.GetString ("cbTitle");	
			lPed.Text		=	LocRM.GetString ("Pedometer") + ": " + LocRM.GetString ("lNone");	
			bCopy.Text		=	LocRM.GetString ("bCopy");
			cbAll.Text		=	LocRM.GetString ("cbAll");

			tt1.SetToolTip (cbAll,		LocRM.GetString ("ttAll"));	
			tt1.SetToolTip (cbAvg,		LocRM.GetString ("ttAverage"));	
			tt1.SetToolTip (cbAxes,		LocRM.GetString ("ttAxes"));	
			tt1.SetToolTip (cbLab,		LocRM.GetString ("ttLabels"));	
			tt1.SetToolTip (cbTitle,	LocRM.GetString ("ttTitle"));	
			tt1.SetToolTip (bPie,		LocRM.GetString ("ttPie"));	
			tt1.SetToolTip (bVBar,		LocRM.GetString ("ttVBar"));	
			tt1.SetToolTip (bHBar,		LocRM.GetString ("ttHBar"));	
			tt1.SetToolTip (bLine,		LocRM.GetString ("ttLine"));	
			tt1.SetToolTip (bTable,		LocRM.GetString ("ttTable"));	
			tt1.SetToolTip (bColours,	LocRM.GetString ("ttColours"));	
			tt1.SetToolTip (bExport,	LocRM.GetString ("ttExport"));	
			tt1.SetToolTip (bCapture,	LocRM.GetString ("ttCapture"));	
			tt1.SetToolTip (bDate,		LocRM.GetString ("lDate"));	
			tt1.SetToolTip (bCopy,		LocRM.GetString ("ttCopy"));	
			tt1.SetToolTip (bPrevDate,	LocRM.GetString ("ttPrevDate"));	
			tt1.SetToolTip (bNextDate,	LocRM.GetString ("ttNextDate"));	
			tt1.SetToolTip (lScroll,	LocRM.GetString ("ttlScroll"));	
			tt1.SetToolTip (rScroll,	LocRM.GetString ("ttrScroll"));	
			tt1.SetToolTip (bUp,		LocRM.GetString ("ttbUp"));	
			tt1.SetToolTip (bDown,		LocRM.GetString ("ttbDown"));	
			tt1.SetToolTip (bUnits,		LocRM.GetString ("ttbUnits"));	
		}

		private void mc1_SizeChanged (object sender, System.EventArgs e)
		{
			// panel1 follows the calendar's size so the popup frames mc1 exactly.
			panel1.Width	= mc1.Width;
			panel1.Height	= mc1.Height;
		}

		private void mc1_DateSelected (object sender, System.Windows.Forms.DateRangeEventArgs e)
		{
			// The file list is rescanned first, so a file written since the last scan counts as
			// valid; otherwise the calendar is put back to the date shown on bDate, parsed back
			// from its ToLongDateString text.
			getDateFiles ();
			if (isDateValid (mc1.SelectionStart))
				selectDate (mc1.SelectionStart,false);
			else
				mc1.SelectionStart = DateTime.Parse (bDate.Text);
		}

		/* load today's stuff and update check boxes */
		bool selectDate (DateTime date,bool create)
		{
			panel1.Visible		= false;
			pOffset = 0;
			bool r = loadDateFile (date);
			// With no file and create set, an empty record is built for the date: slots are
			// cleared up to nextPed and then up to MaxPedlist, nextPed becomes -1 and the result
			// is treated as loaded.
			if (!r && create)
			{		// so create empty date record if req
				mc1.SelectionStart	= date;
				bDate.Text			= date.ToLongDateString ();
				today.date			= date;
				for (int i=0; i<nextPed; i++)
					today.peds [i]		= null;
				for (int i=0; i<MaxPedlist; i++)
					today.peds [i]		= null;

				nextPed				= -1;
				r = true;
			}
			// Each non-null slot below MaxPeds marks its peds entry ticked and active with a zero
			// handle; nextPed ends as the highest filled index, so slots 0 and 3 filled give 3.
			if (r)	// enum peds
			{
				bDate.Text		= mc1.SelectionStart.ToLongDateString ();
				startTime		= endTime = 0;
				nextPed			= -1;

				for (int i=0; i<MaxPeds; i++)
				{
					if (today.peds [i] != null)	// enum peds
					{
						peds [i].ticked	= peds [i].active = true;
						peds [i].pedHandle	= 0;
						nextPed = i;
					}
					else
						peds [i].ticked	= peds [i].active = false;
				}
			}
			else	// prev date record wasn't loaded
				mc1.SelectionStart	= DateTime.Parse (bDate.Text);

			// Selection and list scroll restart at the first pedometer, and a record loaded
			// without activity titles gets MaxActivities empty ones.
			selectedPed		= lOffset = 0;
			if (today.actTitles == null)
				today.actTitles	= new string [MaxActivities];
			showList ();
			listPeds (selectedPed, true, true);
			return r;
		}

		/* pop up panel1 containing date selector */
		private void bDate_Click (object sender, System.EventArgs e)
		{
			// When shown, mc1 gets focus so Enter and Esc reach mc1_KeyPress and leaving it fires
			// mc1_Leave.
			panel1.Visible		= !(panel1.Visible);
			if (panel1.Visible)
			{
				mc1.UpdateBoldedDates ();
				mc1.Focus();
			}
		}

		/* try to move to next available date */
		private void bNextDate_Click (object sender, System.EventArgs e)
		{
			// Steps forward a day at a time until a day with a file turns up, stopping after
			// today; with none, nothing changes.
			DateTime date = mc1.SelectionStart;
			date			= date.AddDays (1);
			while (date <= DateTime.Today)
			{
				if (isDateValid (date))
				{
					mc1.SelectionStart = date;
					selectDate (date,false);
					bDate.Text		= date.ToLongDateString ();
					break;
				}
				date			= date.AddDays (1);
			}
		}

		bool isDateValid (DateTime date)
		{
			// DateTime equality compares ticks, so an entry matches only if it carries the same
			// time of day as the date passed in.
			for (int i=0; i<fileCount; i++)
				if (fileDates [i] == date)
					return true;

			return false;
		}

		DateTime getEarliestDate ()
		{
			// Starting at today means that with no files the result is today, so bPrevDate_Click's
			// loop never runs for past selections.
			DateTime date = new DateTime (DateTime.Today.Ticks);
			for (int i=0; i<fileCount; i++)
				if (fileDates [i] < date)
					date = fileDates [i];

			return date;
		}

		/* try to move to prev available date */
		private void bPrevDate_Click (object sender, System.EventArgs e)
		{
			DateTime date	= mc1.SelectionStart;
			DateTime early	= getEarliestDate ();

			// Walks back one day at a time, giving up once past the earliest file date.
			date			= date.AddDays (-1);
			while (date >= early)
			{
				if (isDateValid (date))
				{
					mc1.SelectionStart = date;
					selectDate (date,false);
					bDate.Text		= date.ToLongDateString ();
					break;
				}
				date			= date.AddDays (-1);
			}
		}

		private void mc1_KeyPress (object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			// Enter selects the highlighted date, and selectDate hides the popup; Esc hides it and
			// leaves the loaded day unchanged.
			if (e.KeyChar == '\x0d')
			{
				selectDate (mc1.SelectionStart,false);
				e.Handled	= true;
			}
			else if (e.KeyChar == '\x1b')
			{
				panel1.Visible = false;
				e.Handled	= true;
			}
		}

		private void mc1_Leave (object sender, System.EventArgs e)
		{
			// If focus went to bDate the popup stays open, so bDate_Click's toggle then closes it
			// instead of reopening it.
			if (!(bDate.Focused))
				panel1.Visible = false;
			bDate.Focus();		// or else we don't appear to be unfocused/leave
		}

		private void pedName_KeyPress (object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			int sel;
			TextBox tb	= sender as TextBox;

			if (e.KeyChar == '\x0d')
			{	// CR - accept
				// The third character of the box name is a one-based row digit; row 2 with lOffset
				// 4 gives pedometer 5. Only one character is read.
				sel	= Convert.ToInt32 (tb.Name.Substring (2,1)) - 1;
				selectedPed	= sel + lOffset;
				today.peds [selectedPed].pedName	= tb.Text;
				// The name is sent to the device only when it is present, using its handle.
				if (peds [selectedPed].present == true)
					setName (peds [selectedPed].pedHandle, tb.Text);

				lPed.Text	 = LocRM.GetString ("Pedometer") + ": " + tb.Text;

				SerializeDate (today);

				e.Handled	= true;

				pedNames [sel].ReadOnly	= true;
				pedNames [sel].Cursor	= Cursors.Default;
				showList ();

			}
			else if (e.KeyChar == '\x1b')
			{	// ESC - get outta here
				sel	= Convert.ToInt32 (tb.Name.Substring (2,1)) - 1;
				// Esc restores the text saved in oldPed and writes nothing.
				pedNames [sel].Text			= oldPed;
				e.Handled			= true;
				pedNames [sel].ReadOnly		= true;
				pedNames [sel].Cursor	= Cursors.Default;
				showList ();
			}
			else if (char.IsLetter (e.KeyChar)==false &&
				char.IsDigit (e.KeyChar)==false &&
				e.KeyChar != '\x08')
			{
				// Any key other than a letter, digit or backspace is swallowed, so names hold no
				// spaces or punctuation.
				e.Handled	= true;
			}
			
		}

		private void actName_KeyPress (object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
		}

		/* focus lost from edit box, so copy text */
		private void actName_Leave (object sender, System.EventArgs e)
		{
			TextBox tb		= sender as TextBox;
			// The digits after the first character are a zero-based index without adjustment. It
			// picks a pedometer when showPeds is set, otherwise an activity of selectedPed.
			int sel			= Convert.ToInt32 (tb.Name.Substring (1));
			// doActName runs only when the text differs from the stored name, so leaving an
			// unchanged box saves nothing.
			string s		= tb.Text;	

			if ((showPeds == true && (today.peds [sel] != null && today.peds [sel].pedActs [selectedActivity].actName != s)) ||
				(showPeds == false && (today.peds [selectedPed] != null && today.peds [selectedPed].pedActs [sel].actName != s)))
				doActName (sender);

		}

		/* update activity title in pedometer structure */
		void doActName (object sender)
		{
			TextBox tb		= sender as TextBox;
			int sel			= Convert.ToInt32 (tb.Name.Substring (1));

			changeActName (sel, tb.Text);

			// Names longer than two characters that are new to actlist are added and cfgChanged is
			// set.
			if (tb.Text.Length > 2 && actlist.Contains (tb.Text) == false)
			{
				cfgChanged	= true;
				actlist.Add (tb.Text);
			}
		}
		
		/* change activity name for currently selected pedometer (not necessarily the one displayed!) */
		void changeActName (int ID, string name)
		{
			// With showPeds set, ID is a pedometer and its selectedActivity is renamed; otherwise
			// ID is an activity of selectedPed. A null record saves nothing.
			if (showPeds == true && today.peds [ID] != null)
			{
				today.peds [ID].pedActs [selectedActivity].actName	= name;
				SerializeDate (today);
			}
			else if (showPeds == false && today.peds [selectedPed] != null)
			{
				today.peds [selectedPed].pedActs [ID].actName	= name;
				SerializeDate (today);
			}
		}

		/* copy activity names from current pedometer to all others*/
		private void bCopy_Click (object sender, System.EventArgs e)
		{
			int i,j;
			// Every pedometer from 0 through nextPed, except selectedPed, gets each of its
			// MaxActivities names overwritten by selectedPed's.
			for (i=0; i<=nextPed; i++)
			{
				for (j=0; j<MaxActivities; j++)
				{
					if (i != selectedPed)
						today.peds [i].pedActs [j].actName = today.peds [selectedPed].pedActs [j].actName;
				}
			}

			SerializeDate (today);
		}

		private void bCapture_Click (object sender, System.EventArgs e)
		{
			try
			{
				// If copying img to the clipboard throws, the error is ignored and no sound plays.
				Clipboard.SetImage (img);
				flicker ();
			}
			catch
			{
			}
		}

		void flicker ()
		{
			SoundPlayer sp		= new SoundPlayer ();
			// The sound comes from shutter2.wav in the startup folder; hiding and reshowing pb2
			// makes it repaint.
			sp.SoundLocation	= Application.StartupPath + "\\shutter2.wav";
			sp.LoadAsync ();
			sp.Play ();

			pb2.Visible			= false;
			pb2.Visible			= true;
		}

		void showMsg (string caption, string text)
		{
			showError (caption, text);
		}

		/* check the data file's timestamp for external updates*/
		private void timer5_Tick (object sender, System.EventArgs e)
		{
			string s, sy, sm, sd;
			// Builds dataPath\YYYY\MM\YYYYMMDD.ewd from the loaded date, using four-digit year and
			// two-digit month and day.
			sy	= today.date.Year.ToString ("d4");
			sm	= today.date.Month.ToString ("d2");
			sd	= today.date.Day.ToString ("d2");
			s	= settings.dataPath + "\\" +  sy + "\\" + sm;
			s	= s + "\\" + sy + sm + sd + ".ewd";

			try
			{
				DateTime time	=  File.GetLastWriteTime (s);
				// The day is reloaded and redrawn from the first pedometer only when the file is
				// newer than lastFile; errors are ignored until the next tick.
				if (time > lastFile)
				{
					getDateFiles ();
					loadDateFile (today.date);
					showList ();
					listPeds (0, true, true);
				}
			}
			catch
			{
			}
		}

		private void cbbLabs_KeyPress (object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			// Every typed key is swallowed, so the combo box cannot be typed into.
			e.Handled = true;
		}

		private void tbDist_KeyPress (object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			// && binds tighter than ||, so this reads (not backspace and below '0') or above '9',
			// letting backspace and digits through.
			if (e.KeyChar != 8 && e.KeyChar < '0' || e.KeyChar > '9')
				e.Handled	= true;	/* accept only numeric and backspace */
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				// The designer's component container is disposed only on an explicit dispose,
				// before the base form.
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
	}
}
