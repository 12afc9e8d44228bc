// Stand-in for Obremex.CommonLib.IO (maker's library, not available): file, path, folder and XML attribute helpers; paths pass through as given.
using System;
using System.Drawing;
using System.IO;
using System.Text;
using System.Xml;

namespace Obremex.CommonLib.IO
{
    public static class File
    {
        // GBK, the encoding the program names where it writes the same file with an explicit one.
        public static bool WriteFileContent(string path, string content)
        {
            return WriteFileContent(path, content, Encoding.GetEncoding("GBK"), false);
        }

        // Creates the folder when missing; false when the file can't be written.
        public static bool WriteFileContent(string path, string content, Encoding encoding, bool append)
        {
            try
            {
                Path.createFolder(Path.getFolder(path));
                if (append)
                {
                    System.IO.File.AppendAllText(path, content, encoding);
                }
                else
                {
                    System.IO.File.WriteAllText(path, content, encoding);
                }
                return true;
            }
            catch (IOException)
            {
                return false;
            }
            catch (UnauthorizedAccessException)
            {
                return false;
            }
        }

        // GBK unless the file starts with a byte order mark; "" when the file is missing.
        public static string readEntireFileContent(string path)
        {
            return readEntireFileContent(path, Encoding.GetEncoding("GBK"));
        }

        public static string readEntireFileContent(string path, Encoding encoding)
        {
            if (!System.IO.File.Exists(path))
            {
                return "";
            }
            return System.IO.File.ReadAllText(path, encoding);
        }

        // The file's bytes; empty when the file is missing.
        public static MemoryStream readEntireFileContent4Stream(string path)
        {
            if (!System.IO.File.Exists(path))
            {
                return new MemoryStream();
            }
            return new MemoryStream(System.IO.File.ReadAllBytes(path));
        }
    }

    public static class Path
    {
        private static readonly char[] separators = new char[] { '\\', '/' };

        public static void createFolder(string path)
        {
            if (!string.IsNullOrEmpty(path))
            {
                Directory.CreateDirectory(path);
            }
        }

        // The folder part, without the last separator; "" when there is none.
        public static string getFolder(string path)
        {
            int index = path.LastIndexOfAny(separators);
            return index < 0 ? "" : path.Substring(0, index);
        }

        // The name with its extension.
        public static string getFullFileName(string path)
        {
            return path.Substring(path.LastIndexOfAny(separators) + 1);
        }

        // The name without its extension.
        public static string getFileName(string path)
        {
            string name = getFullFileName(path);
            int dot = name.LastIndexOf('.');
            return dot < 0 ? name : name.Substring(0, dot);
        }

        // The extension with its dot, as written (".xlsx"); "" when there is none.
        public static string getExtName(string path)
        {
            string name = getFullFileName(path);
            int dot = name.LastIndexOf('.');
            return dot < 0 ? "" : name.Substring(dot);
        }
    }

    public static class Folder
    {
        // Copies every file and subfolder of source into dest, overwriting files. The whole tree is listed
        // before dest is made, so a dest inside source is not copied into itself.
        public static void Copy(string source, string dest)
        {
            string[] folders = Directory.GetDirectories(source, "*", SearchOption.AllDirectories);
            string[] files = Directory.GetFiles(source, "*", SearchOption.AllDirectories);
            Directory.CreateDirectory(dest);
            foreach (string folder in folders)
            {
                Directory.CreateDirectory(dest + folder.Substring(source.Length));
            }
            foreach (string file in files)
            {
                System.IO.File.Copy(file, dest + file.Substring(source.Length), true);
            }
        }
    }

    public static class Xml
    {
        public static string ReadStringAttributeValue(XmlNode node, string name, string defaultValue)
        {
            XmlAttribute attribute = node.Attributes[name];
            return attribute == null ? defaultValue : attribute.Value;
        }

        public static int ReadIntAttributeValue(XmlNode node, string name, int defaultValue)
        {
            int value;
            return int.TryParse(ReadStringAttributeValue(node, name, null), out value) ? value : defaultValue;
        }

        // "true"/"false" in any case, or "1"/"0".
        public static bool ReadBoolAttributeValue(XmlNode node, string name, bool defaultValue)
        {
            string text = ReadStringAttributeValue(node, name, null);
            bool value;
            if (text == "1" || text == "0")
            {
                return text == "1";
            }
            return bool.TryParse(text, out value) ? value : defaultValue;
        }

        public static void WriteStringAttributeValue(XmlDocument document, XmlNode node, string name, string value)
        {
            XmlAttribute attribute = document.CreateAttribute(name);
            attribute.Value = value ?? "";
            node.Attributes.SetNamedItem(attribute);
        }

        public static void WriteIntAttributeValue(XmlDocument document, XmlNode node, string name, int value)
        {
            WriteStringAttributeValue(document, node, name, value.ToString());
        }

        public static void WriteBoolAttributeValue(XmlDocument document, XmlNode node, string name, bool value)
        {
            WriteStringAttributeValue(document, node, name, value ? "true" : "false");
        }

        // Reads the child element name with X, Y, Width and Height attributes; Rectangle.Empty when absent.
        public static Rectangle ReadRectangleNode(XmlNode parent, string name)
        {
            XmlNode node = parent.SelectSingleNode(name);
            if (node == null)
            {
                return Rectangle.Empty;
            }
            return new Rectangle(ReadIntAttributeValue(node, "X", 0), ReadIntAttributeValue(node, "Y", 0),
                ReadIntAttributeValue(node, "Width", 0), ReadIntAttributeValue(node, "Height", 0));
        }

        public static void WriteRectangleNode(XmlDocument document, XmlNode parent, string name, Rectangle rect)
        {
            XmlNode node = document.CreateElement(name);
            WriteIntAttributeValue(document, node, "X", rect.X);
            WriteIntAttributeValue(document, node, "Y", rect.Y);
            WriteIntAttributeValue(document, node, "Width", rect.Width);
            WriteIntAttributeValue(document, node, "Height", rect.Height);
            parent.AppendChild(node);
        }
    }
}
