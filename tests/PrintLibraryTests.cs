/*
 * Checks the print library: Coupon date, time and airline text, JsonHttpClient results against a
 * live local server, Date.DateFormater conversions, and Telegram.sendinfo delivery. The HTTP and
 * Telegram tests each start a StubServer, which rewrites the process-wide ConfigModel, so each of
 * those tests reads its URL only after creating its own server.
 */
using System;
using System.IO;
using System.Net;
using Core.Model;
using FPSLibrary;
using Print;
using Xunit;

namespace Tests
{
    public class PrintLibraryTests
    {
        [Fact]
        public void Coupon_shows_persian_weekday_hejri_date_overnight_arrival_and_terminal()
        {
            var coupon = new Coupon { From = "THR", To = "MHD", AirlineCode = "IR", FromDateString = "05MAR15" };
            // The times are set after construction, and because the arrival clock is earlier than
            // the departure clock, ToDateTime is expected to roll over to the next day.
            coupon.FromTimeString = "23:30";
            coupon.ToTimeString = "01:15";

            Assert.Equal("پنجشنبه", coupon.DayOfWeekPersian);
            Assert.Equal("1393/12/14", coupon.FromHejriDate);
            Assert.Equal(new DateTime(2015, 3, 6, 1, 15, 0), coupon.ToDateTime);
            Assert.Equal("ایران ایر- ترمینال2", coupon.AirlineName);

            // AirlineName depends on the coupon date as well as the code, so Y9 gets a different
            // terminal text than IR.
            coupon.AirlineCode = "Y9"; // before its 2015-03-11 move
            Assert.Equal("کیش ایر- ترمینال4", coupon.AirlineName);

            var raw = new Coupon { FromDateString = "05MAR15" };
            // A time written without a colon is expected to be stored back in HH:mm form, and a
            // coupon with no cities or airline still gives the Hejri date.
            raw.FromTimeString = "2330";
            Assert.Equal("23:30", raw.FromTimeString);
            Assert.Equal("1393/12/14", raw.FromHejriDate);
        }

        [Fact]
        public void Json_client_gives_data_error_body_or_no_status()
        {
            using (var stub = new StubServer(9))
            {
                var client = new JsonHttpClient(stub.Url);

                var ok = client.Request<int>("/Check", HttpMethode.POST, new { });
                Assert.Equal(HttpStatusCode.OK, ok.StatusCode);
                Assert.Equal(9, ok.Data);

                // For an unknown route, the client returns the status code and the server's error
                // body instead of throwing.
                var missing = client.Request<int>("/Nothing", HttpMethode.POST, new { });
                Assert.Equal(HttpStatusCode.NotFound, missing.StatusCode);
                Assert.Contains("unknown route", missing.StatusDescriptionServer);
            }
            // With no reachable server, the request is expected to give a null StatusCode and
            // default Data instead of an exception.
            var down = new JsonHttpClient("http://127.0.0.1:1").Request<int>("/Check", HttpMethode.POST, new { });
            Assert.Null(down.StatusCode);
            Assert.Equal(0, down.Data);

            // The handler echoes both query values joined by a pipe, so the check shows that &, =,
            // + and spaces survive encoding.
            using (var echo = new FakeApi(request => Newtonsoft.Json.JsonConvert.SerializeObject(request.QueryString["office"] + "|" + request.QueryString["mobile"])))
            {
                var query = new System.Collections.Generic.Dictionary<string, object> { { "office", "THR & MHD=1" }, { "mobile", "+98 912" } };
                Assert.Equal("THR & MHD=1|+98 912", new JsonHttpClient(echo.Url).Request<string>("Echo", HttpMethode.GET, null, query).Data);
            }
        }

        /// <summary>
        /// A trailing space is expected to be trimmed for MaskText, and an impossible month such as
        /// 13 gives an empty string instead of an exception.
        /// </summary>
        [Theory]
        [InlineData("50311", Date.DateFormat.YYMMDD_Short, Date.DateFormat.YYYYMMDD_Short, "20050311")]
        [InlineData("1393/12/14", Date.DateFormat.SLASHSEPERATED, Date.DateFormat.YYYYMMDD, "20150305")]
        [InlineData("20150305", Date.DateFormat.YYYYMMDD, Date.DateFormat.Shamsi, "1393/12/14")]
        [InlineData("1380/05/17", Date.DateFormat.Persian, Date.DateFormat.PersianWithoutSlash, "13800517")]
        [InlineData("80/05/17", Date.DateFormat.MD, Date.DateFormat.MDY, "080801")]
        [InlineData("14050923", Date.DateFormat.PersianWithoutSlash, Date.DateFormat.EnglishWithoutSlash, "20261214")]
        [InlineData("17/05/1380", Date.DateFormat.SlashPersianDDMMYYYY, Date.DateFormat.SlashPersianYYYYMMDD, "1380/05/17")]
        [InlineData("1380/05/17 ", Date.DateFormat.MaskText, Date.DateFormat.Persian, "1380/05/17")]
        [InlineData("1380/13/17", Date.DateFormat.Persian, Date.DateFormat.PersianWithoutSlash, "")]
        public void Date_formats_convert_layout_and_calendar(string text, Date.DateFormat from, Date.DateFormat to, string expected)
        {
            Assert.Equal(expected, Date.DateFormater(text, from, to));
        }

        [Fact]
        public void Telegram_message_reaches_the_stand_in()
        {
            using (var stub = new StubServer())
            {
                // The URL is set again because ConfigModel is shared state that every StubServer
                // overwrites.
                ConfigModel.PrintApiUrl = stub.Url;

                Assert.True(Telegram.sendinfo(new TicketDetails { PaxName = "رضا احمدی", PhoneNumber = "09121234567", SendTelegram = true }));

                // Delivery is confirmed by the passenger name and phone appearing in the server's
                // MessagesFile.
                string kept = File.ReadAllText(stub.Server.MessagesFile);
                Assert.Contains("رضا احمدی", kept);
                Assert.Contains("09121234567", kept);
            }
        }
    }
}
