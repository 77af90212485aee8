/*
 * Drives the desktop forms on a UI thread through the Ui helpers. It sets and reads private
 * controls by field name, calls private handlers directly and clicks buttons, then checks colours,
 * row contents, message texts and the files that typing, saving and messaging leave. Passenger
 * rows are read by child index, so the tests depend on the order a row's controls are added in.
 * Shared static state (FrmMain.rt, FrmMain.Printer and CellPhone, ConfigModel, the AutoItX3 log,
 * the working folder and the culture) is reset before use or restored afterwards, and files a test
 * writes are read only after Ui.Run returns.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Core.Model;
using Infrastructure.Repository;
using IxvoTro;
using IxvoTro.Forms;
using RenvaVel;
using Xunit;

namespace Tests
{
    public class DesktopTests
    {
        /// <summary>
        /// Pink given to a rejected field. Color equality also compares whether a colour is named,
        /// so this unnamed value matches only a back colour built from the same three numbers, not
        /// a named colour of that shade.
        /// </summary>
        private static readonly Color Red = Color.FromArgb(255, 192, 192);

        /// <summary>
        /// Each child of the private passengerPanel is one passenger row; the cast throws if
        /// another kind of control sits at that index, and an index past the last row throws too.
        /// </summary>
        private static TableLayoutPanel Row(TicketPrinterForm form, int index)
        {
            return (TableLayoutPanel)Ui.Field<FlowLayoutPanel>(form, "passengerPanel").Controls[index];
        }

        /// <summary>Stops the print-job service the main window runs, so it polls no other test's queue.</summary>
        private static void StopMainService()
        {
            // Read by reflection from the private static field printJobService; it is null while
            // no main window has started the service, hence the null check, and a renamed field
            // would make GetField return null and GetValue throw.
            var service = (ApplicationService.PrintJobAppService.PrintJobService)typeof(FrmMain)
                .GetField("printJobService", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic).GetValue(null);
            service?.Stop();
        }

        [Fact]
        public void Passenger_rows_are_checked_and_the_print_stops_with_a_message()
        {
            // The log is removed first so that its absence at the end shows nothing was typed into
            // another window during this test.
            File.Delete(AutoItX3Lib.AutoItX3Class.LogFile);
            // Kept to check at the end that the failed print did not replace the stored last
            // reservation.
            var last = FrmMain.rt;
            Ui.Run(() =>
            {
                var form = new TicketPrinterForm();
                form.Show();
                // Index 1 picks an airline before the Add key is sent to OnKeyDown, which is
                // expected to add a second row to the one the form starts with.
                Ui.Field<ComboBox>(form, "airlineComboBox").SelectedIndex = 1;
                Ui.Call(form, "OnKeyDown", form, new KeyEventArgs(Keys.Add));
                Assert.Equal(2, Ui.Field<FlowLayoutPanel>(form, "passengerPanel").Controls.Count);

                // Child 11 of a row is its national-code box; the validator is called directly
                // with the box as sender, as its event would call it.
                var nationalCode = (TextBox)Row(form, 0).Controls[11];
                nationalCode.Text = "1234567890";
                Ui.Call(form, "ValidateNationalCode", nationalCode, EventArgs.Empty);
                Assert.Equal(Red, nationalCode.BackColor);
                nationalCode.Text = "0012345679";
                Ui.Call(form, "ValidateNationalCode", nationalCode, EventArgs.Empty);
                Assert.Equal(Color.LightGreen, nationalCode.BackColor);

                // Unlike the national code, an accepted mobile is expected to turn white rather
                // than green.
                var mobile = Ui.Field<TextBox>(form, "cellPhoneTextBox");
                mobile.Text = "0912";
                Ui.Call(form, "ValidateMobile");
                Assert.Equal(Red, mobile.BackColor);
                mobile.Text = "61234567890";
                Ui.Call(form, "ValidateMobile");
                Assert.Equal(Color.White, mobile.BackColor);

                // BuildReservation strips StringTable string 1022 from the date, and that string
                // reads empty here, so the print stops with the error in a message box.
                string shown = null;
                // Registered before the click, because the message box opens while PerformClick is
                // still running; the handler stores Ui.Texts of the box in shown.
                Ui.CloseNext("MessageBoxForm", box => shown = Ui.Texts(box));
                Ui.Field<Button>(form, "printButton").PerformClick();

                Assert.Contains("String cannot be of zero length", shown);
                // The error does not close the form, so the test closes it itself.
                Assert.False(form.IsDisposed);
                form.Close();
            });
            // Same reference as before the run: the failed print stored no new record in
            // FrmMain.rt.
            Assert.Same(last, FrmMain.rt);
            Assert.False(File.Exists(AutoItX3Lib.AutoItX3Class.LogFile));
        }

        [Fact]
        public void Reservation_text_is_typed_into_the_open_terminal_line_by_line()
        {
            // The log starts absent so the first call below can be shown to type nothing.
            File.Delete(AutoItX3Lib.AutoItX3Class.LogFile);
            // TypeTicketText and TypeIntoFormFields are private static, so they are found with
            // these flags and invoked with a null target.
            var flags = System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic;
            // Invoke takes the arguments as an array; the one string holds two text lines with a
            // blank line between them, each ending in CRLF.
            object[] text = { "NI-0012345679-Rezaei-Ali\r\n\r\n+6661234567890\r\n" };

            Ui.Run(() =>
            {
                // With no window of the terminal's title open, this call is expected to leave no
                // log, so to type nothing.
                typeof(TicketPrinterForm).GetMethod("TypeTicketText", flags).Invoke(null, text);
                Assert.False(File.Exists(AutoItX3Lib.AutoItX3Class.LogFile));

                // A plain Form carrying the terminal's title gives the window lookup something to
                // find; it is disposed before the log is read.
                using (var terminal = new Form { Text = "Copy & Paste.exe" })
                {
                    terminal.Show();
                    typeof(TicketPrinterForm).GetMethod("TypeTicketText", flags).Invoke(null, text);
                    typeof(TicketPrinterForm).GetMethod("TypeIntoFormFields", flags).Invoke(null, text);
                }
            });

            // Read after Ui.Run, once both calls have finished writing.
            string[] typed = File.ReadAllLines(AutoItX3Lib.AutoItX3Class.LogFile);
            // The first ten entries come from TypeTicketText: activate the window and focus
            // ListBox1, HOME and ENTER once, then for each of the two text lines a Send of the
            // line, {-} and ENTER; the blank line adds nothing. Take(10) leaves the rest of the
            // log, written by TypeIntoFormFields, unchecked in order.
            Assert.Equal(new[]
            {
                "WinActivate Copy & Paste.exe", "ControlFocus Copy & Paste.exe ListBox1", "Send {HOME}", "Send {ENTER}",
                "Send NI-0012345679-Rezaei-Ali", "Send {-}", "Send {ENTER}",
                "Send +6661234567890", "Send {-}", "Send {ENTER}",
            }, typed.Take(10));
            // TypeIntoFormFields need only have clicked ListBox2 somewhere in the log.
            Assert.Contains("ControlClick Copy & Paste.exe ListBox2 left 1", typed);
        }

        [Fact]
        public void Last_reservation_reloads()
        {
            // The stored reservation the load button reads: three passengers, the last one foreign
            // with no national code, all with empty birthdates.
            var last = new TicketRecord { AirlineCode = "خص", CellPhone = "61112223344" };
            last.Passengers.Add(new Passenger { Name = "Reza", Family = "Ahmadi", NationalCode = "0012345679", Birthdate = "" });
            last.Passengers.Add(new Passenger { Name = "Mina", Family = "Sadeghi", NationalCode = "0084575948", Birthdate = "" });
            last.Passengers.Add(new Passenger { Name = "John", Family = "Smith", IsForeign = true, Birthdate = "" });
            FrmMain.rt = last;
            Ui.Run(() =>
            {
                var form = new TicketPrinterForm();
                form.Show();
                Ui.Field<Button>(form, "loadLastReservationButton").PerformClick();

                // One row per passenger; in a row, child 9 holds the first name and child 10 the
                // family name.
                Assert.Equal(3, Ui.Field<FlowLayoutPanel>(form, "passengerPanel").Controls.Count);
                Assert.Equal("Reza", Row(form, 0).Controls[9].Text);
                Assert.Equal("Ahmadi", Row(form, 0).Controls[10].Text);
                Assert.Equal("Mina", Row(form, 1).Controls[9].Text);
                Assert.Equal("John", Row(form, 2).Controls[9].Text);
                Assert.Equal("Smith", Row(form, 2).Controls[10].Text);
                Assert.Equal("61112223344", Ui.Field<TextBox>(form, "cellPhoneTextBox").Text);

                // Leaving a reloaded row's time box.
                Ui.Call(form, "ValidateDateLeave", Row(form, 0).Controls[13], EventArgs.Empty);

                // The layout leaves every control of the foreign row in its own cell.
                foreach (Control control in Row(form, 2).Controls)
                    Assert.Equal(Row(form, 2).GetCellPosition(control), Row(form, 2).GetPositionFromControl(control));
                // No assertion follows the ValidateDateLeave call above, so it passes as long as
                // leaving the time box of a row loaded with an empty birthdate throws nothing. The
                // cell check holds only when each control sits in the cell it asked for
                // (GetCellPosition) and was not moved by the layout (GetPositionFromControl).
                form.Close();
            });
        }

        [Fact]
        public void Ticket_popup_shows_coupons_and_sends_to_the_messenger()
        {
            // Two legs, the second starting two days after the first (05MAR15, then 07MAR15),
            // which the date check below relies on.
            var coupons = new List<Print.Coupon>
            {
                new Print.Coupon { From = "THR", To = "MHD", AirlineCode = "IR", FlightNumber = "452", FromDateString = "05MAR15", FromTimeString = "23:30" },
                new Print.Coupon { From = "MHD", To = "KIH", AirlineCode = "EP", FlightNumber = "871", FromDateString = "07MAR15", FromTimeString = "10:00" },
            };
            using (var stub = new StubServer())
            {
                // The messenger send goes to the stub, whose messages file is read once the UI run
                // is over.
                ConfigModel.PrintApiUrl = stub.Url;
                Ui.Run(() =>
                {
                    var ticket = new Print.TicketDetails { PhoneNumber = "09125556677" };
                    // The seventh argument is true here and false for the second popup below, and
                    // only the true one shows pictureBox2; the ticket, passed by name, carries the
                    // phone number the send must include.
                    var popup = new FrmDMBPopup(coupons, "1393/12/14", "0962100000001", "Ali Rezaei", "ABC123", "", true, _ticket: ticket);
                    popup.Show();
                    Assert.Equal("تهران", Ui.Field<Label>(popup, "Segment1Label_1").Text);
                    Assert.Equal("ایران ایر- ترمینال2", Ui.Field<Label>(popup, "Segment1Label_3").Text);
                    Assert.Equal("کیش", Ui.Field<Label>(popup, "Segment2Label_2").Text);
                    // The second segment is expected two days on from 1393/12/14, matching the two
                    // days between the coupons' dates.
                    Assert.Equal("1393/12/16", Ui.Field<Label>(popup, "Segment2Label_6").Text);
                    Assert.True(Ui.Field<PictureBox>(popup, "pictureBox2").Visible);
                    using (var foreign = new FrmDMBPopup(coupons, "1393/12/14", "0962100000001", "Ali Rezaei", "ABC123", "", false))
                    {
                        foreign.Show();
                        Assert.False(Ui.Field<PictureBox>(foreign, "pictureBox2").Visible);
                    }

                    Ui.Field<Button>(popup, "btnSendTelegram").PerformClick();

                    Assert.Equal(2, TravelAgent.isPrint);
                    Assert.True(popup.IsDisposed);
                });
                // The stub keeps what it received in its messages file; both the passenger name
                // and the ticket's phone number must be in it.
                string kept = File.ReadAllText(stub.Server.MessagesFile);
                Assert.Contains("Ali Rezaei", kept);
                Assert.Contains("09125556677", kept);
            }
        }

        [Fact]
        public void Ticket_entry_prints_the_name_typed_in_the_popup()
        {
            // The record the ticket entry prints from; only its cell phone is set, and it is
            // looked for in the preview.
            FrmMain.rt = new TicketRecord { CellPhone = "09351112222" };
            string previewed = null;
            Ui.Run(() =>
            {
                var main = new FrmMain();
                // The fourth item of the first menu, found by position, so reordering that menu
                // breaks the test.
                var ticketEntry = ((ToolStripMenuItem)main.MainMenuStrip.Items[0]).DropDownItems[3];

                // An earlier Print leaves isPrint at 0; a popup closed without a choice prints nothing.
                TravelAgent.isPrint = 0;
                // Only this one Report handler is registered: the first click shows no preview, so
                // previewed stays null, and the same handler then takes the preview of the second
                // click.
                Ui.CloseNext("Report", preview => previewed = preview.Controls[0].Text);
                // Closes the first popup with no choice made.
                Ui.CloseNext("FrmDMBPopup", popup => { });
                ticketEntry.PerformClick();
                Assert.Null(previewed);

                // The second popup gets a name typed in and Print pressed, which should lead to
                // the Report preview caught above.
                Ui.CloseNext("FrmDMBPopup", popup =>
                {
                    Ui.Field<TextBox>(popup, "txtPaxName").Text = "Reza Karimi";
                    Ui.Field<Button>(popup, "btnPrint").PerformClick();
                });
                ticketEntry.PerformClick();
                // Disposed inside Ui.Run, on the thread that created it.
                main.Dispose();
            });
            // The preview must show the typed name after its label, and the cell phone taken from
            // FrmMain.rt.
            Assert.Contains("نام مسافر: Reza Karimi", previewed);
            Assert.Contains("09351112222", previewed);
        }

        [Fact]
        public void Rows_of_every_toolbar_button_take_an_airline_pick()
        {
            Ui.Run(() =>
            {
                var form = new TicketPrinterForm();
                form.Show();
                // One row from each of the three add buttons, all added before any airline is
                // chosen.
                foreach (string button in new[] { "addAdultToolStripButton", "addChildToolStripButton", "addTicketRowToolStripButton" })
                    Ui.Field<ToolStripButton>(form, button).PerformClick();

                // The airline is picked only after the rows exist, so the change must reach rows
                // already added, including the last one checked below.
                Ui.Field<ComboBox>(form, "airlineComboBox").SelectedIndex = 1;

                // The row added last, by addTicketRowToolStripButton; its children 14 and 15 are
                // expected hidden for this airline.
                var added = Row(form, Ui.Field<FlowLayoutPanel>(form, "passengerPanel").Controls.Count - 1);
                Assert.False(added.Controls[14].Visible);
                Assert.False(added.Controls[15].Visible);
                form.Close();
            });
        }

        [Fact]
        public void Row_delete_icon_removes_its_own_row_and_type_changes_show_the_parent_box()
        {
            Ui.Run(() =>
            {
                var form = new TicketPrinterForm();
                form.Show();
                var rows = Ui.Field<FlowLayoutPanel>(form, "passengerPanel").Controls;

                // The third type with no airline chosen, then the child type of a foreign row for
                // the airline whose rows take a parent number.
                ((ComboBox)Row(form, 0).Controls[8]).SelectedIndex = 2;
                ((ComboBox)Row(form, 0).Controls[8]).SelectedIndex = 0;
                // The airline is chosen by its text here rather than by index.
                Ui.Field<ComboBox>(form, "airlineComboBox").Text = "تهران آسمان";
                Ui.Field<ToolStripButton>(form, "addChildToolStripButton").PerformClick();
                ((ComboBox)Row(form, 1).Controls[8]).SelectedIndex = 2;
                // Once the child type is picked, child 21 (the parent number box) must show,
                // holding 1, and child 15 must read None.
                Assert.True(Row(form, 1).Controls[21].Visible);
                Assert.Equal("1", Row(form, 1).Controls[21].Text);
                Assert.Equal("None", Row(form, 1).Controls[15].Text);

                // Child 0 of a row is its delete icon; deleting the first row must leave the
                // second with all 22 of its controls.
                Ui.Click(Row(form, 0).Controls[0]);
                Assert.Single(rows);
                Assert.Equal(22, Row(form, 0).Controls.Count);

                Ui.Field<ToolStripButton>(form, "addAdultToolStripButton").PerformClick();
                Ui.Field<ToolStripButton>(form, "addAdultToolStripButton").PerformClick();
                // With rows [A, B, C], the first click on row 1 removes B and C moves to index 1;
                // the second click removes C. So an icon removes the row it sits in now, not the
                // one at the index it was added at.
                Ui.Click(Row(form, 1).Controls[0]);
                Ui.Click(Row(form, 1).Controls[0]);
                Assert.Single(rows);
                form.Close();
            });
        }

        [Fact]
        public void Child_line_is_labelled_as_a_child_and_ages_count_whole_months()
        {
            Ui.Run(() =>
            {
                var form = new TicketPrinterForm();
                int year = DateTime.Now.Year;
                // The expected 1 and 2 fit the second argument as month 03, day 10 of the same
                // year: from 20 January one whole month has passed by 10 March, and from 10
                // January exactly two.
                Assert.Equal(1, Ui.Call(form, "MonthsBetween", "20/01/" + year, "03/10"));
                Assert.Equal(2, Ui.Call(form, "MonthsBetween", "10/01/" + year, "03/10"));

                // A foreign child born five years ago; its line must start with the child label
                // followed by IR-ID.
                var child = new Passenger { AgeType = Passenger.AgeTypeEnum.Child, IsForeign = true, Birthdate = "17/05/" + (year - 5), ID = 2 };
                Assert.StartsWith("کودک   IR-ID", (string)Ui.Call(form, "BuildChildLine", child, "IR", ""));

                // A cancelled date picker leaves the date that was there.
                var birthDate = new TextBox { Text = "1998/05/17" };
                // The picker is closed without a choice.
                Ui.CloseNext("FrmDateBox", picker => { });
                Ui.Call(form, "PickEnglishDate", birthDate, EventArgs.Empty);
                Assert.Equal("1998/05/17", birthDate.Text);
                form.Dispose();
            });
        }

        [Fact]
        public void About_box_opens_when_the_program_was_started_from_another_folder()
        {
            // The box starts a clipboard watcher with the key it reads; a key no text holds keeps
            // that watcher out of the other tests.
            string keyFile = Path.Combine(FrmMain.CURRENTDIR, "Resources", "Cursor.txt");
            // The real key and the working folder are kept so the finally block can put both back
            // even if the run fails.
            string key = File.ReadAllText(keyFile);
            string folder = Environment.CurrentDirectory;
            File.WriteAllText(keyFile, Guid.NewGuid().ToString());
            // The temp folder stands for the other start folder; keyFile is built from
            // FrmMain.CURRENTDIR, so the change does not move it.
            Environment.CurrentDirectory = Path.GetTempPath();
            try
            {
                Ui.Run(() =>
                {
                    var about = new FrmAboutUs_Back();
                    about.Show();
                    Assert.True(about.Visible);
                    about.Close();
                });
            }
            finally
            {
                Environment.CurrentDirectory = folder;
                File.WriteAllText(keyFile, key);
            }
        }

        [Fact]
        public void Printer_and_messenger_settings_are_saved_and_read_back()
        {
            using (var stub = new StubServer())
            {
                Ui.Run(() =>
                {
                    // With rad_custom and a typed name, Save must put that name in FrmMain.Printer
                    // at once.
                    var printer = new FrmPrinterSettings();
                    printer.Show();
                    Ui.Field<TextBox>(printer, "printerText").Text = "Ticket-Printer";
                    Ui.Field<RadioButton>(printer, "rad_custom").Checked = true;
                    Ui.Field<Button>(printer, "btnSave").PerformClick();
                    Assert.Equal("Ticket-Printer", FrmMain.Printer);

                    // The special device, picked instead of that printer, is saved too.
                    var device = new FrmPrinterSettings();
                    device.Show();
                    // Picking rad_salaam must still leave Save visible, and this save replaces the
                    // printer name, which is why the printer read back below is SLK.
                    Ui.Field<RadioButton>(device, "rad_salaam").Checked = true;
                    Assert.True(Ui.Field<Button>(device, "btnSave").Visible);
                    Ui.Field<Button>(device, "btnSave").PerformClick();

                    // The confirm image turns down a number that is no mobile, then keeps a valid one.
                    var messenger = new telegramTell();
                    messenger.Show();
                    var cell = Ui.Field<TextBox>(messenger, "txtCell");
                    cell.Text = "0912";
                    string refused = null;
                    // Registered before the click, since the refusal box opens during it.
                    Ui.CloseNext("MessageBoxForm", box => refused = Ui.Texts(box));
                    Ui.Click(Ui.Field<PictureBox>(messenger, "checkCellTell"));
                    Assert.Contains("لطفا موبایل معتبر وارد فرمایید", refused);
                    // The refused number must not reach FrmMain.CellPhone.
                    Assert.NotEqual("0912", FrmMain.CellPhone);
                    cell.Text = "09127778899";
                    Ui.Click(Ui.Field<PictureBox>(messenger, "checkCellTell"));
                });
                // The service is stopped and both fields are cleared, so the values SetSettings
                // loads can only come from what the forms saved.
                StopMainService();
                FrmMain.Printer = "";
                FrmMain.CellPhone = "";

                TravelAgent.SetSettings();

                // The later device save overwrote Ticket-Printer.
                Assert.Equal("SLK", FrmMain.Printer);
                Assert.Equal("09127778899", FrmMain.CellPhone);
            }
        }

        [Fact]
        public void Print_job_service_of_the_main_window_raises_the_saved_file_notice()
        {
            using (var stub = new StubServer())
            {
                // Saved with UpdateConfig so the main window's service polls for this office; the
                // one-second check keeps the wait short.
                ConfigModel.OfficeCode = "THR042";
                ConfigRepository.UpdateConfig();
                ConfigModel.NextCheckTimeInSecond = 1;
                FrmMain.CellPhone = "09121112233";
                // A SAVE job with a fresh file name, so no file from an earlier run is met.
                stub.Enqueue("SAVE", "notice-" + Guid.NewGuid().ToString("N") + ".txt", "saved ticket");
                Ui.Run(() =>
                {
                    var main = new FrmMain();
                    main.Show();
                    var status = main.Controls.OfType<StatusStrip>().Single().Items[0];
                    // PumpUntil keeps the UI thread processing messages while it waits, so the
                    // service's notice can reach the status strip; false means the text never
                    // came.
                    Assert.True(Ui.PumpUntil(() => status.Text == "فایل جدید ذخیره شد"));
                    main.Close();
                });
                // Stopped so its polling does not reach the queues of later tests.
                StopMainService();
            }
        }

        [Fact]
        public void Copied_text_with_the_key_opens_passenger_entry()
        {
            Ui.Run(() =>
            {
                // Set before the watcher is built so the clipboard holds no key when it starts;
                // the next text lacks the key too, so the check opens nothing.
                Clipboard.SetText("nothing to book");
                var watcher = new FrmClipboardWatcher("RP/");
                Clipboard.SetText("booked elsewhere");
                watcher.CheckClipboard();
                Assert.Empty(Application.OpenForms.OfType<TicketPrinterForm>());

                // Text starting with the key RP/ must open exactly one passenger-entry form.
                Clipboard.SetText("RP/THR1A0980/ 1.REZAEI/ALI MR");
                watcher.CheckClipboard();

                var opened = Assert.Single(Application.OpenForms.OfType<TicketPrinterForm>());
                opened.Close();
                watcher.Dispose();
            });
        }

        [Fact]
        public void Report_list_gives_the_picked_report_name()
        {
            Ui.Run(() =>
            {
                var search = new FrmSearch();
                search.Show();
                var grid = Ui.Field<DataGridView>(search, "dataGridView1");

                // The key handler is called directly with Return, and the list is expected to hand
                // this report name back in SelectedText.
                Ui.Call(search, "dataGridView1_KeyDown", grid, new KeyEventArgs(Keys.Return));

                Assert.Equal("ReserveepaymentInBankOffice", search.SelectedText);
            });
        }

        [Fact]
        public void Fare_tables_load_into_flights_with_converted_fares()
        {
            // As start.sh does: Mono reads C:\PEGEND\<name> from C:/PEGEND/, while File.Exists
            // looks for the literal name.
            foreach (string table in Directory.GetFiles("C:/PEGEND"))
                System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("ln", "-sf " + table + @" ""C:\PEGEND\" + Path.GetFileName(table) + @"""") { UseShellExecute = false }).WaitForExit();

            PftManager.Init();

            // Single fails the test when no flight, or more than one, matches this route and
            // class; the fare is written as a long product, 60,000,000.
            var tehranMashhad = PftManager.Flights.Single(f => f.Rout == "THR-MHD" && f.Class == "Y");
            Assert.Equal(120 * 500000L, tehranMashhad.Fare);
            Assert.Equal("YM", tehranMashhad.AllowedClassList);
            Assert.Equal(4, PftManager.Flights.Count(f => f.Airline == "IR"));
            Assert.Contains(PftManager.Flights, f => f.Airline == "EP" && f.Rout == "MHD-KIH" && f.FareReturn == 80000000L);

            // Seasons hold for flights of any year, across the year's end too.
            int next = DateTime.Today.Year + 1;
            // Dates of next year, so seasons are checked against a year other than the current
            // one; Dec to Feb spans the year's end, so 10 January falls inside and 10 March
            // outside.
            Assert.True(new Season { From = "01Dec", To = "15Feb" }.IsApplicable(new DateTime(next, 1, 10)));
            Assert.False(new Season { From = "01Dec", To = "15Feb" }.IsApplicable(new DateTime(next, 3, 10)));
            Assert.True(new Season { From = "05Mar", To = "20Jun" }.IsApplicable(new DateTime(next, 4, 1)));

            // An availability line read where month names are not English; its first three characters
            // go with the hidden prefixes, which read empty.
            var culture = System.Threading.Thread.CurrentThread.CurrentCulture;
            // CurrentCulture belongs to this thread, and later tests on it would parse with it,
            // hence the restore in finally.
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("ar-SA");
            try
            {
                var flight = new ReservationService.Flight("   1  IR 452   Y9 B4 M4   TH05MAR THRMHD 2330   0115   320 0");
                // From TH05MAR and 2330 the leave time must come out as 5 March, 23:30, whatever
                // the culture.
                Assert.Equal(new[] { 3, 5, 23, 30 }, new[] { flight.LeaveDateTime.Month, flight.LeaveDateTime.Day, flight.LeaveDateTime.Hour, flight.LeaveDateTime.Minute });
            }
            finally
            {
                System.Threading.Thread.CurrentThread.CurrentCulture = culture;
            }

            // Without PTF.xml the extra flights still load.
            File.Delete(@"C:\PEGEND\PTF.xml");
            // Cleared so the second Init starts from nothing and only what loads without PTF.xml
            // is counted: a single EP flight.
            PftManager.Flights = null;
            PftManager.Init();
            Assert.Equal("EP", Assert.Single(PftManager.Flights).Airline);
        }
    }
}
