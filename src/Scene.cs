/*
 * Base for scenes: it holds a Number and a Name string and offers three virtual hooks, Run, Next
 * and ShowTemplate, that do nothing here, so a subclass overrides only those it needs.
 * NewResultScene sets Number and Name in its constructor and draws through its own Draw method
 * instead.
 */
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace Obremex.LuckyDraw
{
    public class Scene
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Scene()
        {
        }

        private string number;
        public string Number
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return number;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                number = value;
            }
        }

        private string name;
        public string Name
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return name;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                name = value;
            }
        }

        /// <summary>
        /// Empty by default, so calling it on a plain Scene has no effect.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void Run(float width, float height)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void Next()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void ShowTemplate(Control container)
        {
        }
    }
}
