// Stand-in for System.Management (WMI) off Windows, where Mono's throws NotImplementedException. Only what
// PPHelper calls: Win32_Printer and Win32_PrintJob queries and deleting a job, answered by CUPS's libcups.
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace System.Management
{
    public class ManagementObjectSearcher
    {
        private readonly string queryString;

        public ManagementObjectSearcher(string queryString)
        {
            this.queryString = queryString;
        }

        public ManagementObjectCollection Get()
        {
            var result = new ManagementObjectCollection();
            IntPtr array;
            // Only the last word of the query is taken as the class name, so any column list or
            // WHERE clause is ignored, unlike WMI, which evaluates the whole WQL query.
            string className = queryString.Substring(queryString.LastIndexOf(' ') + 1);
            if (className == "Win32_Printer")
            {
                int count = cupsGetDests(out array);
                for (int i = 0; i < count; i++)
                {
                    var dest = Marshal.PtrToStructure<CupsDest>(array + i * Marshal.SizeOf<CupsDest>());
                    // A printer here carries only a Name property, whereas WMI's Win32_Printer
                    // instances carry many properties.
                    result.Add(new ManagementObject { Properties = { new PropertyData("Name", dest.Name) } });
                }
                cupsFreeDests(count, array);
            }
            else if (className == "Win32_PrintJob")
            {
                int count = cupsGetJobs(out array, null, 0, 0);
                for (int i = 0; i < count; i++)
                {
                    var job = Marshal.PtrToStructure<CupsJob>(array + i * Marshal.SizeOf<CupsJob>());
                    result.Add(new ManagementObject(job.Dest, job.Id)
                    {
                        Properties =
                        {
                            new PropertyData("Name", job.Dest + ", " + job.Id),
                            new PropertyData("JobId", job.Id),
                            new PropertyData("Document", job.Title)
                        }
                    });
                }
                cupsFreeJobs(count, array);
            }
            else
            {
                throw new NotSupportedException(className);
            }
            return result;
        }

        [StructLayout(LayoutKind.Sequential)]
        private struct CupsDest
        {
            public string Name, Instance;
            public int IsDefault, NumOptions;
            public IntPtr Options;
        }

        [StructLayout(LayoutKind.Sequential)]
        private struct CupsJob
        {
            public int Id;
            public string Dest, Title, User, Format;
            public int State, Size, Priority;
            public IntPtr CompletedTime, CreationTime, ProcessingTime;
        }

        [DllImport("libcups.so.2")]
        private static extern int cupsGetDests(out IntPtr dests);

        [DllImport("libcups.so.2")]
        private static extern void cupsFreeDests(int count, IntPtr dests);

        // whichjobs 0 is CUPS_WHICHJOBS_ACTIVE: the jobs still in the spooler.
        [DllImport("libcups.so.2")]
        private static extern int cupsGetJobs(out IntPtr jobs, string name, int myjobs, int whichjobs);

        [DllImport("libcups.so.2")]
        private static extern void cupsFreeJobs(int count, IntPtr jobs);
    }

    public class ManagementObjectCollection : List<ManagementObject>
    {
    }

    public class ManagementObject
    {
        private readonly string printer;
        private readonly int jobId;

        internal ManagementObject(string printer = null, int jobId = 0)
        {
            this.printer = printer;
            this.jobId = jobId;
        }

        public PropertyDataCollection Properties { get; } = new PropertyDataCollection();

        public void Delete()
        {
            if (cupsCancelJob(printer, jobId) == 0)
            {
                // A refused cancel throws InvalidOperationException here, where WMI's Delete
                // throws ManagementException.
                throw new InvalidOperationException("CUPS did not cancel job " + jobId);
            }
        }

        [DllImport("libcups.so.2")]
        private static extern int cupsCancelJob(string name, int jobId);
    }

    public class PropertyDataCollection : List<PropertyData>
    {
    }

    public class PropertyData
    {
        internal PropertyData(string name, object value)
        {
            Name = name;
            Value = value;
        }

        public string Name { get; }

        public object Value { get; }
    }
}
