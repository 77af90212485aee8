/*
 * Runs the print-job service, its repositories, the config store and the DCS print service against
 * StubServer or a FakeApi, then checks the files, log lines and config values they leave. Test
 * parallelization is turned off for the whole assembly because these tests and the desktop ones
 * share static ConfigModel fields, the saved config and files under the temp and Personal folders.
 * Each test sets the ConfigModel values it needs before building a service, waits with a time
 * limit, and stops the service in a finally block so it polls no later test's server.
 */
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Text;
using System.Threading;
using ApplicationService.DCSPrinterAppService;
using ApplicationService.DCSPrinterAppService.Dto;
using ApplicationService.PrintJobAppService;
using Core.Model;
using Infrastructure.Repository;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    public class PrintJobServiceTests
    {
        [Fact]
        public void Service_prints_PRINT_files_and_saves_SAVE_files()
        {
            using (var stub = new StubServer())
            {
                // Unique file names, so files left by earlier runs cannot satisfy the checks.
                string printName = "print-" + Guid.NewGuid().ToString("N") + ".txt";
                string saveName = "save-" + Guid.NewGuid().ToString("N") + ".txt";
                stub.Enqueue("PRINT", printName, "ticket to print");
                stub.Enqueue("SAVE", saveName, "ticket to keep");
                // A one-second check interval keeps the wait between polls short.
                ConfigModel.NextCheckTimeInSecond = 1;
                var service = new PrintJobService("OFF1", "09120000000", "TestPrinter");
                var saved = new ManualResetEventSlim();
                // Only the save is waited for; the PRINT job is queued first, so its file is
                // expected to be written by then.
                service.OnSavedFile += () => saved.Set();
                service.Start();
                try
                {
                    // A service that never saves fails the test after 30 seconds instead of
                    // hanging it, and Stop runs in finally either way.
                    Assert.True(saved.Wait(TimeSpan.FromSeconds(30)));
                }
                finally
                {
                    service.Stop();
                }
                // Print files are expected under the temp folder and saved files under the
                // Personal folder, each in a Jalbevik subfolder.
                Assert.Equal("ticket to print", File.ReadAllText(Path.Combine(Path.GetTempPath(), "Jalbevik", printName)));
                string personal = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                Assert.Equal("ticket to keep", File.ReadAllText(Path.Combine(personal, "Jalbevik", saveName)));
                // The stub's log must show the print being started and ended.
                string log = stub.Log();
                Assert.Contains("start print file", log);
                Assert.Contains("end print file", log);

                // Saving over a longer file leaves none of its old bytes.
                Assert.True(new FileRepository().SaveFile(new MemoryStream(Encoding.UTF8.GetBytes("short")), Path.Combine(personal, "Jalbevik", saveName)));
                // Five bytes written over the fourteen of "ticket to keep": reading back exactly
                // "short" shows the old tail was cut off.
                Assert.Equal("short", File.ReadAllText(Path.Combine(personal, "Jalbevik", saveName)));
            }
        }

        [Fact]
        public void Polling_goes_on_after_a_failed_download_a_bad_job_and_a_zero_delay()
        {
            var replies = new ConcurrentQueue<string>();
            // Requests ending in /PrintJob get the next queued reply, or an empty job list once
            // the queue is drained; every other path, the file download included, gets 404.
            using (var api = new FakeApi(request => request.Url.AbsolutePath.EndsWith("/PrintJob") ? (replies.TryDequeue(out string reply) ? reply : "[]") : null))
            {
                // A file the server cannot give, then a job with no address, each with no delay.
                replies.Enqueue("[{\"JobType\":\"SAVE\",\"DataType\":\"FILE\",\"Data\":\"" + api.Url + "files/SAVE/missing-" + Guid.NewGuid().ToString("N") + ".txt\",\"NextCheckTimeInSecond\":0}]");
                replies.Enqueue("[{\"JobType\":\"SAVE\",\"DataType\":\"FILE\",\"Data\":\"\",\"NextCheckTimeInSecond\":0}]");
                // The URL, pointing at this FakeApi, and the log folder are saved with
                // UpdateConfig before the service is built.
                ConfigModel.PrintApiUrl = api.Url + "api";
                ConfigModel.LogDirectory = Path.GetTempPath();
                ConfigRepository.UpdateConfig();
                ConfigModel.NextCheckTimeInSecond = 1;
                var service = new PrintJobService("OFF1", "09120000000", "TestPrinter");
                bool saved = false;
                service.OnSavedFile += () => saved = true;
                service.Start();
                try
                {
                    // Requests counts every request, downloads included, so reaching five means
                    // polling went on after both bad jobs rather than stopping at the first
                    // failure.
                    Assert.True(SpinWait.SpinUntil(() => api.Requests >= 5, TimeSpan.FromSeconds(20)));
                }
                finally
                {
                    service.Stop();
                }
                // Neither job may count as saved.
                Assert.False(saved);
                // The jobs' NextCheckTimeInSecond of 0 must not replace the one-second interval.
                Assert.Equal(1, ConfigModel.NextCheckTimeInSecond);
            }
        }

        [Fact]
        public void Saved_office_code_and_mobile_are_read_back_and_arguments_win()
        {
            // Saved, then cleared in memory, so the values InitConfig yields next can only come
            // from the store.
            ConfigModel.OfficeCode = "THR042";
            ConfigModel.Mobile = "09121112233";
            ConfigRepository.UpdateConfig();
            ConfigModel.OfficeCode = null;
            ConfigModel.Mobile = null;

            // Empty office code and mobile arguments leave the stored values in place.
            ConfigRepository.InitConfig("", "", "P1");
            Assert.Equal("THR042", ConfigModel.OfficeCode);
            Assert.Equal("09121112233", ConfigModel.Mobile);

            // Non-empty arguments take precedence over the stored values.
            ConfigRepository.InitConfig("MHD007", "09350000000", "P1");
            Assert.Equal("MHD007", ConfigModel.OfficeCode);
            Assert.Equal("09350000000", ConfigModel.Mobile);
        }

        [Fact]
        public void Next_check_comes_from_the_server_and_falls_back_to_20()
        {
            // The stub is built to answer 7 as the next check.
            using (var stub = new StubServer(7))
            {
                Assert.Equal(7, new PrintJobRepository().GetNextCheck());
            }
            // Outside the using block the stub is gone, so the repository falls back to 20.
            Assert.Equal(20, new PrintJobRepository().GetNextCheck());
        }

        [Fact]
        public void Unreachable_server_is_logged_not_thrown()
        {
            using (var stub = new StubServer())
            {
                // Nothing is expected to listen on port 1 of the loopback address, so the request
                // fails; CheckPrintJob must return null and log a WebException rather than throw.
                ConfigModel.PrintApiUrl = "http://127.0.0.1:1/api";
                Assert.Null(new PrintJobRepository().CheckPrintJob());
                Assert.Contains("WebException", stub.Log());
            }
        }

        [Fact]
        public void Dcs_print_list_arrives()
        {
            using (var stub = new StubServer())
            {
                stub.Enqueue("DCS", "boarding.txt", "BOARDING PASS IR452");
                // The request URL points at the stub's DCS path, with a JSON body naming the
                // flight.
                var request = new DCSPrintRequestDto { Url = stub.Url + "/DCS", requestBody = "{\"Flight\":\"IR452\"}" };

                var list = new DCSPrinterAppService().GetPrintJobList(request);

                // One job was enqueued, so exactly one item must come back, typed TXT and carrying
                // the enqueued text.
                var item = Assert.Single(list);
                Assert.Equal("TXT", item.PrintType);
                Assert.Equal("BOARDING PASS IR452", item.PrintData);
            }
        }
    }
}
