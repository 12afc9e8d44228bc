using System.Windows.Forms;

namespace Obremex.LuckyDraw
{
    /// <summary>
    /// 初始场景
    /// </summary>
    public class InitScene : Scene
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public InitScene()
            : base()
        {
            // Name "Init" and Number 1 identify this scene to the base Scene class; both are set
            // after the base constructor has run.
            this.Name = "Init";
            Number = "1";
        }

        /// <summary>
        /// 显示场景
        /// </summary>
        /// <param name="container">场景容器</param>
        public override void ShowTemplate(System.Windows.Forms.Control container)
        {
            //编辑界面
            InitEditForm frame = new InitEditForm();
            // The edit form stops being top-level and is parented to the given container before it
            // is shown, so it appears inside that container.
            frame.TopLevel = false;
            frame.Parent = container;
            frame.Show();
        }
    }
}
