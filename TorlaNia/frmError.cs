/*
 * Shows a fixed-size, topmost message box that uses the caption as its title, shows the text in a
 * label and closes on OK or Enter.
 */
using System;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;

namespace TorlaNia
{
	/// <summary>
	/// A message from frmMain: the caption as the title, the text, and OK to close.
	/// </summary>
	public class frmError : System.Windows.Forms.Form
	{
		public frmError(string caption, string text)
		{
			InitializeComponent();
			// A new ResourceManager is made each time and reads the Wireframe.ewalker resources
			// from this assembly; only the OK button's text comes from it.
			ResourceManager LocRM = new ResourceManager("Wireframe.ewalker", typeof(frmError).Assembly);
			bOK.Text = LocRM.GetString("bOK");
			this.Text = caption;
			lText.Text = text;
		}

		private void bOK_Click(object sender, System.EventArgs e)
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
			this.lText = new System.Windows.Forms.Label();
			this.bOK = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lText
			// 
			this.lText.Location = new System.Drawing.Point(12, 12);
			this.lText.Name = "lText";
			this.lText.Size = new System.Drawing.Size(336, 70);
			this.lText.TabIndex = 0;
			// 
			// bOK
			// 
			this.bOK.Location = new System.Drawing.Point(268, 90);
			this.bOK.Name = "bOK";
			this.bOK.Size = new System.Drawing.Size(80, 28);
			this.bOK.TabIndex = 1;
			this.bOK.UseVisualStyleBackColor = true;
			this.bOK.Click += new System.EventHandler(this.bOK_Click);
			// 
			// frmError
			// 
			this.AcceptButton = this.bOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(360, 128);
			this.Controls.Add(this.bOK);
			this.Controls.Add(this.lText);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmError";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.TopMost = true;
			this.ResumeLayout(false);

		}
		#endregion

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label lText;
		private System.Windows.Forms.Button bOK;
	}
}
