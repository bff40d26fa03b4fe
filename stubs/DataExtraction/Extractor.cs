// Stand-in for the host CAD program's data extraction engine (Autodesk.AutoCAD.DataExtraction): the drawing list, the discovery
// of object types and their properties (block attributes too) and the extraction of their values, over the stand-in's drawings.
// A drawing open in the host is read from memory; the others are read from their files (HostStandIn.DrawingFile).
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using HostStandIn;

namespace Autodesk.AutoCAD.DataExtraction
{
    [Flags]
    public enum ExtractFlags { None = 0, DefaultData = 1 }

    public interface IDxFileReference
    {
        /// <summary>The full path of the file or folder, or "" when it does not exist.</summary>
        string Resolve(string rootDir);
        void Set(string rootDir, string fileName);
    }

    /// <summary>A file or folder named absolutely or relative to a root folder (the settings file's).</summary>
    public class DxFileReference : IDxFileReference
    {
        private string name;
        public DxFileReference(string rootDir, string fileName) { Set(rootDir, fileName); }
        public void Set(string rootDir, string fileName) { name = fileName ?? ""; }
        public string Resolve(string rootDir)
        {
            if (name.Length == 0) return "";
            string full = Path.GetFullPath(Path.Combine(rootDir ?? "", name));
            return File.Exists(full) || Directory.Exists(full) ? full : "";
        }
        public override string ToString() => name;
    }

    public interface IDxFolder
    {
        IDxFileReference Folder { get; }
        bool IncludeSubFolders { get; }
    }

    public class DxFolder : IDxFolder
    {
        public DxFolder(IDxFileReference folder, bool includeSubFolders) { Folder = folder; IncludeSubFolders = includeSubFolders; }
        public IDxFileReference Folder { get; }
        public bool IncludeSubFolders { get; }
    }

    public interface IDxFileList
    {
        IDxFileReference[] Files { get; set; }
        IDxFolder[] Folders { get; set; }
    }

    public class DxFileList : IDxFileList
    {
        public IDxFileReference[] Files { get; set; } = new IDxFileReference[0];
        public IDxFolder[] Folders { get; set; } = new IDxFolder[0];
        /// <summary>The drawing the settings were made in.</summary>
        public IDxFileReference CurrentFile { get; set; } = new DxFileReference("", "");

        /// <summary>The drawing files the list names: its files, and the drawings (*.dwg) in its folders.</summary>
        internal List<string> Resolve(string rootDir)
        {
            string Found(IDxFileReference reference)
            {
                string path = reference.Resolve(rootDir);
                return path.Length > 0 ? path : throw new Runtime.Exception(Runtime.ErrorStatus.FileNotFound, reference.ToString());
            }
            List<string> files = Files.Select(Found).ToList();
            foreach (IDxFolder folder in Folders)
                files.AddRange(Directory.GetFiles(Found(folder.Folder), "*.dwg", folder.IncludeSubFolders ? SearchOption.AllDirectories : SearchOption.TopDirectoryOnly).OrderBy(f => f));
            return files.Distinct(StringComparer.OrdinalIgnoreCase).ToList();
        }
    }

    public class DxProgressEventArgs : EventArgs
    {
        public string FileName { get; internal set; }
        public int CurFileNum { get; internal set; }
        public int TotalFileNum { get; internal set; }
        public bool NonUniformBlock { get; set; }
        public bool CancelExport { get; set; }
    }

    public class DxErrorEventArgs : EventArgs
    {
        public DxErrorEventArgs(string fileName, string message) { FileName = fileName; Message = message; }
        public string FileName { get; }
        public string Message { get; }
    }

    public delegate void DxProgressHandler(object sender, DxProgressEventArgs e);
    public delegate void DxErrorHandler(object sender, DxErrorEventArgs e);

    public static class DxUtil
    {
        public static string GetDatabaseFilename(Database db) => db?.Filename ?? "";

        /// <summary>The engine's standard error handler: prints the error on the command line.</summary>
        public static void DrawingDataExtractor_OnError(object sender, DxErrorEventArgs e) => Host.WriteLine(e.FileName + ": " + e.Message);
    }

    public interface IDxPropertyDescriptor
    {
        /// <summary>How the value is read: a reflected property, or a block attribute.</summary>
        object PropertyDescriptor { get; }
        string GlobalName { get; }
        string DisplayName { get; set; }
        string Category { get; }
        Type PropertyType { get; }
    }

    public interface IDxTypeDescriptor
    {
        Type Type { get; }
        string GlobalName { get; }
        string DisplayName { get; }
        bool IsInUse { get; }
        Dictionary<string, IDxPropertyDescriptor> PropertyMap { get; }
    }

