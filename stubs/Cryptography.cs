// Stand-in for Obremex.CommonLib.App.Cryptography (maker's library, not available): no licence is ever found or accepted; MD5 is real.
using System;
using System.Collections.Generic;
using System.Text;

namespace Obremex.CommonLib.App.Cryptography
{
    public class RSAData
    {
        public DateTime ExpireDate { get; set; }
    }

    public static class RSA
    {
        public static List<RSAData> DecryptV2(string licenseCode)
        {
            return new List<RSAData>();
        }

        public static bool IsRegisterV3(string productCode, string machineCode, string moduleCode, string licenseCode)
        {
            return false;
        }
    }

    public static class MD5
    {
        // The middle 16 hex digits (bytes 4 to 11) of the MD5 of the UTF-8 text, upper case.
        public static string Encrypt16(string text)
        {
            using (System.Security.Cryptography.MD5 md5 = System.Security.Cryptography.MD5.Create())
            {
                byte[] hash = md5.ComputeHash(Encoding.UTF8.GetBytes(text ?? ""));
                return BitConverter.ToString(hash, 4, 8).Replace("-", "");
            }
        }
    }
}
