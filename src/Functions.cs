/*
 * Queries the print spooler through WMI and turns each printer or job into a dictionary of
 * property names to text. It can also cancel every queued job, and it can download a FastReport
 * report and print it. GetPrinters and GetAllJobs both go through Query. CancelAllJobs and FRPrint
 * work on their own, and no state is kept between calls.
 */
using System.Collections.Generic;
using System.IO;
using System.Management;
using System.Net;

namespace PPHelper
{
    /// <summary>
    /// The printer operations behind CmdForm's buttons: WMI on the print spooler, and FastReport printing.
    /// </summary>
    public static class Functions
    {
        public static List<Dictionary<string, string>> GetPrinters()
        {
            return Query("SELECT * FROM Win32_Printer");
        }

        public static List<Dictionary<string, string>> GetAllJobs()
        {
            return Query("SELECT * FROM Win32_PrintJob");
        }

        public static int CancelAllJobs()
        {
            int count = 0;
            foreach (ManagementObject job in new ManagementObjectSearcher("SELECT * FROM Win32_PrintJob").Get())
            {
                // Each job is deleted as the search enumerates it. If a Delete fails it throws, so
                // no count is returned, and the jobs cancelled before it stay cancelled.
                job.Delete();
                count++;
            }
            return count;
        }

        /// <summary>
        /// Downloads the FastReport report (.frx) at url and prints it on the default printer, with no dialog.
        /// </summary>
        public static void FRPrint(string url)
        {
            // The whole .frx is held in memory before Load, so a failed download throws before a
            // report exists and nothing is printed.
            using (var stream = new MemoryStream(new WebClient().DownloadData(url)))
            using (var report = new FastReport.Report())
            {
                report.Load(stream);
                report.PrintSettings.ShowDialog = false;
                report.Print();
            }
        }

        private static List<Dictionary<string, string>> Query(string wql)
        {
            var list = new List<Dictionary<string, string>>();
            foreach (ManagementObject obj in new ManagementObjectSearcher(wql).Get())
            {
                var dictionary = new Dictionary<string, string>();
                foreach (PropertyData property in obj.Properties)
                {
                    // A null property value stays null rather than becoming text.
                    dictionary[property.Name] = property.Value?.ToString();
                }
                list.Add(dictionary);
            }
            return list;
        }
    }
}
