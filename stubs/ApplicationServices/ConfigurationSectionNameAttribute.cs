// Stand-in for the host CAD program's ConfigurationSectionNameAttribute (Autodesk.AutoCAD.ApplicationServices):
// names the section of the user settings where a dialog keeps its size and place.
using System;

namespace Autodesk.AutoCAD.ApplicationServices
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed partial class ConfigurationSectionNameAttribute : Attribute
    {
        public ConfigurationSectionNameAttribute(string name) { Name = name; }
        public string Name { get; }
    }
}
