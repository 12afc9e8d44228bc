// Stand-in for Obremex.CommonLib.Net (maker's library, not available): HTTP text fetch and file download on System.Net.
using System;
using System.IO;
using System.Net;
using System.Text;

namespace Obremex.CommonLib.Net
{
    public class Cookie : CookieContainer
    {
    }

    public class PIWebRequest
    {
        public int Timeout { get; set; } = 100000;

        public string getStringData(string url, Cookie cookie, string charset, int retry, bool allowRedirect)
        {
            Encoding encoding;
            try
            {
                encoding = Encoding.GetEncoding(charset);
            }
            catch (ArgumentException)
            {
                encoding = Encoding.UTF8;
            }
            for (int i = 0; i < Math.Max(retry, 1); i++)
            {
                try
                {
                    HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
                    request.Timeout = this.Timeout;
                    request.ReadWriteTimeout = this.Timeout;
                    request.AllowAutoRedirect = allowRedirect;
                    if (cookie != null)
                    {
                        request.CookieContainer = cookie;
                    }
                    using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
                    using (StreamReader reader = new StreamReader(response.GetResponseStream(), encoding))
                    {
                        return reader.ReadToEnd();
                    }
                }
                catch (Exception)
                {
                }
            }
            return "";
        }

        public bool Download2File(string url, string saveFile, int retry)
        {
            for (int i = 0; i < Math.Max(retry, 1); i++)
            {
                try
                {
                    HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
                    request.Timeout = this.Timeout;
                    request.ReadWriteTimeout = this.Timeout;
                    using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
                    using (Stream input = response.GetResponseStream())
                    using (FileStream output = new FileStream(saveFile, FileMode.Create, FileAccess.Write))
                    {
                        input.CopyTo(output);
                    }
                    return true;
                }
                catch (Exception)
                {
                }
            }
            return false;
        }
    }
}
