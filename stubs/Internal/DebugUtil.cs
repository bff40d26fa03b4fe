// Stand-in for the host CAD program's debug checks (Autodesk.AutoCAD.Internal): a failed check prints its message.
using HostStandIn;

namespace Autodesk.AutoCAD.Internal
{
    public static partial class DebugUtil
    {
        public static void Assert(bool condition) => Assert(condition, "", "");
        public static void Assert(bool condition, string message) => Assert(condition, message, "");
        public static void Assert(bool condition, string message, string detail)
        {
            if (!condition) Host.WriteLine("Assertion failed: " + message + (string.IsNullOrEmpty(detail) ? "" : " " + detail));
        }

        public static bool Verify(bool condition)
        {
            Assert(condition, "verify");
            return condition;
        }
    }
}
