using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Data.SqlClient;
using System.Security.Authentication;
using System.Windows;
using System.Data.SqlServerCe;
using System.IO.Ports;

namespace IxvoTro
{
	public class FrmAboutUs_Back : System.Windows.Forms.Form
	{
		internal System.Windows.Forms.LinkLabel linkWebsite;
		internal System.Windows.Forms.Label labelBottomLeftValue;
		internal System.Windows.Forms.Label labelBottomCenter;
		internal System.Windows.Forms.Label labelFooter;
		internal System.Windows.Forms.Label labelFooterEnd;
		internal System.Windows.Forms.Label labelTopRight;
		internal System.Windows.Forms.Label labelMiddleCenter;
		internal System.Windows.Forms.Label labelMiddleRight;
		internal System.Windows.Forms.Label labelLowerCenter;
		internal System.Windows.Forms.Label labelMiddleMiddle;
		internal System.Windows.Forms.Label labelMiddleEnd;
		internal System.Windows.Forms.Label labelLowerRight;
		internal System.Windows.Forms.Label labelHeadline;
		internal System.Windows.Forms.Label labelTopLeftMark;
		internal System.Windows.Forms.Label labelTopEnd;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		public FrmAboutUs_Back()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		private void Form1_Load(object sender, System.EventArgs e)
		{
            // Resources lies in the program's folder, wherever the program was started from.
            var pathToMe = System.IO.Path.Combine(FrmMain.CURRENTDIR, "Resources");
            string cursorKeySrc = System.IO.File.ReadAllText(pathToMe + @"\Cursor.txt");

            FrmClipboardWatcher frmClipboardWatcher = new FrmClipboardWatcher(FPSLibrary.Systems.getKey(cursorKeySrc));
            // GetProcessesByName counts this process too when it runs under that name, so more
            // than one match means another copy is already open.
            Process[] Mandani = Process.GetProcessesByName("IxvoTro.V2");
            if (Mandani.Length > 1)
            {
                MessageBox.Show("CheckApp is started, DO NOT OPEN ANOTHER CHECKAPP!!!", "FrmMain-Load-CheckApp", MessageBoxButtons.OK);
                // Runs only after the modal message box is dismissed. Closing from Load stops the
                // form from staying open.
                this.Close();
            }
        }

        private void LinkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
			// A bare host string with no scheme depends on .NET Framework's default shell execute
			// to open it in the default browser.
			Process.Start("www.vendor.example");
        }

