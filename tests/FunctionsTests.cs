/*
 * Runs Functions against a live CUPS spooler with printers named Office and Label, where Office is
 * the default, and also checks FRForm's Print event and how CmdForm handles the dialog. Each job
 * test counts or clears the shared queue around its own steps, so jobs left from elsewhere do not
 * skew the asserts.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace PPHelper.Tests
{
    // One class, so that the tests that queue and cancel jobs on the shared CUPS do not run in parallel.
    public class FunctionsTests
    {
        [Fact]
        public void GetPrintersListsTheCupsPrinters()
        {
            var names = Functions.GetPrinters().Select(p => p["Name"]).ToList();
            Assert.Contains("Office", names);
            Assert.Contains("Label", names);
        }

        [Fact]
        public void CancelAllJobsCancelsTheListedJobs()
        {
            // Clears the queue so that the later count of 2 covers only the two jobs queued below.
            Functions.CancelAllJobs();
            string file = Path.GetTempFileName();
            File.WriteAllText(file, "x");
            foreach (string title in new[] { "first", "second" })
            {
                // The -t option sets the job title, which comes back as the Document property.
                // Waiting for each lp to exit makes both jobs queued before the listing.
                Process.Start("lp", "-d Office -t " + title + " " + file).WaitForExit();
            }
            Assert.Equal(new[] { "first", "second" }, Functions.GetAllJobs().Select(j => j["Document"]).OrderBy(d => d));
            Assert.Equal(2, Functions.CancelAllJobs());
            Assert.Empty(Functions.GetAllJobs());
        }

        [Fact]
        public void FRPrintQueuesOneJobOnTheDefaultPrinter()
        {
            string frx = Path.GetTempFileName();
            File.WriteAllText(frx, "<Report><ReportPage><DataBand Top=\"10\"><TextObject Left=\"5\" Top=\"5\" Text=\"Hello\"/></DataBand></ReportPage></Report>");
            int before = Functions.GetAllJobs().Count;
            Functions.FRPrint(new Uri(frx).AbsoluteUri);
            var jobs = Functions.GetAllJobs();
            // Jobs are cancelled before the asserts, so a failing assert does not leave this job
            // in the shared queue.
            Functions.CancelAllJobs();
            Assert.Equal(before + 1, jobs.Count);
            // Job names have the form "printer, id", so this prefix shows the job went to the
            // default printer, Office.
            Assert.StartsWith("Office, ", jobs.Last()["Name"]);
        }

        [Fact]
        public void FRPrintOfAMissingAddressThrowsAndQueuesNothing()
        {
            int before = Functions.GetAllJobs().Count;
            Assert.ThrowsAny<Exception>(() => Functions.FRPrint(new Uri(Path.Combine(Path.GetTempPath(), "missing.frx")).AbsoluteUri));
            Assert.Equal(before, Functions.GetAllJobs().Count);
        }

        [Fact]
        public void FRFormRaisesPrintOnceWithTheUrl()
        {
            using (var form = new FRForm())
            {
                var urls = new System.Collections.Generic.List<string>();
                form.Print += (sender, url) => urls.Add(url);
                form.Show();
                form.Controls["urlInput"].Text = "http://localhost/a.frx";
                var button = (Button)form.Controls["printBtn"];
                button.PerformClick();
                // The second click must add no url, because the first click leaves the button
                // disabled.
                button.PerformClick();
                Assert.Equal(new[] { "http://localhost/a.frx" }, urls);
                Assert.False(button.Enabled);
            }
        }

        [Fact]
        public void FRPrintBtnDisposesTheDialogOnceClosed()
        {
            FRForm dialog = null;
            using (var form = new CmdForm())
            using (var timer = new Timer { Interval = 100 })
            {
                timer.Tick += (sender, e) =>
                {
                    timer.Stop();
                    dialog = Application.OpenForms.OfType<FRForm>().Single();
                    dialog.Close();
                };
                form.Show();
                timer.Start();
                ((Button)form.Controls["FRPrintBtn"]).PerformClick();
            }
            // Closing the dialog alone does not prove disposal, so this checks that CmdForm
            // disposed it after it closed.
            Assert.True(dialog.IsDisposed);
        }
    }
}
