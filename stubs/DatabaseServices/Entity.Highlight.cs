// Stand-in for the host CAD program's entity highlighting (Autodesk.AutoCAD.DatabaseServices): graphics are not
// rebuilt, so highlighting is a state of the entity only.
using System;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public abstract partial class Entity
    {
        [NonSerialized] internal bool highlighted;

        public void Highlight() => highlighted = true;
        public void Unhighlight() => highlighted = false;
    }
}
