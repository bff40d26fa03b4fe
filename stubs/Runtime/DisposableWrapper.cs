// Stand-in for the host CAD program's wrapper of a native object (Autodesk.AutoCAD.Runtime.DisposableWrapper): the native object
// is a block of native memory that the stand-in allocates on first use; its address tells the objects apart.
using System;
using System.Runtime.InteropServices;

namespace Autodesk.AutoCAD.Runtime
{
    public abstract partial class DisposableWrapper
    {
        private IntPtr unmanagedObject;

        public IntPtr UnmanagedObject => unmanagedObject != IntPtr.Zero ? unmanagedObject : (unmanagedObject = Marshal.AllocHGlobal(16));
    }
}
