// Stand-in for the host CAD program's data links (Autodesk.AutoCAD.DatabaseServices): only the members the parts call.
// A link names a data adapter by id and a connection string; the data extraction's adapter gives the link's data.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.AutoCAD.DatabaseServices
{
    [Flags]
    public enum DataLinkOption { Anonymous = 1, DisableInLongTransaction = 4 }

    [Flags]
    public enum UpdateOption { SkipFormat = 0x20000 }

    public sealed partial class DataLink : DBObject
    {
        public string DataAdapterId { get; set; } = "";
        public DataLinkOption DataLinkOption { get; set; }
        public string ConnectionString { get; set; } = "";
        public string Name { get; set; } = "";
        public string ToolTip { get; set; } = "";
        public int UpdateOption { get; set; }

        /// <summary>The rows of cell texts its data adapter gives; the stand-in knows the extraction's adapter only.</summary>
        internal string[][] Fetch() => DataAdapterId == DataExtraction.DxDataLinkAdapter.Id ? DataExtraction.DxDataLinkAdapter.Fetch(ConnectionString) : new string[0][];
    }

    /// <summary>The drawing's data links, kept in a dictionary of their own.</summary>
    public sealed partial class DataLinkManager
    {
        private readonly Database db;
        internal DataLinkManager(Database db) { this.db = db; }

        private IEnumerable<DataLink> Links => db.Objects.Values.OfType<DataLink>().Where(l => !l.IsErased);

        public int DataLinkCount => Links.Count();
        public ObjectId[] GetDataLink() => Links.Select(l => l.ObjectId).ToArray();
        public ObjectId GetDataLink(string name) => Links.FirstOrDefault(l => string.Equals(l.Name, name, StringComparison.OrdinalIgnoreCase))?.ObjectId ?? ObjectId.Null;
        public ObjectId AddDataLink(DataLink link) => db.Add(link, 0);
    }
}
