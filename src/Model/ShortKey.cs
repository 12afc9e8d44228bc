/*
 * Holds one keyboard shortcut: a key plus Ctrl, Alt and Shift flags, with its Id and BizCode.
 */
using System.Windows.Forms;

namespace Obremex.LuckyDraw.Model
{
    public class ShortKey
    {
        public static string TableName = "luckyname_shortkey";

        public int Id;

        public string BizCode;

        public Keys KeyCode;

        public bool Control;

        public bool Alt;

        public bool Shift;

        public ShortKey()
        {
            KeyCode = Keys.None;
        }

        /// <summary>
        /// Modifiers come first in the fixed order Ctrl, Alt, Shift, then the key's enum name.
        /// Control plus Shift with F5 gives "Ctrl+Shift+F5", and a fresh instance gives "None".
        /// </summary>
        public string toString()
        {
            string ret = "";
            if (Control)
            {
                ret += "Ctrl+";
            }
            if (Alt)
            {
                ret += "Alt+";
            }
            if (Shift)
            {
                ret += "Shift+";
            }
            ret += KeyCode.ToString();

            return ret;
        }
    }
}
