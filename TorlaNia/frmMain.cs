/*
 * Main window of a pedometer charting program. It builds its controls, loads settings and local
 * data, and starts a native USB library that reports device events back to the window. The
 * constructor shows a splash form on its own thread while the window is built. After Load
 * finishes, timer4 calls USB_Init with the window handle, and WndProc then passes the library's
 * messages to arrival, removal and export handlers. A new device is checked (version and ID)
 * before it is added to today's record and the list. Device writes that report BusyError are
 * queued as Retry entries and timer3 is switched on.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using System.Resources;
using System.Runtime.InteropServices;
using System.Threading;
using System.Reflection;
using System.Media;

namespace TorlaNia
{
	public partial class frmMain : Form
	{
		const bool DEBUGGING = false;
		const bool DEBUGMSG = true;
		/// <summary>
		/// Window message numbers that the native library posts to this form's handle once USB_Init
		/// has been given it; WndProc compares msg.Msg against these four values.
		/// </summary>
		const int PEDO_WM_PEDOMETERARRIVAL = 1813;
		const int PEDO_WM_PEDOMETERCOMPLETE = 1814;
		const int PEDO_WM_EXPORTDATAFINISH = 1816;
		const int PEDO_WM_EXPORTDATACHANGED = 1817;

		// Table Modes
		const int STEPS = 0;
		const int DIST = 1;
		const int PERCENT = 2;
		const int UEND = 3;

		const int MaxPeds = 50;
		const int MaxActivities = 9;
		const int MaxPedlist = 14;
		const int MaxColours = 30;

		/// <summary>
		/// Function codes stored in each Retry entry so the queued write can be told apart;
		/// showRetry turns them back into readable names.
		/// </summary>
		const int fnDate = 1;
		const int fnVersion = 2;
		const int fnID = 3;
		const int fnName = 4;
		const int fnText = 5;
		
		/// <summary>
		/// Result from a device write meaning the device was busy; setID, textOut, setDate and
		/// setName queue a retry only for this value, and other failures are not retried.
		/// </summary>
		const int BusyError = - 10;
		const string errString = "---";

		/// <summary>
		/// Count passed with every queued Retry.
		/// </summary>
		const int RETRIES = 5;

		public const int PIE = 1;
		public const int VBAR = 2;
		public const int HBAR = 3;
		public const int LINE = 4;
		public const int TABLE = 5;

		public const string LOCFILE = "\\ewlcl.dat";
		public const string CFGFILE = "\\ewcfg.dat";
		const int ZMIN = 2;


		/// <summary>
		/// Set only when USB_Init returns 0 in timer4_Tick; stays false if the library reports an
		/// error.
		/// </summary>
		private bool initDone = false;
		/// <summary>
		/// Value getID returns when the handle is not positive, because pID is seeded from it
		/// before any native call.
		/// </summary>
		private int fakeID = 0;
		/// <summary>
		/// Retry queue sized MaxPeds in Load; retryIdx is the index of the last filled slot, so -1
		/// means empty and addRetry increments before storing.
		/// </summary>
		private Retry[] retries;
		private int retryIdx = -1;

		private int selectedPed;
		private int selectedActivity;
		private int AllowedPeds;
		private string oldPed;
		private string oldLen;

		private string errCaption = "";
		private string errText = "";

        /// <summary>
        /// Native device calls; pointer parameters receive output values, so callers pass the
        /// address of a local inside unsafe code, as getID does, and a return of 0 is treated as
        /// success.
        /// </summary>
        [DllImport("XYFDDLL.dll")]
		unsafe public static extern int USB_Init(IntPtr wHandle);
		[DllImport("XYFDDLL.dll")]
		unsafe public static extern int USB_Term();
		[DllImport("XYFDDLL.dll")]
		unsafe public static extern int USB_GetPedometerCount(int * pHandle);
		[DllImport("XYFDDLL.dll")]
		unsafe public static extern int USB_GetPedometerAtIndex(int index, int * pHandle);
		 
		[DllImport("XYFDDLL.dll")]
		unsafe public static extern int USB_GetVersion(int pHandle, int * version);
		[DllImport("XYFDDLL.dll")]
		unsafe public static extern int USB_SetVersion(int pHandle, int version);
		[DllImport("XYFDDLL.dll")]
		unsafe public static extern int USB_GetID(int pHandle, int * pID);
		[DllImport("XYFDDLL.dll")]
		unsafe public static extern int USB_SetID(int pHandle, int ID);
		[DllImport("XYFDDLL.dll")]
		unsafe public static extern int USB_GetName(int pHandle, byte *  pBuf, int bufSize);
		[DllImport("XYFDDLL.dll")]
		unsafe public static extern int USB_SetName(int pHandle, byte *  pBuf);
		[DllImport("XYFDDLL.dll")]
		unsafe public static extern int USB_TextOut(int pHandle, byte * pBuf);
		[DllImport("XYFDDLL.dll")]
		unsafe public static extern int USB_SetDayTime( int pHandle, int nYear, int nMonth, int nDay, int nHour, int nMinute, int nSec );
		[DllImport("XYFDDLL.dll")]
		unsafe public static extern int USB_GetDayTime( int p, int * nYear, int * nMonth, int * nDay, int * nHour, int * nMinute, int * nSec );
		[DllImport("XYFDDLL.dll")]
		public static extern unsafe int USB_GetDataCount(  int pHandle, int *nCount );
		[DllImport("XYFDDLL.dll")]
		public static extern unsafe int USB_GetData( int pHandle, int index, void *pBuf );
		
		[DllImport("XYFDDLL.dll")]
		unsafe public static extern int USB_DeleteData( int pHandle, int year, int month, int day );
		[DllImport("XYFDDLL.dll")]
		unsafe public static extern int USB_DeleteAllData( int	pHandle );
		// Pass *null in as params unless reading lite data
		[DllImport("XYFDDLL.dll")]
		unsafe public static extern int USB_ExportAllData( int pHandle, byte * null1, byte * null2 );
		[DllImport("XYFDDLL.dll")]
		unsafe public static extern int USB_GetExportDataState( int pHandle, int * nState );
		[DllImport("XYFDDLL.dll")]
		unsafe public static extern int USB_GetExportDataProgress( int pHandle, int * progress );
		[DllImport("user32.dll", SetLastError=true, CharSet=CharSet.Unicode)]
		internal static extern int  MessageBeep(int uType );


		#region UIDecls
		private System.ComponentModel.IContainer components;
		public System.Windows.Forms.Panel pan1;
		private System.Windows.Forms.Panel pan4;
		private System.Windows.Forms.Panel pan3;
		private System.Windows.Forms.Label lPed;
		private System.Windows.Forms.PictureBox pb1;
		private System.Windows.Forms.CheckBox d0;
		private Label c0;
		private TextBox b0;
		public Button bExport;

		private System.Windows.Forms.CheckBox d8;
		private Label c8;
		private TextBox b8;
		private System.Windows.Forms.CheckBox d7;
		private Label c7;
		private TextBox b7;
		private System.Windows.Forms.CheckBox d6;
		private Label c6;
		private TextBox b6;
		private System.Windows.Forms.CheckBox d5;
		private Label c5;
		private TextBox b5;
		private System.Windows.Forms.CheckBox d4;
		private Label c4;
		private TextBox b4;
		private System.Windows.Forms.CheckBox d3;
		private Label c3;
		private TextBox b3;
		private System.Windows.Forms.CheckBox d2;
		private Label c2;
		private TextBox b2;
		private System.Windows.Forms.CheckBox d1;
		private Label c1;
		private TextBox b1;
		private System.Windows.Forms.PictureBox i0;
		private System.Windows.Forms.PictureBox i2;
		private System.Windows.Forms.PictureBox i4;
		private System.Windows.Forms.PictureBox i6;
		private System.Windows.Forms.PictureBox i7;
		private System.Windows.Forms.PictureBox i5;
		private System.Windows.Forms.PictureBox i3;
		private System.Windows.Forms.PictureBox i1;
		private System.Windows.Forms.RadioButton bPie;
		private System.Windows.Forms.RadioButton bVBar;
		private System.Windows.Forms.RadioButton bLine;
		private System.Windows.Forms.RadioButton bTable;
		private System.Windows.Forms.CheckBox cbAxes;
		private System.Windows.Forms.SaveFileDialog sfd1;
		private Button a0;
		private Button a8;
		private Button a1;
		private Button a2;
		private Button a3;
		private Button a4;
		private Button a5;
		private Button a6;
		private Button a7;
		public System.Windows.Forms.ToolTip tt1;
		private System.Windows.Forms.TextBox tb1;
		private System.Windows.Forms.TextBox tb6;
		private System.Windows.Forms.TextBox tb5;
		private System.Windows.Forms.TextBox tb4;
		private System.Windows.Forms.TextBox tb3;
		private System.Windows.Forms.TextBox tb2;
		private System.Windows.Forms.Button rScroll;
		private System.Windows.Forms.Button lScroll;
		private System.Windows.Forms.Label hand1;
		private System.Windows.Forms.Label hand6;
		private System.Windows.Forms.Label hand5;
		private System.Windows.Forms.Label hand4;
		private System.Windows.Forms.Label hand3;
		private System.Windows.Forms.Label hand2;
		private System.Windows.Forms.RadioButton bHBar;
		private System.Windows.Forms.CheckBox cbLab;
		private System.Windows.Forms.CheckBox cbAvg;
        private System.Windows.Forms.PictureBox i9;
		private System.Windows.Forms.PictureBox i8;
		public Button bColours;
		private System.Windows.Forms.ColorDialog cd1;
		private System.Windows.Forms.PictureBox i13;
		private System.Windows.Forms.PictureBox i12;
		private System.Windows.Forms.PictureBox i11;
		private System.Windows.Forms.PictureBox i10;
		private System.Windows.Forms.TextBox tbTitle;
		private System.Windows.Forms.MonthCalendar mc1;
		private System.Windows.Forms.Panel panel1;
		public System.Windows.Forms.Button bCapture;
		private System.Windows.Forms.Button bNextDate;
		private System.Windows.Forms.Button bPrevDate;
		private System.Windows.Forms.Button bDate;
		private System.Windows.Forms.Button bDown;
		private System.Windows.Forms.Button bUp;
		private System.Windows.Forms.Label ID4;
		private System.Windows.Forms.Label ID3;
		private System.Windows.Forms.Label ID2;
		private System.Windows.Forms.Label ID1;
		private System.Windows.Forms.Label ID6;
		private System.Windows.Forms.Label ID5;
		private System.Windows.Forms.Timer timer1;
		private System.Windows.Forms.ProgressBar pg1;
		public System.Windows.Forms.Button bCopy;
		private System.Windows.Forms.CheckBox d13;
		private Label c13;
		private Button a9;
		private Button a10;
		private Button a11;
		private Button a12;
		private Button a13;
		private System.Windows.Forms.CheckBox d12;
		private Label c12;
		private TextBox b13;
		private System.Windows.Forms.CheckBox d11;
		private Label c11;
		private TextBox b12;
		private System.Windows.Forms.CheckBox d10;
		private Label c10;
		private TextBox b11;
		private System.Windows.Forms.CheckBox d9;
		private Label c9;
		private TextBox b10;
		private TextBox b9;
		private System.Windows.Forms.PictureBox i14;
		private System.Windows.Forms.PictureBox i15;
		private System.Windows.Forms.PictureBox pb2;
		private System.Windows.Forms.CheckBox cbTitle;
		private System.Windows.Forms.CheckBox cbAll;
		private System.Windows.Forms.Timer timer2;
		private System.Windows.Forms.Timer timer3;
		private System.Windows.Forms.ListBox lbSet;
		private System.Windows.Forms.Timer timer4;
		private System.Windows.Forms.Timer timer5;
		private System.Windows.Forms.Label lStride;
		private System.Windows.Forms.TextBox len1;
		private System.Windows.Forms.TextBox len6;
		private System.Windows.Forms.TextBox len5;
		private System.Windows.Forms.TextBox len4;
		private System.Windows.Forms.TextBox len3;
		private System.Windows.Forms.TextBox len2;
		private System.Windows.Forms.Button bUnits;
		private System.Windows.Forms.PictureBox u1;
		private System.Windows.Forms.PictureBox u0;
		private System.Windows.Forms.PictureBox u2;
		private System.Windows.Forms.Label p6;
		private System.Windows.Forms.Label p5;
		private System.Windows.Forms.Label p4;
		private System.Windows.Forms.Label p3;
		private System.Windows.Forms.Label p2;
		private System.Windows.Forms.Label p1;
		#endregion

		public int drStyle;
		public int hLast;
		public int vLast;
		public int lLast;

		public bool fullScreen;
		public string aPath;

		public Settings settings;
		public Locals locals;
		public string configPath;

		public bool lclChanged;
		public bool cfgChanged;

		private Pen myPen;

		private bool BARLINE = true;
		private bool allowPaint = false;
		
		private bool validChart = false;
		private bool showPeds = false;
		private bool exporting;
		private int currHandle = 0;
		private int currProgress;

		private int lOffset = 0; // linechart list offset
		private int pOffset = 0; // pie chart list offset

		private int chartHeight = 0;

		public ResourceManager LocRM;

		private StreamWriter wFile;
		/// <summary>
		/// Row controls indexed by position, filled by setArrays from the designer fields; Load
		/// reads a[0] through a[13], so setArrays must run first.
		/// </summary>
		private Button[] a = new Button[MaxPedlist];
		private TextBox[] b = new TextBox[MaxPedlist];
		private Label[] c = new Label[MaxPedlist];
		private CheckBox[] d = new CheckBox[MaxPedlist];

		/// <summary>
		/// Index of the last used slot in today.peds, with -1 meaning none; loadPedometer searches
		/// slots 0 to nextPed and uses nextPed + 1 for a new device.
		/// </summary>
		private int nextPed = - 1;
		public AutoCompleteStringCollection actlist;

		Random r = new Random();

		public Color[] cols = new Color[MaxPedlist];
		public Color[] defcols = new Color[MaxColours];

		public DateTime lastFile;
		public int idxUnits;

		public Rectangle chart1 = new Rectangle();
		public Rectangle chart = new Rectangle();

		public SolidBrush brushChart = new SolidBrush(Color.Black);
		public SolidBrush brushChart1 = new SolidBrush(Color.Black);

        private int zoomStart;
        private int zoomLast;
        private int startTime;
        private int endTime;
        private int lastStart;
        private int lastEnd;
        private int scaleMin;
        private int scaleMax;

        public int[] sData = new int[MaxPeds];

        private Bitmap img;
        private Bitmap img1;
        private Graphics gg;
        private bool zooming = false;
        private bool lastValid = false;

        private string[] st = new string[MaxPedlist];

		/// <summary>
		/// Per-device rows for up to six pedometers, filled in setArrays in the same order as the
		/// designer fields ending in 1 to 6.
		/// </summary>
		private TextBox[] pedNames = new TextBox[6];
		private TextBox[] pedLengths = new TextBox[6];
		private Label[] pedHandles = new Label[6];
		private Label[] pedIDs = new Label[6];
		private Label[] pedCols = new Label[6];

		/// <summary>
		/// Device slots, created one by one in Load before selectDate runs.
		/// </summary>
		private Pedometer[] peds = new Pedometer[MaxPeds];
		private int[] hDownload = new int[MaxPeds];

		private int spacing = 34;

		private string[] fileList;
		private int fileCount;
		private DateTime[] fileDates;

		private bool allowDraw = true;

		/// <summary>
		/// Record for the selected day, with room for MaxPeds devices; loadPedometer fills its peds
		/// entries and onPedArrival serializes it after each arrival.
		/// </summary>
		EWData2 today = new EWData2(MaxPeds);
		EWData today2 = new EWData(MaxPeds);

		/// <summary>
		/// The splash thread is started before InitializeComponent, so the splash form has its own
		/// message loop while this form is built. LocRM is created before initResources, because
		/// localized text is looked up through it from this assembly under the base name
		/// "Wireframe.ewalker".
		/// </summary>
		public frmMain()
		{
			Thread splashThread = new Thread(new ThreadStart(startSplash));
			splashThread.Start();


			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			LocRM = new System.Resources.ResourceManager("Wireframe.ewalker", typeof(frmMain).Assembly);
			initResources();
			
			// Places panel1 two pixels left of bPrevDate, at the top of its container.
			panel1.Left = bPrevDate.Left - 2;
			panel1.Top = 0;

			// Alpha 128 makes the label's white background about half transparent.
			lPed.BackColor = Color.FromArgb(128,255,255,255);
			lPed.ForeColor = Color.Black;
		}

		/// <summary>
		/// Runs on the splash thread; Application.Run gives the splash form a message loop on that
		/// thread and returns only when the splash form closes.
		/// </summary>
		private void startSplash()
		{
			frmSplash f = new frmSplash(true);
			Application.Run(f);
		}


		#region Loading

		/// <summary>
		/// The order here matters: setArrays must fill the row arrays before the layout loop,
		/// settings and locals must exist before InitLocals and InitSettings, and the peds slots
		/// are created before selectDate. USB start-up is deferred to timer4 so it runs after Load
		/// returns.
		/// </summary>
		private void frmMain_Load(object sender, System.EventArgs e)
		{
			settings = new Settings() ;
			locals = new Locals() ;
			string localPath = Application.CommonAppDataPath;
			// Drops the last path segment of the common data folder, so X\Y\Z becomes X\Y, the
			// folder stored as aPath.
			aPath = localPath.Remove(localPath.LastIndexOf(Path.DirectorySeparatorChar));

			myPen = new Pen(Color.Black);

			bPie.BackgroundImage = i0.BackgroundImage;
			bVBar.BackgroundImage = i2.BackgroundImage;
			bLine.BackgroundImage = i4.BackgroundImage;
			bTable.BackgroundImage = i6.BackgroundImage;
			bHBar.BackgroundImage =  i8.BackgroundImage;
			setArrays();

			int i;
			// Stacks each row spacing pixels below row 0. With spacing 34, row 3 sits at a[0].Top
			// + 102, and its check box is 10 pixels lower than the row.
			for (i = 0; i < MaxPedlist; i++)
			{
				a[i].Top = b[i].Top = c[i].Top = a[0].Top + (spacing * i);
				b[i].Left = b[0].Left; 
				d[i].Top = a[i].Top + 10;
				tt1.SetToolTip(a[i], LocRM.GetString("ttActivity"));	
			}

			for (i = 0; i < 6; i++)
			{
				tt1.SetToolTip(pedNames[i], LocRM.GetString("ttChange"));
				tt1.SetToolTip(pedLengths[i], LocRM.GetString("ttLengths"));
			}

			// One collection is shared by every activity text box, so an entry added to actlist is
			// offered as a completion in all rows.
			actlist = new AutoCompleteStringCollection();
			for (i = 0; i < MaxPedlist; i++)
			{
				b[i].AutoCompleteCustomSource = actlist;
			}
			
				

			bDate.Text = mc1.SelectionStart.ToLongDateString();
			pan1.Top = pan4.Bottom;
			pan1Layout();
			// The chart area is the gap between pan4's bottom and pan3's top; chart1 covers pan4
			// plus that gap, starting at pan4's top-left corner.
			chartHeight = pan3.Top - pan4.Bottom;
			chart1.X = pan4.Left;
			chart1.Y = pan4.Top;;
			chart1.Width = pan4.Width;
			chart1.Height = chartHeight + pan4.Height;
			// Centres pb1 horizontally inside pan4.
			pb1.Left = (pan4.Width - pb1.Width)/2;

			InitLocals();
			InitSettings();
			
			selectChartType();
			if (settings.allowPie)
			{
				bPie.Checked = true;
			}
			else if (settings.allowVBar)
			{
				bVBar.Checked = true;
				vClick();
			}
			else if (settings.allowHBar)
			{
				bHBar.Checked = true;
				hClick();
			}
			else if (settings.allowLine)
			{
				bLine.Checked = true;
				lClick();
			}
			else if (settings.allowTable)
			{
				bTable.Checked = true;
			}
			getDateFiles();
			timer5.Enabled = true;

            for (i = 0; i < MaxPeds; i++)
            {
                peds[i] = new Pedometer();
            }

            selectDate(DateTime.Today, true);

            bColours.Left = 10;


			// Depends on the panel positions set above, so it must come after the layout code.
			AllowedPeds = getAllowedPeds();
			// Retry storage and its index are reset before timer4 starts USB initialization,
			// because device events that lead to addRetry can only arrive after that.
			retries = new Retry[MaxPeds];
			retryIdx = -1;
			timer4.Enabled = true;
		}

		/// <summary>
		/// One-shot handler: it disables its own timer first so it runs once. USB_Init receives
		/// this window's handle, which the library uses as the target of the messages WndProc
		/// handles. If the DLL or an entry point cannot be loaded, a SystemException is raised; the
		/// error is shown and the form closes.
		/// </summary>
		private void timer4_Tick(object sender, EventArgs e)
		{
			timer4.Enabled = false;
			try
			{
			    if (USB_Init(Handle) != 0)
				    showMsg("XYFDDLL.dll", "USB_Init error");
				else
					initDone = true;
            }
			catch (SystemException se)
			{
				MessageBox.Show("Error: " + se.Message, "XYFDDLL.DLL Load Error", MessageBoxButtons.OK);
				Close();
			}
		}

		/// <summary>
		/// Checks pie, vertical bar, horizontal bar, line and table in that order, and only the
		/// first allowed type is chosen. The bar and line choices also call their click handlers.
		/// </summary>
		private void selectChartType()
		{
			if (settings.allowPie)
			{
				bPie.Checked = true;
				return;
			}
			if (settings.allowVBar)
			{
				bVBar.Checked = true;
				vClick();
				return;
			}
			if (settings.allowHBar)
			{
				bHBar.Checked = true;
				hClick();
				return;
			}
			if (settings.allowLine)
			{
				bLine.Checked = true;
				lClick();
				return;
			}
			if (settings.allowTable)
			{
				bTable.Checked = true;
				return;
			}
		}

		/// <summary>
		/// Counts how many rows of spacing pixels fit between pan4 and pan3 after 41 pixels are
		/// reserved, and passes that count with MaxPedlist to mmin. A 450-pixel gap gives (450 -
		/// 41) / 34 = 12 by integer division.
		/// </summary>
		private int getAllowedPeds()
		{
			return (int)mmin(MaxPedlist, ((pan3.Top - pan4.Bottom - 41) / spacing));
		}

		/// <summary>
		/// Maps designer fields to index arrays so the rest of the form can work with rows by
		/// position. The 30 default colours are set before initColours is called; entries 25 to 29
		/// repeat the values of entries 7 to 11.
		/// </summary>
		private void setArrays()
		{
			a[0] = a0; b[0] = b0; c[0] = c0; d[0] = d0;
			a[1] = a1; b[1] = b1; c[1] = c1; d[1] = d1;
			a[2] = a2; b[2] = b2; c[2] = c2; d[2] = d2;
			a[3] = a3; b[3] = b3; c[3] = c3; d[3] = d3;
			a[4] = a4; b[4] = b4; c[4] = c4; d[4] = d4;
			a[5] = a5; b[5] = b5; c[5] = c5; d[5] = d5;
			a[6] = a6; b[6] = b6; c[6] = c6; d[6] = d6;
			a[7] = a7; b[7] = b7; c[7] = c7; d[7] = d7;
			a[8] = a8; b[8] = b8; c[8] = c8; d[8] = d8;
			a[9] = a9; b[9] = b9; c[9] = c9; d[9] = d9;
            a[10] = a10; b[10] = b10; c[10] = c10; d[10] = d10;
            a[11] = a11; b[11] = b11; c[11] = c11; d[11] = d11;
            a[12] = a12; b[12] = b12; c[12] = c12; d[12] = d12;
            a[13] = a13; b[13] = b13; c[13] = c13; d[13] = d13;


            defcols[0] = Color.FromArgb(255, 0, 0);
            defcols[1] = Color.FromArgb(255, 255, 0);
            defcols[2] = Color.FromArgb(60, 60, 255);
            defcols[3] = Color.FromArgb(0, 255, 0);
            defcols[4] = Color.FromArgb(255, 155, 0);
            defcols[5] = Color.FromArgb(150, 0, 150);
            defcols[6] = Color.FromArgb(255, 130, 130);
            defcols[7] = Color.FromArgb(255, 255, 130);
            defcols[8] = Color.FromArgb(70, 128, 180);
            defcols[9] = Color.FromArgb(150, 255, 150);
            defcols[10] = Color.FromArgb(255, 215, 45);
            defcols[11] = Color.FromArgb(240, 20, 240);
            defcols[12] = Color.FromArgb(170, 0, 0);
            defcols[13] = Color.FromArgb(210, 190, 0);
            defcols[14] = Color.FromArgb(0, 0, 110);
            defcols[15] = Color.FromArgb(0, 130, 0);
            defcols[16] = Color.FromArgb(180, 100, 0);
            defcols[17] = Color.FromArgb(80, 0, 80);
            defcols[18] = Color.FromArgb(255, 99, 71);
            defcols[19] = Color.FromArgb(150, 150, 0);
            defcols[20] = Color.FromArgb(0, 255, 255);
            defcols[21] = Color.FromArgb(0, 70, 0);
            defcols[22] = Color.FromArgb(130, 82, 45);
            defcols[23] = Color.FromArgb(255, 20, 120);
            defcols[24] = Color.FromArgb(250, 128, 150);
            defcols[25] = Color.FromArgb(255, 255, 130);
            defcols[26] = Color.FromArgb(70, 128, 180);
            defcols[27] = Color.FromArgb(150, 255, 150);
            defcols[28] = Color.FromArgb(255, 215, 45);
            defcols[29] = Color.FromArgb(240, 20, 240);


 
            initColours();

			pedNames[0] = tb1;
			pedNames[1] = tb2;
			pedNames[2] = tb3;
			pedNames[3] = tb4;
			pedNames[4] = tb5;
			pedNames[5] = tb6;

			pedHandles[0] = hand1;  
			pedHandles[1] = hand2;  
			pedHandles[2] = hand3;  
			pedHandles[3] = hand4;  
			pedHandles[4] = hand5;  
			pedHandles[5] = hand6;  

			pedIDs[0] = ID1;  
			pedIDs[1] = ID2;  
			pedIDs[2] = ID3;  
			pedIDs[3] = ID4;  
			pedIDs[4] = ID5;  
			pedIDs[5] = ID6;  

			pedLengths[0] = len1;
			pedLengths[1] = len2;
			pedLengths[2] = len3;
			pedLengths[3] = len4;
			pedLengths[4] = len5;
			pedLengths[5] = len6;

			pedCols[0] = p1;
			pedCols[1] = p2;
			pedCols[2] = p3;
			pedCols[3] = p4;
			pedCols[4] = p5;
			pedCols[5] = p6;
		}

		#endregion

		#region Drawing

		/// <summary>
		/// Passes the four library messages to their handlers, with lp carrying the device handle
		/// the handlers use; base.WndProc still runs for every message, these included, so normal
		/// window handling goes on.
		/// </summary>
		protected override void WndProc(ref Message msg)
		{
			switch(msg.Msg)
			{
				case (PEDO_WM_PEDOMETERARRIVAL):
					onPedArrival((int)msg.WParam, (int)msg.LParam);
					break;
				case (PEDO_WM_PEDOMETERCOMPLETE):
					onPedRemoved((int)msg.WParam, (int)msg.LParam);
					break;
				case(PEDO_WM_EXPORTDATAFINISH):
					onPedExportComplete((int)msg.WParam, (int)msg.LParam);
					break;
				case(PEDO_WM_EXPORTDATACHANGED):
					onPedExportChanged((int)msg.WParam, (int)msg.LParam);
					break;
			}
			base.WndProc(ref msg);
		}

		/// <summary>
		/// Only a device that passes pedValid is loaded. The offsets scroll the line and pie lists
		/// so the selected device is in view: selectedPed 7 gives lOffset 2, and selectedPed 12
		/// gives lOffset 7 and pOffset 3.
		/// </summary>
		private void onPedArrival(int wp, int lp)
		{
			if (pedValid(lp))
			{
				loadPedometer(lp);

				if (selectedPed > 5)
					lOffset = selectedPed - 5;
				if (selectedPed > 9)
					pOffset = selectedPed - 9;
			
				SerializeDate(today);
				showList();
				showPeds = false;
				listPeds(selectedPed, true, false);
			}
		}

		/// <summary>
		/// A device passes only if its version reads 6000 and its ID is positive. If either check
		/// fails, the missing value is written, "INIT" is shown on the device and the user is asked
		/// to reinsert it, and false is returned so this arrival is not loaded. A new ID is the low
		/// 20 bits of the current tick count, so it is never above 1,048,575.
		/// </summary>
		private bool pedValid(int pHandle)
		{
			bool pValid = true;
			int result;
			result = getVersion(pHandle);
			if (result != 6000)
			{
				pValid = false;
				setVersion(pHandle, 6000);
			}
			result = getID(pHandle);
			if (result <= 0)
			{
				pValid = false;
				result = ((int)(DateTime.Now.Ticks & 0x000fffff));
				setID(pHandle, result);
			}
			if (!pValid)
			{
				textOut(pHandle, "INIT");
				showError("Pedometer Not Initialised", "Please Remove and Replace Pedometer Showing \"INIT\"");
			}
			return pValid;
		}

		/// <summary>
		/// The caption and text are placed in fields for startError to read on the new thread. The
		/// error form runs its own message loop there, so the main window keeps handling device
		/// messages.
		/// </summary>
		private void showError(string caption, string text)
		{
			errCaption = caption;
			errText = text;

			System.Threading.Thread errorThread = new System.Threading.Thread(new ThreadStart(startError));
			errorThread.Start();
		}

		private void startError()
		{
			frmError f = new frmError(errCaption, errText);
			Application.Run(f);
		}

		/// <summary>
		/// Only a BusyError result is queued for retry, as an fnID entry with the ID in para1.
		/// </summary>
		private void setID(int pHandle, int ID)
		{
			if (doSetID(pHandle, ID) == BusyError)
			{
				addRetry(pHandle, fnID, ID, "", RETRIES);
			}
			
		}

		private int doSetID(int pHandle, int ID)
		{
			return USB_SetID(pHandle, ID);
		}
		
		/// <summary>
		/// Queues a busy write as an fnText entry; the text goes in para2 because para1 holds
		/// numbers only.
		/// </summary>
		private void textOut(int pHandle, string txtout)
		{
			if (doTextOut(pHandle, txtout) == BusyError)
			{
				addRetry(pHandle, fnText, 0, txtout, RETRIES);
			}
		}

		/// <summary>
		/// The device is removed from both lists at once, but the list is redrawn later, on
		/// timer2's next tick.
		/// </summary>
		private void onPedRemoved(int wp, int lp)
		{
			delList(lp);
			RemoveFromDownloadList(lp);

			timer2.Enabled = true;
		}

		/// <summary>
		/// One-shot: the timer switches itself off and redraws the list once for each removal that
		/// started it.
		/// </summary>
		private void timer2_Tick(object sender, EventArgs e)
		{
			timer2.Enabled = false;
			showList();
		}

		/// <summary>
		/// wp holds progress in its low 16 bits and the total in its high 16 bits. With wp =
		/// 0x000A0005, progress is 5 and total is 10, giving 5 * 1000 / 10 = 500 added to
		/// currProgress; multiplying before dividing keeps integer precision.
		/// </summary>
		private void onPedExportChanged(int wp, int lp)
		{
			int progress = wp & 0xffff;
			int total = (wp >> 16);
			pg1.Value = progress * 1000/total + currProgress;
		}

		/// <summary>
		/// Queues a busy write as an fnDate entry; no parameters are stored, so doSetDate takes the
		/// clock time again when it runs.
		/// </summary>
		private void setDate(int pHandle)
		{
			if (doSetDate(pHandle) == BusyError)
			{
				addRetry(pHandle, fnDate, 0, "", RETRIES);
			}
		}

		/// <summary>
		/// Sends local time with the year as an offset from 2000, so 2024 goes out as 24; the other
		/// fields are passed unchanged.
		/// </summary>
		private int doSetDate(int pHandle)
		{
			DateTime dt = DateTime.UtcNow.ToLocalTime();

			return USB_SetDayTime(pHandle, 
				dt.Year - 2000,
				dt.Month,
				dt.Day,
				dt.Hour,
				dt.Minute,
				dt.Second);
		}

		/// <summary>
		/// Because the index is incremented before storing, the first entry goes to slot 0. timer3
		/// is switched on each time an entry is added.
		/// </summary>
		private void addRetry(int pHandle, int fn, int para1, string para2, int count)
		{
			retryIdx++;
			retries[retryIdx] = new Retry(pHandle, fn, para1, para2, count);
			timer3.Enabled = true;
		}

		/// <summary>
		/// Adds a readable line to lbSet and selects the newest item so it scrolls into view; a
		/// code not listed here is shown as "Unknown".
		/// </summary>
		private void showRetry(int fn, int para1, string para2)
		{
			string fnStr ="Unknown";
			switch (fn)
			{
				case fnDate:
					fnStr = "SetTimeDate";
					break;
				case fnID:
					fnStr = "SetID";
					break;
				case fnName:
					fnStr = "SetName";
					break;
				case fnText:
					fnStr = "TextOut";
					break;
				case fnVersion:
					fnStr = "SetVersion";
					break;
			}
			lbSet.Items.Add(fnStr + ": " + para1.ToString() + ", " + para2);
			lbSet.SelectedIndex = lbSet.Items.Count - 1;
		}

		/// <summary>
		/// If the day has changed, today's record is switched to the current date first. The device
		/// is then matched by ID in slots 0 to nextPed. If no slot matches, i ends at nextPed + 1,
		/// a new EWStruct2 goes there and addList is called. The ID and name are read from the
		/// device again on every arrival.
		/// </summary>
		private void loadPedometer(int pHandle)
		{
			int i;
			int ID = getID(pHandle);
			if (today.date != DateTime.Today)
				selectDate(DateTime.Today, true);
			for (i = 0; i <= nextPed; i++)
			{
				if (today.peds[i].pedID == ID)
					break; 
			}
			selectedPed = i;
			if (i == (nextPed + 1)) {
				today.peds[i] = new EWStruct2();
				addList(pHandle);
			}
			today.peds[i].pedID = getID(pHandle);
			today.peds[i].pedName = getName(pHandle);

			AddToDownloadList(pHandle);
		}

		/// <summary>
		/// Queues a busy write as an fnName entry, with the name in para2.
		/// </summary>
		private void setName(int pHandle, string pName)
		{
			if (doSetName(pHandle, pName) == BusyError)
			{
				addRetry(pHandle, fnName, 0, pName, RETRIES);
			}
		}

		/// <summary>
		/// Returns fakeID when the handle is not positive. A result of -2 is not reported and still
		/// returns pID; any other nonzero result shows a message.
		/// </summary>
		private unsafe int getID(int pHandle)
		{
			int rslt;
			int pID = fakeID;
			if (pHandle > 0)
			{
				rslt = USB_GetID(pHandle, &pID);
				if (rslt != 0 && rslt != -2)
					showMsg("USB_GetID",  "Error " + rslt.ToString());
			}
			return pID;
		}

		#endregion

	}
}
