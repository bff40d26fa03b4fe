// Stand-in for the host CAD program's drawing database (Autodesk.AutoCAD.DatabaseServices): the members the data extraction calls.
using System;
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public partial class DatabaseIOEventArgs : EventArgs { }

    public delegate void DatabaseIOEventHandler(object sender, DatabaseIOEventArgs e);

    public partial class Database
    {
        internal ObjectId tableStyleDictionary;

        public Vector3d Ucsxdir => new Vector3d(1, 0, 0);
        public Vector3d Ucsydir => new Vector3d(0, 1, 0);
        public Vector3d Pucsxdir => new Vector3d(1, 0, 0);
        public Vector3d Pucsydir => new Vector3d(0, 1, 0);
        public DataLinkManager DataLinkManager => new DataLinkManager(this);

        /// <summary>Raised after the drawing has been saved to a file.</summary>
        [field: NonSerialized] public event DatabaseIOEventHandler SaveComplete;
        internal void OnSaveComplete() => SaveComplete?.Invoke(this, new DatabaseIOEventArgs());

        /// <summary>The table styles by name; a drawing always has the Standard style.</summary>
        public ObjectId TableStyleDictionaryId => tableStyleDictionary;

        /// <summary>Gives an open drawing that has none the table style dictionary with the Standard style.</summary>
        internal void AddStandardTableStyle()
        {
            if (tableStyleDictionary.IsValid) return;
            DBDictionary styles = new DBDictionary();
            tableStyleDictionary = Add(styles, 0);
            styles.Entries.Add("Standard", Add(new TableStyle { Name = "Standard" }, tableStyleDictionary.HandleValue));
        }

        /// <summary>The current table style: Standard.</summary>
        public ObjectId Tablestyle => ((DBDictionary)TableStyleDictionaryId.Target).GetAt("Standard");
    }
}
