// Stand-in for Obremex.CommonLib.App.Log (maker's library, not available): appends lines to Log\<date>\<date>.txt beside the exe.
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace Obremex.CommonLib.App
{
    public static class Log
    {
        private static readonly object sync = new object();

        public static void OutputInfo(string message)
        {
            Write("INFO", message);
        }

        public static void OutputDebug(string message)
        {
            if (Global.IsDebugMode)
            {
                Write("DEBUG", message);
            }
        }

        public static void OutputError(string message)
        {
            Write("ERROR", message);
        }

        public static void OutputException(Exception ex)
        {
            Write("ERROR", ex.ToString());
        }

        private static void Write(string level, string message)
        {
            DateTime now = DateTime.Now;
            string day = now.ToString("yyyy-MM-dd");
            string folder = System.IO.Path.Combine(System.IO.Path.Combine(Application.StartupPath, "Log"), day);
            string line = string.Format("{0} [{1}] {2}{3}", now.ToString("yyyy-MM-dd HH:mm:ss.fff"), level, message, Environment.NewLine);
            lock (sync)
            {
                try
                {
                    Directory.CreateDirectory(folder);
                    System.IO.File.AppendAllText(System.IO.Path.Combine(folder, day + ".txt"), line, Encoding.UTF8);
                }
                catch (IOException)
                {
                }
                catch (UnauthorizedAccessException)
                {
                }
            }
        }
    }
}
