// Stand-in for Obremex.CommonLib.App.Global (maker's library, not available): app settings file and licence state, always a trial.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml;

namespace Obremex.CommonLib.App
{
    public class Config
    {
        private readonly object sync = new object();
        private readonly Dictionary<string, string> values = new Dictionary<string, string>();
        private bool loaded;
        private bool changed;

        private string FilePath
        {
            get { return System.IO.Path.Combine(Application.StartupPath, "config.xml"); }
        }

        public void loadConfig()
        {
            lock (sync)
            {
                values.Clear();
                loaded = false;
                changed = false;
                if (!System.IO.File.Exists(FilePath))
                {
                    return;
                }
                XmlDocument doc = new XmlDocument();
                try
                {
                    doc.Load(FilePath);
                }
                catch (XmlException)
                {
                    return;
                }
                foreach (XmlNode node in doc.DocumentElement.SelectNodes("item"))
                {
                    XmlAttribute key = node.Attributes["key"];
                    XmlAttribute value = node.Attributes["value"];
                    if (key != null)
                    {
                        values[key.Value] = value == null ? "" : value.Value;
                    }
                }
                loaded = true;
            }
        }

        public bool IsLoaded()
        {
            return loaded;
        }

        public void save(bool force)
        {
            lock (sync)
            {
                if (!force && !changed)
                {
                    return;
                }
                XmlDocument doc = new XmlDocument();
                XmlElement root = doc.CreateElement("config");
                doc.AppendChild(root);
                foreach (KeyValuePair<string, string> pair in values)
                {
                    XmlElement item = doc.CreateElement("item");
                    item.SetAttribute("key", pair.Key);
                    item.SetAttribute("value", pair.Value);
                    root.AppendChild(item);
                }
                doc.Save(FilePath);
                changed = false;
            }
        }

        public string getValue(string key)
        {
            lock (sync)
            {
                string value;
                return values.TryGetValue(key, out value) ? value : "";
            }
        }

        public void setValue(string key, string value, bool saveNow = true)
        {
            lock (sync)
            {
                values[key] = value ?? "";
                changed = true;
                if (saveNow)
                {
                    save(true);
                }
            }
        }

        public bool getBoolValue(string key)
        {
            string value = getValue(key);
            return value == "1" || string.Equals(value, "true", StringComparison.OrdinalIgnoreCase);
        }

        public void setBoolValue(string key, bool value, bool saveNow = true)
        {
            setValue(key, value ? "true" : "false", saveNow);
        }
    }

    public static class Global
    {
        public static readonly Config config = new Config();

        public static bool IsDebugMode;
        public static bool IsTrial = true;
        public static string Serial = "";
        public static string LicenseType = "0";
        public static string LicenseCode = "";
        public static Hashtable KeyCode = new Hashtable();
        public static string LoginName = "";
        public static string Password = "";
        public static string ProductCode = "";
        public static string ModuleCode = "";
        public static string MachineCode = "";
        public static string Token = "";
        public static string OfficalDomain = "www.vendor-site.example";
        public static string OfficalWebsite = "http://www.vendor-site.example";
        public static string DownloadDomain = "http://www.vendor-site.example";

        public static void Init()
        {
            MachineCode = SystemInfo.MachineCode;
            IsDebugMode = config.getBoolValue("IsDebugMode");
        }

        public static bool LoadSoftDog()
        {
            return false;
        }
    }
}
