/*
 * Holds the program's single shared state object and thin pass-throughs to the library's Global:
 * license lookups, configuration, the current schema and application folders. Instance creates one
 * Global on first access and returns that same object afterwards, so fields such as LicIsChecked,
 * mainForm and IsOffLine are shared by every caller that goes through it. GetBindCount and
 * GetExpireDate decrypt the library's LicenseCode on each call, while IsReg verifies the license
 * once and then answers from the library's IsTrial flag.
 */
using Obremex.CommonLib.App;
using Obremex.CommonLib.App.Cryptography;
using Obremex.LuckyDraw.Schema;
using Obremex.LuckyDraw.UI;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Net.NetworkInformation;
using System.Windows.Forms;

namespace Obremex.LuckyDraw
{
    public class Global
    {
        private static Global _Instance;
        /// <summary>
        /// Set to 0x3e9, which is 1001; it is read only to derive TrialCount in the constructor.
        /// </summary>
        private int baseNumber = 0x3e9;
        public int TrialCount;
        public bool? IsOffLine;
        public bool OfficalSiteIsOK;
        public MainForm mainForm;
        public static Obremex.LuckyDraw.UI.BaseController UIController;
        public bool LicIsChecked;
        public string OfficalSiteUrl;
        public bool IsOEM;
        public DateTime gDateTime;
        public bool gTestFlag;
        public bool IsRunCheatMode;
        public Obremex.CommonLib.App.SmartCache<string> mqDebug;

        public Global()
        {
            this.baseNumber = 0x3e9;
            this.TrialCount = 1;
            this.OfficalSiteIsOK = true;
            this.OfficalSiteUrl = "http://www.vendor-site.example";
            this.gDateTime = DateTime.Now;
            this.mqDebug = new Obremex.CommonLib.App.SmartCache<string>();
            // Replaces the 1 assigned above: (1001 - 1) / 200 = 5, so a new Global ends up with
            // TrialCount 5.
            this.TrialCount = (this.baseNumber - 1) / 200;
        }

        /// <summary>
        /// Decrypts the license code into its records and keeps the latest ExpireDate among them.
        /// With an empty list, or no date later than DateTime.MinValue, it returns
        /// DateTime.MinValue. The computation is the same as GetExpireDate's.
        /// </summary>
        public DateTime GetBindCount()
        {
            List<RSAData> list = RSA.DecryptV2(Obremex.CommonLib.App.Global.LicenseCode);
            DateTime minValue = DateTime.MinValue;
            foreach (RSAData data in list)
            {
                if (data.ExpireDate > minValue)
                {
                    minValue = data.ExpireDate;
                }
            }
            return minValue;
        }

        /// <summary>
        /// Starts from DateTime.MinValue and raises it to each later ExpireDate, so an empty record
        /// list yields MinValue. The license is decrypted again on every call.
        /// </summary>
        public DateTime GetExpireDate()
        {
            List<RSAData> list = RSA.DecryptV2(Obremex.CommonLib.App.Global.LicenseCode);
            DateTime minValue = DateTime.MinValue;
            foreach (RSAData data in list)
            {
                if (data.ExpireDate > minValue)
                {
                    minValue = data.ExpireDate;
                }
            }
            return minValue;
        }

        /// <summary>
        /// Only the first call runs RSA.IsRegisterV3 with the product, machine and module codes and
        /// the license code. It stores the inverse in the library's IsTrial flag and marks
        /// LicIsChecked. Later calls return !IsTrial without rechecking, so anything else that
        /// changes that shared flag changes this result. templateNumber plays no part in the
        /// answer.
        /// </summary>
        public bool IsReg(string templateNumber)
        {
            if (!this.LicIsChecked)
            {
                Obremex.CommonLib.App.Global.IsTrial = !RSA.IsRegisterV3(Obremex.CommonLib.App.Global.ProductCode, Obremex.CommonLib.App.Global.MachineCode, Obremex.CommonLib.App.Global.ModuleCode, this.LicenseCode);
                this.LicIsChecked = true;
            }
            return !Obremex.CommonLib.App.Global.IsTrial;
        }

        // Properties
        // The library's settings and debug flag, reached as Global.config and Global.IsDebugMode
        // from inside Obremex.LuckyDraw.
        public static Obremex.CommonLib.App.Config config
        {
            get { return Obremex.CommonLib.App.Global.config; }
        }

        public static bool IsDebugMode
        {
            get { return Obremex.CommonLib.App.Global.IsDebugMode; }
        }

        /// <summary>
        /// Creates the Global on first access and returns the same object on every later access.
        /// </summary>
        public static Global Instance
        {
            get
            {
                if (_Instance == null)
                {
                    _Instance = new Global();
                }
                return _Instance;
            }
        }

        public string LicenseCode
        {
            get
            {
                return Obremex.CommonLib.App.Global.LicenseCode;
            }
        }

        public static Obremex.LuckyDraw.Schema.Schema CurSchema
        {
            get
            {
                return SchemaManager.Instance.CurrentSchema;
            }
        }

        public string RootPath
        {
            get
            {
                return Application.StartupPath;
            }
        }

        /// <summary>
        /// The Result folder under the executable's directory, joined with a backslash, for example
        /// C:\App plus \Result.
        /// </summary>
        public string ResultFolder
        {
            get
            {
                return string.Format(@"{0}\Result", Application.StartupPath);
            }
        }
    }
}
