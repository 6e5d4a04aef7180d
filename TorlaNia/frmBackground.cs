/*
 * Lets the user pick a plain colour or a picture as the main form's background. The constructor
 * takes its captions from frm1.LocRM and starts the preview pb1 from frm1's current colour and
 * picture. Each choice goes through setBackground, so the preview, the main form and its settings
 * always change together.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace TorlaNia
{
	/// <summary>
	/// The main window's background: a plain colour or a picture, applied at once and kept in
	/// frm1's settings.
	/// </summary>
	public class frmBackground : System.Windows.Forms.Form
	{
		public frmBackground(frmMain f)
		{
			InitializeComponent();
			frm1 = f;
			this.Text = frm1.LocRM.GetString("frmBackground");
			bPlain.Text = frm1.LocRM.GetString("bPlain");
			bPicture.Text = frm1.LocRM.GetString("bPicture");
			bClose.Text = frm1.LocRM.GetString("bClose");
			pb1.BackColor = frm1.BackColor;
			pb1.BackgroundImage = frm1.BackgroundImage;
		}

		private void bPlain_Click(object sender, System.EventArgs e)
		{
			// The colour dialog opens on the current colour, and a plain colour clears any
			// picture.
			cd1.Color = frm1.BackColor;
			if (cd1.ShowDialog() == DialogResult.OK)
				setBackground(cd1.Color, null);
		}

		private void bPicture_Click(object sender, System.EventArgs e)
		{
			ofd1.FileName = "";
			ofd1.Filter = "JPEG files (*.jpg)|*.jpg|All files (*.*)|*.*";
			if (ofd1.ShowDialog() == DialogResult.OK)
			{
				// A file that cannot be loaded as an image is ignored, and the background stays as
				// it was.
				try
				{
					// A copy, so that the file is not held open.
					using (Image source = Image.FromFile(ofd1.FileName))
						setBackground(frm1.BackColor, new Bitmap(source));
				}
				catch
				{
				}
			}
		}

		/// <summary>
		/// The chained assignments give pb1, frm1 and frm1.settings the same colour and picture,
		/// and cfgChanged tells frm1 that its settings differ from what was loaded.
		/// </summary>
		private void setBackground(Color colour, Image picture)
		{
			pb1.BackColor = frm1.settings.backcolour = frm1.BackColor = colour;
			pb1.BackgroundImage = frm1.settings.background = frm1.BackgroundImage = picture;
			frm1.cfgChanged = true;
		}

		private void bClose_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		#region Windows Form Designer generated code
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

		private void InitializeComponent()
		{
			this.pb1 = new System.Windows.Forms.PictureBox();
			this.bPlain = new System.Windows.Forms.Button();
			this.bPicture = new System.Windows.Forms.Button();
			this.bClose = new System.Windows.Forms.Button();
			this.cd1 = new System.Windows.Forms.ColorDialog();
			this.ofd1 = new System.Windows.Forms.OpenFileDialog();
			((System.ComponentModel.ISupportInitialize)(this.pb1)).BeginInit();
			this.SuspendLayout();
			// 
			// pb1
			// 
			this.pb1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.pb1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pb1.Location = new System.Drawing.Point(12, 12);
			this.pb1.Name = "pb1";
			this.pb1.Size = new System.Drawing.Size(100, 100);
			this.pb1.TabIndex = 0;
			this.pb1.TabStop = false;
			// 
			// bPlain
			// 
			this.bPlain.Location = new System.Drawing.Point(124, 12);
			this.bPlain.Name = "bPlain";
			this.bPlain.Size = new System.Drawing.Size(100, 28);
			this.bPlain.TabIndex = 1;
			this.bPlain.UseVisualStyleBackColor = true;
			this.bPlain.Click += new System.EventHandler(this.bPlain_Click);
			// 
			// bPicture
			// 
			this.bPicture.Location = new System.Drawing.Point(124, 48);
			this.bPicture.Name = "bPicture";
			this.bPicture.Size = new System.Drawing.Size(100, 28);
			this.bPicture.TabIndex = 2;
			this.bPicture.UseVisualStyleBackColor = true;
			this.bPicture.Click += new System.EventHandler(this.bPicture_Click);
			// 
			// bClose
			// 
			this.bClose.Location = new System.Drawing.Point(124, 84);
			this.bClose.Name = "bClose";
			this.bClose.Size = new System.Drawing.Size(100, 28);
			this.bClose.TabIndex = 3;
			this.bClose.UseVisualStyleBackColor = true;
			this.bClose.Click += new System.EventHandler(this.bClose_Click);
			// 
			// frmBackground
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.bClose;
			this.ClientSize = new System.Drawing.Size(236, 124);
			this.Controls.Add(this.bClose);
			this.Controls.Add(this.bPicture);
			this.Controls.Add(this.bPlain);
			this.Controls.Add(this.pb1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmBackground";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			((System.ComponentModel.ISupportInitialize)(this.pb1)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// The main form this dialog changes, set once in the constructor.
		/// </summary>
		public frmMain frm1;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.PictureBox pb1;
		private System.Windows.Forms.Button bPlain;
		private System.Windows.Forms.Button bPicture;
		private System.Windows.Forms.Button bClose;
		private System.Windows.Forms.ColorDialog cd1;
		private System.Windows.Forms.OpenFileDialog ofd1;
	}
}
