// Stand-in for the host CAD program's data extraction engine (Autodesk.AutoCAD.DataExtraction): the report the refine page shows.
// It turns the extracted rows into the report table: a count and a name column, combined identical rows, formula columns
// (System.Data expressions over the columns' global names), filters, sorting, hidden columns, footers and linked external data.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.AutoCAD.DataExtraction
{
    public struct FormatInfo
    {
        public DataType DataType;
        public UnitType UnitType;
        public string Format;
    }

    [Flags]
    public enum DxFlag { None = 0, Hide = 1, Formula = 2, FormulaError = 4, External = 8 }

    public enum DxSubTotalMode { None = 0, Sum, Max, Min, Average }

    public enum DxCombineMode { Sep = 0, Sum }

    public interface IDxColumn2
    {
        string GlobalName { get; }
        string DisplayName { get; set; }
        DxSubTotalMode SubTotalMode { get; }
        string Filter { get; }
        DxCombineMode CombineMode { get; set; }
        DxFlag Flags { get; }
        FormatInfo FormatInfo { get; set; }
        FormatInfo OriginalFormatInfo { get; }
    }

    public class DxColumn2 : IDxColumn2
    {
        public string GlobalName { get; internal set; }
        public string DisplayName { get; set; }
        public DxSubTotalMode SubTotalMode { get; internal set; }
        public string Filter { get; internal set; } = "";
        public DxCombineMode CombineMode { get; set; }
        public DxFlag Flags { get; internal set; }
        public FormatInfo FormatInfo { get; set; }
        public FormatInfo OriginalFormatInfo { get; internal set; }
        /// <summary>The formula over global names, and as the user wrote it, over display names.</summary>
        public string Formula { get; internal set; } = "";
        public string DisplayedFormula { get; internal set; } = "";
        internal Type Type = typeof(string);
    }

    /// <summary>An external data file (comma separated, with a header line) joined to the report by a key column.</summary>
    public class DxExternalLink
    {
        public string FileName { get; set; }
        public string ReportColumn { get; set; }
        public string ExternalColumn { get; set; }
    }

    /// <summary>The report's rows as the grid binds them; a sort set through the view becomes the report's sort.</summary>
    public class DxReportView : DataView
    {
        private readonly DxReport report;
        internal DxReportView(DxReport report, DataTable table) : base(table) { this.report = report; }
        public void Resort() => report.Rebuild();
        protected override void OnListChanged(ListChangedEventArgs e)
        {
            if (!string.IsNullOrEmpty(Sort)) { string sort = Sort; Sort = ""; report.SortSpecification = sort; return; }
            base.OnListChanged(e);
        }
    }

    public class DxReport
    {
        public const string CountColumn = "AcDxCount", NameColumn = "AcDxObjectTypeName", TypeColumn = "AcDxObjectTypeGlobalName";
        private readonly List<DxColumn2> cols = new List<DxColumn2>();
        private readonly DataTable data = new DataTable("Report");
        private DataTable raw = new DataTable();
        private Dictionary<string, string> typeAlias = new Dictionary<string, string>();
        private DxExternalLink link;
        private string sort = "";
        private int formulas;

        public DxReport() { ReportView = new DxReportView(this, data); }
        public DxReport(DataTable rawData, List<IDxTypeDescriptor> types) : this() { CreateReport(rawData, types); }

        public DxReportView ReportView { get; }
        public DataTable RawReportData => data;
        public bool InAggregateMode { get; private set; } = true;
        public bool MultiSorted { get; set; }
        public IDxColumn2 this[int index] => cols[index];
        public string SortSpecification { get => sort; set { sort = value ?? ""; Rebuild(); } }
        public bool HasSubTotalRow => cols.Any(c => c.SubTotalMode != DxSubTotalMode.None);
        public int SubTotalRowIndex => HasSubTotalRow ? data.Rows.Count - 1 : -1;
        public bool HasHiddenCols => cols.Any(c => (c.Flags & DxFlag.Hide) != 0);

        /// <summary>Takes new extracted rows: columns kept from before keep their settings, new ones are added after them.</summary>
        public void CreateReport(DataTable rawData, List<IDxTypeDescriptor> types)
        {
            raw = rawData;
            if (cols.Count == 0) cols.Add(new DxColumn2 { GlobalName = CountColumn, DisplayName = "Count", Type = typeof(int) });
            cols.RemoveAll(c => (c.Flags & (DxFlag.Formula | DxFlag.External)) == 0 && c.GlobalName != CountColumn && !raw.Columns.Contains(c.GlobalName));
            foreach (DataColumn column in raw.Columns)
            {
                DxColumn2 col = cols.FirstOrDefault(c => c.GlobalName == column.ColumnName);
                if (col == null)
                {
                    col = new DxColumn2 { GlobalName = column.ColumnName, DisplayName = column.Caption, Flags = column.ColumnName == TypeColumn ? DxFlag.Hide : DxFlag.None };
                    if (column.ColumnName == NameColumn) cols.Insert(1, col); else cols.Add(col);
                }
                col.Type = column.DataType;
                col.OriginalFormatInfo = new FormatInfo { DataType = DataTypeOf(column.DataType), UnitType = UnitType.Unitless, Format = "" };
                if (col.FormatInfo.Format == null) col.FormatInfo = col.OriginalFormatInfo;
            }
            Rebuild();
        }

        private static DataType DataTypeOf(Type type) => type == typeof(double) ? DataType.Double : type == typeof(int) || type == typeof(short) ? DataType.Long : DataType.String;
        private static bool Numeric(Type type) => type == typeof(double) || type == typeof(int) || type == typeof(short) || type == typeof(long) || type == typeof(decimal);

        /// <summary>Builds the report rows again: combine, formulas, filters, sort, footer.</summary>
        internal void Rebuild()
        {
            foreach (DataColumn column in data.Columns.Cast<DataColumn>().Where(c => c.Expression.Length > 0).ToList()) column.Expression = "";
            foreach (DataColumn column in data.Columns.Cast<DataColumn>().Where(c => cols.All(x => x.GlobalName != c.ColumnName)).ToList()) data.Columns.Remove(column);
            foreach (DxColumn2 col in cols)
            {
                if (!data.Columns.Contains(col.GlobalName)) data.Columns.Add(col.GlobalName, (col.Flags & DxFlag.Formula) != 0 ? typeof(double) : col.Type);
                data.Columns[col.GlobalName].Caption = col.DisplayName;
            }
            data.Rows.Clear();
            DataTable work = data.Clone();
            foreach (DxColumn2 col in cols.Where(c => (c.Flags & DxFlag.Formula) != 0))
            {
                try { work.Columns[col.GlobalName].Expression = col.Formula; col.Flags &= ~DxFlag.FormulaError; }
                catch (Exception) { col.Flags |= DxFlag.FormulaError; }
            }
            Dictionary<string, string[]> external = ReadExternal(out string[] externalHeader);
            List<DxColumn2> keys = cols.Where(c => c.GlobalName != CountColumn && (c.Flags & (DxFlag.Formula | DxFlag.External | DxFlag.Hide)) == 0
                && (c.CombineMode == DxCombineMode.Sep || !Numeric(c.Type))).ToList();
            Dictionary<string, DataRow> groups = new Dictionary<string, DataRow>();
            foreach (DataRow source in raw.Rows)
            {
                string key = InAggregateMode ? string.Join("\u0001", keys.Select(k => Convert.ToString(Value(source, k.GlobalName), CultureInfo.InvariantCulture))) : groups.Count.ToString();
                if (groups.TryGetValue(key, out DataRow row))
                {
                    row[CountColumn] = Convert.ToInt32(row[CountColumn]) + 1;
                    foreach (DxColumn2 sum in cols.Where(c => c.CombineMode == DxCombineMode.Sum && Numeric(c.Type) && raw.Columns.Contains(c.GlobalName) && source[c.GlobalName] != DBNull.Value))
                        row[sum.GlobalName] = Convert.ToDouble(row[sum.GlobalName] == DBNull.Value ? 0 : row[sum.GlobalName]) + Convert.ToDouble(source[sum.GlobalName]);
                    continue;
                }
                row = work.NewRow();
                row[CountColumn] = 1;
                foreach (DxColumn2 col in cols.Where(c => raw.Columns.Contains(c.GlobalName))) row[col.GlobalName] = Value(source, col.GlobalName);
                if (link != null && external.TryGetValue(Convert.ToString(Value(source, link.ReportColumn), CultureInfo.InvariantCulture), out string[] values))
                    for (int i = 0; i < externalHeader.Length; i++) row[ExternalName(externalHeader[i])] = values[i];
                groups.Add(key, row);
                work.Rows.Add(row);
            }
            string filter = string.Join(" AND ", cols.Where(c => c.Filter.Length > 0).Select(c => "(" + c.Filter + ")"));
            DataRow[] rows;
            try { rows = work.Select(filter, sort); }
            catch (Exception) { rows = work.Select(filter); }
            foreach (DataRow row in rows) data.Rows.Add(row.ItemArray);
            if (HasSubTotalRow)
            {
                DataRow footer = data.NewRow();
                foreach (DxColumn2 col in cols.Where(c => c.SubTotalMode != DxSubTotalMode.None && rows.Length > 0))
                {
                    IEnumerable<double> numbers = rows.Where(r => r[col.GlobalName] != DBNull.Value).Select(r => Convert.ToDouble(r[col.GlobalName]));
                    if (!numbers.Any()) continue;
                    double total = col.SubTotalMode == DxSubTotalMode.Sum ? numbers.Sum() : col.SubTotalMode == DxSubTotalMode.Max ? numbers.Max()
                        : col.SubTotalMode == DxSubTotalMode.Min ? numbers.Min() : numbers.Average();
                    footer[col.GlobalName] = Convert.ChangeType(total, data.Columns[col.GlobalName].DataType == typeof(string) ? typeof(double) : data.Columns[col.GlobalName].DataType, CultureInfo.InvariantCulture);
                }
                data.Rows.Add(footer);
            }
        }

        private object Value(DataRow source, string column)
        {
            if (!source.Table.Columns.Contains(column)) return DBNull.Value;
            object value = source[column];
            return column == NameColumn && value is string name && typeAlias.TryGetValue(Convert.ToString(source[TypeColumn]), out string alias) ? alias : value;
        }

        // The external file's rows by key, and its other column names.
        private Dictionary<string, string[]> ReadExternal(out string[] header)
        {
            header = new string[0];
            Dictionary<string, string[]> rows = new Dictionary<string, string[]>();
            if (link == null || !File.Exists(link.FileName)) return rows;
            string[][] lines = File.ReadAllLines(link.FileName).Where(l => l.Length > 0).Select(l => l.Split(',')).ToArray();
            int key = Array.IndexOf(lines[0], link.ExternalColumn);
            if (key < 0) return rows;
            header = lines[0].Where((h, i) => i != key).ToArray();
            foreach (string[] line in lines.Skip(1)) rows[line[key]] = line.Where((v, i) => i != key).ToArray();
            return rows;
        }

        private static string ExternalName(string header) => "AcDxExternal_" + header;

        public int IndexOf(string globalName) => cols.FindIndex(c => string.Equals(c.GlobalName, globalName, StringComparison.OrdinalIgnoreCase));
        public int GetCountColIndex() => IndexOf(CountColumn);
        public int GetNameColIndex() => IndexOf(NameColumn);
        public string GetRawTableColNameFromGlobalName(string globalName) => globalName;
        public bool IsFormulaCol(int index) => index >= 0 && (cols[index].Flags & DxFlag.Formula) != 0;
        public bool IsExternalCol(int index) => index >= 0 && (cols[index].Flags & DxFlag.External) != 0;
        public bool IsColumnVisible(string globalName) => IndexOf(globalName) >= 0 && (cols[IndexOf(globalName)].Flags & DxFlag.Hide) == 0;
        public List<IDxColumn2> GetHiddenCols() => cols.Where(c => (c.Flags & DxFlag.Hide) != 0).Cast<IDxColumn2>().ToList();
        private IEnumerable<DxColumn2> Shown => cols.Where(c => (c.Flags & (DxFlag.Hide | DxFlag.FormulaError)) == 0);
        public string[] GetDisplayingFieldsGlobalName() => Shown.Select(c => c.GlobalName).ToArray();
        public string[] GetDisplayingFieldsDispName() => Shown.Select(c => c.DisplayName).ToArray();

        public void HideColumn(int index) { cols[index].Flags |= DxFlag.Hide; Rebuild(); }
        public void ShowColumn(int index) { cols[index].Flags &= ~DxFlag.Hide; Rebuild(); }
        public void ShowColumn(string globalName) => ShowColumn(IndexOf(globalName));
        public void ShowAllCols() { cols.ForEach(c => c.Flags &= ~DxFlag.Hide); Rebuild(); }

        public void ChangeColumnPos(List<string> order)
        {
            List<DxColumn2> sorted = order.Select(n => cols[IndexOf(n)]).ToList();
            cols.Clear();
            cols.AddRange(sorted);
        }

        public void UpdateSortString(string globalName, bool ascending)
        {
            MultiSorted = false;
            SortSpecification = "[" + globalName + "] " + (ascending ? "ASC" : "DESC");
        }

        public void AggregateIdenticalRows() { InAggregateMode = true; Rebuild(); }
        public void UnAggregateIdenticalRows() { InAggregateMode = false; Rebuild(); }
        public bool CanCombineSum(int index) => Numeric(cols[index].Type) && cols[index].GlobalName != CountColumn && !IsFormulaCol(index);
        public bool CanCalculate(Type type) => Numeric(type);

        /// <summary>Takes the filter (a row filter expression) when it can be evaluated.</summary>
        public bool AddFilter(int index, string filter)
        {
            try { data.Clone().Select(filter); }
            catch (Exception) { return false; }
            cols[index].Filter = filter;
            Rebuild();
            return true;
        }

        public void RemoveFilter(int index) { cols[index].Filter = ""; Rebuild(); }
        public void ResetAllFilters() { cols.ForEach(c => c.Filter = ""); Rebuild(); }
        public bool HasFilters() => cols.Any(c => c.Filter.Length > 0);
        public void AddFooter(int index, DxSubTotalMode mode) { cols[index].SubTotalMode = mode; Rebuild(); }
        public void RemoveFooter(int index) { cols[index].SubTotalMode = DxSubTotalMode.None; Rebuild(); }

        /// <summary>True when the formula (over global names) can be evaluated on the report's columns.</summary>
        public bool IsValidFormula(string formula)
        {
            DataTable test = data.Clone();
            foreach (DataColumn column in test.Columns) column.Expression = "";
            try { test.Columns.Add("AcDxTest", typeof(double), formula); test.Rows.Add(test.NewRow()); return true; }
            catch (Exception) { return false; }
        }

        public void InsertFormulaCol(int index, string name, string formula, string displayedFormula)
        {
            while (IndexOf("AcDxFormula" + ++formulas) >= 0) { }
            cols.Insert(index, new DxColumn2 { GlobalName = "AcDxFormula" + formulas, DisplayName = name, Flags = DxFlag.Formula, Formula = formula, DisplayedFormula = displayedFormula, Type = typeof(double) });
            Rebuild();
        }

        public void EditFormulaCol(int index, string name, string formula, string displayedFormula)
        {
            cols[index].DisplayName = name;
            cols[index].Formula = formula;
            cols[index].DisplayedFormula = displayedFormula;
            Rebuild();
        }

        public void RemoveFormulaCol(int index) { cols.RemoveAt(index); Rebuild(); }

        /// <summary>Joins the external file's columns to the report, in place of an earlier link.</summary>
        public void MergeTableRemovePrevious(DxExternalLink setting)
        {
            RemovePreviousLink();
            link = setting;
            ReadExternal(out string[] header);
            foreach (string name in header) cols.Add(new DxColumn2 { GlobalName = ExternalName(name), DisplayName = name, Flags = DxFlag.External });
            Rebuild();
        }

        public void RemovePreviousLink()
        {
            link = null;
            cols.RemoveAll(c => (c.Flags & DxFlag.External) != 0);
            Rebuild();
        }

        /// <summary>Display names from the pages: renamed properties name their columns, renamed types fill the name column.</summary>
        public void UpdateDxReport(Dictionary<string, string> typeNames, Dictionary<string, string> propertyNames)
        {
            typeAlias = new Dictionary<string, string>(typeNames);
            foreach (DxColumn2 col in cols)
                if (propertyNames.TryGetValue(col.GlobalName, out string name)) col.DisplayName = name;
            Rebuild();
        }

        /// <summary>The output table: the shown columns in order, captioned by display name, with the rows as shown (footer too).</summary>
        public DataTable CreateAcDbTable()
        {
            DataTable table = new DataTable("Summary");
            List<DxColumn2> shown = Shown.ToList();
            foreach (DxColumn2 col in shown) table.Columns.Add(new DataColumn(col.GlobalName, typeof(object)) { Caption = col.DisplayName });
            foreach (DataRow row in data.Rows)
                table.Rows.Add(shown.Select(c => row[c.GlobalName] == DBNull.Value || string.IsNullOrEmpty(c.FormatInfo.Format) ? row[c.GlobalName] : ApplyFormat(row[c.GlobalName], c.FormatInfo)).ToArray());
            return table;
        }

        public static object ApplyFormat(object value, FormatInfo format) => value is IFormattable f ? f.ToString(format.Format, CultureInfo.InvariantCulture) : value;

        public static char[] GetInvalidCharsForDispName() => new[] { '[', ']', '{', '}', '|', '<', '>', '\\', '"', '`' };

        internal XElement Save() => new XElement("Report", new XAttribute("sort", sort), new XAttribute("aggregate", InAggregateMode),
            link == null ? null : new XElement("Link", new XAttribute("file", link.FileName), new XAttribute("column", link.ReportColumn), new XAttribute("external", link.ExternalColumn)),
            cols.Select(c => new XElement("Column", new XAttribute("name", c.GlobalName), new XAttribute("display", c.DisplayName), new XAttribute("flags", c.Flags),
                new XAttribute("filter", c.Filter), new XAttribute("footer", c.SubTotalMode), new XAttribute("combine", c.CombineMode),
                new XAttribute("formula", c.Formula), new XAttribute("displayedFormula", c.DisplayedFormula), new XAttribute("format", c.FormatInfo.Format ?? ""),
                new XAttribute("dataType", c.FormatInfo.DataType), new XAttribute("type", c.Type))));

        internal static DxReport Load(XElement element)
        {
            DxReport report = new DxReport { sort = (string)element.Attribute("sort"), InAggregateMode = (bool)element.Attribute("aggregate") };
            XElement link = element.Element("Link");
            if (link != null) report.link = new DxExternalLink { FileName = (string)link.Attribute("file"), ReportColumn = (string)link.Attribute("column"), ExternalColumn = (string)link.Attribute("external") };
            foreach (XElement c in element.Elements("Column"))
                report.cols.Add(new DxColumn2
                {
                    GlobalName = (string)c.Attribute("name"), DisplayName = (string)c.Attribute("display"), Flags = DxExtractionSettings.Enum<DxFlag>(c.Attribute("flags")),
                    Filter = (string)c.Attribute("filter"), SubTotalMode = DxExtractionSettings.Enum<DxSubTotalMode>(c.Attribute("footer")),
                    CombineMode = DxExtractionSettings.Enum<DxCombineMode>(c.Attribute("combine")), Formula = (string)c.Attribute("formula"),
                    DisplayedFormula = (string)c.Attribute("displayedFormula"), Type = Type.GetType((string)c.Attribute("type")),
                    FormatInfo = new FormatInfo { Format = (string)c.Attribute("format"), DataType = DxExtractionSettings.Enum<DataType>(c.Attribute("dataType")) },
                });
            return report;
        }
    }
}
