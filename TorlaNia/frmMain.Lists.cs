/*
 * Keeps the main form's pedometer list, activity panel, retry queue and settings files in step
 * with the pedometers the USB library reports. showList rebuilds the six visible pedometer rows
 * from the connected devices, matching them to the day's records by ID. listPeds fills the side
 * panel, depending on showPeds, with either one activity across pedometers or every activity of
 * the selected pedometer. Downloads queued in hDownload are started at most one per timer1 tick,
 * and device writes that return BusyError go onto the retries stack, which timer3 drains. Most
 * handlers change the shared lOffset, pOffset, selectedPed or today data, then call showList,
 * listPeds or doDraw to repaint; settings are loaded over defaults at start-up and saved on
 * closing when cfgChanged is set.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Resources;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;

namespace TorlaNia
{
    public partial class frmMain : Form
    {
        /// <summary>
        /// Reads the firmware version of one device. version starts at 0, so a handle that is zero
        /// or negative returns 0 without calling the library. A non-zero library result is reported
        /// through showMsg, and whatever the call left in version is still returned.
        /// </summary>
        private unsafe int getVersion(int pHandle)
        {
            int result;
            int version = 0;

            if (pHandle > 0)
            {
                result = USB_GetVersion(pHandle, &version);
                if (result != 0)
                {
                    showMsg("USB_GetVersion", "Error " + result.ToString());
                }
            }
            return (version);
        }

        private unsafe bool validDate(int pHandle)
        {
            int year, month, day, hour, minute, second;
            // All six fields are filled by the library, but only the result code and the date
            // parts are tested. The time of day does not affect the outcome.
            int r = USB_GetDayTime(pHandle, &year, &month, &day, &hour, &minute, &second);
            // True only when the call succeeded and year, month and day are all non-zero, so a
            // device reporting a zeroed calendar counts as having no valid date.
            return (r == 0) && year != 0 && month != 0 && day != 0;
        }

        private void setVersion(int pHandle, int Version)
        {
            // Only BusyError is retried. Success and every other error code are dropped here
            // without a message.
            if (doSetVersion(pHandle, Version) == BusyError)
            {
                // Queues the same write under fnVersion with RETRIES attempts left, for
                // timer3_Tick to repeat later.
                addRetry(pHandle, fnVersion, Version, "", RETRIES);
            }
        }

        /// <summary>
        /// Kept separate from setVersion so that timer3_Tick can repeat the raw write without
        /// queueing a second retry.
        /// </summary>
        private int doSetVersion(int pHandle, int Version)
        {
            return USB_SetVersion(pHandle, Version);
        }
        //--------------------------------
        private void AddToDownloadList(int pHandle)
        {
            int i;

            // Looks for the first free slot, where 0 marks an empty entry in hDownload.
            for (i = 0; i < MaxPeds; i++)
            {
                if (hDownload[i] == 0) break;
            }
            hDownload[i] = pHandle;
            // Each queued pedometer adds 1000 to the progress bar range, and
            // RemoveFromDownloadList takes the same 1000 away again.
            pg1.Maximum += 1000;
            pg1.Visible = true;
            // Starting timer1 lets timer1_Tick pick up this handle on its next tick.
            timer1.Enabled = true;
        }

        private void RemoveFromDownloadList(int pHandle)
        {
            int i;
            // Only the first slot holding this handle is cleared, so a handle queued twice keeps
            // its second entry and its second 1000 of progress range.
            for (i = 0; i < MaxPeds; i++)
            {
                if (hDownload[i] == pHandle)
                {
                    hDownload[i] = 0;
                    pg1.Maximum -= 1000;
                    return;
                }
            }
        }
        //--------------------------------
        private unsafe void timer1_Tick(object sender, EventArgs e)
        {
            int result;
            int h;
            int i;
            int j = 0;

            // The timer is stopped at once so that a long export cannot overlap the next tick.
            // This handler never re-enables it itself.
            timer1.Enabled = false;

            // While exporting is true, the tick does nothing at all, so the queue waits for the
            // current download to finish.
            if (exporting == false)
            {
                for (i = 0; i < MaxPeds; i++)
                {
                    try
                    {
                        if (hDownload[i] != 0)
                        {
                            h = hDownload[i];
                            // The slot is emptied before the export starts, so the same handle is
                            // not exported again on a later tick.
                            hDownload[i] = 0;
                            exporting = true;
                            // Finds the day's record with the same device ID and scrolls the
                            // six-row window so that the record is visible.
                            for (j = 0; j <= nextPed; j++)
                            {
                                if (today.peds[j].pedID == getID(h))
                                {
                                    selectedPed = j;
                                    // These two lines keep row j - lOffset within 0..5. For
                                    // example, j = 8 with lOffset = 0 gives 8 - 0 > 5, so lOffset
                                    // becomes 3 and the pedometer appears in row 5.
                                    if (j - lOffset < 0) lOffset = j;
                                    if (j - lOffset > 5) lOffset = j - 5;
                                    showList();
                                    // The pink highlight is set after showList, because showList
                                    // resets every row's BackColor.
                                    pedNames[j - lOffset].BackColor = Color.LightPink;
                                    break;
                                }
                            }

                            // Starts the download from the device, with no callbacks passed.
                            // currHandle is recorded afterwards so that other code knows which
                            // device the export belongs to.
                            result = USB_ExportAllData(h, null, null);

                            currHandle = h;

                            if (result != 0)
                            {
                                showMsg("ExportAllData", "Error: " + result.ToString());
                                showList();
                            }
                            // At most one download starts per tick. Breaking out also leaves i
                            // below MaxPeds, which skips the end-of-queue reset below.
                            break;
                        }
                    }
                    catch
                    {
                        // An index error for a slot is only reported with the current loop values,
                        // and the loop then moves on to the next slot.
                        MessageBox.Show("Array Error: i=" + i.ToString() + "  j=" + j.ToString() + "  nextPed=" + nextPed.ToString() + "  loffset=" + lOffset.ToString());
                    }
                }
                // i reaches MaxPeds only when no slot held a handle, which means the queue is
                // empty. The progress bar is then reset and hidden, and both lists are rebuilt.
                if (i == MaxPeds)
                {
                    pg1.Maximum = pg1.Value = currProgress = 0;
                    pg1.Visible = false;
                    showList();

                    listPeds(0, true, true);
                }
            }

        }

        private void timer3_Tick(object sender, EventArgs e)
        {
            int result = 0;
            // Stopped for the duration of the attempt. It is restarted at the end only while
            // entries remain.
            timer3.Enabled = false;

            // retries is used as a stack whose top is retryIdx, and -1 means empty. Each tick
            // retries only the top entry.
            if (retryIdx >= 0)
            {
                // Shows the user which write is being retried, with its parameters, before the
                // attempt is made.
                showRetry(retries[retryIdx].function, retries[retryIdx].para1, retries[retryIdx].para2);

                // Sends the stored call to its do-function, which performs the raw write without
                // queueing again. An unknown function code leaves result at 0, so that entry is
                // simply popped.
                switch (retries[retryIdx].function)
                {
                    case fnDate: result = doSetDate(retries[retryIdx].pHandle);
                        break;
                    case fnID: result = doSetID(retries[retryIdx].pHandle, retries[retryIdx].para1);
                        break;
                    case fnName: result = doSetName(retries[retryIdx].pHandle, retries[retryIdx].para2);
                        break;
                    case fnVersion: result = doSetVersion(retries[retryIdx].pHandle, retries[retryIdx].para1);
                        break;
                    case fnText: result = doTextOut(retries[retryIdx].pHandle, retries[retryIdx].para2);
                        break;
                }

                // Any result other than BusyError pops the entry, including other failures, which
                // are not retried.
                if (result != BusyError)
                    retryIdx--;
                else
                {
                    // A busy result spends one attempt. With count = 3, the third busy result
                    // brings it to 0, which is below 1, so the entry is popped after three timer
                    // attempts.
                    if ((--retries[retryIdx].count) < 1)
                        retryIdx--;
                }

                if (retryIdx >= 0) timer3.Enabled = true;
            }
        }

        /// <summary>
        /// Appends one pedometer slot marked present and active. Once nextPed has reached MaxPeds -
        /// 1, the call does nothing. Only the peds array is touched; today's record for the slot is
        /// not.
        /// </summary>
        private void addList(int pHandle)
        {
            if (nextPed < MaxPeds - 1)
            {
                nextPed++;
                peds[nextPed].pedHandle = pHandle;
                peds[nextPed].present = peds[nextPed].active = true;
            }
        }

        /// <summary>
        /// Marks the first entry with this handle as disconnected and clears its handle. active is
        /// left set, so showList still shows the row, but in black.
        /// </summary>
        private void delList(int pHandle)
        {
            for (int k = 0; k < MaxPeds; k++)
            {
                if (peds[k].pedHandle == pHandle)
                {
                    peds[k].present = false;
                    peds[k].pedHandle = 0;
                    break;
                }
            }
        }
        
        private unsafe void showList()
        {
            int i;
            int j;
            int k;
            int l;
            int m;
            int n;
            int h;
            int digit = 9;

            // Presence is rebuilt from scratch on every call: all slots are cleared first, then
            // set again from the devices the library reports now.
            for (i = 0; i <= nextPed; i++)
            {
                peds[i].pedHandle = 0;
                peds[i].present = false;
            }

            // Before initialisation, the library is not queried and the device count is taken as
            // 0, so every row shows as absent.
            if (initDone)
                h = USB_GetPedometerCount(&j);
            else 
                h = j = 0;

            if (h != 0) showMsg("USB_GetPedometerCount", "Error " + h.ToString());

            if (j > 0)
            {
                for (k = 0; k < j; k++)
                {
                    // i is reused here to receive each device's handle. Every day record whose ID
                    // matches that device is marked present with the handle, not only the first
                    // match.
                    h = USB_GetPedometerAtIndex(k, &i);
                    if (h != 0) showMsg("USB_GetPedometerAtIndex", "Error " + h.ToString());

                    l = getID(i);
                    for (m = 0; m <= nextPed; m++)
                    {
                        if (today.peds[m].pedID == l)
                        {
                            peds[m].pedHandle = i;
                            peds[m].present = true;
                        }
                    }

                }
            }

            // Fills exactly six screen rows, n = 0..5, from the entries starting at lOffset.
            for (n = 0; n < 6; n++)
            {
                if (peds[n + lOffset].present == true)
                    pedNames[n].ForeColor = pedHandles[n].ForeColor = pedIDs[n].ForeColor = Color.Red;
                else
                    pedNames[n].ForeColor = pedHandles[n].ForeColor = pedIDs[n].ForeColor = Color.Black;

                if (peds[n + lOffset].active == true)
                {
                    pedNames[n].Text = today.peds[n + lOffset].pedName;
                    // A stride of zero or less is replaced by 70 in settings, and an unset
                    // pedometer stride is filled in from it. This changes the stored day data, not
                    // only the display.
                    if (settings.defaultStride <= 0) settings.defaultStride = 70;
                    if (today.peds[n + lOffset].pedStride <= 0)
                        today.peds[n + lOffset].pedStride = settings.defaultStride;
                    pedLengths[n].Text = today.peds[n + lOffset].pedStride.ToString();
                    // The stride box is shown only while the units are distance.
                    pedLengths[n].Visible = idxUnits == DIST;

                    pedNames[n].Visible = true;

                    pedCols[n].Visible = true;

                    pedHandles[n].Text = peds[n + lOffset].pedHandle.ToString();

                    k = today.peds[n + lOffset].pedID;
                    pedIDs[n].Text = k.ToString();
                    // The colour swatch follows the last decimal digit of the ID. ID 1234 gives
                    // 1234 - 123*10 = 4, so defcols[4] is used, while digits 6 to 9 give DarkGray.
                    // digit starts at 9, so a negative ID on the first row also gives DarkGray.
                    if (k >= 0) digit = k - (k / 10) * 10;
                    if (digit < 6)
                        pedCols[n].BackColor = defcols[digit];
                    else
                        pedCols[n].BackColor = Color.DarkGray;
                }
                else
                {
                    // Inactive slots hide every control in their row.
                    pedCols[n].Visible = pedLengths[n].Visible = pedHandles[n].Visible = pedNames[n].Visible = pedIDs[n].Visible = false;
                }

                // Marks the selected row: LightGreen while the name is read-only, Yellow while it
                // is being edited.
                if (n + lOffset == selectedPed)
                {
                    if (pedNames[n].ReadOnly)
                        pedNames[n].BackColor = pedHandles[n].BackColor = pedIDs[n].BackColor = Color.LightGreen;
                    else
                        pedNames[n].BackColor = pedHandles[n].BackColor = pedIDs[n].BackColor = Color.Yellow;
                }
                else
                    pedNames[n].BackColor = pedHandles[n].BackColor = pedIDs[n].BackColor = SystemColors.ControlLight;
            }

            // rScroll appears when entries lie past the sixth visible row, and lScroll appears
            // when entries lie before the first.
            rScroll.Visible = (nextPed - lOffset > 5);
            lScroll.Visible = (lOffset > 0);
            lStride.Visible = idxUnits == DIST;
        }

        private void lScroll_Click(object sender, EventArgs e)
        {
            if (lOffset > 0) lOffset--;
            showList();
        }

        private void rScroll_Click(object sender, EventArgs e)
        {
            // Scrolls only while a later entry is still hidden. With nextPed = 7, lOffset can rise
            // from 0 to 1 (0 + 6 <= 7), then stops, leaving rows 1..6 and entry 7 still off screen
            // until rScroll disappears at lOffset = 2 through showList.
            if (lOffset + 6 <= nextPed) lOffset++;
            showList();
        }

        private void name_Click(object sender, EventArgs e)
        {
            TextBox box = sender as TextBox;
            // The row comes from the third character of the control's name, a one-based single
            // digit, so the name's digit 3 selects row 2 and entry 2 + lOffset.
            selectNewPed(System.Convert.ToInt32(box.Name.Substring(2, 1)) - 1);
        }
        private void hand_Click(object sender, EventArgs e)
        {
            Label labl = sender as Label;
            // Clicking the handle label also clears startTime and endTime, unlike the name and ID
            // clicks. The row digit here is the fifth character of the name.
            startTime = endTime = 0;
            selectNewPed(System.Convert.ToInt32(labl.Name.Substring(4, 1)) - 1);
        }

        private void ID_Click(object sender, EventArgs e)
        {
            Label labl = sender as Label;
            selectNewPed(System.Convert.ToInt32(labl.Name.Substring(2, 1)) - 1);
        }

        /// <summary>
        /// Turns a visible row number into an absolute entry using lOffset, then shows that
        /// pedometer's activities by forcing showPeds to false before calling listPeds.
        /// </summary>
        private void selectNewPed(int id)
        {
            selectedPed = id + lOffset;
            showList();
            showPeds = false;
            listPeds(selectedPed, true, true);
        }
        
        private void pedName_DoubleClick(object sender, EventArgs e)
        {
            TextBox box = sender as TextBox;
            int id = System.Convert.ToInt32(box.Name.Substring(2, 1)) - 1;
            // Keeps the current name in oldPed, then unlocks the box for typing and marks it
            // Yellow as being edited.
            oldPed = pedNames[id].Text;
            pedNames[id].ReadOnly = false;
            pedNames[id].Cursor = Cursors.IBeam;
            pedNames[id].BackColor = Color.Yellow;
        }

        private void pedName_Leave(object sender, EventArgs e)
        {
            TextBox box = sender as TextBox;
            // Set before the check, so the box turns LightGreen even when it was not being edited.
            box.BackColor = Color.LightGreen;
            int id;
            int l = System.Convert.ToInt32(box.Name.Substring(2, 1)) - 1;

            // Only a box that was unlocked by a double-click is saved. Leaving a read-only box
            // just resets its cursor.
            if (!pedNames[l].ReadOnly)
            {
                id = selectedPed = l + lOffset;
                // A changed name is written to the day record. It is sent to the device only while
                // that pedometer is present, and the day is saved through SerializeDate.
                if (today.peds[id].pedName != box.Text)
                {
                    today.peds[id].pedName = box.Text;
                    if (peds[id].present)
                        setName(peds[id].pedHandle, box.Text);

                    lPed.Text = LocRM.GetString("Pedometer") + ": " + box.Text;
                    SerializeDate(today);

                }
            }
            // Editing always ends on leaving, whether or not anything changed.
            pedNames[l].ReadOnly = true;
            pedNames[l].Cursor = Cursors.Hand;
        }

        private void len_DoubleClick(object sender, EventArgs e)
        {
            TextBox box = sender as TextBox;
            // oldLen is used both by Escape to undo the edit and by len_Leave to detect a change.
            oldLen = box.Text;
            box.ReadOnly = false;
            box.Cursor = Cursors.IBeam;
            box.BackColor = SystemColors.Window;
        }

        private void len_KeyPress(object sender, KeyPressEventArgs e)
        {
            TextBox box = sender as TextBox;
            // The row digit is the fourth character of the name, one-based, and it is converted to
            // a zero-based row when saveLen is called.
            int id = System.Convert.ToInt32(box.Name.Substring(3, 1));
            // Any key other than Backspace and the digits 0-9 is swallowed. Enter and Escape are
            // swallowed as well, but they are still acted on below.
            if ((e.KeyChar != 8))
                if (e.KeyChar < '0' || e.KeyChar > '9')
                    e.Handled = true;
            // Enter saves the value and Escape restores the old text. Both then end editing.
            if (e.KeyChar == 13)
                saveLen(id - 1);
            else
                if (e.KeyChar == 27)
                    box.Text = oldLen;

            if (e.KeyChar == 13 || e.KeyChar == 27)
            {
                box.ReadOnly = true;
                box.Cursor = Cursors.Hand;
                box.BackColor = SystemColors.Control;
            }
        }

        private void len_Leave(object sender, EventArgs e)
        {
            TextBox box = sender as TextBox;
            int id = System.Convert.ToInt32(box.Name.Substring(3, 1));

            // The value is saved on leaving only when the box was being edited and its text
            // differs from the value at the double-click.
            if (!box.ReadOnly && (oldLen != box.Text))
                saveLen(id - 1);

            box.ReadOnly = true;
            box.Cursor = Cursors.Hand;
            box.BackColor = SystemColors.Control;
        }

        private void saveLen(int id)
        {
            short stride;
            // The stride must parse as a short, so text that is empty or out of range restores
            // oldLen instead. The day is saved and the chart redrawn in both cases.
            if (short.TryParse(pedLengths[id].Text, out stride))
                today.peds[id + lOffset].pedStride = stride;
            else
                pedLengths[id].Text = oldLen;
            SerializeDate(today);
            doDraw();
        }

        private void bExport_Click(object sender, EventArgs e)
        {
            if (sfd1.ShowDialog() == DialogResult.OK)
            {
                // Repeats the file creation until it succeeds or the user picks Cancel. On Cancel,
                // nothing is written.
                while (true)
                {
                    try
                    {
                        wFile = File.CreateText(sfd1.FileName);
                    }
                    catch
                    {
                        if (MessageBox.Show("Error writing Export", sfd1.FileName, MessageBoxButtons.RetryCancel) == DialogResult.Retry)
                            continue;
                        return;
                    }
                    break;
                }
                // Writes one comma-separated block per pedometer: a header, the activity numbers
                // and names, the Start and End slot indices, the start and end times, the step
                // totals, then one row per time slot.
                wFile.WriteLine("TorlaNia," + today.date.ToShortDateString());

                for (int p = 0; p <= nextPed; p++)
                {
                    wFile.WriteLine("Ped" + p.ToString() + ",ID=" + today.peds[p].pedID.ToString() + 
                        ",Name="+today.peds[p].pedName);
                    for (int a = 0; a < MaxActivities; a++)
                        wFile.Write(",Activity" + (a + 1).ToString());
                    wFile.WriteLine("");
                    for (int a = 0; a < MaxActivities; a++)
                        wFile.Write("," + today.peds[p].pedActs[a].actName);
                    wFile.WriteLine("");
                    wFile.Write("Start");
                    for (int a = 0; a < MaxActivities; a++) 
                        wFile.Write("," + today.peds[p].pedActs[a].aStart.ToString());
                    wFile.WriteLine("");
                    wFile.Write("End");
                    for (int a = 0; a < MaxActivities; a++) 
                        wFile.Write("," + today.peds[p].pedActs[a].aEnd.ToString());
                    wFile.WriteLine("");
                    wFile.Write("Start Time");
                    for (int a = 0; a < MaxActivities; a++)
                        wFile.Write("," + today.peds[p].pedActs[a].dStart.ToLongTimeString());
                    wFile.WriteLine("");
                    wFile.Write("End Time");
                    for (int a = 0; a < MaxActivities; a++)
                        wFile.Write("," + today.peds[p].pedActs[a].dEnd.ToLongTimeString());
                    wFile.WriteLine("");
                    wFile.Write("TOTAL");
                    for (int a = 0; a < MaxActivities; a++) 
                        wFile.Write("," + today.peds[p].pedActs[a].steps.ToString());
                    wFile.WriteLine("");

                    // maxActivityLength is called with showPeds forced to false, and the user's
                    // setting is put back right after, so the row count is always worked out in
                    // the activity view.
                    bool showp = showPeds;
                    showPeds = false;
                    int maxa = maxActivityLength();
                    showPeds = showp;
                    for (int m = 0; m < maxa; m++)
                    {
                        // Each slot is two minutes from the activity's start. Slot m = 45 is
                        // labelled MinsToTime(90), which is "01:30".
                        wFile.Write(MinsToTime(m * 2));
                        for (int a = 0; a < MaxActivities; a++)
                        {
                            int s = today.peds[p].pedActs[a].aStart;
                            // Activity a writes step slot aStart + m only while that slot is
                            // before aEnd. With aStart = 100 and aEnd = 103, rows 0-2 write
                            // wStep[100..102] and later rows leave the cell empty.
                            if (s + m < today.peds[p].pedActs[a].aEnd)
                                wFile.Write("," + today.peds[p].wStep[s + m].ToString());
                            else
                                wFile.Write(",");
                        }
                        wFile.WriteLine("");
                    }
                    wFile.WriteLine("");
                    wFile.WriteLine("");
                }
                wFile.Close();
            }
        }

        /// <summary>
        /// Splits minutes into hours and minutes, two digits each. 125 gives "02:05". Hours do not
        /// wrap at 24, so 1500 gives "25:00".
        /// </summary>
        private string MinsToTime(int mins)
        {
            int hrs = mins / 60;
            int mns = mins - ( hrs * 60);

            return hrs.ToString("d2") + ":" + mns.ToString("d2");
        }

        private void frmMain_SizeChanged(object sender, EventArgs e)
        {
            // Layout is redone only after settings exist and while the form is no smaller than its
            // minimum size.
            if (settings != null)
                if (this.Width >= this.MinimumSize.Width)
                    if (this.Height >= this.MinimumSize.Height)
                    {
                        chartHeight = pan3.Top - pan4.Bottom;
                        pan1Layout();

                        panel1.Left = bPrevDate.Left;
                        pb1.Left = (pan4.Width - pb1.Width) / 2;
                        // The number of pedometer rows that fit can change with the height. The
                        // list is rebuilt, without redrawing, only when that number changes; a
                        // single doDraw follows either way.
                        int apeds = AllowedPeds;
                        AllowedPeds = getAllowedPeds();
                        if (apeds != AllowedPeds)
                            listPeds(0, false, false);

                        doDraw();
                    }
        }

        private void a_Click(object sender, EventArgs e)
        {
            Button button = sender as Button;
            // The row number is everything after the button name's first character. pOffset is
            // reset to 0 first, so id + pOffset is just id.
            int id = System.Convert.ToInt32(button.Name.Substring(1));
            pOffset = 0;
            // Each click flips the panel's mode. In the pedometer view, the click selects that
            // pedometer and switches to its activities; in the activity view, it selects that
            // activity and switches to listing all pedometers for it.
            showPeds = !showPeds;
            startTime = endTime = 0;
            if (!showPeds)
            {
                selectedPed = id + pOffset;
                showList();
            }
            else
            {
                selectedActivity = id + pOffset;
                showList();
            }
            listPeds(id + pOffset, true, true);
        }

        /// <summary>
        /// Fills the side panel rows a (name or number), b (activity name), c (step count) and d
        /// (tick). idx is the activity shown in pedometer mode, redraw also refreshes the options
        /// and chart, and setChecks recomputes which rows are ticked.
        /// </summary>
        private void listPeds(int idx, bool redraw, bool setChecks)
        {
            int i, j, l;
            bool lines;

            int activeCount = 0;

            // Painting is held off while the rows are rebuilt, and allowed again at the end.
            allowPaint = false;
            initColours();

            if (showPeds)          // show pedometers
            {
                // Line and table charts show the sum of every activity per pedometer. Other charts
                // show activity idx only.
                lines = (bLine.Checked || bTable.Checked);

                if (lines)
                    lPed.Text = LocRM.GetString("AllActivities");
                else
                    lPed.Text = LocRM.GetString("Activity") + ": " + (idx + 1).ToString();

                // Shows as many pedometers as are recorded, capped by the number of rows that fit.
                int limit = (int)mmin(AllowedPeds, (nextPed + 1));

                hideActivities(limit);

                bCopy.Visible = false;
                bUp.Visible = pOffset > 0;
                bDown.Visible = (pOffset + limit) <= nextPed;

                for (i = 0; i <= nextPed; i++)		// calculate the data
                {
                    if (lines)
                    {
                        sData[i] = 0;
                        for (j = 0; j < MaxActivities; j++)
                            sData[i] += today.peds[i].pedActs[j].steps;
                    }
                    else
                        sData[i] = today.peds[i].pedActs[idx].steps;
                    // In index order, up to nine pedometers that have any steps are ticked. The
                    // rest are unticked.
                    if (setChecks)
                        if (anySteps(i) && activeCount < 9)
                        {
                            peds[i].ticked = true;
                            activeCount++;
                        }
                        else
                            peds[i].ticked = false;
                }

                setColours();
                // Ticked entries are counted again from index 0, so colours follow the overall
                // tick order even for entries scrolled above pOffset. A ticked entry past the
                // limit-th colour gets LightGray.
                activeCount = 0;

                for (i = 0; i < limit + pOffset; i++)
                {
                    // The activity name showing in each visible row is kept in st before the row
                    // is overwritten.
                    if (i >= pOffset) st[i - pOffset] = b[i - pOffset].Text;

                    if (today.peds[i] != null)
                    {
                        if (peds[i].ticked) activeCount++;
                        if (i >= pOffset)
                        {
                            a[i - pOffset].Text = today.peds[i].pedName;
                            if (peds[i].ticked && activeCount <= limit)
                                a[i - pOffset].BackColor = cols[activeCount - 1];
                            else
                                a[i - pOffset].BackColor = Color.LightGray;

                            if (lines)
                            {
                                b[i - pOffset].Text = LocRM.GetString("AllActivities");
                                b[i - pOffset].ReadOnly = true;
                            }
                            else
                            {
                                b[i - pOffset].Text = today.peds[i].pedActs[idx].actName;
                                b[i - pOffset].ReadOnly = false;
                            }
                            l = sData[i];
                            c[i - pOffset].Text = l.ToString();
                            d[i - pOffset].Checked = peds[i].ticked;
                        }
                    }
                    else
                    {
                        if (i >= pOffset)
                        {
                            a[i - pOffset].Text = "";
                            b[i - pOffset].Text = "";
                            // This branch clears the sData slot of the row index, unlike the
                            // branch above, which indexes sData by pedometer.
                            sData[i - pOffset] = 0;
                            c[i - pOffset].Text = "";
                            d[i - pOffset].Checked = false;
                        }
                    }
                }
            }

            else        // show activities
            {
                string s = LocRM.GetString("Pedometer") + ": ";
                if (today.peds[selectedPed] == null)
                    s += LocRM.GetString("lNone");
                else
                    s += today.peds[selectedPed].pedName;
                lPed.Text = s;

                bCopy.Visible = true;
                bDown.Visible = bUp.Visible = false;

                // Activity mode always shows all MaxActivities rows, one per activity of the
                // selected pedometer.
                hideActivities(MaxActivities);         // show all
                for (i = 0; i < MaxActivities; i++)
                {
                    if (today.peds[selectedPed] != null)
                    {
                        a[i].Text = "Act" + (i + 1).ToString();
                        st[i] = b[i].Text = today.peds[selectedPed].pedActs[i].actName;
                        b[i].ReadOnly = false;
                        sData[i] = l = today.peds[selectedPed].pedActs[i].steps;
                        c[i].Text = l.ToString();
                        // When setChecks is set, every activity with steps is ticked. The first
                        // nine ticked rows take the colours from cols in order, and the rest are
                        // Transparent.
                        if (setChecks)
                            d[i].Checked = (l != 0);

                        if (d[i].Checked && activeCount < 9)
                        {
                            a[i].BackColor = cols[activeCount];
                            activeCount++;
                        }
                        else
                            a[i].BackColor = Color.Transparent;

                        a[i].Visible = b[i].Visible = c[i].Visible = d[i].Visible = true;
                    }
                }

            }

            if (redraw)
            {
                setOptions();
                setOptions2();
                doDraw();
            }
            allowPaint = true;
        }

        private void hideActivities(int count)
        {
            // Row 0 is always shown and rows 1..count-1 are visible. The panel is at least 230
            // pixels tall, or count rows plus 75, whichever is larger.
            for (int k = 1; k < MaxPedlist; k++)
                a[k].Visible = b[k].Visible = c[k].Visible = d[k].Visible = (k < count);

            pan1.Height = (int)mmax(230, ((count) * spacing + 75));
            a[0].Visible = b[0].Visible = c[0].Visible = d[0].Visible = true;

            // A count of 0 is treated as one row when placing cbAll and bCopy, so b[count - 1]
            // stays in range.
            if (count == 0) count = 1;
            cbAll.Top = d[0].Top + (spacing * count);
            bCopy.Top = b[count - 1].Top + spacing;
        }

        private void bUp_Click(object sender, EventArgs e)
        {
            if (showPeds && pOffset > 0)
            {
                pOffset--;
                // Scrolling re-lists the current activity without redrawing the chart or changing
                // ticks.
                listPeds(selectedActivity, false, false);
            }
        }

        private void bDown_Click(object sender, EventArgs e)
        {
            if (showPeds)
                if ((pOffset + (int)mmin(AllowedPeds, (nextPed + 1))) <= nextPed)
                {
                    pOffset++;
                    listPeds(selectedActivity, false, false);
                }
        }

        /// <summary>
        /// Handler shared by the chart option boxes. It copies all four boxes into settings on any
        /// change and sets cfgChanged, so the settings are saved on closing.
        /// </summary>
        private void cb_CheckedChanged(object sender, EventArgs e)
        {
            CheckBox cb = sender as CheckBox;
            if (cb.Checked)
                cb.BackColor = Color.Chartreuse;
            else
            {
                cb.BackColor = Color.Transparent;
                // Clearing the labels box also hides the title text box.
                if (cb.Name == "cbLab")
                    tbTitle.Visible = false;
            }

            settings.valAverage = cbAvg.Checked;
            settings.valAxes = cbAxes.Checked;
            settings.valLabels = cbLab.Checked;
            settings.valTitle = cbTitle.Checked;
            cfgChanged = true;
            doDraw();
        }

        private void bUnits_Click(object sender, EventArgs e)
        {
            // Steps to the next units constant in numeric order. With the line chart checked,
            // PERCENT is skipped, so the value lands on the constant after it.
            if (++idxUnits == PERCENT && bLine.Checked)
                idxUnits++; // skip stride in line chart

            switch (idxUnits)
            {
                case PERCENT: bUnits.BackgroundImage = u2.BackgroundImage;
                    break;
                case DIST: bUnits.Text = ""; bUnits.BackgroundImage = u1.BackgroundImage;
                    break;
                // UEND is the end marker: reaching it wraps back to STEPS, so the button cycles
                // through the modes.
                case UEND: idxUnits = STEPS; bUnits.Text = ""; bUnits.BackgroundImage = u0.BackgroundImage;
                    break;
            }
            showList();
            doDraw();
        }

        private void cbbLabs_SelectedIndexChanged(object sender, EventArgs e)
        {
            doDraw();
        }

        private void setAuto(AutoCompleteMode mode)
        {
            // Applies the mode to every activity-name box in b.
            for (int i = 0; i <= b.GetUpperBound(0); i++)
            {
                b[i].AutoCompleteMode = mode;
            }
        }

        private void frmMain_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == 20)        // CTRL-T
            {
                // Ctrl+T opens the frmTeacher dialog modally, with autocomplete turned off on the
                // activity boxes while it is open. setOptions then re-applies the options and
                // autocomplete is restored.
                setAuto(AutoCompleteMode.None);
                frmTeacher frm = new frmTeacher(this);
                frm.ShowDialog();
                e.Handled = true;
                setOptions();
                setAuto(AutoCompleteMode.SuggestAppend);
                return;
            }

            else

                if (e.KeyChar == 1)         // CTRL-A
                {
                    frmSplash frm = new frmSplash(false);
                    frm.ShowDialog();
                    e.Handled = true;
                    return;
                }



            // Escape leaves full-screen mode and redraws the chart.
            if (e.KeyChar == 27 && fullScreen)
            {
                fullScreen = false;
                doDraw();
            }


        }

        private void SerializeSettings(Settings q)
        {
            // The activity name list is copied into the settings object first, so it is saved with
            // them.
            q.actNames.Clear();
            for (int i = 0; i < actlist.Count; i++)
            {
                q.actNames.Add(actlist[i]);
            }

            try
            {
                // FileMode.Create replaces any existing configuration file. A failure to open the
                // file is reported by the outer catch.
                FileStream fileStr = new FileStream(configPath + CFGFILE, FileMode.Create);
                BinaryFormatter binaryFormatter = new BinaryFormatter();
                try
                {
                    binaryFormatter.Serialize(fileStr, q);
                }
                catch (System.Runtime.Serialization.SerializationException ex)
                {
                    // A serialization failure is reported, and the stream is still closed by the
                    // finally block.
                    showMsg("Saving settings", "Failed to serialize. Reason: " + ex.Message);
                }
                finally
                {
                    fileStr.Close();
                }
            }
            catch
            {
                showMsg(configPath + CFGFILE, "Could not save Global Configuration file");
            }

        }

        /// <summary>
        /// q is null unless the file is read and cast to Settings. A missing or unreadable file is
        /// ignored silently; only a serialization error is reported.
        /// </summary>
        private void DeserializeSettings(out Settings q)
        {
            FileStream fileStr = null;
            q = null;
            try
            {
                fileStr = new FileStream(configPath + CFGFILE, FileMode.Open);
                try
                {
                    BinaryFormatter binaryFormatter = new BinaryFormatter();
                    q = (Settings)(binaryFormatter.Deserialize(fileStr));
                }
                catch (System.Runtime.Serialization.SerializationException ex)
                {
                    showMsg("Loading configuration", "Failed to deserialize. Reason: " + ex.Message);
                }
                finally
                {
                    fileStr.Close();
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Same save pattern as SerializeSettings, but for the Locals object, written under aPath
        /// instead of configPath.
        /// </summary>
        private void SerializeLocals(Locals q)
        {
            try
            {
                FileStream fileStr = new FileStream(aPath + LOCFILE, FileMode.Create);
                BinaryFormatter binaryFormatter = new BinaryFormatter();
                try
                {
                    binaryFormatter.Serialize(fileStr, q);
                }
                catch (System.Runtime.Serialization.SerializationException ex)
                {
                    showMsg("Saving configuration", "Failed to serialize. Reason: " + ex.Message);
                }
                finally
                {
                    fileStr.Close();
                }
            }
            catch
            {
                showMsg(aPath + LOCFILE, "Could not save Local Configuration file");
            }
        }

        /// <summary>
        /// q stays null on any failure. As with the settings, only a serialization error is
        /// reported.
        /// </summary>
        private void DeserializeLocals(out Locals q)
        {
            FileStream fileStr = null;
            q = null;
            try
            {
                fileStr = new FileStream(aPath + LOCFILE, FileMode.Open);
                try
                {
                    BinaryFormatter binaryFormatter = new BinaryFormatter();
                    q = (Locals)binaryFormatter.Deserialize(fileStr);
                }
                catch (System.Runtime.Serialization.SerializationException ex)
                {
                    showMsg("Loading local variables", "Failed to deserialize. Reason: " + ex.Message);
                }
                finally
                {
                    fileStr.Close();
                }
            }
            catch
            {
            }
        }

        private void InitLocals()
        {
            try
            {
                // Reads the configuration folder from the per-user application registry key, with
                // aPath as the default when the value is absent. On an exception, configPath keeps
                // its previous value.
                configPath = Application.UserAppDataRegistry.GetValue("configPath", aPath).ToString();
            }
            catch (Exception ex)
            {
                showMsg("Failed to load Config Path", "Reason: " + ex.Message);
            }
        }

        private void InitSettings()
        {
            // This placeholder is replaced by the out parameter of DeserializeSettings.
            Settings loaded = new Settings();

            // Built-in defaults are written into settings first, so they remain in force when no
            // settings file can be loaded.
            settings.allowPie = true;
            settings.allowHBar = true;
            settings.allowVBar = true;
            settings.allowLine = true;
            settings.allowTable = true;
            settings.allowAverage = true;
            settings.allowAxes = true;
            settings.allowLabels = true;
            settings.allowUnits = true;
            settings.allowThin = true;
            settings.allowTitle = true;

            settings.valAverage = false;
            settings.valAxes = true;
            settings.valLabels = true;
            settings.valHThin = false;
            settings.valVThin = false;
            settings.valTitle = true;

            settings.enableTips = true;
            settings.allowColours = true;
            settings.allowExport = true;
            settings.allowScreenshot = true;

            settings.deleteOldData = true;
            settings.defaultStride = 70;

            settings.backcolour = BackColor;
            settings.background = BackgroundImage;
            settings.dataPath = aPath;

            settings.colActivity = Color.FromArgb(255, 128, 255, 128);
            settings.colAxes = Color.LightBlue;
            settings.colChart = Color.Beige;


            // When the file loads, each saved field overwrites its default. The four chart option
            // boxes are set from the file only in this case.
            DeserializeSettings(out loaded);
            if (loaded != null)
            {
                settings.allowPie = loaded.allowPie;
                settings.allowHBar = loaded.allowHBar;
                settings.allowVBar = loaded.allowVBar;
                settings.allowLine = loaded.allowLine;
                settings.allowTable = loaded.allowTable;
                settings.allowAverage = loaded.allowAverage;
                settings.allowAxes = loaded.allowAxes;
                settings.allowLabels = loaded.allowLabels;
                settings.allowUnits = loaded.allowUnits;
                settings.allowThin = loaded.allowThin;
                settings.allowTitle = loaded.allowTitle;

                cbAvg.Checked = settings.valAverage = loaded.valAverage;
                cbAxes.Checked = settings.valAxes = loaded.valAxes;
                cbLab.Checked = settings.valLabels = loaded.valLabels;
                cbTitle.Checked = settings.valTitle = loaded.valTitle;

                settings.valHThin = loaded.valHThin;
                settings.valVThin = loaded.valVThin;
                settings.valLThin = loaded.valLThin;

                settings.enableTips = loaded.enableTips;
                settings.allowColours = loaded.allowColours;
                settings.allowExport = loaded.allowExport;
                settings.allowScreenshot = loaded.allowScreenshot;

                settings.deleteOldData = loaded.deleteOldData;
                settings.defaultStride = loaded.defaultStride;

                settings.backcolour = loaded.backcolour;
                settings.background = loaded.background;
                settings.dataPath = loaded.dataPath;

                settings.colActivity = loaded.colActivity;
                settings.colAxes = loaded.colAxes;
                settings.colChart = loaded.colChart;

                actlist.Clear();
                // An older or empty settings object may carry no name list. It is treated as an
                // empty one, which leaves actlist cleared.
                if (loaded.actNames == null) loaded.actNames = new List<string>();
                for (int i = 0; i < loaded.actNames.Count; i++)
                {
                    actlist.Add(loaded.actNames[i]);
                }

            }

            // The settings are then applied to the form: tooltips, background, panel colour, which
            // buttons are visible, and the thin or thick icon for each bar and line chart button.
            tt1.Active = settings.enableTips;
            BackgroundImage = settings.background;
            BackColor = settings.backcolour;
            pan1.BackColor = settings.colActivity;
            bColours.Visible = settings.allowColours;
            bExport.Visible = settings.allowExport;
            bCapture.Visible = settings.allowScreenshot;
            if (settings.valHThin)
                bHBar.BackgroundImage = i12.BackgroundImage;
            else
                bHBar.BackgroundImage = i8.BackgroundImage;

            if (settings.valVThin)
                bVBar.BackgroundImage = i10.BackgroundImage;
            else
                bVBar.BackgroundImage = i2.BackgroundImage;

            if (settings.valLThin)
                bLine.BackgroundImage = i4.BackgroundImage;
            else
                bLine.BackgroundImage = i14.BackgroundImage;

        }

        private void frmMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The configuration folder is written back to the registry only when lclChanged is
            // set. A failure is shown but does not stop closing.
            if (lclChanged)
            {
                try
                {
                    Application.UserAppDataRegistry.SetValue("configPath", configPath);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            }

            // Settings are saved only when cfgChanged marks a change.
            if (cfgChanged) SerializeSettings(settings);

            try
            {
                // Shuts down the USB library. Any exception is swallowed, so closing always
                // completes.
                USB_Term();
            }
            catch
            {
            }

        }



    }



}
