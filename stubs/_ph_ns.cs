// TEMPORARY namespace markers; delete when real types exist in each namespace.
namespace Obremex.CommonLib.App.Cryptography { class P2 {} }
namespace Obremex.CommonLib.IO { class P3 {} }
namespace Obremex.CommonLib.Util { class P4 {} }
namespace Obremex.CommonLib.MultiMedia { class P6 {} }
namespace Obremex.CommonLib.Net { class P7 {} }
namespace Obremex.CommonLib.Image { class P8 {} }
namespace Obremex.CommonLib.UI.WinForm { class P9 {} }
namespace Obremex.Framework.UI.WinForm { class P10 {} }
namespace Obremex.Framework.WebServiceCaller { class P11 {} }
namespace Un4seen.Bass { class P12 {} }
namespace System.Printing { class P13 {} }
