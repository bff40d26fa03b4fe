// Stand-in for the host CAD program's internal utilities (Autodesk.AutoCAD.Internal): the members the data extraction calls.
using System;
using System.IO;
using System.Windows.Forms;
using Autodesk.AutoCAD.DatabaseServices;
using HostStandIn;

namespace Autodesk.AutoCAD.Internal
{
    public enum UndoBoundaryEnum { BeginBoundary = 0, EndBoundary = 1 }

    public partial class Utils
    {
        /// <summary>Floating palettes are not rebuilt: nothing to show or hide.</summary>
        public static void EnableFloatingWindows(bool enable) { }

        public static bool AreFilesSame(string file1, string file2)
        {
            if (string.IsNullOrEmpty(file1) || string.IsNullOrEmpty(file2)) return false;
            return string.Equals(Path.GetFullPath(file1), Path.GetFullPath(file2), StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>Undo is not rebuilt: the boundary is printed.</summary>
        public static void WriteUndoBoundary(Database db, UndoBoundaryEnum boundary, string name) => Host.WriteLine("Undo " + boundary + " " + name);

        /// <summary>The host's cell format dialog: the data type and the format string of a table cell.</summary>
        public static DialogResult InvokeDataTypeDialog(DataType dataType, UnitType unitType, string format, object value, int options, Form parent,
            string title, string helpTopic, out DataType newDataType, out UnitType newUnitType, out string newFormat)
        {
            ComboBox type = new ComboBox { Name = "dataType", DropDownStyle = ComboBoxStyle.DropDownList };
            type.Items.AddRange(new object[] { DataType.General, DataType.Long, DataType.Double, DataType.String, DataType.Date });
            type.SelectedItem = dataType;
            TextBox text = new TextBox { Name = "format", Text = format ?? "" };
            using (Form form = new FieldsForm(title, "OK", type, text))
            {
                DialogResult result = Host.ShowDialog(parent ?? Host.MainWindow, form);
                newDataType = type.SelectedItem is DataType t ? t : dataType;
                newUnitType = unitType;
                newFormat = text.Text;
                return result;
            }
        }
    }
}
