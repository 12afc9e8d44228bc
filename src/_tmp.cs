// TEMPORARY placeholders; delete each as the real class is written.
namespace Obremex.LuckyDraw.Model { public class LuckyNameShow {} public class LuckyCustomImage {} public class LuckyBGEffect {} public class CheatMan {} public enum CheatType {A} public class Log {} }
namespace Obremex.LuckyDraw.BLL { public class Log {} public class CheatMan {} }
namespace Obremex.LuckyDraw { public class NameManageForm : System.Windows.Forms.Form {} public class LuckyFont {} public class LuckyImage {} }
