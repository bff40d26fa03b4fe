// Stand-in for the host CAD program's single-line text (Autodesk.AutoCAD.DatabaseServices.DBText): only the members the parts call.
using System.Linq;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public partial class DBText : Entity
    {
        private string textString = "";

        /// <summary>One line of text: control characters such as line breaks are dropped.</summary>
        public string TextString
        {
            get => textString;
            set => textString = new string((value ?? "").Where(c => !char.IsControl(c)).ToArray());
        }
    }
}
