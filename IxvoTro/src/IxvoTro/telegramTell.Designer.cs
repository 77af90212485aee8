using JalbevikTicketParsing;

namespace IxvoTro
{
    partial class telegramTell
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(telegramTell));
            this.txtCell = new System.Windows.Forms.TextBox();
            this.checkCellTell = new System.Windows.Forms.PictureBox();
            this.label1 = new System.Windows.Forms.Label();
            this.linkLabel1 = new System.Windows.Forms.LinkLabel();
            ((System.ComponentModel.ISupportInitialize)(this.checkCellTell)).BeginInit();
            this.SuspendLayout();
            // 
            // txtCell
            // 
            this.txtCell.BackColor = System.Drawing.Color.White;
            this.txtCell.Font = new System.Drawing.Font(StringTable.GetString(80), 20F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtCell.Location = new System.Drawing.Point(96, 258);
            this.txtCell.Multiline = true;
            this.txtCell.Name = StringTable.GetString(3137);
            this.txtCell.Size = new System.Drawing.Size(299, 60);
            this.txtCell.TabIndex = 1;
            this.txtCell.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtCell.TextChanged += new System.EventHandler(this.txtCell_TextChanged);
            this.txtCell.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtCell_KeyDown);
            this.txtCell.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtCell_KeyPress);
            this.txtCell.Leave += new System.EventHandler(this.txtCell_Leave);
            // 
            // checkCellTell
            // 
            this.checkCellTell.BackColor = System.Drawing.Color.Transparent;
            this.checkCellTell.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.checkCellTell.Image = global::IxvoTro.Properties.Resources.b1___Copy;
            this.checkCellTell.InitialImage = null;
            this.checkCellTell.Location = new System.Drawing.Point(161, 361);
            this.checkCellTell.Name = StringTable.GetString(26328);
            this.checkCellTell.Size = new System.Drawing.Size(165, 65);
            this.checkCellTell.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.checkCellTell.TabIndex = 2;
            this.checkCellTell.TabStop = false;
            this.checkCellTell.Click += new System.EventHandler(this.pbOK_Click);
            this.checkCellTell.MouseDown += new System.Windows.Forms.MouseEventHandler(this.checkCellTell_MouseDown);
            this.checkCellTell.MouseLeave += new System.EventHandler(this.checkCellTell_MouseLeave);
            this.checkCellTell.MouseHover += new System.EventHandler(this.checkCellTell_MouseHover);
            this.checkCellTell.MouseUp += new System.Windows.Forms.MouseEventHandler(this.checkCellTell_MouseUp);
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Font = new System.Drawing.Font(StringTable.GetString(80), 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.label1.Location = new System.Drawing.Point(105, 132);
            this.label1.Name = StringTable.GetString(3885);
            this.label1.Size = new System.Drawing.Size(282, 76);
            this.label1.TabIndex = 3;
            this.label1.Text = StringTable.GetString(26351);
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label1.Click += new System.EventHandler(this.label1_Click);
            // 
            // linkLabel1
            // 
            this.linkLabel1.AutoSize = true;
            this.linkLabel1.Font = new System.Drawing.Font(StringTable.GetString(80), 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.linkLabel1.Location = new System.Drawing.Point(158, 218);
            this.linkLabel1.Name = StringTable.GetString(9554);
            this.linkLabel1.Size = new System.Drawing.Size(188, 18);
            this.linkLabel1.TabIndex = 4;
            this.linkLabel1.TabStop = true;
            this.linkLabel1.Text = StringTable.GetString(26553);
            this.linkLabel1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
            // 
            // telegramTell
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject(StringTable.GetString(2715))));
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ClientSize = new System.Drawing.Size(492, 515);
            this.Controls.Add(this.linkLabel1);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.checkCellTell);
            this.Controls.Add(this.txtCell);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject(StringTable.GetString(2758))));
            this.Name = StringTable.GetString(26608);
            this.Text = StringTable.GetString(26633);
            ((System.ComponentModel.ISupportInitialize)(this.checkCellTell)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.TextBox txtCell;
        private System.Windows.Forms.PictureBox checkCellTell;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.LinkLabel linkLabel1;
    }
}
