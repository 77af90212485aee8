/*
 * Shows a help image in a fixed-size window: the constructor builds a docked, zoomed PictureBox,
 * then loads the image named by its argument from the application's resources.
 */
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using JalbevikTicketParsing;

namespace IxvoTro.Forms
{
    public class FrmHelp : Form
    {
        private string imageName;
        private PictureBox pictureBox1;
        private IContainer components = null;

        public FrmHelp(string imagename)
        {
            InitializeComponent();
            imageName = imagename;
            try
            {
                // A missing resource name leaves the image null. A resource that is not a Bitmap
                // throws, and the error is swallowed. Either way the form opens with an empty
                // picture.
                this.pictureBox1.Image = (Image)Properties.Resources.ResourceManager.GetObject(imagename);
            }
            catch { }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the 792×573 window. Zoom scales the image to fit while keeping its aspect ratio,
        /// and FixedSingle stops the user from resizing the window.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FrmHelp));
            this.pictureBox1 = new PictureBox();
            ((ISupportInitialize)this.pictureBox1).BeginInit();
            this.SuspendLayout();
            this.pictureBox1.Dock = DockStyle.Fill;
            this.pictureBox1.Location = new Point(0, 0);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new Size(792, 573);
            this.pictureBox1.SizeMode = PictureBoxSizeMode.Zoom;
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(792, 573);
            this.Controls.Add(this.pictureBox1);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.Icon = (Icon)resources.GetObject(StringTable.GetString(2758));
            this.Name = "FrmHelp";
            this.Text = StringTable.GetString(57428);
            ((ISupportInitialize)this.pictureBox1).EndInit();
            this.ResumeLayout(false);
        }
    }
}
