/*
 * Builds the main window's menu and status line and keeps the print-job service running. Each menu
 * item either opens a form through Open, which turns any exception into a message box, or runs
 * ShowTicket or ShowReportList. On Load, runTelegramPrint starts the service, and its saved-file
 * event reaches ShowNotice through the static mainWindow reference. runTelegramPrint reads Printer
 * and CellPhone only when it runs, so a changed value takes effect at its next call.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ApplicationService.PrintJobAppService;
using IxvoTro.Forms;
using RenvaVel;

namespace IxvoTro
{
    /// <summary>
    /// The main window: its menu reaches every screen, and it runs the print-job service.
    /// </summary>
    public class FrmMain : Form
    {
        /// <summary>The last reservation TicketPrinterForm composed.</summary>
        public static TicketRecord rt = new TicketRecord();
        public static string Printer = "";
        public static string CellPhone = "";
        /// <summary>The program's folder, ending with a separator.</summary>
        public static string CURRENTDIR = TravelAgent.ProgramFolder;

        /// <summary>
        /// At most one service runs, because runTelegramPrint stops the previous one before
        /// replacing it.
        /// </summary>
        private static PrintJobService printJobService;
        /// <summary>
        /// Set by the constructor, so the last FrmMain built gets the notices; until then it is
        /// null, which the ?. in the saved-file handler allows for.
        /// </summary>
        private static FrmMain mainWindow;
        private readonly ToolStripStatusLabel statusLabel = new ToolStripStatusLabel();

        public FrmMain()
        {
            mainWindow = this;
            Text = Application.ProductName;
            RightToLeft = RightToLeft.Yes;
            ClientSize = new Size(640, 360);
            var menu = new MenuStrip();
            var passengers = new ToolStripMenuItem("مسافران");
            passengers.DropDownItems.Add("ورود مسافر جدید", null, (s, e) => Open(() => new TicketPrinterForm()));
            // The clipboard is read when the item is clicked, not when the menu is built.
            passengers.DropDownItems.Add("ورود مسافر از متن کپی شده", null, (s, e) => Open(() => new TicketPrinterForm(Clipboard.GetText())));
            passengers.DropDownItems.Add("جستجوی نرخ", null, (s, e) => Open(() => new SearchForm(Clipboard.GetText())));
            passengers.DropDownItems.Add("بلیت", null, (s, e) => ShowTicket());
            var settings = new ToolStripMenuItem("تنظیمات");
            // Items opened with true are modal, so the main window waits until they close.
            settings.DropDownItems.Add("چاپگر", null, (s, e) => Open(() => new FrmPrinterSettings(), true));
            settings.DropDownItems.Add("موبایل پیام رسان", null, (s, e) => Open(() => new telegramTell(), true));
            var tools = new ToolStripMenuItem("ابزار");
            tools.DropDownItems.Add("فهرست گزارش ها", null, (s, e) => ShowReportList());
            tools.DropDownItems.Add("تقویم", null, (s, e) => Open(() => new FrmDateBox(DateTime.Now)));
            var help = new ToolStripMenuItem("راهنما");
            help.DropDownItems.Add("راهنما", null, (s, e) => Open(() => new FrmHelp("Help")));
            help.DropDownItems.Add("درباره ما", null, (s, e) => Open(() => new FrmAboutUs_Back(), true));
            menu.Items.AddRange(new ToolStripItem[] { passengers, settings, tools, help });
            var status = new StatusStrip();
            status.Items.Add(statusLabel);
            Controls.Add(status);
            Controls.Add(menu);
            MainMenuStrip = menu;
            // The service starts once the window and its handle exist, so ShowNotice has a window
            // to invoke on.
            Load += (s, e) => runTelegramPrint();
        }

        /// <summary>
        /// The airline code the product name carries after its last '-', e.g. "IxvoTro-W5"; empty
        /// when it carries none.
        /// </summary>
        public static string GetALFromProductname()
        {
            string name = Application.ProductName ?? string.Empty;
            int dash = name.LastIndexOf('-');
            // Only a two-character suffix counts. For "IxvoTro-W5", dash is 7 and 10 - 7 - 1 = 2,
            // which gives "W5". "IxvoTro" has no dash and "A-BCD" leaves three characters, so both
            // give empty.
            return dash >= 0 && name.Length - dash - 1 == 2 ? name.Substring(dash + 1) : string.Empty;
        }

        /// <summary>
        /// Stops the running print-job service, if any, and starts a new one with the office code
        /// from Config.xml, CellPhone and Printer.
        /// </summary>
        public static void runTelegramPrint()
        {
            if (printJobService != null)
            {
                printJobService.Stop();
            }
            printJobService = new PrintJobService(string.Empty, CellPhone, Printer);
            // ShowNotice accepts calls from any thread, so this handler need not know which thread
            // raises the event.
            printJobService.OnSavedFile += () => mainWindow?.ShowNotice("فایل جدید ذخیره شد");
            printJobService.Start();
        }

        /// <summary>Shows a short notice in the status line; safe from any thread.</summary>
        public void ShowNotice(string text)
        {
            if (InvokeRequired)
            {
                // BeginInvoke queues the call on the UI thread and returns at once, so the caller
                // is not blocked; the queued call then takes the branch below.
                BeginInvoke((Action)(() => ShowNotice(text)));
                return;
            }
            statusLabel.Text = text;
        }

        private static void Open(Func<Form> create, bool modal = false)
        {
            try
            {
                // The form is built inside the try, so a constructor that throws shows a message
                // box instead of ending the program.
                Form form = create();
                if (modal)
                    form.ShowDialog();
                else
                    form.Show();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// The ticket popup for the last reservation; prints the ticket under the name it gives when Print was chosen.
        /// </summary>
        private void ShowTicket()
        {
            try
            {
                // With no passengers a blank Passenger is used, so the popup still opens.
                Passenger passenger = rt.Passengers.Count > 0 ? rt.Passengers[0] : new Passenger();
                // Trim drops the joining space when Name or Family is empty.
                var ticket = new global::Print.TicketDetails { PaxName = (passenger.Name + " " + passenger.Family).Trim(), PhoneNumber = rt.CellPhone };
                // The flag is reset before the popup opens, so a value left by an earlier popup
                // cannot trigger printing; after the dialog, only 0 prints.
                TravelAgent.isPrint = -1;
                using (var popup = new FrmDMBPopup(rt.Coupons, FPSLibrary.Date.HejriLongFormat(DateTime.Today), rt.PNR, ticket.PaxName, rt.PNR, string.Empty, !passenger.IsForeign, _ticket: ticket))
                {
                    popup.ShowDialog();
                    if (TravelAgent.isPrint == 0)
                    {
                        // The popup's PaxNameFarsi replaces the composed name before printing.
                        ticket.PaxName = popup.PaxNameFarsi;
                        new Print().PrintTickets(ticket);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void ShowReportList()
        {
            using (var search = new FrmSearch())
            {
                if (search.ShowDialog() == DialogResult.OK)
                {
                    // The chosen text is only shown in the status line.
                    ShowNotice(search.SelectedText);
                }
            }
        }
    }
}
