// Stand-in for the host CAD program's data extraction engine (Autodesk.AutoCAD.DataExtraction): the extraction settings, their
// file (.dxe, an XML document of the stand-in's own), the old templates they can be made from, and the export file writer.
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.AutoCAD.DataExtraction
{
    [Flags]
    public enum DisplayOptions { None = 0, ShowInMemoryDrawing = 1, BlockTypeOnly = 2, NonBlockTypeOnly = 4, ExcludeBlockWithoutAttribute = 8, DisplayUsedTypeOnly = 16 }

    [Flags]
    public enum DxOuputFlags { None = 0, InsertIntoTable = 1, ExportToFile = 2 }

    /// <summary>What the wizard pages chose: types, properties, their names and the display options.</summary>
    public class DxWizardSettings
    {
        public DisplayOptions DisplayOptions { get; set; }
        public List<string> SelectedTypeNames { get; set; } = new List<string>();
        public Dictionary<string, string> TypeNameAlias { get; set; } = new Dictionary<string, string>();
        public List<string> UnselectedCategories { get; set; } = new List<string>();
        public List<string> SelectedPropertyNames { get; set; } = new List<string>();
        public Dictionary<string, string> PropertyNameAlias { get; set; } = new Dictionary<string, string>();
    }

    public interface IDxOutputSettings
    {
        DxOuputFlags OuputFlags { get; set; }
        string FileName { get; set; }
        AdoOutput.OutputType FileOutputType { get; set; }
        ObjectId TableStyleId { get; set; }
        string TableStyleName { get; set; }
        bool ManuallySetupTable { get; set; }
        bool UsePropertyNameAsColumnHeader { get; set; }
        string HeaderCellStyle { get; set; }
        string DataCellStyle { get; set; }
        string TitleCellStyle { get; set; }
        string TableTitle { get; set; }
    }

    public class DxOutputSettings : IDxOutputSettings
    {
        private ObjectId tableStyleId;
        public DxOuputFlags OuputFlags { get; set; }
        public string FileName { get; set; } = "";
        public AdoOutput.OutputType FileOutputType { get; set; }
        public string TableStyleName { get; set; } = "";
        public bool ManuallySetupTable { get; set; }
        public bool UsePropertyNameAsColumnHeader { get; set; }
        public string HeaderCellStyle { get; set; } = "";
        public string DataCellStyle { get; set; } = "";
        public string TitleCellStyle { get; set; } = "";
        public string TableTitle { get; set; } = "";

        /// <summary>The table style of the working drawing, found by its name where none was set.</summary>
        public ObjectId TableStyleId
        {
            get
            {
                Database db = HostApplicationServices.WorkingDatabase;
                if (tableStyleId.IsValid && tableStyleId.Database == db) return tableStyleId;
                DBDictionary styles = (DBDictionary)db.TableStyleDictionaryId.GetObject(OpenMode.ForRead);
                return styles.Contains(TableStyleName) ? styles.GetAt(TableStyleName) : db.Tablestyle;
            }
            set { tableStyleId = value; }
        }
    }

    public interface IDxExtractionSettings
    {
        IDxDrawingDataExtractor DrawingDataExtractor { get; }
        DxWizardSettings WizardSettings { get; }
        IDxOutputSettings OutputSettings { get; set; }
        DxReport Report { get; set; }
        string Filename { get; }
    }

    public class DxExtractionSettings : IDxExtractionSettings
    {
        private readonly DxDrawingDataExtractor extractor = new DxDrawingDataExtractor();

        public IDxDrawingDataExtractor DrawingDataExtractor => extractor;
        public DxWizardSettings WizardSettings { get; private set; } = new DxWizardSettings();
        public IDxOutputSettings OutputSettings { get; set; } = new DxOutputSettings();
        public DxReport Report { get; set; }
        public string Filename { get; private set; } = "";

        public static string Extension() => ".dxe";

        /// <summary>Writes the settings as XML from the stream's position on, cutting off what an older, longer file had after it.</summary>
        public void Save(Stream stream)
        {
            if (stream is FileStream file) Filename = file.Name;
            DxFileList drawings = (DxFileList)extractor.Settings.DrawingList;
            DxDrawingDataExtractorSettings s = (DxDrawingDataExtractorSettings)extractor.Settings;
            DxWizardSettings w = WizardSettings;
            IDxOutputSettings o = OutputSettings;
            XElement root = new XElement("DataExtraction",
                new XElement("Drawings", new XAttribute("current", drawings.CurrentFile.ToString()),
                    drawings.Files.Select(f => new XElement("File", f.ToString())),
                    drawings.Folders.Select(f => new XElement("Folder", new XAttribute("subfolders", f.IncludeSubFolders), f.Folder.ToString()))),
                new XElement("Objects", new XAttribute("flags", s.ExtractFlags), s.SelectedObjects.Select(h => new XElement("Handle", h.ToString()))),
                new XElement("Wizard", new XAttribute("display", w.DisplayOptions),
                    List("Type", w.SelectedTypeNames), Map("TypeAlias", w.TypeNameAlias), List("UnselectedCategory", w.UnselectedCategories),
                    List("Property", w.SelectedPropertyNames), Map("PropertyAlias", w.PropertyNameAlias)),
                new XElement("Output", new XAttribute("flags", o.OuputFlags), new XAttribute("file", o.FileName ?? ""), new XAttribute("type", o.FileOutputType),
                    new XAttribute("style", o.TableStyleName ?? ""), new XAttribute("manual", o.ManuallySetupTable), new XAttribute("headers", o.UsePropertyNameAsColumnHeader),
                    new XAttribute("headerStyle", o.HeaderCellStyle ?? ""), new XAttribute("dataStyle", o.DataCellStyle ?? ""),
                    new XAttribute("titleStyle", o.TitleCellStyle ?? ""), new XAttribute("title", o.TableTitle ?? "")),
                Report?.Save());
            byte[] bytes = new UTF8Encoding(false).GetBytes(root.ToString());
            stream.Write(bytes, 0, bytes.Length);
            if (stream.CanSeek) stream.SetLength(stream.Position);
            stream.Flush();
        }

        private static IEnumerable<XElement> List(string name, IEnumerable<string> items) => items.Select(i => new XElement(name, i));
        private static IEnumerable<XElement> Map(string name, Dictionary<string, string> map) => map.Select(p => new XElement(name, new XAttribute("key", p.Key), p.Value));

        public static IDxExtractionSettings FromFile(string fileName)
        {
            XElement root = XElement.Load(fileName);
            DxExtractionSettings settings = new DxExtractionSettings { Filename = Path.GetFullPath(fileName) };
            XElement drawings = root.Element("Drawings"), objects = root.Element("Objects"), wizard = root.Element("Wizard"), output = root.Element("Output");
            string rootDir = Path.GetDirectoryName(settings.Filename);
            settings.extractor.Settings.DrawingList = new DxFileList
            {
                CurrentFile = new DxFileReference(rootDir, (string)drawings.Attribute("current")),
                Files = drawings.Elements("File").Select(f => (IDxFileReference)new DxFileReference(rootDir, f.Value)).ToArray(),
                Folders = drawings.Elements("Folder").Select(f => (IDxFolder)new DxFolder(new DxFileReference(rootDir, f.Value), (bool)f.Attribute("subfolders"))).ToArray(),
            };
            settings.extractor.Settings.ExtractFlags = Enum<ExtractFlags>(objects.Attribute("flags"));
            settings.extractor.Settings.SelectedObjects = objects.Elements("Handle").Select(h => new Handle(long.Parse(h.Value, NumberStyles.HexNumber))).ToList();
            DxWizardSettings w = settings.WizardSettings;
            w.DisplayOptions = Enum<DisplayOptions>(wizard.Attribute("display"));
            w.SelectedTypeNames = wizard.Elements("Type").Select(e => e.Value).ToList();
            w.TypeNameAlias = wizard.Elements("TypeAlias").ToDictionary(e => (string)e.Attribute("key"), e => e.Value);
            w.UnselectedCategories = wizard.Elements("UnselectedCategory").Select(e => e.Value).ToList();
            w.SelectedPropertyNames = wizard.Elements("Property").Select(e => e.Value).ToList();
            w.PropertyNameAlias = wizard.Elements("PropertyAlias").ToDictionary(e => (string)e.Attribute("key"), e => e.Value);
            settings.OutputSettings = new DxOutputSettings
            {
                OuputFlags = Enum<DxOuputFlags>(output.Attribute("flags")), FileName = (string)output.Attribute("file"),
                FileOutputType = Enum<AdoOutput.OutputType>(output.Attribute("type")), TableStyleName = (string)output.Attribute("style"),
                ManuallySetupTable = (bool)output.Attribute("manual"), UsePropertyNameAsColumnHeader = (bool)output.Attribute("headers"),
                HeaderCellStyle = (string)output.Attribute("headerStyle"), DataCellStyle = (string)output.Attribute("dataStyle"),
                TitleCellStyle = (string)output.Attribute("titleStyle"), TableTitle = (string)output.Attribute("title"),
            };
            if (root.Element("Report") != null) settings.Report = DxReport.Load(root.Element("Report"));
            return settings;
        }

        internal static T Enum<T>(XAttribute value) => (T)System.Enum.Parse(typeof(T), value.Value);

        /// <summary>Settings from an old extraction template: its block names and attributes, from the current drawing.</summary>
        public static IDxExtractionSettings FromTemplate(Template template) => FromTemplate(template, false);

        public static IDxExtractionSettings FromTemplate(Template template, bool currentDrawingOnly)
        {
            DxExtractionSettings settings = new DxExtractionSettings();
            Database db = HostApplicationServices.WorkingDatabase;
            settings.extractor.Settings.DrawingList.Files = new IDxFileReference[] { new DxFileReference("", db.Filename) };
            settings.WizardSettings.DisplayOptions = DisplayOptions.BlockTypeOnly | DisplayOptions.ShowInMemoryDrawing;
            settings.WizardSettings.SelectedTypeNames = new List<string>(template.Blocks);
            settings.WizardSettings.SelectedPropertyNames = new List<string>(template.Fields);
            settings.OutputSettings.OuputFlags = DxOuputFlags.InsertIntoTable;
            settings.OutputSettings.UsePropertyNameAsColumnHeader = true;
            settings.Report = new DxReport();
            return settings;
        }
    }

    /// <summary>An old extraction template: lines "BLOCK name" and "FIELD tag" (the stand-in's own plain form).</summary>
    public class Template
    {
        public List<string> Blocks { get; } = new List<string>();
        public List<string> Fields { get; } = new List<string>();

        public static string Extension() => ".blk";

        public static Template FromFile(string fileName) => Parse(File.ReadAllLines(fileName));

        internal static Template Parse(IEnumerable<string> lines)
        {
            Template template = new Template();
            foreach (string line in lines.Select(l => l.Trim()).Where(l => l.Contains(' ')))
            {
                string value = line.Substring(line.IndexOf(' ') + 1).Trim();
                if (line.StartsWith("BLOCK ", StringComparison.OrdinalIgnoreCase)) template.Blocks.Add(value);
                else if (line.StartsWith("FIELD ", StringComparison.OrdinalIgnoreCase)) template.Fields.Add(value);
            }
            return template;
        }
    }

    /// <summary>Writes the first table of a data set to an export file: comma or tab separated text with a header line.</summary>
    public static class AdoOutput
    {
        /// <summary>
        /// This stub writes only comma-separated or tab-separated text, while the host program's
        /// data extraction can also export to spreadsheet and database files.
        /// </summary>
        public enum OutputType { Csv = 0, Txt = 1 }

        public static void SaveDataSetToFile(string fileName, DataSet dataSet, OutputType type)
        {
            DataTable table = dataSet.Tables[0];
            string separator = type == OutputType.Txt ? "\t" : ",";
            Func<object, string> field = v =>
            {
                string text = Convert.ToString(v, CultureInfo.InvariantCulture);
                return type == OutputType.Csv && text.IndexOfAny(new[] { ',', '"', '\n' }) >= 0 ? "\"" + text.Replace("\"", "\"\"") + "\"" : text;
            };
            StringBuilder text = new StringBuilder();
            text.AppendLine(string.Join(separator, table.Columns.Cast<DataColumn>().Select(c => field(c.Caption))));
            foreach (DataRow row in table.Rows) text.AppendLine(string.Join(separator, row.ItemArray.Select(field)));
            File.WriteAllText(fileName, text.ToString());
        }
    }
}
