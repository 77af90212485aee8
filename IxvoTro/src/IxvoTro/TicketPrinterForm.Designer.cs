using System;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace IxvoTro
{
    public partial class TicketPrinterForm : Form
    {
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TicketPrinterForm));
            this.passengerPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.pnrTextBox = new System.Windows.Forms.TextBox();
            this.flightNumberTextBox = new System.Windows.Forms.TextBox();
            this.mainSplitContainer = new System.Windows.Forms.SplitContainer();
            this.autoFillCheckBox = new System.Windows.Forms.CheckBox();
            this.toolStrip = new System.Windows.Forms.ToolStrip();
            this.addAdultToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.addChildToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.addTicketRowToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.calendarToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.airlineComboBox = new System.Windows.Forms.ComboBox();
            this.cellPhoneLabel = new System.Windows.Forms.Label();
            this.flightLabel = new System.Windows.Forms.Label();
            this.flightDateLabel = new System.Windows.Forms.Label();
            this.cellPhoneTextBox = new System.Windows.Forms.TextBox();
            this.emailTextBox = new System.Windows.Forms.TextBox();
            this.addChildButton = new System.Windows.Forms.Button();
            this.addAdultButton = new System.Windows.Forms.Button();
            this.emailLabel = new System.Windows.Forms.Label();
            this.detailSplitContainer = new System.Windows.Forms.SplitContainer();
            this.dateLabel = new System.Windows.Forms.Label();
            this.dateMaskBox = new System.Windows.Forms.MaskedTextBox();
            this.loadLastReservationButton = new System.Windows.Forms.Button();
            this.printButton = new System.Windows.Forms.Button();
            this.mainSplitContainer.Panel1.SuspendLayout();
            this.mainSplitContainer.Panel2.SuspendLayout();
            this.mainSplitContainer.SuspendLayout();
            this.toolStrip.SuspendLayout();
            this.detailSplitContainer.Panel1.SuspendLayout();
            this.detailSplitContainer.Panel2.SuspendLayout();
            this.detailSplitContainer.SuspendLayout();
            this.SuspendLayout();
            // 
            // passengerPanel
            // 
            this.passengerPanel.AutoScroll = true;
            this.passengerPanel.AutoScrollMargin = new System.Drawing.Size(0, 1);
            this.passengerPanel.AutoScrollMinSize = new System.Drawing.Size(0, 1);
            this.passengerPanel.BackColor = System.Drawing.SystemColors.Control;
            this.passengerPanel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.passengerPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.passengerPanel.Location = new System.Drawing.Point(0, 0);
            this.passengerPanel.Name = "FLPanel";
            this.passengerPanel.Size = new System.Drawing.Size(880, 400);
            this.passengerPanel.TabIndex = 0;
            // 
            // pnrTextBox
            // 
            this.pnrTextBox.Location = new System.Drawing.Point(0, 0);
            this.pnrTextBox.Name = "TxtBrcode";
            this.pnrTextBox.Size = new System.Drawing.Size(100, 20);
            this.pnrTextBox.TabIndex = 0;
            // 
            // flightNumberTextBox
            // 
            this.flightNumberTextBox.Location = new System.Drawing.Point(0, 0);
            this.flightNumberTextBox.Name = "TxtQId";
            this.flightNumberTextBox.Size = new System.Drawing.Size(100, 20);
            this.flightNumberTextBox.TabIndex = 0;
            // 
            // mainSplitContainer
            // 
            this.mainSplitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainSplitContainer.Location = new System.Drawing.Point(0, 0);
            this.mainSplitContainer.Name = "Panel_Main";
            this.mainSplitContainer.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // mainSplitContainer.Panel1
            // 
            this.mainSplitContainer.Panel1.BackColor = System.Drawing.Color.Gray;
            this.mainSplitContainer.Panel1.Controls.Add(this.autoFillCheckBox);
            this.mainSplitContainer.Panel1.Controls.Add(this.toolStrip);
            this.mainSplitContainer.Panel1.Controls.Add(this.airlineComboBox);
            this.mainSplitContainer.Panel1.Controls.Add(this.cellPhoneLabel);
            this.mainSplitContainer.Panel1.Controls.Add(this.flightLabel);
            this.mainSplitContainer.Panel1.Controls.Add(this.flightDateLabel);
            this.mainSplitContainer.Panel1.Controls.Add(this.cellPhoneTextBox);
            this.mainSplitContainer.Panel1.Controls.Add(this.emailTextBox);
            this.mainSplitContainer.Panel1.Controls.Add(this.addChildButton);
            this.mainSplitContainer.Panel1.Controls.Add(this.addAdultButton);
            this.mainSplitContainer.Panel1.Controls.Add(this.emailLabel);
            // 
            // mainSplitContainer.Panel2
            // 
            this.mainSplitContainer.Panel2.Controls.Add(this.detailSplitContainer);
            this.mainSplitContainer.Size = new System.Drawing.Size(880, 569);
            this.mainSplitContainer.SplitterDistance = 122;
            this.mainSplitContainer.TabIndex = 1;
            this.mainSplitContainer.TabStop = false;
            // 
            // autoFillCheckBox
            // 
            this.autoFillCheckBox.AutoSize = true;
            this.autoFillCheckBox.Checked = true;
            this.autoFillCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.autoFillCheckBox.ForeColor = System.Drawing.Color.White;
            this.autoFillCheckBox.Location = new System.Drawing.Point(34, 52);
            this.autoFillCheckBox.Name = "CheckPlaco";
            this.autoFillCheckBox.Size = new System.Drawing.Size(45, 17);
            this.autoFillCheckBox.TabIndex = 9;
            this.autoFillCheckBox.Text = "شماره";
            this.autoFillCheckBox.UseVisualStyleBackColor = true;
            this.autoFillCheckBox.Visible = false;
            this.autoFillCheckBox.CheckedChanged += new System.EventHandler(this.OnRefreshRows);
            // 
            // toolStrip
            // 
            this.toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.addAdultToolStripButton,
            this.addChildToolStripButton,
            this.addTicketRowToolStripButton,
            this.calendarToolStripButton});
            this.toolStrip.Location = new System.Drawing.Point(0, 0);
            this.toolStrip.Name = "TS_Main";
            this.toolStrip.Size = new System.Drawing.Size(880, 25);
            this.toolStrip.TabIndex = 8;
            this.toolStrip.Text = "TS_Main";
            // 
            // addAdultToolStripButton
            // 
            this.addAdultToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.addAdultToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("Btn_Font.Image")));
            this.addAdultToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.addAdultToolStripButton.Name = "Btn_Font";
            this.addAdultToolStripButton.Size = new System.Drawing.Size(55, 22);
            this.addAdultToolStripButton.Text = "فونت";
            this.addAdultToolStripButton.Click += new System.EventHandler(this.OnAddAdultClick);
            // 
            // addChildToolStripButton
            // 
            this.addChildToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.addChildToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("Btn_Query.Image")));
            this.addChildToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.addChildToolStripButton.Name = "Btn_Query";
            this.addChildToolStripButton.Size = new System.Drawing.Size(61, 22);
            this.addChildToolStripButton.Text = "پرس وجو";
            this.addChildToolStripButton.Click += new System.EventHandler(this.OnAddChildClick);
            // 
            // addTicketRowToolStripButton
            // 
            this.addTicketRowToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.addTicketRowToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("BtUpdate.Image")));
            this.addTicketRowToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.addTicketRowToolStripButton.Name = "BtUpdate";
            this.addTicketRowToolStripButton.Size = new System.Drawing.Size(37, 22);
            this.addTicketRowToolStripButton.Text = "ثبت";
            this.addTicketRowToolStripButton.ToolTipText = "ثبت";
            this.addTicketRowToolStripButton.Click += new System.EventHandler(this.OnAddPassengerRow);
            // 
            // calendarToolStripButton
            // 
            this.calendarToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.calendarToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("Btn_Edit.Image")));
            this.calendarToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.calendarToolStripButton.Name = "Btn_Edit";
            this.calendarToolStripButton.Size = new System.Drawing.Size(39, 22);
            this.calendarToolStripButton.Text = "ویرایش";
            this.calendarToolStripButton.Click += new System.EventHandler(this.OnOpenCalendarButton);
            // 
            // airlineComboBox
            // 
            this.airlineComboBox.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Append;
            this.airlineComboBox.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.airlineComboBox.Font = new System.Drawing.Font("B Nazanin", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.airlineComboBox.FormattingEnabled = true;
            this.airlineComboBox.Items.AddRange(new object[] {
            "",
            "خصوصی",
            "ای ساخت وسرايش محمودآباد ",
            "سرايش محمودآباد ",
            "سمنان314 سرايش ساری ",
            "دامغان سرايش ساری ",
            "079 سرایش ساری ",
            "تالار پذیرایی دفتر یکم شنبه"});
            this.airlineComboBox.Location = new System.Drawing.Point(34, 81);
            this.airlineComboBox.Name = "CmbDrivers";
            this.airlineComboBox.Size = new System.Drawing.Size(148, 23);
            this.airlineComboBox.TabIndex = 5;
            this.airlineComboBox.SelectedIndexChanged += new System.EventHandler(this.OnAirlineChanged);
            this.airlineComboBox.GotFocus += new System.EventHandler(this.SelectDefaultInput);
            this.airlineComboBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.OnKeyPressToUpper);
            // 
            // cellPhoneLabel
            // 
            this.cellPhoneLabel.AutoSize = true;
            this.cellPhoneLabel.Font = new System.Drawing.Font("B Titr", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.cellPhoneLabel.ForeColor = System.Drawing.Color.White;
            this.cellPhoneLabel.Location = new System.Drawing.Point(767, 85);
            this.cellPhoneLabel.Name = "Label4";
            this.cellPhoneLabel.Size = new System.Drawing.Size(77, 19);
            this.cellPhoneLabel.TabIndex = 3;
            this.cellPhoneLabel.Text = "کد ملی خودرو";
            // 
            // flightLabel
            // 
            this.flightLabel.AutoSize = true;
            this.flightLabel.Font = new System.Drawing.Font("B Titr", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.flightLabel.ForeColor = System.Drawing.Color.White;
            this.flightLabel.Location = new System.Drawing.Point(188, 85);
            this.flightLabel.Name = "Label3";
            this.flightLabel.Size = new System.Drawing.Size(45, 19);
            this.flightLabel.TabIndex = 3;
            this.flightLabel.Text = "نام راننده";
            // 
            // flightDateLabel
            // 
            this.flightDateLabel.AutoSize = true;
            this.flightDateLabel.Font = new System.Drawing.Font("B Titr", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.flightDateLabel.ForeColor = System.Drawing.Color.White;
            this.flightDateLabel.Location = new System.Drawing.Point(541, 85);
            this.flightDateLabel.Name = "Label2";
            this.flightDateLabel.Size = new System.Drawing.Size(69, 19);
            this.flightDateLabel.TabIndex = 3;
            this.flightDateLabel.Text = "شماره موبایل";
            // 
            // cellPhoneTextBox
            // 
            this.cellPhoneTextBox.BackColor = System.Drawing.Color.White;
            this.cellPhoneTextBox.Font = new System.Drawing.Font("B Titr", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.cellPhoneTextBox.Location = new System.Drawing.Point(637, 81);
            this.cellPhoneTextBox.MaxLength = 11;
            this.cellPhoneTextBox.Name = "TxtTel";
            this.cellPhoneTextBox.Size = new System.Drawing.Size(121, 24);
            this.cellPhoneTextBox.TabIndex = 7;
            this.cellPhoneTextBox.Leave += new System.EventHandler(this.OnMobileLeave);
            // 
            // emailTextBox
            // 
            this.emailTextBox.Font = new System.Drawing.Font("B Titr", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.emailTextBox.Location = new System.Drawing.Point(257, 81);
            this.emailTextBox.Name = "TxtName";
            this.emailTextBox.Size = new System.Drawing.Size(278, 24);
            this.emailTextBox.TabIndex = 6;
            this.emailTextBox.GotFocus += new System.EventHandler(this.ApplyInputLanguage);
            this.emailTextBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnEmailKeyDown);
            this.emailTextBox.Leave += new System.EventHandler(this.OnEmailLeave);
            // 
            // addChildButton
            // 
            this.addChildButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.addChildButton.Font = new System.Drawing.Font("B Titr", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.addChildButton.Location = new System.Drawing.Point(728, 26);
            this.addChildButton.Name = "BtOutDri";
            this.addChildButton.Size = new System.Drawing.Size(122, 31);
            this.addChildButton.TabIndex = 1;
            this.addChildButton.Text = "پرس وجو";
            this.addChildButton.UseVisualStyleBackColor = false;
            this.addChildButton.Visible = false;
            this.addChildButton.Click += new System.EventHandler(this.AddChildRow);
            // 
            // addAdultButton
            // 
            this.addAdultButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.addAdultButton.Font = new System.Drawing.Font("B Titr", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.addAdultButton.Location = new System.Drawing.Point(600, 26);
            this.addAdultButton.Name = "BtIndri";
            this.addAdultButton.Size = new System.Drawing.Size(122, 31);
            this.addAdultButton.TabIndex = 0;
            this.addAdultButton.Text = "فونت";
            this.addAdultButton.UseVisualStyleBackColor = false;
            this.addAdultButton.Visible = false;
            this.addAdultButton.Click += new System.EventHandler(this.AddAdultRow);
            // 
            // emailLabel
            // 
            this.emailLabel.AutoSize = true;
            this.emailLabel.Font = new System.Drawing.Font("B Titr", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.emailLabel.ForeColor = System.Drawing.Color.White;
            this.emailLabel.Location = new System.Drawing.Point(363, 32);
            this.emailLabel.Name = "Label_ReDial";
            this.emailLabel.Size = new System.Drawing.Size(111, 37);
            this.emailLabel.TabIndex = 1;
            this.emailLabel.Text = "اطلاعات راننده";
            // 
            // detailSplitContainer
            // 
            this.detailSplitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.detailSplitContainer.Location = new System.Drawing.Point(0, 0);
            this.detailSplitContainer.Name = "M_Inner";
            this.detailSplitContainer.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // detailSplitContainer.Panel1
            // 
            this.detailSplitContainer.Panel1.Controls.Add(this.passengerPanel);
            // 
            // detailSplitContainer.Panel2
            // 
            this.detailSplitContainer.Panel2.BackColor = System.Drawing.Color.Gray;
            this.detailSplitContainer.Panel2.Controls.Add(this.dateLabel);
            this.detailSplitContainer.Panel2.Controls.Add(this.dateMaskBox);
            this.detailSplitContainer.Panel2.Controls.Add(this.loadLastReservationButton);
            this.detailSplitContainer.Panel2.Controls.Add(this.printButton);
            this.detailSplitContainer.Size = new System.Drawing.Size(880, 443);
            this.detailSplitContainer.SplitterDistance = 400;
            this.detailSplitContainer.TabIndex = 1;
            this.detailSplitContainer.TabStop = false;
            // 
            // dateLabel
            // 
            this.dateLabel.AutoSize = true;
            this.dateLabel.Font = new System.Drawing.Font("B Titr", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.dateLabel.ForeColor = System.Drawing.SystemColors.ButtonFace;
            this.dateLabel.Location = new System.Drawing.Point(778, 10);
            this.dateLabel.Name = "Label_Kol";
            this.dateLabel.Size = new System.Drawing.Size(70, 19);
            this.dateLabel.TabIndex = 6;
            this.dateLabel.Text = "مجموع کیلو";
            this.dateLabel.Visible = false;
            // 
            // dateMaskBox
            // 
            this.dateMaskBox.Font = new System.Drawing.Font("B Nazanin", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.dateMaskBox.Location = new System.Drawing.Point(637, 7);
            this.dateMaskBox.Mask = "00";
            this.dateMaskBox.Name = "TxtKol";
            this.dateMaskBox.Size = new System.Drawing.Size(121, 25);
            this.dateMaskBox.TabIndex = 5;
            this.dateMaskBox.Visible = false;
            // 
            // loadLastReservationButton
            // 
            this.loadLastReservationButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.loadLastReservationButton.Font = new System.Drawing.Font("B Titr", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.loadLastReservationButton.Location = new System.Drawing.Point(34, 6);
            this.loadLastReservationButton.Name = "BtnScale";
            this.loadLastReservationButton.Size = new System.Drawing.Size(124, 31);
            this.loadLastReservationButton.TabIndex = 4;
            this.loadLastReservationButton.Text = "چاپ پرینتر باسکول";
            this.loadLastReservationButton.UseVisualStyleBackColor = false;
            this.loadLastReservationButton.Click += new System.EventHandler(this.OnLoadLastReservationClick);
            // 
            // printButton
            // 
            this.printButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.printButton.Font = new System.Drawing.Font("B Titr", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.printButton.Location = new System.Drawing.Point(352, 6);
            this.printButton.Name = "btnPrint";
            this.printButton.Size = new System.Drawing.Size(124, 31);
            this.printButton.TabIndex = 4;
            this.printButton.Text = "چاپ قفسه";
            this.printButton.UseVisualStyleBackColor = false;
            this.printButton.Click += new System.EventHandler(this.OnPrintClick);
            // 
            // TicketPrinterForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(880, 569);
            this.Controls.Add(this.mainSplitContainer);
            this.Font = new System.Drawing.Font("B Nazanin", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmRT";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "چاپ ریسمان ترازو";
            this.Shown += new System.EventHandler(this.OnFormShown);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnKeyDown);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.OnKeyPressBlock);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.OnKeyUpReleaseHandled);
            this.mainSplitContainer.Panel1.ResumeLayout(false);
            this.mainSplitContainer.Panel1.PerformLayout();
            this.mainSplitContainer.Panel2.ResumeLayout(false);
            this.mainSplitContainer.ResumeLayout(false);
            this.toolStrip.ResumeLayout(false);
            this.toolStrip.PerformLayout();
            this.detailSplitContainer.Panel1.ResumeLayout(false);
            this.detailSplitContainer.Panel2.ResumeLayout(false);
            this.detailSplitContainer.Panel2.PerformLayout();
            this.detailSplitContainer.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
