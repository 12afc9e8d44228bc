// Stand-in for System.Printing (not in Mono): the default queue's status from System.Drawing.Printing; no spooler job count.
using System;
using System.Drawing.Printing;

namespace System.Printing
{
    [Flags]
    public enum PrintQueueStatus
    {
        None = 0,
        Paused = 1,
        Error = 2,
        NotAvailable = 4096
    }

    public class PrintQueue : IDisposable
    {
        private readonly string name;

        internal PrintQueue(string name)
        {
            this.name = name;
        }

        public int NumberOfJobs
        {
            // Always 0; the real property counts the queued jobs.
            get { return 0; }
        }

        public PrintQueueStatus QueueStatus
        {
            get
            {
                // Gives only None or NotAvailable; the real property also reports states such as
                // Paused or Error.
                if (!string.IsNullOrEmpty(this.name))
                {
                    foreach (string printer in PrinterSettings.InstalledPrinters)
                    {
                        if (printer == this.name)
                        {
                            return PrintQueueStatus.None;
                        }
                    }
                }
                return PrintQueueStatus.NotAvailable;
            }
        }

        public void Dispose()
        {
        }
    }

    public class LocalPrintServer
    {
        public static PrintQueue GetDefaultPrintQueue()
        {
            return new PrintQueue(new PrinterSettings().PrinterName);
        }
    }
}
