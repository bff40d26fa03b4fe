// Stand-in for the host CAD program's data extraction engine (Autodesk.AutoCAD.DataExtraction): the extraction table's helpers:
// column widths, placing the table, the data link adapter that fills a linked table from its settings file, and old extraction tables.
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.AutoCAD.DataExtraction
{
    /// <summary>Opens objects for reading in a transaction of its own, ended unchanged on Dispose.</summary>
    public class ReadOnlyTransaction : IDisposable
    {
        private readonly Transaction transaction;
        public ReadOnlyTransaction(Database db) { transaction = db.TransactionManager.StartTransaction(); }
        public DBObject GetObject(ObjectId id) => transaction.GetObject(id, OpenMode.ForRead);
        public void Dispose() => transaction.Dispose();
    }

    public class TableInfo
    {
        public TableInfo(ObjectId tableStyleId, DataTable data, string title) { Data = data; }
        public DataTable Data { get; }
        public bool HasTitleRow { get; set; }
    }

    public static class TableBuilder
    {
        /// <summary>Each column as wide as its longest text (header or value), at a fixed width a character.</summary>
        public static double[] ComputeColumnWidths(TableInfo info) => info.Data.Columns.Cast<DataColumn>()
            .Select(c => 0.5 + 0.2 * info.Data.Rows.Cast<DataRow>().Select(r => Convert.ToString(r[c], CultureInfo.InvariantCulture).Length).DefaultIfEmpty(0).Max().Max(c.Caption.Length))
            .ToArray();

        private static int Max(this int a, int b) => Math.Max(a, b);
    }

    /// <summary>Places the table: asks for its insertion point on the command line.</summary>
    public class AcDxTableJig
    {
        private readonly Table table;
        public AcDxTableJig(Table table) { this.table = table; }

        public PromptResult PlaceTable()
        {
            Editor ed = Application.DocumentManager.MdiActiveDocument.Editor;
            string line = ed.Prompt("Specify insertion point", out PromptStatus status);
            if (status != PromptStatus.OK) return new PromptResult(PromptStatus.Cancel, null);
            double[] xyz = line.Split(',').Select(v => double.Parse(v, CultureInfo.InvariantCulture)).Concat(new[] { 0.0, 0.0 }).ToArray();
            table.Position = new Point3d(xyz[0], xyz[1], xyz[2]);
            return new PromptResult(PromptStatus.OK, line);
        }

        /// <summary>Adds the table to the current space, in the transaction that is open.</summary>
        public void Append(Table placed)
        {
            Database db = HostApplicationServices.WorkingDatabase;
            ((BlockTableRecord)db.TransactionManager.GetObject(db.CurrentSpaceId, OpenMode.ForWrite)).AppendEntity(placed);
        }
    }

    /// <summary>The documents holding extraction tables, which the host would offer to update when their data change.</summary>
    public class DxNotificationManager
    {
        private static readonly DxNotificationManager instance = new DxNotificationManager();
        public static DxNotificationManager GetNotificationManager() => instance;
        private readonly List<Document> documents = new List<Document>();
        public void AddDocument(Document doc) { if (!documents.Contains(doc)) documents.Add(doc); }
    }

    /// <summary>The data link adapter of extraction tables: runs the settings file's extraction again and gives its rows.</summary>
    public static class DxDataLinkAdapter
    {
        public const string Id = "Autodesk.AutoCAD.DataExtraction.DxDataLinkAdapter";

        public static string[][] Fetch(string settingsFile)
        {
            IDxExtractionSettings settings = DxExtractionSettings.FromFile(settingsFile);
            IDxDrawingDataExtractor extractor = settings.DrawingDataExtractor;
            string rootDir = Path.GetDirectoryName(settings.Filename);
            if (!extractor.DiscoverTypesAndProperties(rootDir)) return new string[0][];
            List<string> properties = new List<string> { DxReport.TypeColumn, DxReport.NameColumn };
            properties.AddRange(settings.WizardSettings.SelectedPropertyNames.Except(properties));
            extractor.Settings.SetSelectedTypesAndProperties(extractor.DiscoveredTypesAndProperties, settings.WizardSettings.SelectedTypeNames, properties);
            if (!extractor.ExtractData(rootDir)) return new string[0][];
            DxReport report = settings.Report ?? new DxReport();
            report.CreateReport(extractor.ExtractedData, extractor.DiscoveredTypesAndProperties);
            DataTable table = report.CreateAcDbTable();
            IEnumerable<string[]> rows = table.Rows.Cast<DataRow>().Select(r => r.ItemArray.Select(v => Convert.ToString(v, CultureInfo.InvariantCulture)).ToArray());
            if (settings.OutputSettings.UsePropertyNameAsColumnHeader) rows = new[] { table.Columns.Cast<DataColumn>().Select(c => c.Caption).ToArray() }.Concat(rows);
            return rows.ToArray();
        }
    }

    /// <summary>A table made by the old data extraction: it keeps its template and its rows, and no data link.</summary>
    public class DxTableWrapper
    {
        private DxTableWrapper(ObjectId table) { Table = table; }
        public ObjectId Table { get; }
        public Template Template => Template.Parse(((Table)Table.GetObject(OpenMode.ForRead)).extractionTemplate.Split('|'));

        public static bool IsDxTable(ObjectId id) => id.IsValid && id.GetObject(OpenMode.ForRead) is Table table && !string.IsNullOrEmpty(table.extractionTemplate);
        public static DxTableWrapper Create(ObjectId id) => IsDxTable(id) ? new DxTableWrapper(id) : null;

        /// <summary>Drops the old extraction data kept with the table.</summary>
        public void ClearData()
        {
            using (Transaction tr = Table.Database.TransactionManager.StartTransaction())
            {
                ((Table)tr.GetObject(Table, OpenMode.ForWrite)).extractionTemplate = null;
                tr.Commit();
            }
        }
    }
}