    /// <summary>Reads the text of the block reference's attribute with the given tag.</summary>
    public class BlockAttributePropertyDescriptor
    {
        public BlockAttributePropertyDescriptor(string tag) { Tag = tag; }
        public string Tag { get; }
        internal object GetValue(Entity entity) => entity.Database.Owned(entity.handle).OfType<AttributeReference>()
            .FirstOrDefault(a => string.Equals(a.Tag, Tag, StringComparison.OrdinalIgnoreCase))?.TextString;
    }

    internal class DxPropertyDescriptor : IDxPropertyDescriptor
    {
        public object PropertyDescriptor { get; set; }
        public string GlobalName { get; set; }
        public string DisplayName { get; set; }
        public string Category { get; set; }
        public Type PropertyType { get; set; }

        internal object GetValue(Entity entity, string typeName)
        {
            switch (PropertyDescriptor)
            {
                case BlockAttributePropertyDescriptor attribute: return attribute.GetValue(entity);
                case PropertyInfo property: return PropertyType == typeof(string) ? property.GetValue(entity)?.ToString() : property.GetValue(entity);
                default: return typeName; // the name and type name columns
            }
        }
    }

    internal class DxTypeDescriptor : IDxTypeDescriptor
    {
        public Type Type { get; set; }
        public string GlobalName { get; set; }
        public string DisplayName { get; set; }
        /// <summary>
        /// In this stub it is always true, so every discovered type counts as used; in the host's
        /// engine it tells whether objects of the type are found in the drawings.
        /// </summary>
        public bool IsInUse => true;
        public Dictionary<string, IDxPropertyDescriptor> PropertyMap { get; } = new Dictionary<string, IDxPropertyDescriptor>();
    }

    public interface IDxDrawingDataExtractorSettings
    {
        IDxFileList DrawingList { get; set; }
        List<Handle> SelectedObjects { get; set; }
        ExtractFlags ExtractFlags { get; set; }
        void SetSelectedTypesAndProperties(List<IDxTypeDescriptor> types, List<string> selectedTypes, List<string> selectedProperties);
    }

    public interface IDxDrawingDataExtractor
    {
        IDxDrawingDataExtractorSettings Settings { get; }
        event DxProgressHandler OnProgress;
        event DxErrorHandler OnError;
        bool DiscoverTypesAndProperties(string rootDir);
        List<IDxTypeDescriptor> DiscoveredTypesAndProperties { get; }
        bool ExtractData(string rootDir);
        DataTable ExtractedData { get; }
    }

    internal class DxDrawingDataExtractorSettings : IDxDrawingDataExtractorSettings
    {
        public IDxFileList DrawingList { get; set; } = new DxFileList();
        public List<Handle> SelectedObjects { get; set; } = new List<Handle>();
        public ExtractFlags ExtractFlags { get; set; } = ExtractFlags.DefaultData;
        internal List<string> Types = new List<string>(), Properties = new List<string>();

        public void SetSelectedTypesAndProperties(List<IDxTypeDescriptor> types, List<string> selectedTypes, List<string> selectedProperties)
        {
            Types = new List<string>(selectedTypes);
            Properties = new List<string>(selectedProperties);
        }
    }

    internal class DxDrawingDataExtractor : IDxDrawingDataExtractor
    {
        /// <summary>
        /// Discovery here offers only public properties of these five types; the host's engine also
        /// lists values of other kinds, such as the X, Y and Z of a position.
        /// </summary>
        private static readonly Type[] Simple = { typeof(string), typeof(double), typeof(int), typeof(short), typeof(bool) };
        private readonly DxDrawingDataExtractorSettings settings = new DxDrawingDataExtractorSettings();

        public IDxDrawingDataExtractorSettings Settings => settings;
        public event DxProgressHandler OnProgress;
        public event DxErrorHandler OnError;
        public List<IDxTypeDescriptor> DiscoveredTypesAndProperties { get; } = new List<IDxTypeDescriptor>();
        public DataTable ExtractedData { get; private set; }

        public bool DiscoverTypesAndProperties(string rootDir)
        {
            DiscoveredTypesAndProperties.Clear();
            return ForEachEntity(rootDir, (entity, type) => { });
        }

