// TEMPORARY placeholder; delete when the real Dictionary stub is written.
namespace Obremex.CommonLib.Model { public class Dictionary {} }
