/*
 * Shows and edits the main form's settings in a modal-style dialog: tooltips, data and
 * configuration folders, allowed chart types and options, the background, three area colours and
 * the list of activity preset names. frmTeacher_Load fills the controls from frm1 and its
 * settings, translates the captions, then clears changed. saveChanges, reached from bOK_Click or
 * Enter in frmTeacher_KeyPress, writes the controls back and applies the visible parts to the main
 * form. The flag changed, set by control handlers, becomes frm1.cfgChanged on save. The browse,
 * colour and image buttons set frm1.cfgChanged or frm1.lclChanged directly while the dialog is
 * open.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Resources;

namespace TorlaNia
{
	/// <summary>
	/// Teacher settings dialog. All edits stay in the controls until saveChanges copies them into
	/// frm1 on OK or Enter.
	/// </summary>
	public class frmTeacher : System.Windows.Forms.Form
	{
		/// <summary>
		/// Stores the main form after the controls are built; Load and every handler dereference
		/// frm1 with no null check, so the dialog needs a live main form.
		/// </summary>
		public frmTeacher(frmMain f)
		{
			InitializeComponent();
			frm1 = f;
		}

		private void frmTeacher_Load(object sender, System.EventArgs e)
		{
			cbTips.Checked = frm1.tt1.Active;
			// datapath and configpath are read-only, and their TextChanged goes to cbChanged, so
			// these loads set changed too; the flag is cleared at the end of Load.
			datapath.Text = frm1.settings.dataPath;
			configpath.Text = frm1.configPath;
			pb1.BackColor = frm1.BackColor;
			pb1.BackgroundImage = frm1.BackgroundImage;
			// Each assignment that differs from the designer default fires its CheckedChanged
			// handler, which sets changed; it is cleared at the end, before the user touches anything.
			cbAverage.Checked = frm1.settings.allowAverage;
			cbAxes.Checked = frm1.settings.allowAxes;
			cbHoriz.Checked = frm1.settings.allowHBar;
			// Setting cbLabels fires cbLabels_CheckedChanged, which overwrites cbUnits.Checked.
			// cbUnits must therefore be loaded after this line, or the saved units choice is lost.
			cbLabels.Checked = frm1.settings.allowLabels;
			cbLine.Checked = frm1.settings.allowLine;
			cbUnits.Checked = frm1.settings.allowUnits;
			cbPie.Checked = frm1.settings.allowPie;
			cbTable.Checked = frm1.settings.allowTable;
			cbThin.Checked = frm1.settings.allowThin;
			cbTitles.Checked = frm1.settings.allowTitle;
			cbVert.Checked = frm1.settings.allowVBar;
			cbBackChange.Checked = frm1.settings.allowColours;
			cbExport.Checked = frm1.settings.allowExport;
			cbScreenshot.Checked = frm1.settings.allowScreenshot;
			cbDeleteOld.Checked = frm1.settings.deleteOldData;
			tbStride.Text = frm1.settings.defaultStride.ToString();

			Color c = frm1.settings.colActivity;
			// The swatch shows the colour fully opaque, and the alpha is carried only by the
			// checkbox below.
			bActivity.BackColor = Color.FromArgb(255, c.R, c.G, c.B);
			c = frm1.settings.colAxes;
			bAxes.BackColor = Color.FromArgb(255, c.R, c.G, c.B);
			c = frm1.settings.colChart;
			bChart.BackColor = Color.FromArgb(255, c.R, c.G, c.B);
			// The checkbox means half-transparent. Save writes alpha 127 when ticked and 255
			// otherwise, and the 200 threshold falls between the two.
			cbActivity.Checked = (frm1.settings.colActivity.A < 200);
			cbAx.Checked = (frm1.settings.colAxes.A < 200);
			cbChart.Checked = (frm1.settings.colChart.A < 200);
			// cbLabels_CheckedChanged only runs when the value actually changes, so when
			// allowLabels matches the designer default of true this line is what keeps cbUnits
			// enabled in step.
			cbUnits.Enabled = cbLabels.Checked;

			// The list box edits its own copy of the names; frm1.actlist is only rebuilt from it
			// in saveChanges.
			lbActs.Items.Clear();
			for (int i = 0; i < frm1.actlist.Count; i++)
			{
				lbActs.Items.Add(frm1.actlist[i]);
			}
			initResources();	// needs to be done after we instantiate the embedded resources
			changed = false;
		}

		private void bOK_Click(object sender, System.EventArgs e)
		{
			saveChanges();
			this.Close();
		}

		/// <summary>
		/// Copies every control into frm1.settings first, then pushes the visible results
		/// (tooltips, background, activity panel colour) onto the main form, so those read the new
		/// values.
		/// </summary>
		private void saveChanges()
		{
			frm1.settings.allowAverage = cbAverage.Checked;
			frm1.settings.allowAxes = cbAxes.Checked;
			frm1.settings.allowHBar = cbHoriz.Checked;
			frm1.settings.allowLabels = cbLabels.Checked;
			frm1.settings.allowLine = cbLine.Checked;
			frm1.settings.allowUnits = cbUnits.Checked;
			frm1.settings.allowPie = cbPie.Checked;
			frm1.settings.allowTable = cbTable.Checked;
			frm1.settings.allowThin = cbThin.Checked;
			frm1.settings.allowTitle = cbTitles.Checked;
			frm1.settings.allowVBar = cbVert.Checked;
			// pb1 is the preview. Its colour and image are saved whichever of bb1, bb3 or bb4 set
			// them last.
			frm1.settings.backcolour = pb1.BackColor;
			frm1.settings.background = pb1.BackgroundImage;
			frm1.settings.enableTips = cbTips.Checked;	
			frm1.settings.allowColours = cbBackChange.Checked;
			frm1.settings.allowExport = cbExport.Checked;
			frm1.settings.allowScreenshot = cbScreenshot.Checked;
			// cbDeleteOld is hidden in the designer, so this saves true unless the box is made
			// visible.
			frm1.settings.deleteOldData = (cbDeleteOld.Checked || !cbDeleteOld.Visible);	// default always there
			// Text that is not a whole number in -32768..32767 (an empty box too) keeps the stride
			// saved before.
			short stride;
			if (short.TryParse(tbStride.Text, out stride)) frm1.settings.defaultStride = stride;
		
			// The raw text is compared with the stored, stripped path. A text of "C:\Data\"
			// against a stored "C:\Data" counts as different and reloads the files.
			if (frm1.settings.dataPath != datapath.Text)
			{
				string s = datapath.Text;
				// Strips every trailing backslash, so "C:\Data\\" becomes "C:\Data" and "C:\"
				// becomes "C:".
				while (s.EndsWith("\\"))
				{
					s = s.Substring(0, s.Length - 1);
				}
				frm1.settings.dataPath = s;
				// Runs only when the path differs, and after dataPath is assigned, so it reads the
				// new folder.
				frm1.getDateFiles();
			}

			// Worked example: with cbActivity ticked and a swatch of (255,128,128), colActivity
			// becomes ARGB(127,255,128,128); unticked it would be ARGB(255,255,128,128).
			byte alpha;
			if (cbActivity.Checked) alpha = 127; else alpha = 255;
			frm1.settings.colActivity = Color.FromArgb(alpha, bActivity.BackColor.R, bActivity.BackColor.G, bActivity.BackColor.B);
			if (cbAx.Checked) alpha = 127; else alpha = 255;
			frm1.settings.colAxes = Color.FromArgb(alpha, bAxes.BackColor.R, bAxes.BackColor.G, bAxes.BackColor.B);
			if (cbChart.Checked) alpha = 127; else alpha = 255;
			frm1.settings.colChart = Color.FromArgb(alpha, bChart.BackColor.R, bChart.BackColor.G, bChart.BackColor.B);

			// Copied every time, with no trimming or comparison, unlike dataPath.
			frm1.configPath = configpath.Text;
			frm1.tt1.Active = frm1.settings.enableTips;	
			frm1.BackgroundImage = frm1.settings.background;
			frm1.BackColor = frm1.settings.backcolour;
			// The panel gets the colour with its saved alpha, so a ticked box shows
			// half-transparent there.
			frm1.pan1.BackColor = frm1.settings.colActivity;

			// Rebuilt from scratch, so the main list takes the list box's order, additions,
			// renames and deletions.
			frm1.actlist.Clear();
			for (int i = 0; i < lbActs.Items.Count; i++)
			{
				frm1.actlist.Add(lbActs.Items[i] as string);
			}
			// changed is set by the control handlers. This only raises cfgChanged and never clears
			// it.
			if (changed) frm1.cfgChanged = true;
		}

		private void bCancel_Click(object sender, System.EventArgs e)
		{
			// Clears both flags, including ones set by the browse, colour and image buttons while
			// the dialog was open.
			frm1.cfgChanged = false;
			frm1.lclChanged = false;
			this.Close();
		}

		/// <summary>
		/// Opens at the current data path. The new text fires cbChanged through TextChanged, and
		/// cfgChanged is set as well.
		/// </summary>
		private void fb1_Click(object sender, System.EventArgs e)
		{
			fbd1.SelectedPath = datapath.Text;
			fbd1.ShowDialog();
			datapath.Text = fbd1.SelectedPath;
			// Set even if the folder dialog was cancelled, since SelectedPath then keeps its old
			// value.
			frm1.cfgChanged = true;
		}

		private void fb2_Click(object sender, System.EventArgs e)
		{
			fbd1.SelectedPath = configpath.Text;
			fbd1.ShowDialog();
			configpath.Text = fbd1.SelectedPath;
			// The configuration folder is tracked by lclChanged, apart from the data settings
			// tracked by cfgChanged.
			frm1.lclChanged = true;
		}

		/// <summary>
		/// Picks a plain background colour. The dialog result is ignored, so after Cancel cd1.Color
		/// still holds bb3's colour. The preview then takes that colour and still loses its image.
		/// </summary>
		private void bb3_Click(object sender, System.EventArgs e)
		{
			cd1.Color = bb3.BackColor;
			cd1.ShowDialog();
			pb1.BackColor = bb3.BackColor = cd1.Color;
			// Clears any image so the plain colour shows in the preview.
			pb1.BackgroundImage = null;
			frm1.cfgChanged = true;
		}

		/// <summary>
		/// Uses the image built into bb1 from the form's resources; pb1 and bb1 then refer to the
		/// same image object.
		/// </summary>
		private void bb1_Click(object sender, System.EventArgs e)
		{
			pb1.BackgroundImage = bb1.BackgroundImage;
			frm1.cfgChanged = true;
		}

		/// <summary>
		/// Draws into a new 32bpp bitmap, so the result shares nothing with pb2.Image, which the
		/// next load replaces. The caller owns the returned bitmap.
		/// </summary>
		private Bitmap CopyImage(Image source)
		{
			Bitmap result = new Bitmap(source.Width, source.Height,
				System.Drawing.Imaging.PixelFormat.Format32bppArgb);
			// Width and height are given explicitly, so the image's resolution setting does not
			// rescale the copy.
			Graphics g = Graphics.FromImage(result);
			g.DrawImage(source, 0, 0, source.Width, source.Height);
			g.Dispose();
			return result;
		}

		/// <summary>
		/// Lets the user pick an image file. If loading throws, the error is shown with the file
		/// name as the title, and the preview, bb4 and cfgChanged are left as they were.
		/// </summary>
		private void bb4_Click(object sender, System.EventArgs e)
		{
			// Clearing FileName stops the designer default "openFileDialog1" from being offered as
			// the file name.
			ofd1.FileName = "";
			ofd1.Filter = "JPEG files (*.jpg)|*.jpg|All files (*.*)|*.*";
			DialogResult result = ofd1.ShowDialog();
			if (result == DialogResult.OK)
			{
				try
				{
					// pb2 is a hidden picture box used only to load the file from disk.
					pb2.ImageLocation = ofd1.FileName;
					pb2.Load();
					// The one copied bitmap goes to both the preview and bb4, so bb4 keeps showing
					// the last loaded image as the user choice.
					pb1.BackgroundImage = bb4.BackgroundImage =  CopyImage(pb2.Image);
					frm1.cfgChanged = true;
				}
				catch (Exception ex)
				{
					MessageBox.Show(ex.Message, ofd1.FileName);
				}
			}
		}

		/// <summary>
		/// Same pattern for all three swatches: cd1 is shared and starts at the swatch colour, so
		/// Cancel keeps the old colour, but cfgChanged is set either way.
		/// </summary>
		private void bActivity_Click(object sender, System.EventArgs e)
		{
			cd1.Color = bActivity.BackColor;
			cd1.ShowDialog();
			bActivity.BackColor = cd1.Color;
			frm1.cfgChanged = true;
		}

		private void bAxes_Click(object sender, System.EventArgs e)
		{
			cd1.Color = bAxes.BackColor;
			cd1.ShowDialog();
			bAxes.BackColor = cd1.Color;
			frm1.cfgChanged = true;

		}

		private void bChart_Click(object sender, System.EventArgs e)
		{
			cd1.Color = bChart.BackColor;
			cd1.ShowDialog();
			bChart.BackColor = cd1.Color;
			frm1.cfgChanged = true;
		}

		/// <summary>
		/// Replaces designer captions with strings from frm1.LocRM, keyed by control name except
		/// cbAxes, which uses "cbAxes2". label1, label2, groupBox1, fb1, fb2 and the preset buttons
		/// keep their designer text.
		/// </summary>
		private void initResources()
		{
			this.Text = frm1.LocRM.GetString("frmTeacher");
			gbLocations.Text = frm1.LocRM.GetString("gbLocations");
			gbCharts.Text = frm1.LocRM.GetString("gbCharts");
			gbOptions.Text = frm1.LocRM.GetString("gbOptions");
			gbGeneral.Text = frm1.LocRM.GetString("gbGeneral");
			gbBackground.Text = frm1.LocRM.GetString("gbBackground");
			cbPie.Text = frm1.LocRM.GetString("cbPie");
			cbVert.Text = frm1.LocRM.GetString("cbVert");
			cbHoriz.Text = frm1.LocRM.GetString("cbHoriz");
			cbLine.Text = frm1.LocRM.GetString("cbLine");
			cbTable.Text = frm1.LocRM.GetString("cbTable");
			cbAxes.Text = frm1.LocRM.GetString("cbAxes2");
			cbLabels.Text = frm1.LocRM.GetString("cbLabels");
			cbAverage.Text = frm1.LocRM.GetString("cbAverage");
			cbUnits.Text = frm1.LocRM.GetString("cbUnits");
			cbThin.Text = frm1.LocRM.GetString("cbThin");
			cbTitles.Text = frm1.LocRM.GetString("cbTitles");
			cbTips.Text = frm1.LocRM.GetString("cbTips");
			cbBackChange.Text = frm1.LocRM.GetString("cbBackChange");
			cbExport.Text = frm1.LocRM.GetString("cbExport");
			cbScreenshot.Text = frm1.LocRM.GetString("cbScreenshot");
			cbDeleteOld.Text = frm1.LocRM.GetString("cbDeleteOld");
			lTransparent.Text = frm1.LocRM.GetString("lTransparent");
			lActivity.Text = frm1.LocRM.GetString("lActivity");
			lAxes.Text = frm1.LocRM.GetString("lAxes");
			lChart.Text = frm1.LocRM.GetString("lChart");
			lBG1.Text = frm1.LocRM.GetString("lBG1");
			lUser.Text = frm1.LocRM.GetString("lUser");
			lPlain.Text = frm1.LocRM.GetString("lPlain");
			lStride.Text = frm1.LocRM.GetString("lStride");
			bCancel.Text = frm1.LocRM.GetString("bCancel");
			bOK.Text = frm1.LocRM.GetString("bOK");
		}

		private void frmTeacher_KeyPress(object sender, KeyPressEventArgs e)
		{
			// 13 is Enter and 27 is Escape. KeyPreview lets the form see them before the focused
			// control. Escape closes without saving and, unlike bCancel, leaves cfgChanged and
			// lclChanged as they are.
			if (e.KeyChar == 13)
			{
				saveChanges();
				e.Handled = true;
				this.Close();
			}
			else if (e.KeyChar == 27)
			{
				e.Handled = true;
				this.Close();
			}
		}

		/// <summary>
		/// The chained assignment copies cbLabels into cbUnits.Checked first, then into Enabled.
		/// Unticking labels also unticks and locks units. Ticking it again ticks units rather than
		/// restoring the earlier choice. The change to cbUnits.Checked also fires cbChanged.
		/// </summary>
		private void cbLabels_CheckedChanged(object sender, EventArgs e)
		{
		    cbUnits.Enabled
		       = cbUnits.Checked
		       = cbLabels.Checked;
			changed = true;
		}


		/// <summary>
		/// Shared handler for most check boxes and the path and stride text boxes. cbDeleteOld and
		/// tbActs are not wired to it. The colour and image buttons set frm1.cfgChanged instead.
		/// </summary>
		private void cbChanged(object sender, EventArgs e)
		{
			changed = true;
		}

		/// <summary>
		/// Does nothing when no item is selected. It only removes the item after the user answers
		/// Yes.
		/// </summary>
		private void bDelete_Click(object sender, EventArgs e)
		{
			if (lbActs.SelectedIndex >= 0)
			{
				DialogResult dr = MessageBox.Show(
					"Delete item <" + lbActs.SelectedItem + "> ?",
					"Deleting name preset", 
					MessageBoxButtons.YesNo);
				if (dr == DialogResult.Yes)
				{
					lbActs.Items.RemoveAt(lbActs.SelectedIndex);
					changed = true;
				}
			}
		}

		private void bAdd_Click(object sender, EventArgs e)
		{
			// Names need at least 3 characters. IndexOf is an exact string match, so "Run" and
			// "run" count as different.
			if (tbActs.Text.Length > 2)
			{
				if (lbActs.Items.IndexOf(tbActs.Text) < 0)
				{
					lbActs.Items.Add(tbActs.Text);
					// Selects the new last item so it shows as the current entry.
					lbActs.SelectedIndex = lbActs.Items.Count - 1;
					changed = true;
				}
				else
				{
					// A name already in the list is selected instead of added, and the text box is
					// cleared either way.
					lbActs.SelectedIndex = lbActs.Items.IndexOf(tbActs.Text);
				}
				tbActs.Text = "";
			}
		}

		private void lbActs_DoubleClick(object sender, EventArgs e)
		{
			if (lbActs.SelectedIndex >= 0)
			{
				// Copies the chosen name into the text box so Update can replace it.
				tbActs.Text = lbActs.SelectedItem as string;
			}
		}

		/// <summary>
		/// Needs both a selected item and text of at least 3 characters. Example: with [Walk, Run,
		/// Jump], Run selected and "Hop" typed, the list becomes [Walk, Hop, Jump] with Hop
		/// selected.
		/// </summary>
		private void bUpdate_Click(object sender, EventArgs e)
		{
			int i = lbActs.SelectedIndex;
			if (i >= 0 && tbActs.Text.Length > 2)
			{
				if (lbActs.Items.IndexOf(tbActs.Text) < 0)
				{
					// Remove and insert at the same index keep the item's position in the list.
					// Text equal to any existing item, including the selected one, only moves the
					// selection.
					lbActs.Items.RemoveAt(i);
					lbActs.Items.Insert(i, tbActs.Text);
					lbActs.SelectedIndex = i;
					changed = true;
				}
				else
				{
					lbActs.SelectedIndex = lbActs.Items.IndexOf(tbActs.Text);
				}
				tbActs.Text = "";
			}
		}


		#region Windows Form Designer generated code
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

		/// <summary>
		/// Besides layout, this wires the events the rest of the form relies on. cbChanged goes on
		/// most check boxes and on the path and stride text boxes, cbLabels_CheckedChanged on
		/// cbLabels, and KeyPreview on the form with frmTeacher_KeyPress. The check boxes start
		/// ticked, so Load's assignments fire handlers only where a setting is false.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmTeacher));
			this.bOK = new System.Windows.Forms.Button();
			this.cbTips = new System.Windows.Forms.CheckBox();
			this.fbd1 = new System.Windows.Forms.FolderBrowserDialog();
			this.bCancel = new System.Windows.Forms.Button();
			this.datapath = new System.Windows.Forms.TextBox();
			this.fb1 = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.configpath = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.fb2 = new System.Windows.Forms.Button();
			this.gbLocations = new System.Windows.Forms.GroupBox();
			this.gbCharts = new System.Windows.Forms.GroupBox();
			this.cbVert = new System.Windows.Forms.CheckBox();
			this.cbHoriz = new System.Windows.Forms.CheckBox();
			this.cbLine = new System.Windows.Forms.CheckBox();
			this.cbTable = new System.Windows.Forms.CheckBox();
			this.cbPie = new System.Windows.Forms.CheckBox();
			this.gbOptions = new System.Windows.Forms.GroupBox();
			this.cbTitles = new System.Windows.Forms.CheckBox();
			this.cbAverage = new System.Windows.Forms.CheckBox();
			this.cbUnits = new System.Windows.Forms.CheckBox();
			this.cbThin = new System.Windows.Forms.CheckBox();
			this.cbLabels = new System.Windows.Forms.CheckBox();
			this.cbAxes = new System.Windows.Forms.CheckBox();
			this.gbBackground = new System.Windows.Forms.GroupBox();
			this.lChart = new System.Windows.Forms.Label();
			this.cbChart = new System.Windows.Forms.CheckBox();
			this.bChart = new System.Windows.Forms.Button();
			this.lAxes = new System.Windows.Forms.Label();
			this.lActivity = new System.Windows.Forms.Label();
			this.cbAx = new System.Windows.Forms.CheckBox();
			this.cbActivity = new System.Windows.Forms.CheckBox();
			this.lTransparent = new System.Windows.Forms.Label();
			this.bAxes = new System.Windows.Forms.Button();
			this.bActivity = new System.Windows.Forms.Button();
			this.lPlain = new System.Windows.Forms.Label();
			this.lUser = new System.Windows.Forms.Label();
			this.lBG1 = new System.Windows.Forms.Label();
			this.bb4 = new System.Windows.Forms.Button();
			this.bb3 = new System.Windows.Forms.Button();
			this.bb1 = new System.Windows.Forms.Button();
			this.pb1 = new System.Windows.Forms.PictureBox();
			this.cbBackChange = new System.Windows.Forms.CheckBox();
			this.pb2 = new System.Windows.Forms.PictureBox();
			this.cd1 = new System.Windows.Forms.ColorDialog();
			this.ofd1 = new System.Windows.Forms.OpenFileDialog();
			this.gbGeneral = new System.Windows.Forms.GroupBox();
			this.lStride = new System.Windows.Forms.Label();
			this.tbStride = new System.Windows.Forms.TextBox();
			this.cbDeleteOld = new System.Windows.Forms.CheckBox();
			this.cbScreenshot = new System.Windows.Forms.CheckBox();
			this.cbExport = new System.Windows.Forms.CheckBox();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.bUpdate = new System.Windows.Forms.Button();
			this.tbActs = new System.Windows.Forms.TextBox();
			this.bAdd = new System.Windows.Forms.Button();
			this.bDelete = new System.Windows.Forms.Button();
			this.lbActs = new System.Windows.Forms.ListBox();
			this.gbLocations.SuspendLayout();
			this.gbCharts.SuspendLayout();
			this.gbOptions.SuspendLayout();
			this.gbBackground.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pb1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pb2)).BeginInit();
			this.gbGeneral.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// bOK
			// 
			this.bOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.bOK.Location = new System.Drawing.Point(445, 510);
			this.bOK.Name = "bOK";
			this.bOK.Size = new System.Drawing.Size(80, 32);
			this.bOK.TabIndex = 0;
			this.bOK.Text = "OK";
			this.bOK.UseVisualStyleBackColor = true;
			this.bOK.Click += new System.EventHandler(this.bOK_Click);
			// 
			// cbTips
			// 
			this.cbTips.AutoSize = true;
			this.cbTips.Checked = true;
			this.cbTips.CheckState = System.Windows.Forms.CheckState.Checked;
			this.cbTips.Location = new System.Drawing.Point(10, 19);
			this.cbTips.Name = "cbTips";
			this.cbTips.Size = new System.Drawing.Size(107, 17);
			this.cbTips.TabIndex = 1;
			this.cbTips.Text = "*Enable ToolTips";
			this.cbTips.UseVisualStyleBackColor = true;
			this.cbTips.CheckedChanged += new System.EventHandler(this.cbChanged);
			// 
			// bCancel
			// 
			this.bCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.bCancel.Location = new System.Drawing.Point(359, 510);
			this.bCancel.Name = "bCancel";
			this.bCancel.Size = new System.Drawing.Size(80, 32);
			this.bCancel.TabIndex = 2;
			this.bCancel.Text = "Cancel";
			this.bCancel.UseVisualStyleBackColor = true;
			this.bCancel.Click += new System.EventHandler(this.bCancel_Click);
			// 
			// datapath
			// 
			this.datapath.BackColor = System.Drawing.SystemColors.Window;
			this.datapath.Location = new System.Drawing.Point(10, 37);
			this.datapath.Name = "datapath";
			this.datapath.ReadOnly = true;
			this.datapath.Size = new System.Drawing.Size(433, 20);
			this.datapath.TabIndex = 3;
			this.datapath.TextChanged += new System.EventHandler(this.cbChanged);
			// 
			// fb1
			// 
			this.fb1.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.fb1.Location = new System.Drawing.Point(449, 36);
			this.fb1.Name = "fb1";
			this.fb1.Size = new System.Drawing.Size(24, 21);
			this.fb1.TabIndex = 4;
			this.fb1.Text = "...";
			this.fb1.UseVisualStyleBackColor = true;
			this.fb1.Click += new System.EventHandler(this.fb1_Click);
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(11, 22);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(51, 13);
			this.label1.TabIndex = 5;
			this.label1.Text = "Data files";
			// 
			// configpath
			// 
			this.configpath.BackColor = System.Drawing.SystemColors.Window;
			this.configpath.Location = new System.Drawing.Point(10, 80);
			this.configpath.Name = "configpath";
			this.configpath.ReadOnly = true;
			this.configpath.Size = new System.Drawing.Size(433, 20);
			this.configpath.TabIndex = 6;
			this.configpath.TextChanged += new System.EventHandler(this.cbChanged);
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(11, 64);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(72, 13);
			this.label2.TabIndex = 7;
			this.label2.Text = "Configuration ";
			// 
			// fb2
			// 
			this.fb2.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.fb2.Location = new System.Drawing.Point(449, 80);
			this.fb2.Name = "fb2";
			this.fb2.Size = new System.Drawing.Size(24, 21);
			this.fb2.TabIndex = 8;
			this.fb2.Text = "...";
			this.fb2.UseVisualStyleBackColor = true;
			this.fb2.Click += new System.EventHandler(this.fb2_Click);
			// 
			// gbLocations
			// 
			this.gbLocations.Controls.Add(this.datapath);
			this.gbLocations.Controls.Add(this.fb2);
			this.gbLocations.Controls.Add(this.fb1);
			this.gbLocations.Controls.Add(this.label2);
			this.gbLocations.Controls.Add(this.label1);
			this.gbLocations.Controls.Add(this.configpath);
			this.gbLocations.Location = new System.Drawing.Point(12, 12);
			this.gbLocations.Name = "gbLocations";
			this.gbLocations.Size = new System.Drawing.Size(517, 110);
			this.gbLocations.TabIndex = 9;
			this.gbLocations.TabStop = false;
			this.gbLocations.Text = "Storage Locations";
			// 
			// gbCharts
			// 
			this.gbCharts.Controls.Add(this.cbVert);
			this.gbCharts.Controls.Add(this.cbHoriz);
			this.gbCharts.Controls.Add(this.cbLine);
			this.gbCharts.Controls.Add(this.cbTable);
			this.gbCharts.Controls.Add(this.cbPie);
			this.gbCharts.Location = new System.Drawing.Point(12, 128);
			this.gbCharts.Name = "gbCharts";
			this.gbCharts.Size = new System.Drawing.Size(156, 135);
			this.gbCharts.TabIndex = 10;
			this.gbCharts.TabStop = false;
			this.gbCharts.Text = "Available chart types";
			// 
			// cbVert
			// 
			this.cbVert.AutoSize = true;
			this.cbVert.Checked = true;
			this.cbVert.CheckState = System.Windows.Forms.CheckState.Checked;
			this.cbVert.Location = new System.Drawing.Point(10, 42);
			this.cbVert.Name = "cbVert";
			this.cbVert.Size = new System.Drawing.Size(106, 17);
			this.cbVert.TabIndex = 4;
			this.cbVert.Text = "Vertical bar chart";
			this.cbVert.UseVisualStyleBackColor = true;
			this.cbVert.CheckedChanged += new System.EventHandler(this.cbChanged);
			// 
			// cbHoriz
			// 
			this.cbHoriz.AutoSize = true;
			this.cbHoriz.Checked = true;
			this.cbHoriz.CheckState = System.Windows.Forms.CheckState.Checked;
			this.cbHoriz.Location = new System.Drawing.Point(10, 65);
			this.cbHoriz.Name = "cbHoriz";
			this.cbHoriz.Size = new System.Drawing.Size(118, 17);
			this.cbHoriz.TabIndex = 3;
			this.cbHoriz.Text = "Horizontal bar chart";
			this.cbHoriz.UseVisualStyleBackColor = true;
			this.cbHoriz.CheckedChanged += new System.EventHandler(this.cbChanged);
			// 
			// cbLine
			// 
			this.cbLine.AutoSize = true;
			this.cbLine.Checked = true;
			this.cbLine.CheckState = System.Windows.Forms.CheckState.Checked;
			this.cbLine.Location = new System.Drawing.Point(10, 88);
			this.cbLine.Name = "cbLine";
			this.cbLine.Size = new System.Drawing.Size(73, 17);
			this.cbLine.TabIndex = 2;
			this.cbLine.Text = "Line chart";
			this.cbLine.UseVisualStyleBackColor = true;
			this.cbLine.CheckedChanged += new System.EventHandler(this.cbChanged);
			// 
			// cbTable
			// 
			this.cbTable.AutoSize = true;
			this.cbTable.Checked = true;
			this.cbTable.CheckState = System.Windows.Forms.CheckState.Checked;
			this.cbTable.Location = new System.Drawing.Point(10, 111);
			this.cbTable.Name = "cbTable";
			this.cbTable.Size = new System.Drawing.Size(75, 17);
			this.cbTable.TabIndex = 1;
			this.cbTable.Text = "Data table";
			this.cbTable.UseVisualStyleBackColor = true;
			this.cbTable.CheckedChanged += new System.EventHandler(this.cbChanged);
			// 
			// cbPie
			// 
			this.cbPie.AutoSize = true;
			this.cbPie.Checked = true;
			this.cbPie.CheckState = System.Windows.Forms.CheckState.Checked;
			this.cbPie.Location = new System.Drawing.Point(10, 19);
			this.cbPie.Name = "cbPie";
			this.cbPie.Size = new System.Drawing.Size(68, 17);
			this.cbPie.TabIndex = 0;
			this.cbPie.Text = "Pie chart";
			this.cbPie.UseVisualStyleBackColor = true;
			this.cbPie.CheckedChanged += new System.EventHandler(this.cbChanged);
			// 
			// gbOptions
			// 
			this.gbOptions.Controls.Add(this.cbTitles);
			this.gbOptions.Controls.Add(this.cbAverage);
			this.gbOptions.Controls.Add(this.cbUnits);
			this.gbOptions.Controls.Add(this.cbThin);
			this.gbOptions.Controls.Add(this.cbLabels);
			this.gbOptions.Controls.Add(this.cbAxes);
			this.gbOptions.Location = new System.Drawing.Point(182, 128);
			this.gbOptions.Name = "gbOptions";
			this.gbOptions.Size = new System.Drawing.Size(174, 159);
			this.gbOptions.TabIndex = 11;
			this.gbOptions.TabStop = false;
			this.gbOptions.Text = "Charting options";
			// 
			// cbTitles
			// 
			this.cbTitles.AutoSize = true;
			this.cbTitles.Checked = true;
			this.cbTitles.CheckState = System.Windows.Forms.CheckState.Checked;
			this.cbTitles.Location = new System.Drawing.Point(6, 134);
			this.cbTitles.Name = "cbTitles";
			this.cbTitles.Size = new System.Drawing.Size(81, 17);
			this.cbTitles.TabIndex = 5;
			this.cbTitles.Text = "Show Titles";
			this.cbTitles.UseVisualStyleBackColor = true;
			this.cbTitles.CheckedChanged += new System.EventHandler(this.cbChanged);
			// 
			// cbAverage
			// 
			this.cbAverage.AutoSize = true;
			this.cbAverage.Checked = true;
			this.cbAverage.CheckState = System.Windows.Forms.CheckState.Checked;
			this.cbAverage.Location = new System.Drawing.Point(6, 65);
			this.cbAverage.Name = "cbAverage";
			this.cbAverage.Size = new System.Drawing.Size(114, 17);
			this.cbAverage.TabIndex = 4;
			this.cbAverage.Text = "Show average line";
			this.cbAverage.UseVisualStyleBackColor = true;
			this.cbAverage.CheckedChanged += new System.EventHandler(this.cbChanged);
			// 
			// cbUnits
			// 
			this.cbUnits.AutoSize = true;
			this.cbUnits.Checked = true;
			this.cbUnits.CheckState = System.Windows.Forms.CheckState.Checked;
			this.cbUnits.Location = new System.Drawing.Point(6, 88);
			this.cbUnits.Name = "cbUnits";
			this.cbUnits.Size = new System.Drawing.Size(83, 17);
			this.cbUnits.TabIndex = 3;
			this.cbUnits.Text = "Select Units";
			this.cbUnits.UseVisualStyleBackColor = true;
			this.cbUnits.CheckedChanged += new System.EventHandler(this.cbChanged);
			// 
			// cbThin
			// 
			this.cbThin.AutoSize = true;
			this.cbThin.Checked = true;
			this.cbThin.CheckState = System.Windows.Forms.CheckState.Checked;
			this.cbThin.Location = new System.Drawing.Point(6, 111);
			this.cbThin.Name = "cbThin";
			this.cbThin.Size = new System.Drawing.Size(124, 17);
			this.cbThin.TabIndex = 2;
			this.cbThin.Text = "Use Thin/Thick bars";
			this.cbThin.UseVisualStyleBackColor = true;
			this.cbThin.CheckedChanged += new System.EventHandler(this.cbChanged);
			// 
			// cbLabels
			// 
			this.cbLabels.AutoSize = true;
			this.cbLabels.Checked = true;
			this.cbLabels.CheckState = System.Windows.Forms.CheckState.Checked;
			this.cbLabels.Location = new System.Drawing.Point(6, 42);
			this.cbLabels.Name = "cbLabels";
			this.cbLabels.Size = new System.Drawing.Size(107, 17);
			this.cbLabels.TabIndex = 1;
			this.cbLabels.Text = "Show data labels";
			this.cbLabels.UseVisualStyleBackColor = true;
			this.cbLabels.CheckedChanged += new System.EventHandler(this.cbLabels_CheckedChanged);
			// 
			// cbAxes
			// 
			this.cbAxes.AutoSize = true;
			this.cbAxes.Checked = true;
			this.cbAxes.CheckState = System.Windows.Forms.CheckState.Checked;
			this.cbAxes.Location = new System.Drawing.Point(6, 19);
			this.cbAxes.Name = "cbAxes";
			this.cbAxes.Size = new System.Drawing.Size(78, 17);
			this.cbAxes.TabIndex = 0;
			this.cbAxes.Text = "Show axes";
			this.cbAxes.UseVisualStyleBackColor = true;
			this.cbAxes.CheckedChanged += new System.EventHandler(this.cbChanged);
			// 
			// gbBackground
			// 
			this.gbBackground.Controls.Add(this.lChart);
			this.gbBackground.Controls.Add(this.cbChart);
			this.gbBackground.Controls.Add(this.bChart);
			this.gbBackground.Controls.Add(this.lAxes);
			this.gbBackground.Controls.Add(this.lActivity);
			this.gbBackground.Controls.Add(this.cbAx);
			this.gbBackground.Controls.Add(this.cbActivity);
			this.gbBackground.Controls.Add(this.lTransparent);
			this.gbBackground.Controls.Add(this.bAxes);
			this.gbBackground.Controls.Add(this.bActivity);
			this.gbBackground.Controls.Add(this.lPlain);
			this.gbBackground.Controls.Add(this.lUser);
			this.gbBackground.Controls.Add(this.lBG1);
			this.gbBackground.Controls.Add(this.bb4);
			this.gbBackground.Controls.Add(this.bb3);
			this.gbBackground.Controls.Add(this.bb1);
			this.gbBackground.Controls.Add(this.pb1);
			this.gbBackground.Location = new System.Drawing.Point(12, 385);
			this.gbBackground.Name = "gbBackground";
			this.gbBackground.Size = new System.Drawing.Size(517, 119);
			this.gbBackground.TabIndex = 12;
			this.gbBackground.TabStop = false;
			this.gbBackground.Text = "Select background";
			// 
			// lChart
			// 
			this.lChart.AutoSize = true;
			this.lChart.Location = new System.Drawing.Point(63, 95);
			this.lChart.Name = "lChart";
			this.lChart.Size = new System.Drawing.Size(56, 13);
			this.lChart.TabIndex = 36;
			this.lChart.Text = "Chart area";
			// 
			// cbChart
			// 
			this.cbChart.AutoSize = true;
			this.cbChart.Location = new System.Drawing.Point(141, 95);
			this.cbChart.Name = "cbChart";
			this.cbChart.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
			this.cbChart.Size = new System.Drawing.Size(15, 14);
			this.cbChart.TabIndex = 35;
			this.cbChart.UseVisualStyleBackColor = true;
			this.cbChart.CheckedChanged += new System.EventHandler(this.cbChanged);
			// 
			// bChart
			// 
			this.bChart.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
			this.bChart.Location = new System.Drawing.Point(10, 89);
			this.bChart.Name = "bChart";
			this.bChart.Size = new System.Drawing.Size(50, 25);
			this.bChart.TabIndex = 34;
			this.bChart.UseVisualStyleBackColor = false;
			this.bChart.Click += new System.EventHandler(this.bChart_Click);
			// 
			// lAxes
			// 
			this.lAxes.AutoSize = true;
			this.lAxes.Location = new System.Drawing.Point(63, 65);
			this.lAxes.Name = "lAxes";
			this.lAxes.Size = new System.Drawing.Size(54, 13);
			this.lAxes.TabIndex = 33;
			this.lAxes.Text = "Axes area";
			// 
			// lActivity
			// 
			this.lActivity.AutoSize = true;
			this.lActivity.Location = new System.Drawing.Point(63, 35);
			this.lActivity.Name = "lActivity";
			this.lActivity.Size = new System.Drawing.Size(65, 13);
			this.lActivity.TabIndex = 32;
			this.lActivity.Text = "Activity area";
			// 
			// cbAx
			// 
			this.cbAx.AutoSize = true;
			this.cbAx.Checked = true;
			this.cbAx.CheckState = System.Windows.Forms.CheckState.Checked;
			this.cbAx.Location = new System.Drawing.Point(141, 65);
			this.cbAx.Name = "cbAx";
			this.cbAx.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
			this.cbAx.Size = new System.Drawing.Size(15, 14);
			this.cbAx.TabIndex = 31;
			this.cbAx.UseVisualStyleBackColor = true;
			this.cbAx.CheckedChanged += new System.EventHandler(this.cbChanged);
			// 
			// cbActivity
			// 
			this.cbActivity.AutoSize = true;
			this.cbActivity.Checked = true;
			this.cbActivity.CheckState = System.Windows.Forms.CheckState.Checked;
			this.cbActivity.Location = new System.Drawing.Point(141, 35);
			this.cbActivity.Name = "cbActivity";
			this.cbActivity.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
			this.cbActivity.Size = new System.Drawing.Size(15, 14);
			this.cbActivity.TabIndex = 30;
			this.cbActivity.UseVisualStyleBackColor = true;
			this.cbActivity.CheckedChanged += new System.EventHandler(this.cbChanged);
			// 
			// lTransparent
			// 
			this.lTransparent.AutoSize = true;
			this.lTransparent.Location = new System.Drawing.Point(88, 19);
			this.lTransparent.Name = "lTransparent";
			this.lTransparent.Size = new System.Drawing.Size(64, 13);
			this.lTransparent.TabIndex = 29;
			this.lTransparent.Text = "Transparent";
			// 
			// bAxes
			// 
			this.bAxes.BackColor = System.Drawing.Color.Cyan;
			this.bAxes.Location = new System.Drawing.Point(10, 59);
			this.bAxes.Name = "bAxes";
			this.bAxes.Size = new System.Drawing.Size(50, 25);
			this.bAxes.TabIndex = 26;
			this.bAxes.UseVisualStyleBackColor = false;
			this.bAxes.Click += new System.EventHandler(this.bAxes_Click);
			// 
			// bActivity
			// 
			this.bActivity.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
			this.bActivity.Location = new System.Drawing.Point(10, 29);
			this.bActivity.Name = "bActivity";
			this.bActivity.Size = new System.Drawing.Size(50, 25);
			this.bActivity.TabIndex = 25;
			this.bActivity.UseVisualStyleBackColor = false;
			this.bActivity.Click += new System.EventHandler(this.bActivity_Click);
			// 
			// lPlain
			// 
			this.lPlain.AutoSize = true;
			this.lPlain.Location = new System.Drawing.Point(355, 87);
			this.lPlain.Name = "lPlain";
			this.lPlain.Size = new System.Drawing.Size(30, 13);
			this.lPlain.TabIndex = 22;
			this.lPlain.Text = "Plain";
			// 
			// lUser
			// 
			this.lUser.AutoSize = true;
			this.lUser.Location = new System.Drawing.Point(300, 87);
			this.lUser.Name = "lUser";
			this.lUser.Size = new System.Drawing.Size(29, 13);
			this.lUser.TabIndex = 21;
			this.lUser.Text = "User";
			// 
			// lBG1
			// 
			this.lBG1.AutoSize = true;
			this.lBG1.Location = new System.Drawing.Point(245, 87);
			this.lBG1.Name = "lBG1";
			this.lBG1.Size = new System.Drawing.Size(32, 13);
			this.lBG1.TabIndex = 19;
			this.lBG1.Text = "BG1*";
			// 
			// bb4
			// 
			this.bb4.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.bb4.Location = new System.Drawing.Point(300, 44);
			this.bb4.Name = "bb4";
			this.bb4.Size = new System.Drawing.Size(40, 40);
			this.bb4.TabIndex = 18;
			this.bb4.UseVisualStyleBackColor = true;
			this.bb4.Click += new System.EventHandler(this.bb4_Click);
			// 
			// bb3
			// 
			this.bb3.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.bb3.Location = new System.Drawing.Point(355, 44);
			this.bb3.Name = "bb3";
			this.bb3.Size = new System.Drawing.Size(40, 40);
			this.bb3.TabIndex = 17;
			this.bb3.UseVisualStyleBackColor = true;
			this.bb3.Click += new System.EventHandler(this.bb3_Click);
			// 
			// bb1
			// 
			this.bb1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("bb1.BackgroundImage")));
			this.bb1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.bb1.Location = new System.Drawing.Point(245, 44);
			this.bb1.Name = "bb1";
			this.bb1.Size = new System.Drawing.Size(40, 40);
			this.bb1.TabIndex = 15;
			this.bb1.UseVisualStyleBackColor = true;
			this.bb1.Click += new System.EventHandler(this.bb1_Click);
			// 
			// pb1
			// 
			this.pb1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.pb1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pb1.Location = new System.Drawing.Point(410, 13);
			this.pb1.Name = "pb1";
			this.pb1.Size = new System.Drawing.Size(100, 100);
			this.pb1.TabIndex = 14;
			this.pb1.TabStop = false;
			// 
			// cbBackChange
			// 
			this.cbBackChange.AutoSize = true;
			this.cbBackChange.Checked = true;
			this.cbBackChange.CheckState = System.Windows.Forms.CheckState.Checked;
			this.cbBackChange.Location = new System.Drawing.Point(176, 19);
			this.cbBackChange.Name = "cbBackChange";
			this.cbBackChange.Size = new System.Drawing.Size(154, 17);
			this.cbBackChange.TabIndex = 24;
			this.cbBackChange.Text = "*Allow background change";
			this.cbBackChange.UseVisualStyleBackColor = true;
			this.cbBackChange.CheckedChanged += new System.EventHandler(this.cbChanged);
			// 
			// pb2
			// 
			this.pb2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pb2.Location = new System.Drawing.Point(278, 510);
			this.pb2.Name = "pb2";
			this.pb2.Size = new System.Drawing.Size(34, 32);
			this.pb2.TabIndex = 23;
			this.pb2.TabStop = false;
			this.pb2.Visible = false;
			// 
			// ofd1
			// 
			this.ofd1.FileName = "openFileDialog1";
			// 
			// gbGeneral
			// 
			this.gbGeneral.Controls.Add(this.lStride);
			this.gbGeneral.Controls.Add(this.tbStride);
			this.gbGeneral.Controls.Add(this.cbDeleteOld);
			this.gbGeneral.Controls.Add(this.cbScreenshot);
			this.gbGeneral.Controls.Add(this.cbExport);
			this.gbGeneral.Controls.Add(this.cbTips);
			this.gbGeneral.Controls.Add(this.cbBackChange);
			this.gbGeneral.Location = new System.Drawing.Point(12, 293);
			this.gbGeneral.Name = "gbGeneral";
			this.gbGeneral.Size = new System.Drawing.Size(344, 87);
			this.gbGeneral.TabIndex = 24;
			this.gbGeneral.TabStop = false;
			this.gbGeneral.Text = "General";
			// 
			// lStride
			// 
			this.lStride.AutoSize = true;
			this.lStride.Location = new System.Drawing.Point(225, 68);
			this.lStride.Name = "lStride";
			this.lStride.Size = new System.Drawing.Size(96, 13);
			this.lStride.TabIndex = 28;
			this.lStride.Text = "*Default stride (cm)";
			// 
			// tbStride
			// 
			this.tbStride.Location = new System.Drawing.Point(176, 63);
			this.tbStride.Name = "tbStride";
			this.tbStride.Size = new System.Drawing.Size(43, 20);
			this.tbStride.TabIndex = 27;
			this.tbStride.TextChanged += new System.EventHandler(this.cbChanged);
			// 
			// cbDeleteOld
			// 
			this.cbDeleteOld.AutoSize = true;
			this.cbDeleteOld.Checked = true;
			this.cbDeleteOld.CheckState = System.Windows.Forms.CheckState.Checked;
			this.cbDeleteOld.Location = new System.Drawing.Point(10, 65);
			this.cbDeleteOld.Name = "cbDeleteOld";
			this.cbDeleteOld.Size = new System.Drawing.Size(102, 17);
			this.cbDeleteOld.TabIndex = 26;
			this.cbDeleteOld.Text = "*Delete old data";
			this.cbDeleteOld.UseVisualStyleBackColor = true;
			this.cbDeleteOld.Visible = false;
			// 
			// cbScreenshot
			// 
			this.cbScreenshot.AutoSize = true;
			this.cbScreenshot.Checked = true;
			this.cbScreenshot.CheckState = System.Windows.Forms.CheckState.Checked;
			this.cbScreenshot.Location = new System.Drawing.Point(176, 42);
			this.cbScreenshot.Name = "cbScreenshot";
			this.cbScreenshot.Size = new System.Drawing.Size(147, 17);
			this.cbScreenshot.TabIndex = 25;
			this.cbScreenshot.Text = "*Show Screenshot button";
			this.cbScreenshot.UseVisualStyleBackColor = true;
			this.cbScreenshot.CheckedChanged += new System.EventHandler(this.cbChanged);
			// 
			// cbExport
			// 
			this.cbExport.AutoSize = true;
			this.cbExport.Checked = true;
			this.cbExport.CheckState = System.Windows.Forms.CheckState.Checked;
			this.cbExport.Location = new System.Drawing.Point(10, 42);
			this.cbExport.Name = "cbExport";
			this.cbExport.Size = new System.Drawing.Size(123, 17);
			this.cbExport.TabIndex = 6;
			this.cbExport.Text = "*Show Export button";
			this.cbExport.UseVisualStyleBackColor = true;
			this.cbExport.CheckedChanged += new System.EventHandler(this.cbChanged);
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.bUpdate);
			this.groupBox1.Controls.Add(this.tbActs);
			this.groupBox1.Controls.Add(this.bAdd);
			this.groupBox1.Controls.Add(this.bDelete);
			this.groupBox1.Controls.Add(this.lbActs);
			this.groupBox1.Location = new System.Drawing.Point(362, 128);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(167, 252);
			this.groupBox1.TabIndex = 25;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Activity preset names";
			// 
			// bUpdate
			// 
			this.bUpdate.Location = new System.Drawing.Point(58, 225);
			this.bUpdate.Name = "bUpdate";
			this.bUpdate.Size = new System.Drawing.Size(50, 21);
			this.bUpdate.TabIndex = 4;
			this.bUpdate.Text = "Update";
			this.bUpdate.UseVisualStyleBackColor = true;
			this.bUpdate.Click += new System.EventHandler(this.bUpdate_Click);
			// 
			// tbActs
			// 
			this.tbActs.Location = new System.Drawing.Point(6, 198);
			this.tbActs.Name = "tbActs";
			this.tbActs.Size = new System.Drawing.Size(153, 20);
			this.tbActs.TabIndex = 3;
			// 
			// bAdd
			// 
			this.bAdd.Location = new System.Drawing.Point(110, 225);
			this.bAdd.Name = "bAdd";
			this.bAdd.Size = new System.Drawing.Size(50, 21);
			this.bAdd.TabIndex = 2;
			this.bAdd.Text = "Add";
			this.bAdd.UseVisualStyleBackColor = true;
			this.bAdd.Click += new System.EventHandler(this.bAdd_Click);
			// 
			// bDelete
			// 
			this.bDelete.Location = new System.Drawing.Point(6, 225);
			this.bDelete.Name = "bDelete";
			this.bDelete.Size = new System.Drawing.Size(50, 21);
			this.bDelete.TabIndex = 1;
			this.bDelete.Text = "Delete";
			this.bDelete.UseVisualStyleBackColor = true;
			this.bDelete.Click += new System.EventHandler(this.bDelete_Click);
			// 
			// lbActs
			// 
			this.lbActs.FormattingEnabled = true;
			this.lbActs.Location = new System.Drawing.Point(6, 15);
			this.lbActs.Name = "lbActs";
			this.lbActs.Size = new System.Drawing.Size(153, 173);
			this.lbActs.TabIndex = 0;
			this.lbActs.DoubleClick += new System.EventHandler(this.lbActs_DoubleClick);
			// 
			// frmTeacher
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(537, 551);
			this.ControlBox = false;
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.gbGeneral);
			this.Controls.Add(this.gbBackground);
			this.Controls.Add(this.gbOptions);
			this.Controls.Add(this.gbCharts);
			this.Controls.Add(this.gbLocations);
			this.Controls.Add(this.bCancel);
			this.Controls.Add(this.bOK);
			this.Controls.Add(this.pb2);
			this.KeyPreview = true;
			this.Name = "frmTeacher";
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Teacher Menu";
			this.Load += new System.EventHandler(this.frmTeacher_Load);
			this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.frmTeacher_KeyPress);
			this.gbLocations.ResumeLayout(false);
			this.gbLocations.PerformLayout();
			this.gbCharts.ResumeLayout(false);
			this.gbCharts.PerformLayout();
			this.gbOptions.ResumeLayout(false);
			this.gbOptions.PerformLayout();
			this.gbBackground.ResumeLayout(false);
			this.gbBackground.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pb1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pb2)).EndInit();
			this.gbGeneral.ResumeLayout(false);
			this.gbGeneral.PerformLayout();
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// The main form whose settings, lists, flags and resource manager this dialog reads and
		/// writes.
		/// </summary>
		public frmMain frm1;
		/// <summary>
		/// Set by control handlers while editing, cleared at the end of Load, and turned into
		/// frm1.cfgChanged only by saveChanges.
		/// </summary>
		private bool changed;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Button bOK;
		private System.Windows.Forms.CheckBox cbTips;
		private System.Windows.Forms.FolderBrowserDialog fbd1;
		private System.Windows.Forms.Button bCancel;
		private System.Windows.Forms.TextBox datapath;
		private System.Windows.Forms.Button fb1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox configpath;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Button fb2;
		private System.Windows.Forms.GroupBox gbLocations;
		private System.Windows.Forms.GroupBox gbCharts;
		private System.Windows.Forms.CheckBox cbPie;
		private System.Windows.Forms.CheckBox cbVert;
		private System.Windows.Forms.CheckBox cbHoriz;
		private System.Windows.Forms.CheckBox cbLine;
		private System.Windows.Forms.CheckBox cbTable;
		private System.Windows.Forms.GroupBox gbOptions;
		private System.Windows.Forms.CheckBox cbAverage;
		private System.Windows.Forms.CheckBox cbUnits;
		private System.Windows.Forms.CheckBox cbLabels;
		private System.Windows.Forms.CheckBox cbAxes;
		private System.Windows.Forms.GroupBox gbBackground;
		private System.Windows.Forms.ColorDialog cd1;
		private System.Windows.Forms.Button bb3;
		private System.Windows.Forms.Button bb1;
		private System.Windows.Forms.PictureBox pb1;
		private System.Windows.Forms.Button bb4;
		private System.Windows.Forms.Label lPlain;
		private System.Windows.Forms.Label lUser;
		private System.Windows.Forms.Label lBG1;
		private System.Windows.Forms.OpenFileDialog ofd1;
		private System.Windows.Forms.PictureBox pb2;
		private System.Windows.Forms.CheckBox cbBackChange;
		private System.Windows.Forms.Button bAxes;
		private System.Windows.Forms.Button bActivity;
		private System.Windows.Forms.CheckBox cbAx;
		private System.Windows.Forms.CheckBox cbActivity;
		private System.Windows.Forms.Label lTransparent;
		private System.Windows.Forms.Label lAxes;
		private System.Windows.Forms.Label lActivity;
		private System.Windows.Forms.Label lChart;
		private System.Windows.Forms.CheckBox cbChart;
		private System.Windows.Forms.Button bChart;
		private System.Windows.Forms.GroupBox gbGeneral;
		private System.Windows.Forms.CheckBox cbThin;
		private System.Windows.Forms.CheckBox cbTitles;
		private System.Windows.Forms.CheckBox cbScreenshot;
		private System.Windows.Forms.CheckBox cbExport;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.ListBox lbActs;
		private System.Windows.Forms.Button bDelete;
		private System.Windows.Forms.Button bAdd;
		private System.Windows.Forms.TextBox tbActs;
		private System.Windows.Forms.Button bUpdate;
		private System.Windows.Forms.CheckBox cbDeleteOld;
		private System.Windows.Forms.Label lStride;
		/// <summary>
		/// Free text; saveChanges parses it as a short and ignores anything that does not parse.
		/// </summary>
		private System.Windows.Forms.TextBox tbStride;
	}
}
