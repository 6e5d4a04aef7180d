/*
 * Shows the USB pedometers reported by a native library, and lets the user read and write each
 * one's version, clock, ID, name and a colour stored as the ID's last digit. On load the saved
 * panel state is applied and timer1 starts the library with this window's handle. After that the
 * library's arrival and removal messages reach WndProc, which rebuilds the list through
 * updateList. updateList fills the combo box and pHands in step. Each selection goes through
 * selectPed, which clears the fields, reads the device back and colours the boxes by the result.
 * Closing saves the panel state if it changed and shuts the library down.
 */
namespace EWSet
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Resources;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;

    public partial class frmSetup : Form
    {
        /// <summary>
        /// Owns the tooltip and both timers, and is disposed in Dispose.
        /// </summary>
        private IContainer components;
        private ComboBox cbPed;
        private TextBox tbVersion;
        private TextBox tbDate;
        private TextBox tbID;
        private TextBox tbName;
        private Button bSetVersion;
        private Button bSetDate;
        private Button bSetID;
        private Button bSetName;
        private ToolTip tt1;
        private Timer timer1;
        private TextBox tbCount;
        private Label lCount;
        private Timer timer2;
        /// <summary>
        /// Window message numbers matched in WndProc. Only arrival and complete lead to any action;
        /// the two export messages and 0x717 are matched and then passed on unchanged.
        /// </summary>
        private const int PEDO_WM_PEDOMETERARRIVAL = 0x715;
        private const int PEDO_WM_PEDOMETERCOMPLETE = 0x716;
        private const int PEDO_WM_EXPORTDATAFINISH = 0x718;
        private const int PEDO_WM_EXPORTDATACHANGED = 0x719;
        /// <summary>
        /// Sizes pHands and defcols. updateList writes one pHands slot per reported device, so it
        /// relies on the count staying at or below 50.
        /// </summary>
        private const int maxPeds = 50;
        /// <summary>
        /// Slot i holds the handle for combo item i. It is rewritten on every updateList.
        /// </summary>
        private int[] pHands;
        /// <summary>
        /// Last device count from getCount, used as the bound of the updateList loop.
        /// </summary>
        private int pCount;
        private Button b1;
        private Button b2;
        private Button b3;
        private Button b4;
        private Button b5;
        private Button b6;
        private Button b7;
        private Button b0;
        private Button b8;
        private Button b9;
        private Button b10;
        private Button b11;
        private Button b17;
        private Button b16;
        private Button b15;
        private Button b14;
        private Button b13;
        private Button b12;
        private Button b23;
        private Button b22;
        private Button b21;
        private Button b20;
        private Button b19;
        private Button b18;
        private Button b29;
        private Button b28;
        private Button b27;
        private Button b26;
        private Button b25;
        private Button b24;
        private Label l1;
        private Button bSetColour;
        private Label c0;
        private Label c1;
        private Label c2;
        private Label c3;
        private Label c4;
        private Label c5;
        /// <summary>
        /// Only indices 0 to 29 are filled by doColours. The colour digit from an ID indexes the
        /// first six.
        /// </summary>
        private Color[] defcols = new Color[maxPeds];
        private const int maxColours = 30;
        /// <summary>
        /// Filled from b0 to b29 by doColours so the loop can colour them by index.
        /// </summary>
        private Button[] buts = new Button[maxColours];
        /// <summary>
        /// Slot i is label ci, filled by setArrays. Both highlight and doColours index it 0 to 5.
        /// </summary>
        private Label[] lCols = new Label[6];
        /// <summary>
        /// -1 means no colour chosen. highlight and getID set it, and bSetColour_Click refuses to
        /// write while it is negative.
        /// </summary>
        private int idxColour = -1;
        private Button bMore;
        /// <summary>
        /// True when the tall layout is shown. It is read from the registry on load and written
        /// back on close.
        /// </summary>
        private bool expanded;
        /// <summary>
        /// Set only by bMore_Click, so closing writes the registry only after the user has toggled
        /// the panel.
        /// </summary>
        private bool appChanged;
        /// <summary>
        /// Outer form heights applied by setMore, LSIZE when expanded and SSIZE when collapsed.
        /// </summary>
        private const int LSIZE = 372;
        private const int SSIZE = 212;
        /// <summary>
        /// Loaded in the constructor from the EWSet.ews resources of this assembly. It supplies the
        /// captions set in initResources and setMore.
        /// </summary>
        public ResourceManager LocRM;

        public frmSetup()
        {
            this.InitializeComponent();
            this.LocRM = new ResourceManager("EWSet.ews", typeof(frmSetup).Assembly);
            // Must follow InitializeComponent, since initResources writes captions into the
            // controls created there.
            this.initResources();
            // updateList stores one handle per listed device here.
            this.pHands = new int[maxPeds];
        }

        /// <summary>
        /// Flips the panel state and resizes at once. The flag set here makes closing save the new
        /// state.
        /// </summary>
        private void bMore_Click(object sender, EventArgs e)
        {
            this.expanded = !this.expanded;
            this.appChanged = true;
            this.setMore();
        }

        /// <summary>
        /// Writes a fresh ID whose last digit is the chosen colour, then rebuilds the list so the
        /// new ID shows. Any ID typed in tbID is not used here.
        /// </summary>
        private void bSetColour_Click(object sender, EventArgs e)
        {
            int selectedIndex = this.cbPed.SelectedIndex;
            if ((selectedIndex >= 0) && (this.idxColour >= 0))
            {
                // The 20-bit mask keeps the tick value between 0 and 1048575, so it always fits an
                // int. Its last digit is then replaced by the colour index, which getID reads back
                // as the ID mod 10. For example, 523417 with colour 3 becomes 523413.
                int tickCountAsId = (int)(DateTime.Now.Ticks & 0xfffffL);
                // ToString always gives at least one digit, so removing the last character never
                // fails. A single-digit tick such as 7 with colour 2 becomes just "2", giving ID
                // 2.
                string strTickCount = tickCountAsId.ToString();
                strTickCount = strTickCount.Substring(0, strTickCount.Length - 1) + this.idxColour.ToString();
                tickCountAsId = Convert.ToInt32(strTickCount);
                this.setID(this.pHands[selectedIndex], tickCountAsId);
                this.updateList();
                // updateList selects the last item, so the user's choice is restored afterwards.
                // This triggers selectPed again for that device.
                this.cbPed.SelectedIndex = selectedIndex;
            }
        }

        /// <summary>
        /// Writes the PC clock to the device, then re-reads the device so the date box and its
        /// colour show what was stored. The list text holds no date, so it is not rebuilt.
        /// </summary>
        private void bSetDate_Click(object sender, EventArgs e)
        {
            int selectedIndex = this.cbPed.SelectedIndex;
            if (selectedIndex >= 0)
            {
                int pHand = this.pHands[selectedIndex];
                this.setDate(pHand);
                this.selectPed(pHand);
            }
        }

        /// <summary>
        /// The list is rebuilt because each item shows the ID. The typed ID's last digit also
        /// becomes the colour: typing 1234 makes getID pick colour 4.
        /// </summary>
        private void bSetID_Click(object sender, EventArgs e)
        {
            int selectedIndex = this.cbPed.SelectedIndex;
            int id;
            // The key filter allows only digits and MaxLength 8 caps the text at 99999999, which
            // fits an int; pasted text that is not a number sets no ID.
            if ((selectedIndex >= 0) && int.TryParse(this.tbID.Text, out id))
            {
                this.setID(this.pHands[selectedIndex], id);
            }
            // The list is refreshed even when no ID was set. Restoring -1 leaves nothing selected.
            this.updateList();
            this.cbPed.SelectedIndex = selectedIndex;
        }

        /// <summary>
        /// The list is rebuilt because each item text includes the name that getName returns. The
        /// selection is then put back.
        /// </summary>
        private void bSetName_Click(object sender, EventArgs e)
        {
            int selectedIndex = this.cbPed.SelectedIndex;
            if (selectedIndex >= 0)
            {
                this.setName(this.pHands[selectedIndex]);
                this.updateList();
                this.cbPed.SelectedIndex = selectedIndex;
            }
        }

        /// <summary>
        /// Writes version 6000, then selectPed re-reads the device. Once 6000 reads back, the date,
        /// name and ID are read as well.
        /// </summary>
        private void bSetVersion_Click(object sender, EventArgs e)
        {
            int selectedIndex = this.cbPed.SelectedIndex;
            if (selectedIndex >= 0)
            {
                int pHand = this.pHands[selectedIndex];
                this.setVersion(pHand);
                this.selectPed(pHand);
            }
        }

        /// <summary>
        /// Picks a colour for the next Set Colour click. The device is not written until
        /// bSetColour_Click runs.
        /// </summary>
        private void c_Click(object sender, EventArgs e)
        {
            Label l = sender as Label;
            // This relies on the label names "c0" to "c5". The second character is the index into
            // lCols.
            int i = Convert.ToInt32(l.Name.Substring(1, 1));
            this.highlight(i);
            // highlight has already stored the index in idxColour, so Set Colour now has both a
            // device and a colour.
            this.bSetColour.Enabled = true;
        }

        private void cbPed_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Swallowing every key keeps the combo text limited to the list entries.
            e.Handled = true;
        }

        /// <summary>
        /// SelectedIndex is -1 after the items are cleared or when the list is empty, and pHands
        /// cannot be indexed with it.
        /// </summary>
        private void cbPed_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.cbPed.SelectedIndex < 0)
            {
                return;
            }
            this.selectPed(this.pHands[this.cbPed.SelectedIndex]);
        }

        /// <summary>
        /// Runs before each device is read, so no values from the previous device stay on screen if
        /// a read fails.
        /// </summary>
        private void clearAll()
        {
            this.tbVersion.Text = this.tbDate.Text = this.tbID.Text = this.tbName.Text = "";
            this.tbVersion.BackColor = this.tbDate.BackColor = SystemColors.Window;
            this.l1.BackColor = SystemColors.Control;
            // This also resets idxColour to -1. bSetColour keeps its current enabled state.
            this.highlight(-1);
        }

        /// <summary>
        /// Disposes the designer container, which holds the timers and tooltip, then the form
        /// itself.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Called once from Load, after setArrays. It links the 30 colour buttons to buts and
        /// paints the buttons and the six pick labels from defcols.
        /// </summary>
        private void doColours()
        {
            this.buts[0] = this.b0;
            this.buts[1] = this.b1;
            this.buts[2] = this.b2;
            this.buts[3] = this.b3;
            this.buts[4] = this.b4;
            this.buts[5] = this.b5;
            this.buts[6] = this.b6;
            this.buts[7] = this.b7;
            this.buts[8] = this.b8;
            this.buts[9] = this.b9;
            this.buts[10] = this.b10;
            this.buts[11] = this.b11;
            this.buts[12] = this.b12;
            this.buts[13] = this.b13;
            this.buts[14] = this.b14;
            this.buts[15] = this.b15;
            this.buts[16] = this.b16;
            this.buts[17] = this.b17;
            this.buts[18] = this.b18;
            this.buts[19] = this.b19;
            this.buts[20] = this.b20;
            this.buts[21] = this.b21;
            this.buts[22] = this.b22;
            this.buts[23] = this.b23;
            this.buts[24] = this.b24;
            this.buts[25] = this.b25;
            this.buts[26] = this.b26;
            this.buts[27] = this.b27;
            this.buts[28] = this.b28;
            this.buts[29] = this.b29;
            // Index order matters: the colour digit in an ID selects defcols by this index in
            // getID and l1.
            this.defcols[0] = Color.FromArgb(255, 0, 0);
            this.defcols[1] = Color.FromArgb(255, 255, 0);
            this.defcols[2] = Color.FromArgb(60, 60, 255);
            this.defcols[3] = Color.FromArgb(0, 255, 0);
            this.defcols[4] = Color.FromArgb(255, 155, 0);
            this.defcols[5] = Color.FromArgb(150, 0, 150);
            this.defcols[6] = Color.FromArgb(255, 130, 130);
            this.defcols[7] = Color.FromArgb(255, 255, 130);
            this.defcols[8] = Color.FromArgb(70, 128, 180);
            this.defcols[9] = Color.FromArgb(150, 255, 150);
            this.defcols[10] = Color.FromArgb(255, 215, 45);
            this.defcols[11] = Color.FromArgb(240, 20, 240);
            this.defcols[12] = Color.FromArgb(170, 0, 0);
            this.defcols[13] = Color.FromArgb(210, 190, 0);
            this.defcols[14] = Color.FromArgb(0, 0, 110);
            this.defcols[15] = Color.FromArgb(0, 130, 0);
            this.defcols[16] = Color.FromArgb(180, 100, 0);
            this.defcols[17] = Color.FromArgb(80, 0, 80);
            this.defcols[18] = Color.FromArgb(255, 99, 71);
            this.defcols[19] = Color.FromArgb(150, 150, 0);
            this.defcols[20] = Color.FromArgb(0, 255, 255);
            this.defcols[21] = Color.FromArgb(0, 70, 0);
            this.defcols[22] = Color.FromArgb(130, 82, 45);
            this.defcols[23] = Color.FromArgb(255, 20, 120);
            this.defcols[24] = Color.FromArgb(250, 128, 150);
            this.defcols[25] = Color.FromArgb(255, 255, 130);
            this.defcols[26] = Color.FromArgb(70, 128, 180);
            this.defcols[27] = Color.FromArgb(150, 255, 150);
            this.defcols[28] = Color.FromArgb(255, 215, 45);
            this.defcols[29] = Color.FromArgb(240, 20, 240);
            // All 30 buttons get a colour, but only the first six colours are offered through the
            // c labels. defcols holds 50 entries, and the ones past 29 stay empty.
            for (int i = 0; i < maxColours; i++)
            {
                this.buts[i].BackColor = this.defcols[i];
            }
            for (int i = 0; i < 6; i++)
            {
                this.lCols[i].BackColor = this.defcols[i];
                this.lCols[i].BorderStyle = BorderStyle.None;
            }
        }

        /// <summary>
        /// Shows the device date as day/month/year and reports whether any part of the date is set.
        /// The hour, minute and second are read but not displayed.
        /// </summary>
        private unsafe bool getDayTime(int pHand)
        {
            bool ret = false;
            // lock(this) is held around each DLL call, so these helpers never run DLL calls at the
            // same time.
            lock (this)
            {
                int year;
                int month;
                int day;
                int hour;
                int minute;
                int second;
                int rc = USB_GetDayTime(pHand, &year, &month, &day, &hour, &minute, &second);
                if (rc != 0)
                {
                    // After an error the box is still filled from whatever the out values hold.
                    MessageBox.Show("USB_GetDayTime error: " + rc.ToString());
                }
                // Shown as day/month/year; for example day 7, month 3, offset 15 gives
                // "07/03/2015".
                this.tbDate.Text = day.ToString("d2") + "/" + month.ToString("d2") + "/" + (2000 + year).ToString("d2");
                // A date that is all zero counts as unset, and selectPed then colours the date box
                // salmon.
                ret = ((year > 0) || (month > 0)) || (day > 0);
            }
            return ret;
        }

        /// <summary>
        /// Called once per list index by updateList. Its result becomes the pHands slot for that
        /// index.
        /// </summary>
        private unsafe int getHandle(int idx)
        {
            int pHand = 0;
            lock (this)
            {
                int handle;
                int rc = USB_GetPedometerAtIndex(idx, &handle);
                if (rc == 0)
                {
                    // On failure the handle stays 0, and it is still stored and queried by
                    // updateList.
                    pHand = handle;
                }
                else
                {
                    MessageBox.Show("USB_GetPedometerAtIndex error: " + rc.ToString());
                }
            }
            return pHand;
        }

        /// <summary>
        /// Shows the device ID and sets l1, the highlighted label, idxColour and the Set Colour
        /// button from its last digit. Example: n 523413 gives 523413 minus 52341 times 10, which
        /// is 3, so l1 takes defcols[3].
        /// </summary>
        private unsafe int getID(int pHand)
        {
            int ret;
            int colour = 9;
            lock (this)
            {
                int n;
                int rc = USB_GetID(pHand, &n);
                if (rc != 0)
                {
                    MessageBox.Show("USB_GetID error: " + rc.ToString());
                }
                this.tbID.Text = n.ToString();
                if (n >= 0)
                {
                    // This is n mod 10, the colour digit written by bSetColour_Click. A negative
                    // ID keeps 9, so it falls to the grey "no colour" branch.
                    colour = n - ((n / 10) * 10);
                }
                // Only digits 0 to 5 map to the six colour labels. Digits 6 to 9 leave no colour
                // selected and disable Set Colour.
                if (colour < 6)
                {
                    this.l1.BackColor = this.defcols[colour];
                    this.idxColour = colour;
                    this.highlight(colour);
                    this.bSetColour.Enabled = true;
                }
                else
                {
                    this.l1.BackColor = Color.DarkGray;
                    this.idxColour = -1;
                    this.highlight(-1);
                    this.bSetColour.Enabled = false;
                }
                ret = n;
            }
            return ret;
        }

        /// <summary>
        /// Fills tbVersion and returns the version. selectPed and updateList compare the result
        /// with 6000.
        /// </summary>
        private unsafe int getVersion(int pHand)
        {
            int ret;
            lock (this)
            {
                int version = 0;
                int rc = USB_GetVersion(pHand, &version);
                if (rc == 0)
                {
                    // A failed read leaves the box empty and returns 0.
                    this.tbVersion.Text = version.ToString();
                }
                else
                {
                    MessageBox.Show("USB_GetVersion error: " + rc.ToString());
                }
                ret = version;
            }
            return ret;
        }

        /// <summary>
        /// Marks label c as chosen and resets the others. Example: c0 at (23,104), 27x10, becomes
        /// 31x14 at (21,102) when chosen and returns to (23,104) when another is picked.
        /// </summary>
        private void highlight(int c)
        {
            // Passing -1 clears every border and also resets idxColour, which disables colour
            // setting in bSetColour_Click.
            this.idxColour = c;
            for (int i = 0; i < 6; i++)
            {
                if (i == c)
                {
                    this.lCols[i].BorderStyle = BorderStyle.FixedSingle;
                    // Selected labels grow from 27x10 to 31x14. Moving left and top by 2 keeps
                    // them centred. The width check makes the shift happen only once per state
                    // change, so repeated calls do not drift the label.
                    if (this.lCols[i].Width == 27)
                    {
                        this.lCols[i].Left -= 2;
                        this.lCols[i].Top -= 2;
                    }
                    this.lCols[i].Size = new Size(31, 14);
                }
                else
                {
                    this.lCols[i].BorderStyle = BorderStyle.None;
                    if (this.lCols[i].Width == 31)
                    {
                        this.lCols[i].Left += 2;
                        this.lCols[i].Top += 2;
                    }
                    this.lCols[i].Size = new Size(27, 10);
                }
            }
        }
        /// <summary>
        /// Runs from Load before setMore, so the stored state decides the first height.
        /// </summary>
        private void initLocals()
        {
            try
            {
                // A missing value defaults to false. On any registry error, expanded keeps its
                // false default.
                this.expanded = Convert.ToBoolean(Application.UserAppDataRegistry.GetValue("expanded", false));
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
                return;
            }
        }

        /// <summary>
        /// Builds and places every control and wires its events. The captions and title set here
        /// are replaced by initResources right after, while the tooltip texts stay as written.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSetup));
            this.cbPed = new System.Windows.Forms.ComboBox();
            this.tbVersion = new System.Windows.Forms.TextBox();
            this.tbDate = new System.Windows.Forms.TextBox();
            this.tbID = new System.Windows.Forms.TextBox();
            this.tbName = new System.Windows.Forms.TextBox();
            this.bSetVersion = new System.Windows.Forms.Button();
            this.bSetDate = new System.Windows.Forms.Button();
            this.bSetID = new System.Windows.Forms.Button();
            this.bSetName = new System.Windows.Forms.Button();
            this.tt1 = new System.Windows.Forms.ToolTip(this.components);
            this.tbCount = new System.Windows.Forms.TextBox();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.lCount = new System.Windows.Forms.Label();
            this.timer2 = new System.Windows.Forms.Timer(this.components);
            this.b1 = new System.Windows.Forms.Button();
            this.b2 = new System.Windows.Forms.Button();
            this.b3 = new System.Windows.Forms.Button();
            this.b4 = new System.Windows.Forms.Button();
            this.b5 = new System.Windows.Forms.Button();
            this.b6 = new System.Windows.Forms.Button();
            this.b7 = new System.Windows.Forms.Button();
            this.b0 = new System.Windows.Forms.Button();
            this.b8 = new System.Windows.Forms.Button();
            this.b9 = new System.Windows.Forms.Button();
            this.b10 = new System.Windows.Forms.Button();
            this.b11 = new System.Windows.Forms.Button();
            this.b17 = new System.Windows.Forms.Button();
            this.b16 = new System.Windows.Forms.Button();
            this.b15 = new System.Windows.Forms.Button();
            this.b14 = new System.Windows.Forms.Button();
            this.b13 = new System.Windows.Forms.Button();
            this.b12 = new System.Windows.Forms.Button();
            this.b23 = new System.Windows.Forms.Button();
            this.b22 = new System.Windows.Forms.Button();
            this.b21 = new System.Windows.Forms.Button();
            this.b20 = new System.Windows.Forms.Button();
            this.b19 = new System.Windows.Forms.Button();
            this.b18 = new System.Windows.Forms.Button();
            this.b29 = new System.Windows.Forms.Button();
            this.b28 = new System.Windows.Forms.Button();
            this.b27 = new System.Windows.Forms.Button();
            this.b26 = new System.Windows.Forms.Button();
            this.b25 = new System.Windows.Forms.Button();
            this.b24 = new System.Windows.Forms.Button();
            this.l1 = new System.Windows.Forms.Label();
            this.bSetColour = new System.Windows.Forms.Button();
            this.c0 = new System.Windows.Forms.Label();
            this.c1 = new System.Windows.Forms.Label();
            this.c2 = new System.Windows.Forms.Label();
            this.c3 = new System.Windows.Forms.Label();
            this.c4 = new System.Windows.Forms.Label();
            this.c5 = new System.Windows.Forms.Label();
            this.bMore = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // cbPed
            // 
            this.cbPed.FormattingEnabled = true;
            this.cbPed.Location = new System.Drawing.Point(22, 55);
            this.cbPed.Name = "cbPed";
            this.cbPed.Size = new System.Drawing.Size(182, 21);
            this.cbPed.TabIndex = 0;
            this.tt1.SetToolTip(this.cbPed, "Select Pedometer to Set up");
            this.cbPed.SelectedIndexChanged += new System.EventHandler(this.cbPed_SelectedIndexChanged);
            this.cbPed.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.cbPed_KeyPress);
            // 
            // tbVersion
            // 
            this.tbVersion.BackColor = System.Drawing.SystemColors.Window;
            this.tbVersion.Location = new System.Drawing.Point(22, 186);
            this.tbVersion.Name = "tbVersion";
            this.tbVersion.ReadOnly = true;
            this.tbVersion.Size = new System.Drawing.Size(86, 20);
            this.tbVersion.TabIndex = 1;
            this.tt1.SetToolTip(this.tbVersion, "version should be 6000");
            // 
            // tbDate
            // 
            this.tbDate.BackColor = System.Drawing.SystemColors.Window;
            this.tbDate.Location = new System.Drawing.Point(22, 226);
            this.tbDate.Name = "tbDate";
            this.tbDate.ReadOnly = true;
            this.tbDate.Size = new System.Drawing.Size(86, 20);
            this.tbDate.TabIndex = 2;
            this.tt1.SetToolTip(this.tbDate, "Date and Time must be set");
            // 
            // tbID
            // 
            this.tbID.BackColor = System.Drawing.SystemColors.Window;
            this.tbID.Location = new System.Drawing.Point(22, 266);
            this.tbID.MaxLength = 8;
            this.tbID.Name = "tbID";
            this.tbID.Size = new System.Drawing.Size(86, 20);
            this.tbID.TabIndex = 3;
            this.tt1.SetToolTip(this.tbID, "ID must be Greater than 0 and Unique");
            this.tbID.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbID_KeyPress);
            // 
            // tbName
            // 
            this.tbName.BackColor = System.Drawing.SystemColors.Window;
            this.tbName.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.tbName.Location = new System.Drawing.Point(22, 306);
            this.tbName.MaxLength = 5;
            this.tbName.Name = "tbName";
            this.tbName.Size = new System.Drawing.Size(86, 20);
            this.tbName.TabIndex = 4;
            this.tt1.SetToolTip(this.tbName, "Name to be 5 Letters or Numbers");
            // 
            // bSetVersion
            // 
            this.bSetVersion.Location = new System.Drawing.Point(122, 182);
            this.bSetVersion.Name = "bSetVersion";
            this.bSetVersion.Size = new System.Drawing.Size(81, 28);
            this.bSetVersion.TabIndex = 5;
            this.bSetVersion.Text = "Set Version";
            this.bSetVersion.UseVisualStyleBackColor = true;
            this.bSetVersion.Click += new System.EventHandler(this.bSetVersion_Click);
            // 
            // bSetDate
            // 
            this.bSetDate.Location = new System.Drawing.Point(122, 222);
            this.bSetDate.Name = "bSetDate";
            this.bSetDate.Size = new System.Drawing.Size(81, 28);
            this.bSetDate.TabIndex = 6;
            this.bSetDate.Text = "Set Date";
            this.bSetDate.UseVisualStyleBackColor = true;
            this.bSetDate.Click += new System.EventHandler(this.bSetDate_Click);
            // 
            // bSetID
            // 
            this.bSetID.Location = new System.Drawing.Point(122, 262);
            this.bSetID.Name = "bSetID";
            this.bSetID.Size = new System.Drawing.Size(81, 28);
            this.bSetID.TabIndex = 7;
            this.bSetID.Text = "Set ID";
            this.bSetID.UseVisualStyleBackColor = true;
            this.bSetID.Click += new System.EventHandler(this.bSetID_Click);
            // 
            // bSetName
            // 
            this.bSetName.Location = new System.Drawing.Point(122, 302);
            this.bSetName.Name = "bSetName";
            this.bSetName.Size = new System.Drawing.Size(81, 28);
            this.bSetName.TabIndex = 8;
            this.bSetName.Text = "Set Name";
            this.bSetName.UseVisualStyleBackColor = true;
            this.bSetName.Click += new System.EventHandler(this.bSetName_Click);
            // 
            // tbCount
            // 
            this.tbCount.BackColor = System.Drawing.SystemColors.Window;
            this.tbCount.Location = new System.Drawing.Point(22, 20);
            this.tbCount.Name = "tbCount";
            this.tbCount.ReadOnly = true;
            this.tbCount.Size = new System.Drawing.Size(86, 20);
            this.tbCount.TabIndex = 9;
            this.tt1.SetToolTip(this.tbCount, "version should be 6000");
            // 
            // timer1
            // 
            this.timer1.Interval = 10;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // lCount
            // 
            this.lCount.AutoSize = true;
            this.lCount.Location = new System.Drawing.Point(114, 23);
            this.lCount.Name = "lCount";
            this.lCount.Size = new System.Drawing.Size(89, 13);
            this.lCount.TabIndex = 10;
            this.lCount.Text = "Pedometer Count";
            // 
            // timer2
            // 
            this.timer2.Interval = 10;
            this.timer2.Tick += new System.EventHandler(this.timer2_Tick);
            // 
            // b1
            // 
            this.b1.Location = new System.Drawing.Point(329, 36);
            this.b1.Name = "b1";
            this.b1.Size = new System.Drawing.Size(22, 23);
            this.b1.TabIndex = 11;
            this.b1.UseVisualStyleBackColor = true;
            // 
            // b2
            // 
            this.b2.Location = new System.Drawing.Point(357, 36);
            this.b2.Name = "b2";
            this.b2.Size = new System.Drawing.Size(22, 23);
            this.b2.TabIndex = 12;
            this.b2.UseVisualStyleBackColor = true;
            // 
            // b3
            // 
            this.b3.Location = new System.Drawing.Point(385, 36);
            this.b3.Name = "b3";
            this.b3.Size = new System.Drawing.Size(22, 23);
            this.b3.TabIndex = 13;
            this.b3.UseVisualStyleBackColor = true;
            // 
            // b4
            // 
            this.b4.Location = new System.Drawing.Point(413, 36);
            this.b4.Name = "b4";
            this.b4.Size = new System.Drawing.Size(22, 23);
            this.b4.TabIndex = 14;
            this.b4.UseVisualStyleBackColor = true;
            // 
            // b5
            // 
            this.b5.Location = new System.Drawing.Point(441, 36);
            this.b5.Name = "b5";
            this.b5.Size = new System.Drawing.Size(22, 23);
            this.b5.TabIndex = 15;
            this.b5.UseVisualStyleBackColor = true;
            // 
            // b6
            // 
            this.b6.Location = new System.Drawing.Point(302, 65);
            this.b6.Name = "b6";
            this.b6.Size = new System.Drawing.Size(22, 23);
            this.b6.TabIndex = 16;
            this.b6.UseVisualStyleBackColor = true;
            // 
            // b7
            // 
            this.b7.Location = new System.Drawing.Point(329, 65);
            this.b7.Name = "b7";
            this.b7.Size = new System.Drawing.Size(22, 23);
            this.b7.TabIndex = 17;
            this.b7.UseVisualStyleBackColor = true;
            // 
            // b0
            // 
            this.b0.Location = new System.Drawing.Point(302, 36);
            this.b0.Name = "b0";
            this.b0.Size = new System.Drawing.Size(22, 23);
            this.b0.TabIndex = 18;
            this.b0.UseVisualStyleBackColor = true;
            // 
            // b8
            // 
            this.b8.Location = new System.Drawing.Point(357, 65);
            this.b8.Name = "b8";
            this.b8.Size = new System.Drawing.Size(22, 23);
            this.b8.TabIndex = 19;
            this.b8.UseVisualStyleBackColor = true;
            // 
            // b9
            // 
            this.b9.Location = new System.Drawing.Point(385, 65);
            this.b9.Name = "b9";
            this.b9.Size = new System.Drawing.Size(22, 23);
            this.b9.TabIndex = 20;
            this.b9.UseVisualStyleBackColor = true;
            // 
            // b10
            // 
            this.b10.Location = new System.Drawing.Point(413, 65);
            this.b10.Name = "b10";
            this.b10.Size = new System.Drawing.Size(22, 23);
            this.b10.TabIndex = 21;
            this.b10.UseVisualStyleBackColor = true;
            // 
            // b11
            // 
            this.b11.Location = new System.Drawing.Point(441, 65);
            this.b11.Name = "b11";
            this.b11.Size = new System.Drawing.Size(22, 23);
            this.b11.TabIndex = 22;
            this.b11.UseVisualStyleBackColor = true;
            // 
            // b17
            // 
            this.b17.Location = new System.Drawing.Point(441, 95);
            this.b17.Name = "b17";
            this.b17.Size = new System.Drawing.Size(22, 23);
            this.b17.TabIndex = 28;
            this.b17.UseVisualStyleBackColor = true;
            // 
            // b16
            // 
            this.b16.Location = new System.Drawing.Point(413, 95);
            this.b16.Name = "b16";
            this.b16.Size = new System.Drawing.Size(22, 23);
            this.b16.TabIndex = 27;
            this.b16.UseVisualStyleBackColor = true;
            // 
            // b15
            // 
            this.b15.Location = new System.Drawing.Point(385, 95);
            this.b15.Name = "b15";
            this.b15.Size = new System.Drawing.Size(22, 23);
            this.b15.TabIndex = 26;
            this.b15.UseVisualStyleBackColor = true;
            // 
            // b14
            // 
            this.b14.Location = new System.Drawing.Point(357, 95);
            this.b14.Name = "b14";
            this.b14.Size = new System.Drawing.Size(22, 23);
            this.b14.TabIndex = 25;
            this.b14.UseVisualStyleBackColor = true;
            // 
            // b13
            // 
            this.b13.Location = new System.Drawing.Point(329, 95);
            this.b13.Name = "b13";
            this.b13.Size = new System.Drawing.Size(22, 23);
            this.b13.TabIndex = 24;
            this.b13.UseVisualStyleBackColor = true;
            // 
            // b12
            // 
            this.b12.Location = new System.Drawing.Point(302, 95);
            this.b12.Name = "b12";
            this.b12.Size = new System.Drawing.Size(22, 23);
            this.b12.TabIndex = 23;
            this.b12.UseVisualStyleBackColor = true;
            // 
            // b23
            // 
            this.b23.Location = new System.Drawing.Point(441, 124);
            this.b23.Name = "b23";
            this.b23.Size = new System.Drawing.Size(22, 23);
            this.b23.TabIndex = 34;
            this.b23.UseVisualStyleBackColor = true;
            // 
            // b22
            // 
            this.b22.Location = new System.Drawing.Point(413, 124);
            this.b22.Name = "b22";
            this.b22.Size = new System.Drawing.Size(22, 23);
            this.b22.TabIndex = 33;
            this.b22.UseVisualStyleBackColor = true;
            // 
            // b21
            // 
            this.b21.Location = new System.Drawing.Point(385, 124);
            this.b21.Name = "b21";
            this.b21.Size = new System.Drawing.Size(22, 23);
            this.b21.TabIndex = 32;
            this.b21.UseVisualStyleBackColor = true;
            // 
            // b20
            // 
            this.b20.Location = new System.Drawing.Point(357, 124);
            this.b20.Name = "b20";
            this.b20.Size = new System.Drawing.Size(22, 23);
            this.b20.TabIndex = 31;
            this.b20.UseVisualStyleBackColor = true;
            // 
            // b19
            // 
            this.b19.Location = new System.Drawing.Point(329, 124);
            this.b19.Name = "b19";
            this.b19.Size = new System.Drawing.Size(22, 23);
            this.b19.TabIndex = 30;
            this.b19.UseVisualStyleBackColor = true;
            // 
            // b18
            // 
            this.b18.Location = new System.Drawing.Point(302, 124);
            this.b18.Name = "b18";
            this.b18.Size = new System.Drawing.Size(22, 23);
            this.b18.TabIndex = 29;
            this.b18.UseVisualStyleBackColor = true;
            // 
            // b29
            // 
            this.b29.Location = new System.Drawing.Point(441, 153);
            this.b29.Name = "b29";
            this.b29.Size = new System.Drawing.Size(22, 23);
            this.b29.TabIndex = 40;
            this.b29.UseVisualStyleBackColor = true;
            // 
            // b28
            // 
            this.b28.Location = new System.Drawing.Point(413, 153);
            this.b28.Name = "b28";
            this.b28.Size = new System.Drawing.Size(22, 23);
            this.b28.TabIndex = 39;
            this.b28.UseVisualStyleBackColor = true;
            // 
            // b27
            // 
            this.b27.Location = new System.Drawing.Point(385, 153);
            this.b27.Name = "b27";
            this.b27.Size = new System.Drawing.Size(22, 23);
            this.b27.TabIndex = 38;
            this.b27.UseVisualStyleBackColor = true;
            // 
            // b26
            // 
            this.b26.Location = new System.Drawing.Point(357, 153);
            this.b26.Name = "b26";
            this.b26.Size = new System.Drawing.Size(22, 23);
            this.b26.TabIndex = 37;
            this.b26.UseVisualStyleBackColor = true;
            // 
            // b25
            // 
            this.b25.Location = new System.Drawing.Point(329, 153);
            this.b25.Name = "b25";
            this.b25.Size = new System.Drawing.Size(22, 23);
            this.b25.TabIndex = 36;
            this.b25.UseVisualStyleBackColor = true;
            // 
            // b24
            // 
            this.b24.Location = new System.Drawing.Point(302, 153);
            this.b24.Name = "b24";
            this.b24.Size = new System.Drawing.Size(22, 23);
            this.b24.TabIndex = 35;
            this.b24.UseVisualStyleBackColor = true;
            // 
            // l1
            // 
            this.l1.BackColor = System.Drawing.SystemColors.ControlDark;
            this.l1.Location = new System.Drawing.Point(23, 75);
            this.l1.Name = "l1";
            this.l1.Size = new System.Drawing.Size(181, 10);
            this.l1.TabIndex = 41;
            // 
            // bSetColour
            // 
            this.bSetColour.Enabled = false;
            this.bSetColour.Location = new System.Drawing.Point(122, 102);
            this.bSetColour.Name = "bSetColour";
            this.bSetColour.Size = new System.Drawing.Size(81, 28);
            this.bSetColour.TabIndex = 43;
            this.bSetColour.Text = "Set Colour";
            this.bSetColour.UseVisualStyleBackColor = true;
            this.bSetColour.Click += new System.EventHandler(this.bSetColour_Click);
            // 
            // c0
            // 
            this.c0.BackColor = System.Drawing.SystemColors.ControlDark;
            this.c0.Location = new System.Drawing.Point(23, 104);
            this.c0.Name = "c0";
            this.c0.Size = new System.Drawing.Size(27, 10);
            this.c0.TabIndex = 44;
            this.c0.Click += new System.EventHandler(this.c_Click);
            // 
            // c1
            // 
            this.c1.BackColor = System.Drawing.SystemColors.ControlDark;
            this.c1.Location = new System.Drawing.Point(53, 104);
            this.c1.Name = "c1";
            this.c1.Size = new System.Drawing.Size(27, 10);
            this.c1.TabIndex = 45;
            this.c1.Click += new System.EventHandler(this.c_Click);
            // 
            // c2
            // 
            this.c2.BackColor = System.Drawing.SystemColors.ControlDark;
            this.c2.Location = new System.Drawing.Point(83, 104);
            this.c2.Name = "c2";
            this.c2.Size = new System.Drawing.Size(27, 10);
            this.c2.TabIndex = 46;
            this.c2.Click += new System.EventHandler(this.c_Click);
            // 
            // c3
            // 
            this.c3.BackColor = System.Drawing.SystemColors.ControlDark;
            this.c3.Location = new System.Drawing.Point(23, 117);
            this.c3.Name = "c3";
            this.c3.Size = new System.Drawing.Size(27, 10);
            this.c3.TabIndex = 47;
            this.c3.Click += new System.EventHandler(this.c_Click);
            // 
            // c4
            // 
            this.c4.BackColor = System.Drawing.SystemColors.ControlDark;
            this.c4.Location = new System.Drawing.Point(53, 117);
            this.c4.Name = "c4";
            this.c4.Size = new System.Drawing.Size(27, 10);
            this.c4.TabIndex = 48;
            this.c4.Click += new System.EventHandler(this.c_Click);
            // 
            // c5
            // 
            this.c5.BackColor = System.Drawing.SystemColors.ControlDark;
            this.c5.Location = new System.Drawing.Point(83, 117);
            this.c5.Name = "c5";
            this.c5.Size = new System.Drawing.Size(27, 10);
            this.c5.TabIndex = 49;
            this.c5.Click += new System.EventHandler(this.c_Click);
            // 
            // bMore
            // 
            this.bMore.Location = new System.Drawing.Point(122, 142);
            this.bMore.Name = "bMore";
            this.bMore.Size = new System.Drawing.Size(81, 28);
            this.bMore.TabIndex = 50;
            this.bMore.Text = "More >>";
            this.bMore.UseVisualStyleBackColor = true;
            this.bMore.Click += new System.EventHandler(this.bMore_Click);
            // 
            // frmSetup
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(222, 338);
            this.Controls.Add(this.bMore);
            this.Controls.Add(this.c5);
            this.Controls.Add(this.c4);
            this.Controls.Add(this.c3);
            this.Controls.Add(this.c2);
            this.Controls.Add(this.c1);
            this.Controls.Add(this.c0);
            this.Controls.Add(this.bSetColour);
            this.Controls.Add(this.l1);
            this.Controls.Add(this.b29);
            this.Controls.Add(this.b28);
            this.Controls.Add(this.b27);
            this.Controls.Add(this.b26);
            this.Controls.Add(this.b25);
            this.Controls.Add(this.b24);
            this.Controls.Add(this.b23);
            this.Controls.Add(this.b22);
            this.Controls.Add(this.b21);
            this.Controls.Add(this.b20);
            this.Controls.Add(this.b19);
            this.Controls.Add(this.b18);
            this.Controls.Add(this.b17);
            this.Controls.Add(this.b16);
            this.Controls.Add(this.b15);
            this.Controls.Add(this.b14);
            this.Controls.Add(this.b13);
            this.Controls.Add(this.b12);
            this.Controls.Add(this.b11);
            this.Controls.Add(this.b10);
            this.Controls.Add(this.b9);
            this.Controls.Add(this.b8);
            this.Controls.Add(this.b0);
            this.Controls.Add(this.b7);
            this.Controls.Add(this.b6);
            this.Controls.Add(this.b5);
            this.Controls.Add(this.b4);
            this.Controls.Add(this.b3);
            this.Controls.Add(this.b2);
            this.Controls.Add(this.b1);
            this.Controls.Add(this.lCount);
            this.Controls.Add(this.tbCount);
            this.Controls.Add(this.bSetName);
            this.Controls.Add(this.bSetID);
            this.Controls.Add(this.bSetDate);
            this.Controls.Add(this.bSetVersion);
            this.Controls.Add(this.tbName);
            this.Controls.Add(this.tbID);
            this.Controls.Add(this.tbDate);
            this.Controls.Add(this.tbVersion);
            this.Controls.Add(this.cbPed);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "frmSetup";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "TorlaNia Setup";
            this.Load += new System.EventHandler(this.frmSetup_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmSetup_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// Replaces the designer captions with localised strings. A key missing from the resources
        /// gives null, which a control shows as empty text.
        /// </summary>
        private void initResources()
        {
            this.Text                       = this.LocRM.GetString("frmSetup");
            this.lCount.Text                = this.LocRM.GetString("pedCount");
            this.bSetColour.Text            = this.LocRM.GetString("setColour");
            this.bMore.Text                 = this.LocRM.GetString("more");
            this.bSetVersion.Text           = this.LocRM.GetString("setVersion");
            this.bSetDate.Text              = this.LocRM.GetString("setDate");
            this.bSetID.Text                = this.LocRM.GetString("setID");
            this.bSetName.Text              = this.LocRM.GetString("setName");
        }


        /// <summary>
        /// Native entry points. Each returns a status, and every caller shown treats 0 as success
        /// and any other code as an error to show. Pointer arguments are out values written by the
        /// library.
        /// </summary>
        [DllImport("XYFDDLL.dll")]
        public static extern int USB_Init(IntPtr p);
        [DllImport("XYFDDLL.dll")]
        public static extern int USB_Term();
        [DllImport("XYFDDLL.dll")]
        public static extern unsafe int USB_GetPedometerCount(int* p);
        [DllImport("XYFDDLL.dll")]
        public static unsafe extern int USB_GetPedometerAtIndex(int i, int* h);
        [DllImport("XYFDDLL.dll")]
        public static unsafe extern int USB_GetVersion(int pHandle, int* version);
        [DllImport("XYFDDLL.dll")]
        public static extern int USB_SetVersion(int pHandle, int version);
        [DllImport("XYFDDLL.dll")]
        public static unsafe extern int USB_GetID(int p, int* h);
        [DllImport("XYFDDLL.dll")]
        public static extern int USB_SetID(int p, int h);
        [DllImport("XYFDDLL.dll")]
        public static unsafe extern int USB_GetName(int pHandle, byte* pBuf, int bufSize);
        [DllImport("XYFDDLL.dll")]
        public static unsafe extern int USB_SetName(int p, byte* n);
        [DllImport("XYFDDLL.dll")]
        public static unsafe extern int USB_TextOut(int p, byte* n);
        [DllImport("XYFDDLL.dll")]
        public static extern int USB_SetDayTime(int p, int nYear, int nMonth, int nDay, int nHour, int nMinute, int nSec);
        [DllImport("XYFDDLL.dll")]
        public static unsafe extern int USB_GetDayTime(int p, int* nYear, int* nMonth, int* nDay, int* nHour, int* nMinute, int* nSec);
        [DllImport("XYFDDLL.dll")]
        public static unsafe extern int USB_GetDataCount(int p, int* ncount);
        [DllImport("XYFDDLL.dll")]
        public static unsafe extern int USB_GetData(int p, int index, void* n);
        [DllImport("XYFDDLL.dll")]
        public static extern int USB_DeleteData();
        [DllImport("XYFDDLL.dll")]
        public static extern int USB_DeleteAllData();
        [DllImport("XYFDDLL.dll")]
        public static unsafe extern int USB_ExportAllData(int p, byte* n1, byte* n2);
        [DllImport("XYFDDLL.dll")]
        public static extern int USB_GetExportDataState();
        [DllImport("XYFDDLL.dll")]
        public static unsafe extern int USB_GetExportDataProgress(int p, int* progress);

        /// <summary>
        /// Label ci goes into slot i, the same index that c_Click parses from the name.
        /// </summary>
        private void setArrays()
        {
            this.lCols[0] = this.c0;
            this.lCols[1] = this.c1;
            this.lCols[2] = this.c2;
            this.lCols[3] = this.c3;
            this.lCols[4] = this.c4;
            this.lCols[5] = this.c5;
        }

        /// <summary>
        /// Sets the device clock to the current local time to the second. The 2000 offset assumes a
        /// year of 2000 or later.
        /// </summary>
        private void setDate(int pHand)
        {
            DateTime local = DateTime.UtcNow.ToLocalTime();
            // The device stores the year as an offset from 2000, so 2015 is sent as 15. getDayTime
            // adds 2000 back.
            int ret = USB_SetDayTime(pHand, local.Year - 2000, local.Month, local.Day, local.Hour, local.Minute, local.Second);
            if (ret != 0)
            {
                MessageBox.Show("USB_SetDayTime error: " + ret.ToString());
            }
        }

        /// <summary>
        /// Shows a message on a non-zero status. Callers still refresh the display afterwards.
        /// </summary>
        private void setID(int pHand, int ID)
        {
            int rc = USB_SetID(pHand, ID);
            if (rc != 0)
            {
                MessageBox.Show("USB_SetID error: " + rc.ToString());
            }
        }

        /// <summary>
        /// Applies the height and caption for the current state. It is called on load and on every
        /// toggle.
        /// </summary>
        private void setMore()
        {
            if (this.expanded)
            {
                this.bMore.Text = this.LocRM.GetString("less");
                this.Height = LSIZE;
            }
            else
            {
                this.bMore.Text = this.LocRM.GetString("more");
                this.Height = SSIZE;
            }
        }

        private void setVersion(int pHand)
        {
            // 6000 is the version that selectPed and updateList check for before reading
            // date, name or ID.
            int rc = USB_SetVersion(pHand, 6000);
            if (rc != 0)
            {
                MessageBox.Show("USB_SetVersion error: " + rc.ToString());
            }
        }

        private void stopDLL()
        {
            try
            {
                // This is wrapped because USB_Term throws when the DLL could not be loaded. Errors
                // are ignored on shutdown.
                USB_Term();
            }
            catch
            {
            }
        }

        private void tbID_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Digits pass, and so do control characters below space, such as backspace. Everything
            // else is dropped.
            if (!((e.KeyChar >= '0' && e.KeyChar <= '9') || e.KeyChar < ' '))
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Load enables this timer, so the library starts about 10 ms after the form loads and not
        /// inside Load itself.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            // The timer turns itself off first, so USB_Init runs only once.
            this.timer1.Enabled = false;
            int rc = 0;
            try
            {
                // The window handle is passed in; the arrival and removal notifications handled in
                // WndProc arrive on this window.
                rc = USB_Init(this.Handle);
            }
            catch (SystemException se)
            {
                MessageBox.Show("DLL Not found. Exiting:  " + se.Message, "XYFDDL.DLL", MessageBoxButtons.OK);
                base.Close();
            }
            // When loading fails, rc is still 0, so only the not-found message appears before the
            // form closes.
            if (rc != 0)
            {
                MessageBox.Show("USB_Init error: " + rc.ToString());
            }
        }

        /// <summary>
        /// Runs once for each removal message and redraws from an empty state, so fields from the
        /// removed device do not stay.
        /// </summary>
        private void timer2_Tick(object sender, EventArgs e)
        {
            this.timer2.Enabled = false;
            this.clearAll();
            this.updateList();
            if (this.cbPed.Items.Count == 0)
            {
                // With no devices left, the leftover combo text is cleared.
                this.cbPed.Text = "";
            }
        }

        protected override void WndProc(ref Message msg)
        {
            switch (msg.Msg)
            {
                case PEDO_WM_PEDOMETERARRIVAL:
                    // WParam and LParam are cast straight to int. LParam is taken as the handle of
                    // the new pedometer and selected directly.
                    this.onPedArrival((int)msg.WParam, (int)msg.LParam);
                    break;

                case PEDO_WM_PEDOMETERCOMPLETE:
                    // The removal refresh is deferred to timer2 rather than run while handling the
                    // message.
                    this.onPedRemoved((int)msg.WParam, (int)msg.LParam);
                    break;

                case 0x717:
                    break;

                case PEDO_WM_EXPORTDATAFINISH:
                    break;

                case PEDO_WM_EXPORTDATACHANGED:
                    break;
            }
            // The base handler runs for every message, including the ones handled above.
            base.WndProc(ref msg);
        }

        /// <summary>
        /// wp is not used. updateList already selects and shows the last device, and selectPed then
        /// shows device lp instead, while the combo box still shows the last item.
        /// </summary>
        private void onPedArrival(int wp, int lp)
        {
            this.updateList();
            this.selectPed(lp);
        }

        /// <summary>
        /// Both message arguments are ignored. The timer only schedules a full refresh.
        /// </summary>
        private void onPedRemoved(int w, int l)
        {
            // timer2 turns itself off on its first tick, so this gives one refresh about 10 ms
            // later.
            this.timer2.Enabled = true;
        }

        /// <summary>
        /// Displays one device, the one whose handle is passed. Green boxes mean the read value
        /// passed its check, and salmon means it did not.
        /// </summary>
        private void selectPed(int pHand)
        {
            this.clearAll();
            int version = this.getVersion(pHand);
            // Unless the version reads as 6000, date, name and ID are not read. A failed read
            // returns 0 and takes this branch too.
            if (version != 6000)
            {
                this.tbVersion.BackColor = Color.DarkSalmon;
            }
            else
            {
                this.tbVersion.BackColor = Color.Chartreuse;
                if (this.getDayTime(pHand))
                {
                    this.tbDate.BackColor = Color.Chartreuse;
                }
                else
                {
                    this.tbDate.BackColor = Color.DarkSalmon;
                }
                // getName and getID run only here and in updateList, and both need the 6000
                // version first.
                this.getName(pHand);
                this.getID(pHand);
            }
        }

        /// <summary>
        /// Rebuilds the combo box from the library on every call, reading each device's handle,
        /// version, ID and name. Any failing call shows its own message box inside the loop.
        /// </summary>
        private void updateList()
        {
            // Also writes the count into tbCount, so the count box refreshes with the list.
            this.pCount = this.getCount();
            this.cbPed.Items.Clear();
            for (int i = 0; i < this.pCount; i++)
            {
                int pHand = this.getHandle(i);
                int version = this.getVersion(pHand);
                int ID;
                string name;
                if (version == 6000)
                {
                    // getID also recolours l1 and the highlight as a side effect. The last device
                    // listed leaves its colour until the next selectPed.
                    ID = this.getID(pHand);
                    name = this.getName(pHand);
                }
                else
                {
                    ID = 0;
                    name = "ERROR";
                }
                // pHands is indexed in step with the combo items, so SelectedIndex maps straight
                // to a handle.
                this.pHands[i] = pHand;
                // The ID is padded to six digits, for example 42 gives "000042:  NAME". Devices
                // with a version other than 6000 show "000000:  ERROR".
                this.cbPed.Items.Add(ID.ToString("000000") + ":  " + name);
            }
            // The last device is selected, which fires SelectedIndexChanged and selectPed for it.
            // An empty list gives -1, which that handler ignores.
            this.cbPed.SelectedIndex = this.cbPed.Items.Count - 1;
        }

        private void frmSetup_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The state is written only if the user toggled the panel during this session.
            if (this.appChanged)
            {
                try
                {
                    Application.UserAppDataRegistry.SetValue("expanded", this.expanded);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            }
            // The DLL is released last, after the settings are saved.
            this.stopDLL();
        }

        /// <summary>
        /// n starts at 0, so a failure that leaves it untouched gives an empty list in updateList.
        /// </summary>
        private unsafe int getCount()
        {
            int n = 0;
            lock (this)
            {
                int rc = USB_GetPedometerCount(&n);
                if (rc != 0)
                {
                    MessageBox.Show("USB_GetPedometerCount error: " + rc.ToString());
                }
                this.tbCount.Text = n.ToString();
            }
            return n;
        }

        /// <summary>
        /// Order: restore the state, size the form, schedule library start, then link and paint the
        /// colour controls.
        /// </summary>
        private void frmSetup_Load(object sender, EventArgs e)
        {
            // The saved panel state is loaded before setMore applies the matching height.
            this.initLocals();
            this.setMore();
            // USB_Init runs on the first tick, after Load returns.
            this.timer1.Enabled = true;
            // setArrays must run before doColours, which reads lCols. Otherwise doColours hits
            // null entries.
            this.setArrays();
            this.doColours();
        }
    }
}
