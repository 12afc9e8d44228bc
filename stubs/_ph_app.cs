// TEMPORARY placeholders; delete each as its real stub is written.
namespace Obremex.CommonLib.App { public static class Global {} public class SmartCache<T> {} public class SmartList<T> {} public class MultiThreadManager {} public class SingleThreadManager{} public static class Log {} }
namespace Obremex.CommonLib.IO { public static class Path {} }
