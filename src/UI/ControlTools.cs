/*
 * Extension method that parses a TextBox's text into an int and reports failures with a message
 * box that returns focus to the box.
 */
using System.Windows.Forms;

namespace Obremex.LuckyDraw.UI
{
    public static class ControlTools
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool ToInt(this TextBox tbx, ref int v, bool checkPositive = false)
        {
            int n = 0;
            if (int.TryParse(tbx.Text, out n))
            {
                v = n;
                // v is assigned before the sign check, so a rejected negative still reaches the
                // caller; zero passes.
                if (checkPositive && v < 0)
                {
                    MessageBox.Show("须为正值");
                    tbx.Focus();
                    return false;
                }
                return true;
            }
            else
            {
                MessageBox.Show("输入有误请检查");
                tbx.Focus();
                return false;
            }
        }
    }
}
