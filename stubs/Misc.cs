// Stand-in for small parts of the maker's libraries (not available): MultiLanguage/Language, SystemInfo, OemHelper (Obremex.CommonLib.App) and Obremex.Lotteries.Const names.
using System;
using System.Net.NetworkInformation;

namespace Obremex.CommonLib.App
{
    public enum Language
    {
        CN
    }

    public class MultiLanguage
    {
        private static readonly MultiLanguage instance = new MultiLanguage();
        private Language current;

        public static MultiLanguage Instance
        {
            get { return instance; }
        }

        public void Init(Language language)
        {
            current = language;
        }
    }

    public static class SystemInfo
    {
        // 16 hex digits from the machine name and the first network card's address.
        public static string MachineCode
        {
            get
            {
                string mac = "";
                foreach (NetworkInterface nic in NetworkInterface.GetAllNetworkInterfaces())
                {
                    if (nic.NetworkInterfaceType != NetworkInterfaceType.Loopback)
                    {
                        mac = nic.GetPhysicalAddress().ToString();
                        break;
                    }
                }
                return Cryptography.MD5.Encrypt16(Environment.MachineName + mac);
            }
        }
    }

    public static class OemHelper
    {
        // This build has no OEM branding, so there is nothing to force.
        public static void forceOem()
        {
        }
    }
}

namespace Obremex.Lotteries.Const
{
    public static class XmlDataNames
    {
        public const string GroupName = "GroupName";
        public const string Count = "Count";
        public const string Layout = "Layout";
        public const string Font = "Font";
        public const string FolderName = "FolderName";
        public const string DefaultImageFolderName = "default";
        public const string IsShowTotalCount = "IsShowTotalCount";
        public const string IsShowCurSelectedCount = "IsShowCurSelectedCount";
        public const string IsShowGroupName = "IsShowGroupName";
    }

    public static class DefaultFontValue
    {
        public const string FontFamily = "微软雅黑";
    }
}
