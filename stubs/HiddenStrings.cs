// Stand-in for the obfuscator's hidden-string tables (StringPool, EncryptedStrings, Str, SchemaEnum, ResourceTools, ObfuscatorRuntime): opaque tokens made from the id alone, nothing decoded.
using System.Security.Cryptography;

public static class StringPool
{
    public static string Get(int id)
    {
        return "s" + id;
    }
}

public static class EncryptedStrings
{
    public static string Get(int id)
    {
        return "s" + id;
    }
}

public static class SchemaEnum
{
    public static string L(string key)
    {
        return key;
    }
}

public static class ResourceTools
{
    public static string GetString(string key)
    {
        return key;
    }
}

public static class Str
{
    public static readonly string str45 = "str45";
    public static readonly string str46 = "str46";
    public static readonly string str47 = "str47";
    public static readonly string str48 = "str48";
    public static readonly string str49 = "str49";
    public static readonly string str50 = "str50";
    public static readonly string str51 = "str51";
    public static readonly string str52 = "str52";
    public static readonly string str53 = "str53";
    public static readonly string str54 = "str54";
    public static readonly string str55 = "str55";
    public static readonly string str56 = "str56";
    public static readonly string str57 = "str57";
    public static readonly string str58 = "str58";
    public static readonly string str59 = "str59";
    public static readonly string str60 = "str60";
    public static readonly string str61 = "str61";
    public static readonly string str62 = "str62";
    public static readonly string str63 = "str63";
    public static readonly string str64 = "str64";
    public static readonly string str65 = "str65";
    public static readonly string str66 = "str66";
    public static readonly string str67 = "str67";
    public static readonly string str68 = "str68";
    public static readonly string str69 = "str69";
    public static readonly string str70 = "str70";
    public static readonly string str71 = "str71";
    public static readonly string str72 = "str72";
    public static readonly string str73 = "str73";
    public static readonly string str74 = "str74";
    public static readonly string str75 = "str75";
    public static readonly string str76 = "str76";
    public static readonly string str77 = "str77";
    public static readonly string str78 = "str78";
    public static readonly string str79 = "str79";
    public static readonly string str80 = "str80";
    public static readonly string str81 = "str81";
    public static readonly string str82 = "str82";
    public static readonly string str83 = "str83";
    public static readonly string str84 = "str84";
    public static readonly string str85 = "str85";
    public static readonly string str86 = "str86";
    public static readonly string str87 = "str87";
    public static readonly string str88 = "str88";
    public static readonly string str89 = "str89";
    public static readonly string str90 = "str90";
    public static readonly string str91 = "str91";
    public static readonly string str92 = "str92";
    public static readonly string str93 = "str93";
    public static readonly string str94 = "str94";
    public static readonly string str95 = "str95";
    public static readonly string str96 = "str96";
    public static readonly string str97 = "str97";
    public static readonly string str98 = "str98";
    public static readonly string str99 = "str99";
    public static readonly string str100 = "str100";
    public static readonly string str101 = "str101";
    public static readonly string str102 = "str102";
    public static readonly string str103 = "str103";
    public static readonly string str104 = "str104";
    public static readonly string str105 = "str105";
    public static readonly string str106 = "str106";
    public static readonly string str107 = "str107";
    public static readonly string str108 = "str108";
    public static readonly string str109 = "str109";
    public static readonly string str110 = "str110";
    public static readonly string str111 = "str111";
    public static readonly string str112 = "str112";
    public static readonly string str113 = "str113";
    public static readonly string str114 = "str114";
    public static readonly string str115 = "str115";
    public static readonly string str116 = "str116";
    public static readonly string str117 = "str117";
    public static readonly string str118 = "str118";
    public static readonly string str119 = "str119";
    public static readonly string str120 = "str120";
    public static readonly string str121 = "str121";
    public static readonly string str122 = "str122";
    public static readonly string str123 = "str123";
    public static readonly string str124 = "str124";
    public static readonly string str125 = "str125";
    public static readonly string str126 = "str126";
    public static readonly string str127 = "str127";
    public static readonly string str128 = "str128";
    public static readonly string str129 = "str129";
    public static readonly string str130 = "str130";
    public static readonly string str131 = "str131";
    public static readonly string str132 = "str132";
    public static readonly string str133 = "str133";
    public static readonly string str134 = "str134";
}

namespace ObfuscatorRuntime
{
    public static class StringTable
    {
        public static string GetString(int id)
        {
            return "s" + id;
        }

        public static byte[] ComputeHash(byte[] data)
        {
            using (SHA1 sha = SHA1.Create())
            {
                return sha.ComputeHash(data);
            }
        }
    }
}
