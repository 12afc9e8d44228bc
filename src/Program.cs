/*
 * Starts the application. It sets up audio, connects the database, loads configuration and
 * globals, writes a license marker file, registers authorization hosts, decides trial status from
 * AppGlobal.LicenseType and then runs MainForm. An audio or marker-file failure lets the user
 * choose to stop, while a failed database connection always exits. In licensed modes, key/value
 * pairs are saved as settings in the "licensecode" group, and that group is cleared whenever the
 * outcome is trial.
 */
using System;
using System.Collections;
using System.IO;
using System.Windows.Forms;
using Obremex.LuckyDraw.BLL;
using Obremex.LuckyDraw.Model;
using Un4seen.Bass;
using Obremex.CommonLib.App;
using Obremex.Framework.WebServiceCaller;
using Newtonsoft.Json;
using AppGlobal = Obremex.CommonLib.App.Global;

namespace Obremex.LuckyDraw
{
    static class Program
    {
        // 应用程序的主入口点。
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void Main()
        {
            // 初始化 播放器
            if(!Un4seen.Bass.Bass.BASS_Init(-1, 44100, BASSInit.BASS_DEVICE_DEFAULT, IntPtr.Zero))
            {
                // Device -1 selects the default output at 44100 Hz; on failure, answering No ends
                // Main before any form appears.
                if (MessageBox.Show("无法初始化音频库，可能会导致部分模块无法使用，但不影响系统运行。是否要继续运行程序？", "", MessageBoxButtons.YesNo) == DialogResult.No)
                {
                    return;
                }
            }
            // Without the database nothing else can run, so Main returns immediately.
            if (!DBController.connect_db())
            {
                MessageBox.Show("无法找到数据库文件Lucky.db，请运行install.exe安装系统或确认该文件能否可读写。");
                return;
            }

            AppGlobal.config.loadConfig();
            MultiLanguage.Instance.Init(Language.CN);
            // These are defaults: the license switch below may reset IsTrial, and a failed
            // User.Init clears OfficalSiteIsOK.
            AppGlobal.IsTrial = true;
            Global.Instance.OfficalSiteIsOK = true;
            AppGlobal.ProductCode = "TL10";
            AppGlobal.Init();

            //数据授权场景添加
            string dataPath = string.Format("{0}\\..\\Data", Application.StartupPath);
            // The Data folder sits beside the startup directory ("..\Data") and is created before
            // the marker file is written into it.
            Obremex.CommonLib.IO.Path.createFolder(dataPath);
            string LicenseCodeFile = string.Format("{0}\\..\\Data\\LicenseCode", Application.StartupPath);
            // A failed write only prompts; answering Yes continues startup with no marker file.
            if (!Obremex.CommonLib.IO.File.WriteFileContent(LicenseCodeFile, "1"))
            {
                if (MessageBox.Show("系统不能获取计算机硬盘序列号，这将导致系统功能不能正常运行。\n是否要继续运行程序？", "", MessageBoxButtons.YesNo) == DialogResult.No)
                {
                    return;
                }
            }

            // Login to WSCaller Server
            User.Instance.listHost.Add("192.168.0.212/Authorization_Center/WebService/UserAuth.asmx");
            User.Instance.listHost.Add("userauth.example/userauth/userauth.asmx");
            // Marking the site unavailable sends license type "2" to the local registration check
            // instead of an online login.
            if (!User.Instance.Init())
            {
                Global.Instance.OfficalSiteIsOK = false;
            }

            switch (AppGlobal.LicenseType)
            {
                // Trial unless registered under "sn"; a registered install copies
                // AppGlobal.KeyCode into the license settings.
                case "0"://试用
                    AppGlobal.IsTrial = !Global.Instance.IsReg("sn");
                    if (!AppGlobal.IsTrial)
                    {
                        Hashtable hts = AppGlobal.KeyCode;
                        foreach (DictionaryEntry entry in hts)
                        {
                            // Pairs with an empty key or value are skipped rather than stored.
                            if (string.IsNullOrEmpty(entry.Key.ToString()) || string.IsNullOrEmpty(entry.Value.ToString()))
                                continue;

                            Obremex.LuckyDraw.BLL.Setting.set_setting(entry.Key.ToString(), entry.Value.ToString(), "licensecode");
                        }
                    }
                    break;
                // Only the registration check runs here; no settings are written.
                case "1"://授权码
                    AppGlobal.IsTrial = !Global.Instance.IsReg("sn");
                    break;
                case "2"://网站鉴权
                    if (Global.Instance.OfficalSiteIsOK)
                    {
                        string token = User.Instance.Login(AppGlobal.LoginName, AppGlobal.Password, AppGlobal.ProductCode);
                        // The token must be exactly 36 characters and the license update must
                        // succeed. Otherwise IsTrial keeps its default of true, and the license
                        // group is cleared below.
                        if (token.Length == 36 && User.Instance.UpdateLicenseCode(AppGlobal.ProductCode, "MODULE_ID", ""))
                        {
                            AppGlobal.IsTrial = false;

                            string cmd = string.Format("<root Token='{0}' ModuleIDList=''/>", AppGlobal.Token);
                            string resp = User.Instance.WSCall(false, "getData_UserAuth", cmd, "");
                            // An empty response clears the license settings and returns, so
                            // MainForm never opens in this case.
                            if (string.IsNullOrEmpty(resp))
                            {
                                Obremex.LuckyDraw.BLL.Setting.clear_group("licensecode");
                                return;
                            }
                            else
                            {
                                // The response is parsed as a JSON object into a Hashtable, and
                                // each non-empty pair is saved to the "licensecode" group.
                                Hashtable hts = JsonConvert.DeserializeObject<Hashtable>(resp);
                                foreach (DictionaryEntry entry in hts)
                                {
                                    if (string.IsNullOrEmpty(entry.Key.ToString()) || string.IsNullOrEmpty(entry.Value.ToString()))
                                        continue;

                                    Obremex.LuckyDraw.BLL.Setting.set_setting(entry.Key.ToString(), entry.Value.ToString(), "licensecode");
                                }
                            }
                        }
                    }
                    else
                    {
                        AppGlobal.IsTrial =  !Global.Instance.IsReg("sn");
                    }
                    break;
                default:
                    // Any unrecognized license type runs as trial.
                    AppGlobal.IsTrial = true;
                    break;
            }
            if (AppGlobal.IsTrial)
            {
                // Clearing here means a trial run keeps no license settings stored by an earlier
                // licensed run.
                BLL.Setting.clear_group("licensecode");
            }

            // Visual styles are set before the first form is created; Application.Run blocks until
            // MainForm closes.
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new MainForm());
        }
    }
}
