/*
 * Shows the program's name and version, read from a resource table. Built as a splash, a
 * three-second timer closes it; otherwise it stays open until a click on the form or either label,
 * or a key press caught through KeyPreview, closes it.
 */
using System;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;

namespace TorlaNia
{
	/// <summary>
	/// The program's name and version: the start-up splash, which closes itself, or the About box,
	/// which a click or a key closes.
	/// </summary>
	public class frmSplash : System.Windows.Forms.Form
	{
		public frmSplash(bool splash)
		{
			InitializeComponent();
			ResourceManager LocRM = new ResourceManager("Wireframe.ewalker", typeof(frmSplash).Assembly);
			lName.Text = LocRM.GetString("frmMain");
			lVersion.Text = LocRM.GetString("Version") + " " + Application.ProductVersion;
			// The timer only runs for the splash, so the About box never closes by itself.
			timer1.Enabled = splash;
		}

		private void timer1_Tick(object sender, System.EventArgs e)
		{
			// Stopping the timer first keeps a later tick from closing the form again.
			timer1.Enabled = false;
			this.Close();
		}

		private void frmSplash_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		private void frmSplash_KeyPress(object sender, KeyPressEventArgs e)
		{
			e.Handled = true;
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
			this.components = new System.ComponentModel.Container();
			this.lName = new System.Windows.Forms.Label();
			this.lVersion = new System.Windows.Forms.Label();
			this.timer1 = new System.Windows.Forms.Timer(this.components);
			this.SuspendLayout();
			// 
			// lName
			// 
			this.lName.Font = new System.Drawing.Font("Comic Sans MS", 27.75F, System.Drawing.FontStyle.Bold);
			this.lName.Location = new System.Drawing.Point(12, 30);
			this.lName.Name = "lName";
			this.lName.Size = new System.Drawing.Size(336, 60);
			this.lName.TabIndex = 0;
			this.lName.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.lName.Click += new System.EventHandler(this.frmSplash_Click);
			// 
			// lVersion
			// 
			this.lVersion.Location = new System.Drawing.Point(12, 110);
			this.lVersion.Name = "lVersion";
			this.lVersion.Size = new System.Drawing.Size(336, 20);
			this.lVersion.TabIndex = 1;
			this.lVersion.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.lVersion.Click += new System.EventHandler(this.frmSplash_Click);
			// 
			// timer1
			// 
			this.timer1.Interval = 3000;
			this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
			// 
			// frmSplash
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.White;
			this.ClientSize = new System.Drawing.Size(360, 160);
			this.Controls.Add(this.lVersion);
			this.Controls.Add(this.lName);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.KeyPreview = true;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmSplash";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "TorlaNia";
			this.Click += new System.EventHandler(this.frmSplash_Click);
			this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.frmSplash_KeyPress);
			this.ResumeLayout(false);

		}
		#endregion

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label lName;
		private System.Windows.Forms.Label lVersion;
		private System.Windows.Forms.Timer timer1;
	}
}
