using System;
using System.Windows.Forms;

namespace TorlaNia
{
	public partial class frmMain
	{
		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMain));
			this.pan4 = new System.Windows.Forms.Panel();
			this.lScroll = new System.Windows.Forms.Button();
			this.p1 = new System.Windows.Forms.Label();
			this.tb1 = new System.Windows.Forms.TextBox();
			this.hand1 = new System.Windows.Forms.Label();
			this.ID1 = new System.Windows.Forms.Label();
			this.len1 = new System.Windows.Forms.TextBox();
			this.p2 = new System.Windows.Forms.Label();
			this.tb2 = new System.Windows.Forms.TextBox();
			this.hand2 = new System.Windows.Forms.Label();
			this.ID2 = new System.Windows.Forms.Label();
			this.len2 = new System.Windows.Forms.TextBox();
			this.p3 = new System.Windows.Forms.Label();
			this.tb3 = new System.Windows.Forms.TextBox();
			this.hand3 = new System.Windows.Forms.Label();
			this.ID3 = new System.Windows.Forms.Label();
			this.len3 = new System.Windows.Forms.TextBox();
			this.p4 = new System.Windows.Forms.Label();
			this.tb4 = new System.Windows.Forms.TextBox();
			this.hand4 = new System.Windows.Forms.Label();
			this.ID4 = new System.Windows.Forms.Label();
			this.len4 = new System.Windows.Forms.TextBox();
			this.p5 = new System.Windows.Forms.Label();
			this.tb5 = new System.Windows.Forms.TextBox();
			this.hand5 = new System.Windows.Forms.Label();
			this.ID5 = new System.Windows.Forms.Label();
			this.len5 = new System.Windows.Forms.TextBox();
			this.p6 = new System.Windows.Forms.Label();
			this.tb6 = new System.Windows.Forms.TextBox();
			this.hand6 = new System.Windows.Forms.Label();
			this.ID6 = new System.Windows.Forms.Label();
			this.len6 = new System.Windows.Forms.TextBox();
			this.rScroll = new System.Windows.Forms.Button();
			this.lStride = new System.Windows.Forms.Label();
			this.pb1 = new System.Windows.Forms.PictureBox();
			this.bPrevDate = new System.Windows.Forms.Button();
			this.bDate = new System.Windows.Forms.Button();
			this.bNextDate = new System.Windows.Forms.Button();
			this.bPie = new System.Windows.Forms.RadioButton();
			this.bVBar = new System.Windows.Forms.RadioButton();
			this.bHBar = new System.Windows.Forms.RadioButton();
			this.bLine = new System.Windows.Forms.RadioButton();
			this.bTable = new System.Windows.Forms.RadioButton();
			this.cbAvg = new System.Windows.Forms.CheckBox();
			this.cbAxes = new System.Windows.Forms.CheckBox();
			this.cbLab = new System.Windows.Forms.CheckBox();
			this.cbTitle = new System.Windows.Forms.CheckBox();
			this.pan1 = new System.Windows.Forms.Panel();
			this.lPed = new System.Windows.Forms.Label();
			this.bUp = new System.Windows.Forms.Button();
			this.bDown = new System.Windows.Forms.Button();
			this.a0 = new System.Windows.Forms.Button();
			this.b0 = new System.Windows.Forms.TextBox();
			this.c0 = new System.Windows.Forms.Label();
			this.d0 = new System.Windows.Forms.CheckBox();
			this.a1 = new System.Windows.Forms.Button();
			this.b1 = new System.Windows.Forms.TextBox();
			this.c1 = new System.Windows.Forms.Label();
			this.d1 = new System.Windows.Forms.CheckBox();
			this.a2 = new System.Windows.Forms.Button();
			this.b2 = new System.Windows.Forms.TextBox();
			this.c2 = new System.Windows.Forms.Label();
			this.d2 = new System.Windows.Forms.CheckBox();
			this.a3 = new System.Windows.Forms.Button();
			this.b3 = new System.Windows.Forms.TextBox();
			this.c3 = new System.Windows.Forms.Label();
			this.d3 = new System.Windows.Forms.CheckBox();
			this.a4 = new System.Windows.Forms.Button();
			this.b4 = new System.Windows.Forms.TextBox();
			this.c4 = new System.Windows.Forms.Label();
			this.d4 = new System.Windows.Forms.CheckBox();
			this.a5 = new System.Windows.Forms.Button();
			this.b5 = new System.Windows.Forms.TextBox();
			this.c5 = new System.Windows.Forms.Label();
			this.d5 = new System.Windows.Forms.CheckBox();
			this.a6 = new System.Windows.Forms.Button();
			this.b6 = new System.Windows.Forms.TextBox();
			this.c6 = new System.Windows.Forms.Label();
			this.d6 = new System.Windows.Forms.CheckBox();
			this.a7 = new System.Windows.Forms.Button();
			this.b7 = new System.Windows.Forms.TextBox();
			this.c7 = new System.Windows.Forms.Label();
			this.d7 = new System.Windows.Forms.CheckBox();
			this.a8 = new System.Windows.Forms.Button();
			this.b8 = new System.Windows.Forms.TextBox();
			this.c8 = new System.Windows.Forms.Label();
			this.d8 = new System.Windows.Forms.CheckBox();
			this.a9 = new System.Windows.Forms.Button();
			this.b9 = new System.Windows.Forms.TextBox();
			this.c9 = new System.Windows.Forms.Label();
			this.d9 = new System.Windows.Forms.CheckBox();
			this.a10 = new System.Windows.Forms.Button();
			this.b10 = new System.Windows.Forms.TextBox();
			this.c10 = new System.Windows.Forms.Label();
			this.d10 = new System.Windows.Forms.CheckBox();
			this.a11 = new System.Windows.Forms.Button();
			this.b11 = new System.Windows.Forms.TextBox();
			this.c11 = new System.Windows.Forms.Label();
			this.d11 = new System.Windows.Forms.CheckBox();
			this.a12 = new System.Windows.Forms.Button();
			this.b12 = new System.Windows.Forms.TextBox();
			this.c12 = new System.Windows.Forms.Label();
			this.d12 = new System.Windows.Forms.CheckBox();
			this.a13 = new System.Windows.Forms.Button();
			this.b13 = new System.Windows.Forms.TextBox();
			this.c13 = new System.Windows.Forms.Label();
			this.d13 = new System.Windows.Forms.CheckBox();
			this.cbAll = new System.Windows.Forms.CheckBox();
			this.bCopy = new System.Windows.Forms.Button();
			this.pan3 = new System.Windows.Forms.Panel();
			this.bColours = new System.Windows.Forms.Button();
			this.bExport = new System.Windows.Forms.Button();
			this.bCapture = new System.Windows.Forms.Button();
			this.bUnits = new System.Windows.Forms.Button();
			this.pg1 = new System.Windows.Forms.ProgressBar();
			this.lbSet = new System.Windows.Forms.ListBox();
			this.pb2 = new System.Windows.Forms.PictureBox();
			this.tbTitle = new System.Windows.Forms.TextBox();
			this.panel1 = new System.Windows.Forms.Panel();
			this.mc1 = new System.Windows.Forms.MonthCalendar();
			this.i0 = new System.Windows.Forms.PictureBox();
			this.i1 = new System.Windows.Forms.PictureBox();
			this.i2 = new System.Windows.Forms.PictureBox();
			this.i3 = new System.Windows.Forms.PictureBox();
			this.i4 = new System.Windows.Forms.PictureBox();
			this.i5 = new System.Windows.Forms.PictureBox();
			this.i6 = new System.Windows.Forms.PictureBox();
			this.i7 = new System.Windows.Forms.PictureBox();
			this.i8 = new System.Windows.Forms.PictureBox();
			this.i9 = new System.Windows.Forms.PictureBox();
			this.i10 = new System.Windows.Forms.PictureBox();
			this.i11 = new System.Windows.Forms.PictureBox();
			this.i12 = new System.Windows.Forms.PictureBox();
			this.i13 = new System.Windows.Forms.PictureBox();
			this.i14 = new System.Windows.Forms.PictureBox();
			this.i15 = new System.Windows.Forms.PictureBox();
			this.u0 = new System.Windows.Forms.PictureBox();
			this.u1 = new System.Windows.Forms.PictureBox();
			this.u2 = new System.Windows.Forms.PictureBox();
			this.tt1 = new System.Windows.Forms.ToolTip(this.components);
			this.cd1 = new System.Windows.Forms.ColorDialog();
			this.sfd1 = new System.Windows.Forms.SaveFileDialog();
			this.timer1 = new System.Windows.Forms.Timer(this.components);
			this.timer2 = new System.Windows.Forms.Timer(this.components);
			this.timer3 = new System.Windows.Forms.Timer(this.components);
			this.timer4 = new System.Windows.Forms.Timer(this.components);
			this.timer5 = new System.Windows.Forms.Timer(this.components);
			this.pan4.SuspendLayout();
			this.pan1.SuspendLayout();
			this.pan3.SuspendLayout();
			this.panel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pb1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pb2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.i0)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.i1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.i2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.i3)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.i4)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.i5)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.i6)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.i7)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.i8)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.i9)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.i10)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.i11)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.i12)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.i13)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.i14)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.i15)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.u0)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.u1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.u2)).BeginInit();
			this.SuspendLayout();
			// 
			// pan4
			// 
			this.pan4.Controls.Add(this.cbTitle);
			this.pan4.Controls.Add(this.cbLab);
			this.pan4.Controls.Add(this.cbAxes);
			this.pan4.Controls.Add(this.cbAvg);
			this.pan4.Controls.Add(this.bTable);
			this.pan4.Controls.Add(this.bLine);
			this.pan4.Controls.Add(this.bHBar);
			this.pan4.Controls.Add(this.bVBar);
			this.pan4.Controls.Add(this.bPie);
			this.pan4.Controls.Add(this.bNextDate);
			this.pan4.Controls.Add(this.bDate);
			this.pan4.Controls.Add(this.bPrevDate);
			this.pan4.Controls.Add(this.pb1);
			this.pan4.Controls.Add(this.lStride);
			this.pan4.Controls.Add(this.rScroll);
			this.pan4.Controls.Add(this.len6);
			this.pan4.Controls.Add(this.ID6);
			this.pan4.Controls.Add(this.hand6);
			this.pan4.Controls.Add(this.tb6);
			this.pan4.Controls.Add(this.p6);
			this.pan4.Controls.Add(this.len5);
			this.pan4.Controls.Add(this.ID5);
			this.pan4.Controls.Add(this.hand5);
			this.pan4.Controls.Add(this.tb5);
			this.pan4.Controls.Add(this.p5);
			this.pan4.Controls.Add(this.len4);
			this.pan4.Controls.Add(this.ID4);
			this.pan4.Controls.Add(this.hand4);
			this.pan4.Controls.Add(this.tb4);
			this.pan4.Controls.Add(this.p4);
			this.pan4.Controls.Add(this.len3);
			this.pan4.Controls.Add(this.ID3);
			this.pan4.Controls.Add(this.hand3);
			this.pan4.Controls.Add(this.tb3);
			this.pan4.Controls.Add(this.p3);
			this.pan4.Controls.Add(this.len2);
			this.pan4.Controls.Add(this.ID2);
			this.pan4.Controls.Add(this.hand2);
			this.pan4.Controls.Add(this.tb2);
			this.pan4.Controls.Add(this.p2);
			this.pan4.Controls.Add(this.len1);
			this.pan4.Controls.Add(this.ID1);
			this.pan4.Controls.Add(this.hand1);
			this.pan4.Controls.Add(this.tb1);
			this.pan4.Controls.Add(this.p1);
			this.pan4.Controls.Add(this.lScroll);
			this.pan4.Dock = System.Windows.Forms.DockStyle.Top;
			this.pan4.Name = "pan4";
			this.pan4.Size = new System.Drawing.Size(1024, 114);
			// 
			// lScroll
			// 
			this.lScroll.Location = new System.Drawing.Point(4, 4);
			this.lScroll.Name = "lScroll";
			this.lScroll.Size = new System.Drawing.Size(22, 88);
			this.lScroll.TabIndex = 0;
			this.lScroll.Text = "<";
			this.lScroll.UseVisualStyleBackColor = true;
			this.lScroll.Visible = false;
			this.lScroll.Click += new System.EventHandler(this.lScroll_Click);
			// 
			// p1
			// 
			this.p1.BackColor = System.Drawing.Color.DarkGray;
			this.p1.Location = new System.Drawing.Point(30, 4);
			this.p1.Name = "p1";
			this.p1.Size = new System.Drawing.Size(88, 8);
			this.p1.Visible = false;
			// 
			// tb1
			// 
			this.tb1.BackColor = System.Drawing.SystemColors.ControlLight;
			this.tb1.Cursor = System.Windows.Forms.Cursors.Hand;
			this.tb1.Location = new System.Drawing.Point(30, 14);
			this.tb1.MaxLength = 5;
			this.tb1.Name = "tb1";
			this.tb1.ReadOnly = true;
			this.tb1.Size = new System.Drawing.Size(88, 20);
			this.tb1.TabIndex = 1;
			this.tb1.Visible = false;
			this.tb1.Click += new System.EventHandler(this.name_Click);
			this.tb1.DoubleClick += new System.EventHandler(this.pedName_DoubleClick);
			this.tb1.Leave += new System.EventHandler(this.pedName_Leave);
			this.tb1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.pedName_KeyPress);
			// 
			// hand1
			// 
			this.hand1.Cursor = System.Windows.Forms.Cursors.Hand;
			this.hand1.Location = new System.Drawing.Point(30, 36);
			this.hand1.Name = "hand1";
			this.hand1.Size = new System.Drawing.Size(88, 16);
			this.hand1.Visible = false;
			this.hand1.Click += new System.EventHandler(this.hand_Click);
			// 
			// ID1
			// 
			this.ID1.Cursor = System.Windows.Forms.Cursors.Hand;
			this.ID1.Location = new System.Drawing.Point(30, 54);
			this.ID1.Name = "ID1";
			this.ID1.Size = new System.Drawing.Size(88, 16);
			this.ID1.Visible = false;
			this.ID1.Click += new System.EventHandler(this.ID_Click);
			// 
			// len1
			// 
			this.len1.Cursor = System.Windows.Forms.Cursors.Hand;
			this.len1.Location = new System.Drawing.Point(30, 72);
			this.len1.Name = "len1";
			this.len1.ReadOnly = true;
			this.len1.Size = new System.Drawing.Size(88, 20);
			this.len1.TabIndex = 2;
			this.len1.Visible = false;
			this.len1.DoubleClick += new System.EventHandler(this.len_DoubleClick);
			this.len1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.len_KeyPress);
			this.len1.Leave += new System.EventHandler(this.len_Leave);
			// 
			// p2
			// 
			this.p2.BackColor = System.Drawing.Color.DarkGray;
			this.p2.Location = new System.Drawing.Point(122, 4);
			this.p2.Name = "p2";
			this.p2.Size = new System.Drawing.Size(88, 8);
			this.p2.Visible = false;
			// 
			// tb2
			// 
			this.tb2.BackColor = System.Drawing.SystemColors.ControlLight;
			this.tb2.Cursor = System.Windows.Forms.Cursors.Hand;
			this.tb2.Location = new System.Drawing.Point(122, 14);
			this.tb2.MaxLength = 5;
			this.tb2.Name = "tb2";
			this.tb2.ReadOnly = true;
			this.tb2.Size = new System.Drawing.Size(88, 20);
			this.tb2.TabIndex = 3;
			this.tb2.Visible = false;
			this.tb2.Click += new System.EventHandler(this.name_Click);
			this.tb2.DoubleClick += new System.EventHandler(this.pedName_DoubleClick);
			this.tb2.Leave += new System.EventHandler(this.pedName_Leave);
			this.tb2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.pedName_KeyPress);
			// 
			// hand2
			// 
			this.hand2.Cursor = System.Windows.Forms.Cursors.Hand;
			this.hand2.Location = new System.Drawing.Point(122, 36);
			this.hand2.Name = "hand2";
			this.hand2.Size = new System.Drawing.Size(88, 16);
			this.hand2.Visible = false;
			this.hand2.Click += new System.EventHandler(this.hand_Click);
			// 
			// ID2
			// 
			this.ID2.Cursor = System.Windows.Forms.Cursors.Hand;
			this.ID2.Location = new System.Drawing.Point(122, 54);
			this.ID2.Name = "ID2";
			this.ID2.Size = new System.Drawing.Size(88, 16);
			this.ID2.Visible = false;
			this.ID2.Click += new System.EventHandler(this.ID_Click);
			// 
			// len2
			// 
			this.len2.Cursor = System.Windows.Forms.Cursors.Hand;
			this.len2.Location = new System.Drawing.Point(122, 72);
			this.len2.Name = "len2";
			this.len2.ReadOnly = true;
			this.len2.Size = new System.Drawing.Size(88, 20);
			this.len2.TabIndex = 4;
			this.len2.Visible = false;
			this.len2.DoubleClick += new System.EventHandler(this.len_DoubleClick);
			this.len2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.len_KeyPress);
			this.len2.Leave += new System.EventHandler(this.len_Leave);
			// 
			// p3
			// 
			this.p3.BackColor = System.Drawing.Color.DarkGray;
			this.p3.Location = new System.Drawing.Point(214, 4);
			this.p3.Name = "p3";
			this.p3.Size = new System.Drawing.Size(88, 8);
			this.p3.Visible = false;
			// 
			// tb3
			// 
			this.tb3.BackColor = System.Drawing.SystemColors.ControlLight;
			this.tb3.Cursor = System.Windows.Forms.Cursors.Hand;
			this.tb3.Location = new System.Drawing.Point(214, 14);
			this.tb3.MaxLength = 5;
			this.tb3.Name = "tb3";
			this.tb3.ReadOnly = true;
			this.tb3.Size = new System.Drawing.Size(88, 20);
			this.tb3.TabIndex = 5;
			this.tb3.Visible = false;
			this.tb3.Click += new System.EventHandler(this.name_Click);
			this.tb3.DoubleClick += new System.EventHandler(this.pedName_DoubleClick);
			this.tb3.Leave += new System.EventHandler(this.pedName_Leave);
			this.tb3.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.pedName_KeyPress);
			// 
			// hand3
			// 
			this.hand3.Cursor = System.Windows.Forms.Cursors.Hand;
			this.hand3.Location = new System.Drawing.Point(214, 36);
			this.hand3.Name = "hand3";
			this.hand3.Size = new System.Drawing.Size(88, 16);
			this.hand3.Visible = false;
			this.hand3.Click += new System.EventHandler(this.hand_Click);
			// 
			// ID3
			// 
			this.ID3.Cursor = System.Windows.Forms.Cursors.Hand;
			this.ID3.Location = new System.Drawing.Point(214, 54);
			this.ID3.Name = "ID3";
			this.ID3.Size = new System.Drawing.Size(88, 16);
			this.ID3.Visible = false;
			this.ID3.Click += new System.EventHandler(this.ID_Click);
			// 
			// len3
			// 
			this.len3.Cursor = System.Windows.Forms.Cursors.Hand;
			this.len3.Location = new System.Drawing.Point(214, 72);
			this.len3.Name = "len3";
			this.len3.ReadOnly = true;
			this.len3.Size = new System.Drawing.Size(88, 20);
			this.len3.TabIndex = 6;
			this.len3.Visible = false;
			this.len3.DoubleClick += new System.EventHandler(this.len_DoubleClick);
			this.len3.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.len_KeyPress);
			this.len3.Leave += new System.EventHandler(this.len_Leave);
			// 
			// p4
			// 
			this.p4.BackColor = System.Drawing.Color.DarkGray;
			this.p4.Location = new System.Drawing.Point(306, 4);
			this.p4.Name = "p4";
			this.p4.Size = new System.Drawing.Size(88, 8);
			this.p4.Visible = false;
			// 
			// tb4
			// 
			this.tb4.BackColor = System.Drawing.SystemColors.ControlLight;
			this.tb4.Cursor = System.Windows.Forms.Cursors.Hand;
			this.tb4.Location = new System.Drawing.Point(306, 14);
			this.tb4.MaxLength = 5;
			this.tb4.Name = "tb4";
			this.tb4.ReadOnly = true;
			this.tb4.Size = new System.Drawing.Size(88, 20);
			this.tb4.TabIndex = 7;
			this.tb4.Visible = false;
			this.tb4.Click += new System.EventHandler(this.name_Click);
			this.tb4.DoubleClick += new System.EventHandler(this.pedName_DoubleClick);
			this.tb4.Leave += new System.EventHandler(this.pedName_Leave);
			this.tb4.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.pedName_KeyPress);
			// 
			// hand4
			// 
			this.hand4.Cursor = System.Windows.Forms.Cursors.Hand;
			this.hand4.Location = new System.Drawing.Point(306, 36);
			this.hand4.Name = "hand4";
			this.hand4.Size = new System.Drawing.Size(88, 16);
			this.hand4.Visible = false;
			this.hand4.Click += new System.EventHandler(this.hand_Click);
			// 
			// ID4
			// 
			this.ID4.Cursor = System.Windows.Forms.Cursors.Hand;
			this.ID4.Location = new System.Drawing.Point(306, 54);
			this.ID4.Name = "ID4";
			this.ID4.Size = new System.Drawing.Size(88, 16);
			this.ID4.Visible = false;
			this.ID4.Click += new System.EventHandler(this.ID_Click);
			// 
			// len4
			// 
			this.len4.Cursor = System.Windows.Forms.Cursors.Hand;
			this.len4.Location = new System.Drawing.Point(306, 72);
			this.len4.Name = "len4";
			this.len4.ReadOnly = true;
			this.len4.Size = new System.Drawing.Size(88, 20);
			this.len4.TabIndex = 8;
			this.len4.Visible = false;
			this.len4.DoubleClick += new System.EventHandler(this.len_DoubleClick);
			this.len4.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.len_KeyPress);
			this.len4.Leave += new System.EventHandler(this.len_Leave);
			// 
			// p5
			// 
			this.p5.BackColor = System.Drawing.Color.DarkGray;
			this.p5.Location = new System.Drawing.Point(398, 4);
			this.p5.Name = "p5";
			this.p5.Size = new System.Drawing.Size(88, 8);
			this.p5.Visible = false;
			// 
			// tb5
			// 
			this.tb5.BackColor = System.Drawing.SystemColors.ControlLight;
			this.tb5.Cursor = System.Windows.Forms.Cursors.Hand;
			this.tb5.Location = new System.Drawing.Point(398, 14);
			this.tb5.MaxLength = 5;
			this.tb5.Name = "tb5";
			this.tb5.ReadOnly = true;
			this.tb5.Size = new System.Drawing.Size(88, 20);
			this.tb5.TabIndex = 9;
			this.tb5.Visible = false;
			this.tb5.Click += new System.EventHandler(this.name_Click);
			this.tb5.DoubleClick += new System.EventHandler(this.pedName_DoubleClick);
			this.tb5.Leave += new System.EventHandler(this.pedName_Leave);
			this.tb5.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.pedName_KeyPress);
			// 
			// hand5
			// 
			this.hand5.Cursor = System.Windows.Forms.Cursors.Hand;
			this.hand5.Location = new System.Drawing.Point(398, 36);
			this.hand5.Name = "hand5";
			this.hand5.Size = new System.Drawing.Size(88, 16);
			this.hand5.Visible = false;
			this.hand5.Click += new System.EventHandler(this.hand_Click);
			// 
			// ID5
			// 
			this.ID5.Cursor = System.Windows.Forms.Cursors.Hand;
			this.ID5.Location = new System.Drawing.Point(398, 54);
			this.ID5.Name = "ID5";
			this.ID5.Size = new System.Drawing.Size(88, 16);
			this.ID5.Visible = false;
			this.ID5.Click += new System.EventHandler(this.ID_Click);
			// 
			// len5
			// 
			this.len5.Cursor = System.Windows.Forms.Cursors.Hand;
			this.len5.Location = new System.Drawing.Point(398, 72);
			this.len5.Name = "len5";
			this.len5.ReadOnly = true;
			this.len5.Size = new System.Drawing.Size(88, 20);
			this.len5.TabIndex = 10;
			this.len5.Visible = false;
			this.len5.DoubleClick += new System.EventHandler(this.len_DoubleClick);
			this.len5.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.len_KeyPress);
			this.len5.Leave += new System.EventHandler(this.len_Leave);
			// 
			// p6
			// 
			this.p6.BackColor = System.Drawing.Color.DarkGray;
			this.p6.Location = new System.Drawing.Point(490, 4);
			this.p6.Name = "p6";
			this.p6.Size = new System.Drawing.Size(88, 8);
			this.p6.Visible = false;
			// 
			// tb6
			// 
			this.tb6.BackColor = System.Drawing.SystemColors.ControlLight;
			this.tb6.Cursor = System.Windows.Forms.Cursors.Hand;
			this.tb6.Location = new System.Drawing.Point(490, 14);
			this.tb6.MaxLength = 5;
			this.tb6.Name = "tb6";
			this.tb6.ReadOnly = true;
			this.tb6.Size = new System.Drawing.Size(88, 20);
			this.tb6.TabIndex = 11;
			this.tb6.Visible = false;
			this.tb6.Click += new System.EventHandler(this.name_Click);
			this.tb6.DoubleClick += new System.EventHandler(this.pedName_DoubleClick);
			this.tb6.Leave += new System.EventHandler(this.pedName_Leave);
			this.tb6.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.pedName_KeyPress);
			// 
			// hand6
			// 
			this.hand6.Cursor = System.Windows.Forms.Cursors.Hand;
			this.hand6.Location = new System.Drawing.Point(490, 36);
			this.hand6.Name = "hand6";
			this.hand6.Size = new System.Drawing.Size(88, 16);
			this.hand6.Visible = false;
			this.hand6.Click += new System.EventHandler(this.hand_Click);
			// 
			// ID6
			// 
			this.ID6.Cursor = System.Windows.Forms.Cursors.Hand;
			this.ID6.Location = new System.Drawing.Point(490, 54);
			this.ID6.Name = "ID6";
			this.ID6.Size = new System.Drawing.Size(88, 16);
			this.ID6.Visible = false;
			this.ID6.Click += new System.EventHandler(this.ID_Click);
			// 
			// len6
			// 
			this.len6.Cursor = System.Windows.Forms.Cursors.Hand;
			this.len6.Location = new System.Drawing.Point(490, 72);
			this.len6.Name = "len6";
			this.len6.ReadOnly = true;
			this.len6.Size = new System.Drawing.Size(88, 20);
			this.len6.TabIndex = 12;
			this.len6.Visible = false;
			this.len6.DoubleClick += new System.EventHandler(this.len_DoubleClick);
			this.len6.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.len_KeyPress);
			this.len6.Leave += new System.EventHandler(this.len_Leave);
			// 
			// rScroll
			// 
			this.rScroll.Location = new System.Drawing.Point(582, 4);
			this.rScroll.Name = "rScroll";
			this.rScroll.Size = new System.Drawing.Size(22, 88);
			this.rScroll.TabIndex = 13;
			this.rScroll.Text = ">";
			this.rScroll.UseVisualStyleBackColor = true;
			this.rScroll.Visible = false;
			this.rScroll.Click += new System.EventHandler(this.rScroll_Click);
			// 
			// lStride
			// 
			this.lStride.AutoSize = true;
			this.lStride.Location = new System.Drawing.Point(608, 76);
			this.lStride.Name = "lStride";
			this.lStride.Size = new System.Drawing.Size(60, 13);
			this.lStride.Text = "Stride (cm)";
			this.lStride.Visible = false;
			// 
			// pb1
			// 
			this.pb1.Location = new System.Drawing.Point(412, 96);
			this.pb1.Name = "pb1";
			this.pb1.Size = new System.Drawing.Size(200, 14);
			this.pb1.TabStop = false;
			// 
			// bPrevDate
			// 
			this.bPrevDate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.bPrevDate.Location = new System.Drawing.Point(692, 4);
			this.bPrevDate.Name = "bPrevDate";
			this.bPrevDate.Size = new System.Drawing.Size(30, 28);
			this.bPrevDate.TabIndex = 14;
			this.bPrevDate.Text = "<";
			this.bPrevDate.UseVisualStyleBackColor = true;
			this.bPrevDate.Click += new System.EventHandler(this.bPrevDate_Click);
			// 
			// bDate
			// 
			this.bDate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.bDate.Location = new System.Drawing.Point(726, 4);
			this.bDate.Name = "bDate";
			this.bDate.Size = new System.Drawing.Size(256, 28);
			this.bDate.TabIndex = 15;
			this.bDate.UseVisualStyleBackColor = true;
			this.bDate.Click += new System.EventHandler(this.bDate_Click);
			// 
			// bNextDate
			// 
			this.bNextDate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.bNextDate.Location = new System.Drawing.Point(986, 4);
			this.bNextDate.Name = "bNextDate";
			this.bNextDate.Size = new System.Drawing.Size(30, 28);
			this.bNextDate.TabIndex = 16;
			this.bNextDate.Text = ">";
			this.bNextDate.UseVisualStyleBackColor = true;
			this.bNextDate.Click += new System.EventHandler(this.bNextDate_Click);
			// 
			// bPie
			// 
			this.bPie.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.bPie.Appearance = System.Windows.Forms.Appearance.Button;
			this.bPie.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.bPie.Location = new System.Drawing.Point(692, 36);
			this.bPie.Name = "bPie";
			this.bPie.Size = new System.Drawing.Size(48, 44);
			this.bPie.TabIndex = 17;
			this.bPie.UseVisualStyleBackColor = true;
			this.bPie.CheckedChanged += new System.EventHandler(this.chartType_CheckedChanged);
			// 
			// bVBar
			// 
			this.bVBar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.bVBar.Appearance = System.Windows.Forms.Appearance.Button;
			this.bVBar.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.bVBar.Location = new System.Drawing.Point(744, 36);
			this.bVBar.Name = "bVBar";
			this.bVBar.Size = new System.Drawing.Size(48, 44);
			this.bVBar.TabIndex = 18;
			this.bVBar.UseVisualStyleBackColor = true;
			this.bVBar.CheckedChanged += new System.EventHandler(this.chartType_CheckedChanged);
			this.bVBar.Click += new System.EventHandler(this.bVBar_Click);
			// 
			// bHBar
			// 
			this.bHBar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.bHBar.Appearance = System.Windows.Forms.Appearance.Button;
			this.bHBar.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.bHBar.Location = new System.Drawing.Point(796, 36);
			this.bHBar.Name = "bHBar";
			this.bHBar.Size = new System.Drawing.Size(48, 44);
			this.bHBar.TabIndex = 19;
			this.bHBar.UseVisualStyleBackColor = true;
			this.bHBar.CheckedChanged += new System.EventHandler(this.chartType_CheckedChanged);
			this.bHBar.Click += new System.EventHandler(this.bHBar_Click);
			// 
			// bLine
			// 
			this.bLine.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.bLine.Appearance = System.Windows.Forms.Appearance.Button;
			this.bLine.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.bLine.Location = new System.Drawing.Point(848, 36);
			this.bLine.Name = "bLine";
			this.bLine.Size = new System.Drawing.Size(48, 44);
			this.bLine.TabIndex = 20;
			this.bLine.UseVisualStyleBackColor = true;
			this.bLine.CheckedChanged += new System.EventHandler(this.chartType_CheckedChanged);
			this.bLine.Click += new System.EventHandler(this.bLine_Click);
			// 
			// bTable
			// 
			this.bTable.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.bTable.Appearance = System.Windows.Forms.Appearance.Button;
			this.bTable.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.bTable.Location = new System.Drawing.Point(900, 36);
			this.bTable.Name = "bTable";
			this.bTable.Size = new System.Drawing.Size(48, 44);
			this.bTable.TabIndex = 21;
			this.bTable.UseVisualStyleBackColor = true;
			this.bTable.CheckedChanged += new System.EventHandler(this.chartType_CheckedChanged);
			// 
			// cbAvg
			// 
			this.cbAvg.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.cbAvg.Appearance = System.Windows.Forms.Appearance.Button;
			this.cbAvg.Location = new System.Drawing.Point(692, 86);
			this.cbAvg.Name = "cbAvg";
			this.cbAvg.Size = new System.Drawing.Size(77, 24);
			this.cbAvg.TabIndex = 22;
			this.cbAvg.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.cbAvg.UseVisualStyleBackColor = true;
			this.cbAvg.CheckedChanged += new System.EventHandler(this.cb_CheckedChanged);
			// 
			// cbAxes
			// 
			this.cbAxes.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.cbAxes.Appearance = System.Windows.Forms.Appearance.Button;
			this.cbAxes.CheckState = System.Windows.Forms.CheckState.Checked;
			this.cbAxes.Checked = true;
			this.cbAxes.Location = new System.Drawing.Point(773, 86);
			this.cbAxes.Name = "cbAxes";
			this.cbAxes.Size = new System.Drawing.Size(77, 24);
			this.cbAxes.TabIndex = 23;
			this.cbAxes.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.cbAxes.UseVisualStyleBackColor = true;
			this.cbAxes.CheckedChanged += new System.EventHandler(this.cb_CheckedChanged);
			// 
			// cbLab
			// 
			this.cbLab.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.cbLab.Appearance = System.Windows.Forms.Appearance.Button;
			this.cbLab.CheckState = System.Windows.Forms.CheckState.Checked;
			this.cbLab.Checked = true;
			this.cbLab.Location = new System.Drawing.Point(854, 86);
			this.cbLab.Name = "cbLab";
			this.cbLab.Size = new System.Drawing.Size(77, 24);
			this.cbLab.TabIndex = 24;
			this.cbLab.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.cbLab.UseVisualStyleBackColor = true;
			this.cbLab.CheckedChanged += new System.EventHandler(this.cb_CheckedChanged);
			// 
			// cbTitle
			// 
			this.cbTitle.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.cbTitle.Appearance = System.Windows.Forms.Appearance.Button;
			this.cbTitle.CheckState = System.Windows.Forms.CheckState.Checked;
			this.cbTitle.Checked = true;
			this.cbTitle.Location = new System.Drawing.Point(935, 86);
			this.cbTitle.Name = "cbTitle";
			this.cbTitle.Size = new System.Drawing.Size(77, 24);
			this.cbTitle.TabIndex = 25;
			this.cbTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.cbTitle.UseVisualStyleBackColor = true;
			this.cbTitle.CheckedChanged += new System.EventHandler(this.cb_CheckedChanged);
			// 
			// pan1
			// 
			this.pan1.Controls.Add(this.bCopy);
			this.pan1.Controls.Add(this.cbAll);
			this.pan1.Controls.Add(this.d13);
			this.pan1.Controls.Add(this.c13);
			this.pan1.Controls.Add(this.b13);
			this.pan1.Controls.Add(this.a13);
			this.pan1.Controls.Add(this.d12);
			this.pan1.Controls.Add(this.c12);
			this.pan1.Controls.Add(this.b12);
			this.pan1.Controls.Add(this.a12);
			this.pan1.Controls.Add(this.d11);
			this.pan1.Controls.Add(this.c11);
			this.pan1.Controls.Add(this.b11);
			this.pan1.Controls.Add(this.a11);
			this.pan1.Controls.Add(this.d10);
			this.pan1.Controls.Add(this.c10);
			this.pan1.Controls.Add(this.b10);
			this.pan1.Controls.Add(this.a10);
			this.pan1.Controls.Add(this.d9);
			this.pan1.Controls.Add(this.c9);
			this.pan1.Controls.Add(this.b9);
			this.pan1.Controls.Add(this.a9);
			this.pan1.Controls.Add(this.d8);
			this.pan1.Controls.Add(this.c8);
			this.pan1.Controls.Add(this.b8);
			this.pan1.Controls.Add(this.a8);
			this.pan1.Controls.Add(this.d7);
			this.pan1.Controls.Add(this.c7);
			this.pan1.Controls.Add(this.b7);
			this.pan1.Controls.Add(this.a7);
			this.pan1.Controls.Add(this.d6);
			this.pan1.Controls.Add(this.c6);
			this.pan1.Controls.Add(this.b6);
			this.pan1.Controls.Add(this.a6);
			this.pan1.Controls.Add(this.d5);
			this.pan1.Controls.Add(this.c5);
			this.pan1.Controls.Add(this.b5);
			this.pan1.Controls.Add(this.a5);
			this.pan1.Controls.Add(this.d4);
			this.pan1.Controls.Add(this.c4);
			this.pan1.Controls.Add(this.b4);
			this.pan1.Controls.Add(this.a4);
			this.pan1.Controls.Add(this.d3);
			this.pan1.Controls.Add(this.c3);
			this.pan1.Controls.Add(this.b3);
			this.pan1.Controls.Add(this.a3);
			this.pan1.Controls.Add(this.d2);
			this.pan1.Controls.Add(this.c2);
			this.pan1.Controls.Add(this.b2);
			this.pan1.Controls.Add(this.a2);
			this.pan1.Controls.Add(this.d1);
			this.pan1.Controls.Add(this.c1);
			this.pan1.Controls.Add(this.b1);
			this.pan1.Controls.Add(this.a1);
			this.pan1.Controls.Add(this.d0);
			this.pan1.Controls.Add(this.c0);
			this.pan1.Controls.Add(this.b0);
			this.pan1.Controls.Add(this.a0);
			this.pan1.Controls.Add(this.bDown);
			this.pan1.Controls.Add(this.bUp);
			this.pan1.Controls.Add(this.lPed);
			this.pan1.Location = new System.Drawing.Point(0, 114);
			this.pan1.Name = "pan1";
			this.pan1.Size = new System.Drawing.Size(330, 530);
			// 
			// lPed
			// 
			this.lPed.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
			this.lPed.Location = new System.Drawing.Point(4, 4);
			this.lPed.Name = "lPed";
			this.lPed.Size = new System.Drawing.Size(262, 22);
			// 
			// bUp
			// 
			this.bUp.Location = new System.Drawing.Point(270, 2);
			this.bUp.Name = "bUp";
			this.bUp.Size = new System.Drawing.Size(26, 24);
			this.bUp.TabIndex = 26;
			this.bUp.Text = "^";
			this.bUp.UseVisualStyleBackColor = true;
			this.bUp.Visible = false;
			this.bUp.Click += new System.EventHandler(this.bUp_Click);
			// 
			// bDown
			// 
			this.bDown.Location = new System.Drawing.Point(300, 2);
			this.bDown.Name = "bDown";
			this.bDown.Size = new System.Drawing.Size(26, 24);
			this.bDown.TabIndex = 27;
			this.bDown.Text = "v";
			this.bDown.UseVisualStyleBackColor = true;
			this.bDown.Visible = false;
			this.bDown.Click += new System.EventHandler(this.bDown_Click);
			// 
			// a0
			// 
			this.a0.Location = new System.Drawing.Point(4, 30);
			this.a0.Name = "a0";
			this.a0.Size = new System.Drawing.Size(90, 30);
			this.a0.TabIndex = 28;
			this.a0.UseVisualStyleBackColor = false;
			this.a0.Click += new System.EventHandler(this.a_Click);
			// 
			// b0
			// 
			this.b0.Location = new System.Drawing.Point(98, 30);
			this.b0.Name = "b0";
			this.b0.Size = new System.Drawing.Size(150, 20);
			this.b0.TabIndex = 29;
			this.b0.Leave += new System.EventHandler(this.actName_Leave);
			this.b0.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.actName_KeyPress);
			// 
			// c0
			// 
			this.c0.Location = new System.Drawing.Point(252, 30);
			this.c0.Name = "c0";
			this.c0.Size = new System.Drawing.Size(50, 30);
			this.c0.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// d0
			// 
			this.d0.Location = new System.Drawing.Point(306, 40);
			this.d0.Name = "d0";
			this.d0.Size = new System.Drawing.Size(16, 16);
			this.d0.TabIndex = 30;
			this.d0.UseVisualStyleBackColor = true;
			this.d0.CheckedChanged += new System.EventHandler(this.d_CheckedChanged);
			// 
			// a1
			// 
			this.a1.Location = new System.Drawing.Point(4, 64);
			this.a1.Name = "a1";
			this.a1.Size = new System.Drawing.Size(90, 30);
			this.a1.TabIndex = 31;
			this.a1.UseVisualStyleBackColor = false;
			this.a1.Click += new System.EventHandler(this.a_Click);
			// 
			// b1
			// 
			this.b1.Location = new System.Drawing.Point(98, 64);
			this.b1.Name = "b1";
			this.b1.Size = new System.Drawing.Size(150, 20);
			this.b1.TabIndex = 32;
			this.b1.Leave += new System.EventHandler(this.actName_Leave);
			this.b1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.actName_KeyPress);
			// 
			// c1
			// 
			this.c1.Location = new System.Drawing.Point(252, 64);
			this.c1.Name = "c1";
			this.c1.Size = new System.Drawing.Size(50, 30);
			this.c1.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// d1
			// 
			this.d1.Location = new System.Drawing.Point(306, 74);
			this.d1.Name = "d1";
			this.d1.Size = new System.Drawing.Size(16, 16);
			this.d1.TabIndex = 33;
			this.d1.UseVisualStyleBackColor = true;
			this.d1.CheckedChanged += new System.EventHandler(this.d_CheckedChanged);
			// 
			// a2
			// 
			this.a2.Location = new System.Drawing.Point(4, 98);
			this.a2.Name = "a2";
			this.a2.Size = new System.Drawing.Size(90, 30);
			this.a2.TabIndex = 34;
			this.a2.UseVisualStyleBackColor = false;
			this.a2.Click += new System.EventHandler(this.a_Click);
			// 
			// b2
			// 
			this.b2.Location = new System.Drawing.Point(98, 98);
			this.b2.Name = "b2";
			this.b2.Size = new System.Drawing.Size(150, 20);
			this.b2.TabIndex = 35;
			this.b2.Leave += new System.EventHandler(this.actName_Leave);
			this.b2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.actName_KeyPress);
			// 
			// c2
			// 
			this.c2.Location = new System.Drawing.Point(252, 98);
			this.c2.Name = "c2";
			this.c2.Size = new System.Drawing.Size(50, 30);
			this.c2.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// d2
			// 
			this.d2.Location = new System.Drawing.Point(306, 108);
			this.d2.Name = "d2";
			this.d2.Size = new System.Drawing.Size(16, 16);
			this.d2.TabIndex = 36;
			this.d2.UseVisualStyleBackColor = true;
			this.d2.CheckedChanged += new System.EventHandler(this.d_CheckedChanged);
			// 
			// a3
			// 
			this.a3.Location = new System.Drawing.Point(4, 132);
			this.a3.Name = "a3";
			this.a3.Size = new System.Drawing.Size(90, 30);
			this.a3.TabIndex = 37;
			this.a3.UseVisualStyleBackColor = false;
			this.a3.Click += new System.EventHandler(this.a_Click);
			// 
			// b3
			// 
			this.b3.Location = new System.Drawing.Point(98, 132);
			this.b3.Name = "b3";
			this.b3.Size = new System.Drawing.Size(150, 20);
			this.b3.TabIndex = 38;
			this.b3.Leave += new System.EventHandler(this.actName_Leave);
			this.b3.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.actName_KeyPress);
			// 
			// c3
			// 
			this.c3.Location = new System.Drawing.Point(252, 132);
			this.c3.Name = "c3";
			this.c3.Size = new System.Drawing.Size(50, 30);
			this.c3.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// d3
			// 
			this.d3.Location = new System.Drawing.Point(306, 142);
			this.d3.Name = "d3";
			this.d3.Size = new System.Drawing.Size(16, 16);
			this.d3.TabIndex = 39;
			this.d3.UseVisualStyleBackColor = true;
			this.d3.CheckedChanged += new System.EventHandler(this.d_CheckedChanged);
			// 
			// a4
			// 
			this.a4.Location = new System.Drawing.Point(4, 166);
			this.a4.Name = "a4";
			this.a4.Size = new System.Drawing.Size(90, 30);
			this.a4.TabIndex = 40;
			this.a4.UseVisualStyleBackColor = false;
			this.a4.Click += new System.EventHandler(this.a_Click);
			// 
			// b4
			// 
			this.b4.Location = new System.Drawing.Point(98, 166);
			this.b4.Name = "b4";
			this.b4.Size = new System.Drawing.Size(150, 20);
			this.b4.TabIndex = 41;
			this.b4.Leave += new System.EventHandler(this.actName_Leave);
			this.b4.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.actName_KeyPress);
			// 
			// c4
			// 
			this.c4.Location = new System.Drawing.Point(252, 166);
			this.c4.Name = "c4";
			this.c4.Size = new System.Drawing.Size(50, 30);
			this.c4.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// d4
			// 
			this.d4.Location = new System.Drawing.Point(306, 176);
			this.d4.Name = "d4";
			this.d4.Size = new System.Drawing.Size(16, 16);
			this.d4.TabIndex = 42;
			this.d4.UseVisualStyleBackColor = true;
			this.d4.CheckedChanged += new System.EventHandler(this.d_CheckedChanged);
			// 
			// a5
			// 
			this.a5.Location = new System.Drawing.Point(4, 200);
			this.a5.Name = "a5";
			this.a5.Size = new System.Drawing.Size(90, 30);
			this.a5.TabIndex = 43;
			this.a5.UseVisualStyleBackColor = false;
			this.a5.Click += new System.EventHandler(this.a_Click);
			// 
			// b5
			// 
			this.b5.Location = new System.Drawing.Point(98, 200);
			this.b5.Name = "b5";
			this.b5.Size = new System.Drawing.Size(150, 20);
			this.b5.TabIndex = 44;
			this.b5.Leave += new System.EventHandler(this.actName_Leave);
			this.b5.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.actName_KeyPress);
			// 
			// c5
			// 
			this.c5.Location = new System.Drawing.Point(252, 200);
			this.c5.Name = "c5";
			this.c5.Size = new System.Drawing.Size(50, 30);
			this.c5.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// d5
			// 
			this.d5.Location = new System.Drawing.Point(306, 210);
			this.d5.Name = "d5";
			this.d5.Size = new System.Drawing.Size(16, 16);
			this.d5.TabIndex = 45;
			this.d5.UseVisualStyleBackColor = true;
			this.d5.CheckedChanged += new System.EventHandler(this.d_CheckedChanged);
			// 
			// a6
			// 
			this.a6.Location = new System.Drawing.Point(4, 234);
			this.a6.Name = "a6";
			this.a6.Size = new System.Drawing.Size(90, 30);
			this.a6.TabIndex = 46;
			this.a6.UseVisualStyleBackColor = false;
			this.a6.Click += new System.EventHandler(this.a_Click);
			// 
			// b6
			// 
			this.b6.Location = new System.Drawing.Point(98, 234);
			this.b6.Name = "b6";
			this.b6.Size = new System.Drawing.Size(150, 20);
			this.b6.TabIndex = 47;
			this.b6.Leave += new System.EventHandler(this.actName_Leave);
			this.b6.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.actName_KeyPress);
			// 
			// c6
			// 
			this.c6.Location = new System.Drawing.Point(252, 234);
			this.c6.Name = "c6";
			this.c6.Size = new System.Drawing.Size(50, 30);
			this.c6.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// d6
			// 
			this.d6.Location = new System.Drawing.Point(306, 244);
			this.d6.Name = "d6";
			this.d6.Size = new System.Drawing.Size(16, 16);
			this.d6.TabIndex = 48;
			this.d6.UseVisualStyleBackColor = true;
			this.d6.CheckedChanged += new System.EventHandler(this.d_CheckedChanged);
			// 
			// a7
			// 
			this.a7.Location = new System.Drawing.Point(4, 268);
			this.a7.Name = "a7";
			this.a7.Size = new System.Drawing.Size(90, 30);
			this.a7.TabIndex = 49;
			this.a7.UseVisualStyleBackColor = false;
			this.a7.Click += new System.EventHandler(this.a_Click);
			// 
			// b7
			// 
			this.b7.Location = new System.Drawing.Point(98, 268);
			this.b7.Name = "b7";
			this.b7.Size = new System.Drawing.Size(150, 20);
			this.b7.TabIndex = 50;
			this.b7.Leave += new System.EventHandler(this.actName_Leave);
			this.b7.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.actName_KeyPress);
			// 
			// c7
			// 
			this.c7.Location = new System.Drawing.Point(252, 268);
			this.c7.Name = "c7";
			this.c7.Size = new System.Drawing.Size(50, 30);
			this.c7.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// d7
			// 
			this.d7.Location = new System.Drawing.Point(306, 278);
			this.d7.Name = "d7";
			this.d7.Size = new System.Drawing.Size(16, 16);
			this.d7.TabIndex = 51;
			this.d7.UseVisualStyleBackColor = true;
			this.d7.CheckedChanged += new System.EventHandler(this.d_CheckedChanged);
			// 
			// a8
			// 
			this.a8.Location = new System.Drawing.Point(4, 302);
			this.a8.Name = "a8";
			this.a8.Size = new System.Drawing.Size(90, 30);
			this.a8.TabIndex = 52;
			this.a8.UseVisualStyleBackColor = false;
			this.a8.Click += new System.EventHandler(this.a_Click);
			// 
			// b8
			// 
			this.b8.Location = new System.Drawing.Point(98, 302);
			this.b8.Name = "b8";
			this.b8.Size = new System.Drawing.Size(150, 20);
			this.b8.TabIndex = 53;
			this.b8.Leave += new System.EventHandler(this.actName_Leave);
			this.b8.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.actName_KeyPress);
			// 
			// c8
			// 
			this.c8.Location = new System.Drawing.Point(252, 302);
			this.c8.Name = "c8";
			this.c8.Size = new System.Drawing.Size(50, 30);
			this.c8.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// d8
			// 
			this.d8.Location = new System.Drawing.Point(306, 312);
			this.d8.Name = "d8";
			this.d8.Size = new System.Drawing.Size(16, 16);
			this.d8.TabIndex = 54;
			this.d8.UseVisualStyleBackColor = true;
			this.d8.CheckedChanged += new System.EventHandler(this.d_CheckedChanged);
			// 
			// a9
			// 
			this.a9.Location = new System.Drawing.Point(4, 336);
			this.a9.Name = "a9";
			this.a9.Size = new System.Drawing.Size(90, 30);
			this.a9.TabIndex = 55;
			this.a9.UseVisualStyleBackColor = false;
			this.a9.Click += new System.EventHandler(this.a_Click);
			// 
			// b9
			// 
			this.b9.Location = new System.Drawing.Point(98, 336);
			this.b9.Name = "b9";
			this.b9.Size = new System.Drawing.Size(150, 20);
			this.b9.TabIndex = 56;
			this.b9.Leave += new System.EventHandler(this.actName_Leave);
			this.b9.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.actName_KeyPress);
			// 
			// c9
			// 
			this.c9.Location = new System.Drawing.Point(252, 336);
			this.c9.Name = "c9";
			this.c9.Size = new System.Drawing.Size(50, 30);
			this.c9.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// d9
			// 
			this.d9.Location = new System.Drawing.Point(306, 346);
			this.d9.Name = "d9";
			this.d9.Size = new System.Drawing.Size(16, 16);
			this.d9.TabIndex = 57;
			this.d9.UseVisualStyleBackColor = true;
			this.d9.CheckedChanged += new System.EventHandler(this.d_CheckedChanged);
			// 
			// a10
			// 
			this.a10.Location = new System.Drawing.Point(4, 370);
			this.a10.Name = "a10";
			this.a10.Size = new System.Drawing.Size(90, 30);
			this.a10.TabIndex = 58;
			this.a10.UseVisualStyleBackColor = false;
			this.a10.Click += new System.EventHandler(this.a_Click);
			// 
			// b10
			// 
			this.b10.Location = new System.Drawing.Point(98, 370);
			this.b10.Name = "b10";
			this.b10.Size = new System.Drawing.Size(150, 20);
			this.b10.TabIndex = 59;
			this.b10.Leave += new System.EventHandler(this.actName_Leave);
			this.b10.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.actName_KeyPress);
			// 
			// c10
			// 
			this.c10.Location = new System.Drawing.Point(252, 370);
			this.c10.Name = "c10";
			this.c10.Size = new System.Drawing.Size(50, 30);
			this.c10.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// d10
			// 
			this.d10.Location = new System.Drawing.Point(306, 380);
			this.d10.Name = "d10";
			this.d10.Size = new System.Drawing.Size(16, 16);
			this.d10.TabIndex = 60;
			this.d10.UseVisualStyleBackColor = true;
			this.d10.CheckedChanged += new System.EventHandler(this.d_CheckedChanged);
			// 
			// a11
			// 
			this.a11.Location = new System.Drawing.Point(4, 404);
			this.a11.Name = "a11";
			this.a11.Size = new System.Drawing.Size(90, 30);
			this.a11.TabIndex = 61;
			this.a11.UseVisualStyleBackColor = false;
			this.a11.Click += new System.EventHandler(this.a_Click);
			// 
			// b11
			// 
			this.b11.Location = new System.Drawing.Point(98, 404);
			this.b11.Name = "b11";
			this.b11.Size = new System.Drawing.Size(150, 20);
			this.b11.TabIndex = 62;
			this.b11.Leave += new System.EventHandler(this.actName_Leave);
			this.b11.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.actName_KeyPress);
			// 
			// c11
			// 
			this.c11.Location = new System.Drawing.Point(252, 404);
			this.c11.Name = "c11";
			this.c11.Size = new System.Drawing.Size(50, 30);
			this.c11.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// d11
			// 
			this.d11.Location = new System.Drawing.Point(306, 414);
			this.d11.Name = "d11";
			this.d11.Size = new System.Drawing.Size(16, 16);
			this.d11.TabIndex = 63;
			this.d11.UseVisualStyleBackColor = true;
			this.d11.CheckedChanged += new System.EventHandler(this.d_CheckedChanged);
			// 
			// a12
			// 
			this.a12.Location = new System.Drawing.Point(4, 438);
			this.a12.Name = "a12";
			this.a12.Size = new System.Drawing.Size(90, 30);
			this.a12.TabIndex = 64;
			this.a12.UseVisualStyleBackColor = false;
			this.a12.Click += new System.EventHandler(this.a_Click);
			// 
			// b12
			// 
			this.b12.Location = new System.Drawing.Point(98, 438);
			this.b12.Name = "b12";
			this.b12.Size = new System.Drawing.Size(150, 20);
			this.b12.TabIndex = 65;
			this.b12.Leave += new System.EventHandler(this.actName_Leave);
			this.b12.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.actName_KeyPress);
			// 
			// c12
			// 
			this.c12.Location = new System.Drawing.Point(252, 438);
			this.c12.Name = "c12";
			this.c12.Size = new System.Drawing.Size(50, 30);
			this.c12.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// d12
			// 
			this.d12.Location = new System.Drawing.Point(306, 448);
			this.d12.Name = "d12";
			this.d12.Size = new System.Drawing.Size(16, 16);
			this.d12.TabIndex = 66;
			this.d12.UseVisualStyleBackColor = true;
			this.d12.CheckedChanged += new System.EventHandler(this.d_CheckedChanged);
			// 
			// a13
			// 
			this.a13.Location = new System.Drawing.Point(4, 472);
			this.a13.Name = "a13";
			this.a13.Size = new System.Drawing.Size(90, 30);
			this.a13.TabIndex = 67;
			this.a13.UseVisualStyleBackColor = false;
			this.a13.Click += new System.EventHandler(this.a_Click);
			// 
			// b13
			// 
			this.b13.Location = new System.Drawing.Point(98, 472);
			this.b13.Name = "b13";
			this.b13.Size = new System.Drawing.Size(150, 20);
			this.b13.TabIndex = 68;
			this.b13.Leave += new System.EventHandler(this.actName_Leave);
			this.b13.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.actName_KeyPress);
			// 
			// c13
			// 
			this.c13.Location = new System.Drawing.Point(252, 472);
			this.c13.Name = "c13";
			this.c13.Size = new System.Drawing.Size(50, 30);
			this.c13.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// d13
			// 
			this.d13.Location = new System.Drawing.Point(306, 482);
			this.d13.Name = "d13";
			this.d13.Size = new System.Drawing.Size(16, 16);
			this.d13.TabIndex = 69;
			this.d13.UseVisualStyleBackColor = true;
			this.d13.CheckedChanged += new System.EventHandler(this.d_CheckedChanged);
			// 
			// cbAll
			// 
			this.cbAll.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.cbAll.Location = new System.Drawing.Point(252, 336);
			this.cbAll.Name = "cbAll";
			this.cbAll.Size = new System.Drawing.Size(70, 20);
			this.cbAll.TabIndex = 70;
			this.cbAll.UseVisualStyleBackColor = true;
			this.cbAll.CheckedChanged += new System.EventHandler(this.cbAll_CheckedChanged);
			// 
			// bCopy
			// 
			this.bCopy.Location = new System.Drawing.Point(98, 336);
			this.bCopy.Name = "bCopy";
			this.bCopy.Size = new System.Drawing.Size(150, 26);
			this.bCopy.TabIndex = 71;
			this.bCopy.UseVisualStyleBackColor = true;
			this.bCopy.Click += new System.EventHandler(this.bCopy_Click);
			// 
			// pan3
			// 
			this.pan3.Controls.Add(this.lbSet);
			this.pan3.Controls.Add(this.pg1);
			this.pan3.Controls.Add(this.bUnits);
			this.pan3.Controls.Add(this.bCapture);
			this.pan3.Controls.Add(this.bExport);
			this.pan3.Controls.Add(this.bColours);
			this.pan3.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pan3.Location = new System.Drawing.Point(0, 676);
			this.pan3.Name = "pan3";
			this.pan3.Size = new System.Drawing.Size(1024, 44);
			// 
			// bColours
			// 
			this.bColours.Location = new System.Drawing.Point(10, 6);
			this.bColours.Name = "bColours";
			this.bColours.Size = new System.Drawing.Size(90, 32);
			this.bColours.TabIndex = 72;
			this.bColours.UseVisualStyleBackColor = true;
			this.bColours.Click += new System.EventHandler(this.bColours_Click);
			// 
			// bExport
			// 
			this.bExport.Location = new System.Drawing.Point(300, 6);
			this.bExport.Name = "bExport";
			this.bExport.Size = new System.Drawing.Size(90, 32);
			this.bExport.TabIndex = 73;
			this.bExport.UseVisualStyleBackColor = true;
			this.bExport.Click += new System.EventHandler(this.bExport_Click);
			// 
			// bCapture
			// 
			this.bCapture.Location = new System.Drawing.Point(394, 6);
			this.bCapture.Name = "bCapture";
			this.bCapture.Size = new System.Drawing.Size(90, 32);
			this.bCapture.TabIndex = 74;
			this.bCapture.Text = "Capture";
			this.bCapture.UseVisualStyleBackColor = true;
			this.bCapture.Click += new System.EventHandler(this.bCapture_Click);
			// 
			// bUnits
			// 
			this.bUnits.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.bUnits.Location = new System.Drawing.Point(488, 6);
			this.bUnits.Name = "bUnits";
			this.bUnits.Size = new System.Drawing.Size(60, 32);
			this.bUnits.TabIndex = 75;
			this.bUnits.Text = "Units";
			this.bUnits.UseVisualStyleBackColor = true;
			this.bUnits.Click += new System.EventHandler(this.bUnits_Click);
			// 
			// pg1
			// 
			this.pg1.Location = new System.Drawing.Point(556, 10);
			this.pg1.Maximum = 0;
			this.pg1.Name = "pg1";
			this.pg1.Size = new System.Drawing.Size(150, 24);
			this.pg1.TabIndex = 76;
			this.pg1.Visible = false;
			// 
			// lbSet
			// 
			this.lbSet.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.lbSet.FormattingEnabled = true;
			this.lbSet.Location = new System.Drawing.Point(720, 2);
			this.lbSet.Name = "lbSet";
			this.lbSet.Size = new System.Drawing.Size(296, 40);
			this.lbSet.TabIndex = 77;
			// 
			// pb2
			// 
			this.pb2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.pb2.Location = new System.Drawing.Point(340, 114);
			this.pb2.Name = "pb2";
			this.pb2.Size = new System.Drawing.Size(674, 556);
			this.pb2.TabStop = false;
			this.pb2.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pb2_MouseDown);
			this.pb2.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pb2_MouseMove);
			this.pb2.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pb2_MouseUp);
			this.pb2.MouseClick += new System.Windows.Forms.MouseEventHandler(this.pb2_MouseClick);
			// 
			// tbTitle
			// 
			this.tbTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F);
			this.tbTitle.Location = new System.Drawing.Point(340, 114);
			this.tbTitle.Name = "tbTitle";
			this.tbTitle.Size = new System.Drawing.Size(400, 29);
			this.tbTitle.TabIndex = 78;
			this.tbTitle.Visible = false;
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.mc1);
			this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panel1.Location = new System.Drawing.Point(690, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(230, 162);
			this.panel1.Visible = false;
			// 
			// mc1
			// 
			this.mc1.Location = new System.Drawing.Point(0, 0);
			this.mc1.MaxSelectionCount = 1;
			this.mc1.Name = "mc1";
			this.mc1.TabIndex = 79;
			this.mc1.DateSelected += new System.Windows.Forms.DateRangeEventHandler(this.mc1_DateSelected);
			this.mc1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.mc1_KeyPress);
			this.mc1.Leave += new System.EventHandler(this.mc1_Leave);
			this.mc1.SizeChanged += new System.EventHandler(this.mc1_SizeChanged);
			// 
			// i0
			// 
			this.i0.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("i0.BackgroundImage")));
			this.i0.Location = new System.Drawing.Point(4, 650);
			this.i0.Name = "i0";
			this.i0.Size = new System.Drawing.Size(16, 16);
			this.i0.TabStop = false;
			this.i0.Visible = false;
			// 
			// i1
			// 
			this.i1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("i1.BackgroundImage")));
			this.i1.Location = new System.Drawing.Point(24, 650);
			this.i1.Name = "i1";
			this.i1.Size = new System.Drawing.Size(16, 16);
			this.i1.TabStop = false;
			this.i1.Visible = false;
			// 
			// i2
			// 
			this.i2.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("i2.BackgroundImage")));
			this.i2.Location = new System.Drawing.Point(44, 650);
			this.i2.Name = "i2";
			this.i2.Size = new System.Drawing.Size(16, 16);
			this.i2.TabStop = false;
			this.i2.Visible = false;
			// 
			// i3
			// 
			this.i3.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("i3.BackgroundImage")));
			this.i3.Location = new System.Drawing.Point(64, 650);
			this.i3.Name = "i3";
			this.i3.Size = new System.Drawing.Size(16, 16);
			this.i3.TabStop = false;
			this.i3.Visible = false;
			// 
			// i4
			// 
			this.i4.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("i4.BackgroundImage")));
			this.i4.Location = new System.Drawing.Point(84, 650);
			this.i4.Name = "i4";
			this.i4.Size = new System.Drawing.Size(16, 16);
			this.i4.TabStop = false;
			this.i4.Visible = false;
			// 
			// i5
			// 
			this.i5.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("i5.BackgroundImage")));
			this.i5.Location = new System.Drawing.Point(104, 650);
			this.i5.Name = "i5";
			this.i5.Size = new System.Drawing.Size(16, 16);
			this.i5.TabStop = false;
			this.i5.Visible = false;
			// 
			// i6
			// 
			this.i6.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("i6.BackgroundImage")));
			this.i6.Location = new System.Drawing.Point(124, 650);
			this.i6.Name = "i6";
			this.i6.Size = new System.Drawing.Size(16, 16);
			this.i6.TabStop = false;
			this.i6.Visible = false;
			// 
			// i7
			// 
			this.i7.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("i7.BackgroundImage")));
			this.i7.Location = new System.Drawing.Point(144, 650);
			this.i7.Name = "i7";
			this.i7.Size = new System.Drawing.Size(16, 16);
			this.i7.TabStop = false;
			this.i7.Visible = false;
			// 
			// i8
			// 
			this.i8.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("i8.BackgroundImage")));
			this.i8.Location = new System.Drawing.Point(164, 650);
			this.i8.Name = "i8";
			this.i8.Size = new System.Drawing.Size(16, 16);
			this.i8.TabStop = false;
			this.i8.Visible = false;
			// 
			// i9
			// 
			this.i9.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("i9.BackgroundImage")));
			this.i9.Location = new System.Drawing.Point(184, 650);
			this.i9.Name = "i9";
			this.i9.Size = new System.Drawing.Size(16, 16);
			this.i9.TabStop = false;
			this.i9.Visible = false;
			// 
			// i10
			// 
			this.i10.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("i10.BackgroundImage")));
			this.i10.Location = new System.Drawing.Point(204, 650);
			this.i10.Name = "i10";
			this.i10.Size = new System.Drawing.Size(16, 16);
			this.i10.TabStop = false;
			this.i10.Visible = false;
			// 
			// i11
			// 
			this.i11.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("i11.BackgroundImage")));
			this.i11.Location = new System.Drawing.Point(224, 650);
			this.i11.Name = "i11";
			this.i11.Size = new System.Drawing.Size(16, 16);
			this.i11.TabStop = false;
			this.i11.Visible = false;
			// 
			// i12
			// 
			this.i12.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("i12.BackgroundImage")));
			this.i12.Location = new System.Drawing.Point(244, 650);
			this.i12.Name = "i12";
			this.i12.Size = new System.Drawing.Size(16, 16);
			this.i12.TabStop = false;
			this.i12.Visible = false;
			// 
			// i13
			// 
			this.i13.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("i13.BackgroundImage")));
			this.i13.Location = new System.Drawing.Point(264, 650);
			this.i13.Name = "i13";
			this.i13.Size = new System.Drawing.Size(16, 16);
			this.i13.TabStop = false;
			this.i13.Visible = false;
			// 
			// i14
			// 
			this.i14.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("i14.BackgroundImage")));
			this.i14.Location = new System.Drawing.Point(284, 650);
			this.i14.Name = "i14";
			this.i14.Size = new System.Drawing.Size(16, 16);
			this.i14.TabStop = false;
			this.i14.Visible = false;
			// 
			// i15
			// 
			this.i15.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("i15.BackgroundImage")));
			this.i15.Location = new System.Drawing.Point(304, 650);
			this.i15.Name = "i15";
			this.i15.Size = new System.Drawing.Size(16, 16);
			this.i15.TabStop = false;
			this.i15.Visible = false;
			// 
			// u0
			// 
			this.u0.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("u0.BackgroundImage")));
			this.u0.Location = new System.Drawing.Point(324, 650);
			this.u0.Name = "u0";
			this.u0.Size = new System.Drawing.Size(16, 16);
			this.u0.TabStop = false;
			this.u0.Visible = false;
			// 
			// u1
			// 
			this.u1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("u1.BackgroundImage")));
			this.u1.Location = new System.Drawing.Point(344, 650);
			this.u1.Name = "u1";
			this.u1.Size = new System.Drawing.Size(16, 16);
			this.u1.TabStop = false;
			this.u1.Visible = false;
			// 
			// u2
			// 
			this.u2.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("u2.BackgroundImage")));
			this.u2.Location = new System.Drawing.Point(364, 650);
			this.u2.Name = "u2";
			this.u2.Size = new System.Drawing.Size(16, 16);
			this.u2.TabStop = false;
			this.u2.Visible = false;
			// 
			// timer1
			// 
			this.timer1.Interval = 200;
			this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
			// 
			// timer2
			// 
			this.timer2.Interval = 100;
			this.timer2.Tick += new System.EventHandler(this.timer2_Tick);
			// 
			// timer3
			// 
			this.timer3.Interval = 500;
			this.timer3.Tick += new System.EventHandler(this.timer3_Tick);
			// 
			// timer4
			// 
			this.timer4.Interval = 100;
			this.timer4.Tick += new System.EventHandler(this.timer4_Tick);
			// 
			// timer5
			// 
			this.timer5.Interval = 2000;
			this.timer5.Tick += new System.EventHandler(this.timer5_Tick);
			// 
			// sfd1
			// 
			this.sfd1.DefaultExt = "csv";
			this.sfd1.FileName = "torlania.csv";
			this.sfd1.Filter = "CSV files (*.csv)|*.csv|All files (*.*)|*.*";
			// 
			// frmMain
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(1024, 720);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.pan4);
			this.Controls.Add(this.pan1);
			this.Controls.Add(this.pan3);
			this.Controls.Add(this.pb2);
			this.Controls.Add(this.tbTitle);
			this.Controls.Add(this.i0);
			this.Controls.Add(this.i1);
			this.Controls.Add(this.i2);
			this.Controls.Add(this.i3);
			this.Controls.Add(this.i4);
			this.Controls.Add(this.i5);
			this.Controls.Add(this.i6);
			this.Controls.Add(this.i7);
			this.Controls.Add(this.i8);
			this.Controls.Add(this.i9);
			this.Controls.Add(this.i10);
			this.Controls.Add(this.i11);
			this.Controls.Add(this.i12);
			this.Controls.Add(this.i13);
			this.Controls.Add(this.i14);
			this.Controls.Add(this.i15);
			this.Controls.Add(this.u0);
			this.Controls.Add(this.u1);
			this.Controls.Add(this.u2);
			this.KeyPreview = true;
			this.MinimumSize = new System.Drawing.Size(900, 640);
			this.Name = "frmMain";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "TorlaNia";
			this.Load += new System.EventHandler(this.frmMain_Load);
			this.SizeChanged += new System.EventHandler(this.frmMain_SizeChanged);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmMain_FormClosing);
			this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.frmMain_KeyPress);
			this.pan4.ResumeLayout(false);
			this.pan4.PerformLayout();
			this.pan1.ResumeLayout(false);
			this.pan1.PerformLayout();
			this.pan3.ResumeLayout(false);
			this.pan3.PerformLayout();
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pb1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pb2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.i0)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.i1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.i2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.i3)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.i4)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.i5)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.i6)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.i7)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.i8)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.i9)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.i10)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.i11)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.i12)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.i13)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.i14)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.i15)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.u0)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.u1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.u2)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
