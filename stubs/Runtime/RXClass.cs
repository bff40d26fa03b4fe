// Stand-in for the host CAD program's runtime classes (Autodesk.AutoCAD.Runtime): the class of an object type, by its managed type.
using System;

namespace Autodesk.AutoCAD.Runtime
{
    public sealed partial class RXClass
    {
        internal RXClass(Type type) { Type = type; }
        internal Type Type { get; }
        public override bool Equals(object obj) => obj is RXClass other && other.Type == Type;
        public override int GetHashCode() => Type.GetHashCode();
    }

    public abstract partial class RXObject
    {
        public static RXClass GetClass(Type type) => new RXClass(type);
    }
}
