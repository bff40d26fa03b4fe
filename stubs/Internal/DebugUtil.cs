// Stand-in for the host CAD program's debug checks (Autodesk.AutoCAD.Internal): as in a release build of the host,
// a failed check does not stop the program; the stand-in prints it.
using HostStandIn;

namespace Autodesk.AutoCAD.Internal
{
    public static partial class DebugUtil
    {
        public static void Assert(bool condition) => Assert(condition, "");
        public static void Assert(bool condition, string message) { if (!condition) Host.WriteLine("Assertion failed. " + message); }
        public static void Assert(bool condition, string message, string detail) => Assert(condition, message + " " + detail);

        /// <summary>The condition, checked as Assert does.</summary>
        public static bool Verify(bool condition) { Assert(condition); return condition; }
    }
}
