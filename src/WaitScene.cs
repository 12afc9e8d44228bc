/*
 * Waiting scene that sets a fixed Name and Number in its constructor; its Run override is empty.
 */
namespace Obremex.LuckyDraw
{
    [System.Xml.Serialization.XmlInclude(typeof(WaitScene))]
    public class WaitScene : Scene
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public WaitScene()
        {
            this.Name = "等待画面";
            this.Number = "LuckyWaitScene";
        }

        public override void Run(float width, float height)
        {
        }
    }
}