        public bool ExtractData(string rootDir)
        {
            List<DxPropertyDescriptor> columns = settings.Properties
                .Select(p => DiscoveredTypesAndProperties.Where(t => settings.Types.Contains(t.GlobalName) && t.PropertyMap.ContainsKey(p))
                    .Select(t => (DxPropertyDescriptor)t.PropertyMap[p]).FirstOrDefault())
                .Where(p => p != null).ToList();
            List<object[]> rows = new List<object[]>();
            bool done = ForEachEntity(rootDir, (entity, type) =>
            {
                if (settings.Types.Contains(type.GlobalName))
                    rows.Add(columns.Select(c => type.PropertyMap.ContainsKey(c.GlobalName) ? c.GetValue(entity, type.GlobalName) : null).ToArray());
            });
            DataTable table = new DataTable("Extraction");
            for (int i = 0; i < columns.Count; i++)
            {
                Type type = columns[i].PropertyType;
                // An attribute holds text; a column of attribute values that are all numbers is numeric.
                if (columns[i].PropertyDescriptor is BlockAttributePropertyDescriptor && rows.Any(r => r[i] != null)
                    && rows.All(r => r[i] == null || double.TryParse((string)r[i], NumberStyles.Float, CultureInfo.InvariantCulture, out _)))
                {
                    type = typeof(double);
                    foreach (object[] row in rows) if (row[i] != null) row[i] = double.Parse((string)row[i], CultureInfo.InvariantCulture);
                }
                // Tables and grids take names that differ only by case (a property Name, an attribute NAME) for one column: a
                // later one is numbered.
                string name = columns[i].GlobalName;
                for (int n = 1; table.Columns.Contains(name); n++) name = columns[i].GlobalName + n;
                table.Columns.Add(new DataColumn(name, type) { Caption = columns[i].DisplayName });
            }
            foreach (object[] row in rows) table.Rows.Add(row.Select(v => v ?? DBNull.Value).ToArray());
            ExtractedData = table;
            return done;
        }

        /// <summary>Visits every entity of the drawings' layouts (or the selected objects of the current drawing), discovering its type.</summary>
        private bool ForEachEntity(string rootDir, Action<Entity, DxTypeDescriptor> visit)
        {
            Database current = HostApplicationServices.WorkingDatabase;
            bool selected = settings.SelectedObjects.Count > 0;
            List<string> files = selected ? new List<string> { current.Filename } : ((DxFileList)settings.DrawingList).Resolve(rootDir);
            OnProgress?.Invoke(this, null);
            for (int i = 0; i < files.Count; i++)
            {
                DxProgressEventArgs progress = new DxProgressEventArgs { FileName = files[i], CurFileNum = i + 1, TotalFileNum = files.Count };
                OnProgress?.Invoke(this, progress);
                if (progress.CancelExport) return false;
                Database db;
                try { db = Open(files[i]); }
                catch (System.Exception e) when (!(e is Runtime.Exception))
                {
                    OnError?.Invoke(this, new DxErrorEventArgs(files[i], e.Message));
                    continue;
                }
                IEnumerable<Entity> entities = selected
                    ? settings.SelectedObjects.Select(h => db.Objects.TryGetValue(h.Value, out DBObject o) ? o as Entity : null).Where(e => e != null && !e.IsErased)
                    : db.Objects.Values.OfType<Entity>().Where(e => !e.IsErased && e.OwnerId.IsValid && e.OwnerId.Target is BlockTableRecord block && block.IsLayout)
                        .OrderBy(e => e.handle);
                foreach (Entity entity in entities.ToList()) visit(entity, Discover(entity));
            }
            return true;
        }

        private static Database Open(string file)
        {
            foreach (Document doc in Application.DocumentManager)
                if (doc.Database.Filename.Length > 0 && string.Equals(Path.GetFullPath(doc.Database.Filename), file, StringComparison.OrdinalIgnoreCase)) return doc.Database;
            return DrawingFile.Read(file);
        }

        /// <summary>The entity's type (a block reference's type is its block), with the properties seen so far.</summary>
        private DxTypeDescriptor Discover(Entity entity)
        {
            string name = entity is BlockReference reference ? reference.Name : entity.GetType().Name;
            DxTypeDescriptor type = (DxTypeDescriptor)DiscoveredTypesAndProperties.FirstOrDefault(t => t.GlobalName == name);
            if (type == null)
            {
                type = new DxTypeDescriptor { Type = entity.GetType(), GlobalName = name, DisplayName = name };
                DiscoveredTypesAndProperties.Add(type);
                Add(type, DxReport.NameColumn, "Name", "General", typeof(string), null);
                Add(type, DxReport.TypeColumn, "Type name", "General", typeof(string), null);
                foreach (string general in new[] { "Layer", "Color" })
                    Add(type, general, general, "General", typeof(string), typeof(Entity).GetProperty(general));
                foreach (PropertyInfo property in entity.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
                    if (Simple.Contains(property.PropertyType) && property.GetIndexParameters().Length == 0)
                        Add(type, property.Name, property.Name, "Geometry", property.PropertyType, property);
            }
            foreach (AttributeReference attribute in entity.Database.Owned(entity.handle).OfType<AttributeReference>())
                Add(type, attribute.Tag, attribute.Tag, "Attribute", typeof(string), new BlockAttributePropertyDescriptor(attribute.Tag));
            return type;
        }

        private static void Add(DxTypeDescriptor type, string globalName, string displayName, string category, Type valueType, object descriptor)
        {
            if (!type.PropertyMap.ContainsKey(globalName))
                type.PropertyMap.Add(globalName, new DxPropertyDescriptor { GlobalName = globalName, DisplayName = displayName, Category = category, PropertyType = valueType, PropertyDescriptor = descriptor });
        }
    }
}