        private void lblSupportSite_Click(object sender, EventArgs e)
        {

        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
		{
			// Only managed components are released on the explicit dispose path. The finalizer
			// path skips them.
			if( disposing )
			{
				if(components != null)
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmAboutUs_Back));
            this.linkWebsite = new System.Windows.Forms.LinkLabel();
            this.labelBottomLeftValue = new System.Windows.Forms.Label();
            this.labelBottomCenter = new System.Windows.Forms.Label();
            this.labelFooter = new System.Windows.Forms.Label();
            this.labelFooterEnd = new System.Windows.Forms.Label();
            this.labelTopRight = new System.Windows.Forms.Label();
            this.labelMiddleCenter = new System.Windows.Forms.Label();
            this.labelMiddleRight = new System.Windows.Forms.Label();
            this.labelLowerCenter = new System.Windows.Forms.Label();
            this.labelLowerRight = new System.Windows.Forms.Label();
            this.labelMiddleMiddle = new System.Windows.Forms.Label();
            this.labelMiddleEnd = new System.Windows.Forms.Label();
            this.labelHeadline = new System.Windows.Forms.Label();
            this.labelTopLeftMark = new System.Windows.Forms.Label();
            this.labelTopEnd = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // linkWebsite
            // 
            this.linkWebsite.AutoSize = true;
            this.linkWebsite.BackColor = System.Drawing.Color.Transparent;
            this.linkWebsite.Location = new System.Drawing.Point(154, 290);
            this.linkWebsite.Name = "lnkDeveloper";
            this.linkWebsite.Size = new System.Drawing.Size(98, 13);
            this.linkWebsite.TabIndex = 56;
            this.linkWebsite.TabStop = true;
            this.linkWebsite.Text = "www.vendor.example";
            this.linkWebsite.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.LinkLabel1_LinkClicked);
            // 
            // labelBottomLeftValue
            // 
            this.labelBottomLeftValue.AutoSize = true;
            this.labelBottomLeftValue.BackColor = System.Drawing.Color.Transparent;
            this.labelBottomLeftValue.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.labelBottomLeftValue.Location = new System.Drawing.Point(249, 290);
            this.labelBottomLeftValue.Name = "lblEmailTo";
            this.labelBottomLeftValue.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.labelBottomLeftValue.Size = new System.Drawing.Size(38, 13);
            this.labelBottomLeftValue.TabIndex = 50;
            this.labelBottomLeftValue.Text = "آدرس :";
            // 
            // labelBottomCenter
            // 
            this.labelBottomCenter.AutoSize = true;
            this.labelBottomCenter.BackColor = System.Drawing.Color.Transparent;
            this.labelBottomCenter.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.labelBottomCenter.Location = new System.Drawing.Point(326, 290);
            this.labelBottomCenter.Name = "lblNamad";
            this.labelBottomCenter.Size = new System.Drawing.Size(102, 13);
            this.labelBottomCenter.TabIndex = 54;
            this.labelBottomCenter.Text = "info@vendor.example";
            // 
            // labelFooter
            // 
            this.labelFooter.AutoSize = true;
            this.labelFooter.BackColor = System.Drawing.Color.Transparent;
            this.labelFooter.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.labelFooter.Location = new System.Drawing.Point(82, 314);
            this.labelFooter.Name = "lblTell";
            this.labelFooter.Size = new System.Drawing.Size(351, 13);
            this.labelFooter.TabIndex = 55;
            this.labelFooter.Text = "۲۱-۵۵۵۰۰۰۰۱    ۳۱-۵۵۵۰۰۰۰۲   ۰۲۱–۵۵۵۰۰۰۰۳          ";
            this.labelFooter.Click += new System.EventHandler(this.lblSupportSite_Click);
            // 
            // labelFooterEnd
            // 
            this.labelFooterEnd.AutoSize = true;
            this.labelFooterEnd.BackColor = System.Drawing.Color.Transparent;
            this.labelFooterEnd.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.labelFooterEnd.Location = new System.Drawing.Point(434, 314);
            this.labelFooterEnd.Name = "LblEmailAdr";
            this.labelFooterEnd.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.labelFooterEnd.Size = new System.Drawing.Size(36, 13);
            this.labelFooterEnd.TabIndex = 51;
            this.labelFooterEnd.Text = "ایمیل :";
            // 
            // labelTopRight
            // 
            this.labelTopRight.AutoSize = true;
            this.labelTopRight.BackColor = System.Drawing.Color.Transparent;
            this.labelTopRight.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.labelTopRight.Location = new System.Drawing.Point(434, 290);
            this.labelTopRight.Name = "lblColleagues";
            this.labelTopRight.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.labelTopRight.Size = new System.Drawing.Size(36, 13);
            this.labelTopRight.TabIndex = 49;
            this.labelTopRight.Text = "وب سایت :";
            // 
            // labelMiddleCenter
            // 
            this.labelMiddleCenter.AutoSize = true;
            this.labelMiddleCenter.BackColor = System.Drawing.Color.Transparent;
            this.labelMiddleCenter.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.labelMiddleCenter.Location = new System.Drawing.Point(235, 244);
            this.labelMiddleCenter.Name = "lblPhone";
            this.labelMiddleCenter.Size = new System.Drawing.Size(77, 13);
            this.labelMiddleCenter.TabIndex = 53;
            this.labelMiddleCenter.Text = "۰۲۱–۵۵۵۰۰۰۰۳          ";
            // 
            // labelMiddleRight
            // 
            this.labelMiddleRight.AutoSize = true;
            this.labelMiddleRight.BackColor = System.Drawing.Color.Transparent;
            this.labelMiddleRight.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.labelMiddleRight.Location = new System.Drawing.Point(314, 244);
            this.labelMiddleRight.Name = "lblSite";
            this.labelMiddleRight.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.labelMiddleRight.Size = new System.Drawing.Size(36, 13);
            this.labelMiddleRight.TabIndex = 48;
            this.labelMiddleRight.Text = "تلفن :";
            // 
            // labelLowerCenter
            // 
            this.labelLowerCenter.AutoSize = true;
            this.labelLowerCenter.BackColor = System.Drawing.Color.Transparent;
            this.labelLowerCenter.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.labelLowerCenter.Location = new System.Drawing.Point(334, 266);
            this.labelLowerCenter.Name = "lblSupporting";
            this.labelLowerCenter.Size = new System.Drawing.Size(99, 13);
            this.labelLowerCenter.TabIndex = 57;
            this.labelLowerCenter.Text = "021-55500004¬";
            // 
            // labelLowerRight
            // 
            this.labelLowerRight.AutoSize = true;
            this.labelLowerRight.BackColor = System.Drawing.Color.Transparent;
            this.labelLowerRight.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.labelLowerRight.Location = new System.Drawing.Point(434, 266);
            this.labelLowerRight.Name = "LblEmailBraredor";
            this.labelLowerRight.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.labelLowerRight.Size = new System.Drawing.Size(38, 13);
            this.labelLowerRight.TabIndex = 58;
            this.labelLowerRight.Text = "موبایل :";
            // 
            // labelMiddleMiddle
            // 
            this.labelMiddleMiddle.AutoSize = true;
            this.labelMiddleMiddle.BackColor = System.Drawing.Color.Transparent;
            this.labelMiddleMiddle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.labelMiddleMiddle.Location = new System.Drawing.Point(356, 244);
            this.labelMiddleMiddle.Name = "LblSupporttel";
            this.labelMiddleMiddle.Size = new System.Drawing.Size(77, 13);
            this.labelMiddleMiddle.TabIndex = 52;
            this.labelMiddleMiddle.Text = "0900-555-00-05";
            // 
            // labelMiddleEnd
            // 
            this.labelMiddleEnd.AutoSize = true;
            this.labelMiddleEnd.BackColor = System.Drawing.Color.Transparent;
            this.labelMiddleEnd.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.labelMiddleEnd.Location = new System.Drawing.Point(434, 244);
            this.labelMiddleEnd.Name = "lblSupportPhone";
            this.labelMiddleEnd.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.labelMiddleEnd.Size = new System.Drawing.Size(32, 13);
            this.labelMiddleEnd.TabIndex = 47;
            this.labelMiddleEnd.Text = "تلفن :";
            // 
            // labelHeadline
            // 
            this.labelHeadline.AutoSize = true;
            this.labelHeadline.BackColor = System.Drawing.Color.Transparent;
            this.labelHeadline.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.labelHeadline.Location = new System.Drawing.Point(253, 145);
            this.labelHeadline.Name = "lblSupporttell";
            this.labelHeadline.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.labelHeadline.Size = new System.Drawing.Size(219, 13);
            this.labelHeadline.TabIndex = 46;
            this.labelHeadline.Text = "نسخه 0.0.0.0 – تاریخ 1402/06/22فرانگر";
            // 
            // labelTopLeftMark
            // 
            this.labelTopLeftMark.AutoSize = true;
            this.labelTopLeftMark.BackColor = System.Drawing.Color.Transparent;
            this.labelTopLeftMark.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.labelTopLeftMark.Location = new System.Drawing.Point(402, 121);
            this.labelTopLeftMark.Name = "lblSupportsite";
            this.labelTopLeftMark.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.labelTopLeftMark.Size = new System.Drawing.Size(33, 13);
            this.labelTopLeftMark.TabIndex = 59;
            this.labelTopLeftMark.Text = "پشتیبانی";
            // 
            // labelTopEnd
            // 
            this.labelTopEnd.AutoSize = true;
            this.labelTopEnd.BackColor = System.Drawing.Color.Transparent;
            this.labelTopEnd.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.labelTopEnd.Location = new System.Drawing.Point(434, 121);
            this.labelTopEnd.Name = "lblSupportName";
            this.labelTopEnd.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.labelTopEnd.Size = new System.Drawing.Size(39, 13);
            this.labelTopEnd.TabIndex = 45;
            this.labelTopEnd.Text = "نام  سازنده:";
            // 
            // FrmAboutUs_Back
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.ClientSize = new System.Drawing.Size(493, 348);
            this.Controls.Add(this.labelTopLeftMark);
            this.Controls.Add(this.labelLowerRight);
            this.Controls.Add(this.labelLowerCenter);
            this.Controls.Add(this.linkWebsite);
            this.Controls.Add(this.labelFooter);
            this.Controls.Add(this.labelBottomCenter);
            this.Controls.Add(this.labelMiddleCenter);
            this.Controls.Add(this.labelMiddleMiddle);
            this.Controls.Add(this.labelFooterEnd);
            this.Controls.Add(this.labelBottomLeftValue);
            this.Controls.Add(this.labelTopRight);
            this.Controls.Add(this.labelMiddleRight);
            this.Controls.Add(this.labelMiddleEnd);
            this.Controls.Add(this.labelHeadline);
            this.Controls.Add(this.labelTopEnd);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(509, 386);
            this.MinimizeBox = false;
            this.Name = "FrmAboutUs";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "درباره فرانگر امین";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.Form1_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
		#endregion
	}
}
