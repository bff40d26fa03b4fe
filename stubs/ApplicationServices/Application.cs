// Stand-in for the host CAD program's application services (Autodesk.AutoCAD.ApplicationServices): only the members the parts call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using HostStandIn;

namespace Autodesk.AutoCAD.ApplicationServices
{
    public static partial class Application
    {
        public static DocumentCollection DocumentManager { get; } = new DocumentCollection();

        /// <summary>The host's main window, the owner of every dialog.</summary>
        public static IWin32Window MainWindow => Host.MainWindow;

        public static object GetSystemVariable(string name) => SystemVariables.Get(DocumentManager.MdiActiveDocument.Database, name);
        public static void SetSystemVariable(string name, object value) => SystemVariables.Set(DocumentManager.MdiActiveDocument.Database, name, value);

        public static DialogResult ShowModalDialog(Form formToShow) => ShowModalDialog(MainWindow, formToShow, true);
        public static DialogResult ShowModalDialog(IWin32Window owner, Form formToShow) => ShowModalDialog(owner, formToShow, true);
        /// <summary>
        /// In this stub persistSizeAndPosition is ignored and the dialog opens at its own size and
        /// place, while AutoCAD keeps them in the user profile when the flag is true.
        /// </summary>
        public static DialogResult ShowModalDialog(IWin32Window owner, Form formToShow, bool persistSizeAndPosition) => Host.ShowDialog(owner, formToShow);

        /// <summary>Help is not rebuilt: the topic is printed.</summary>
        public static void InvokeHelp(string helpFile, string helpTopic) => Host.WriteLine("Help: " + helpFile + " " + helpTopic);
    }

    public sealed partial class Document
    {
        internal Document(Database database)
        {
            Database = database;
            Editor = new Editor(this);
        }

        public Database Database { get; }
        public Editor Editor { get; }
        public string Name => Database.Filename;
    }

    public sealed partial class DocumentCollection : IEnumerable
    {
        private readonly List<Document> documents = new List<Document>();

        public Document MdiActiveDocument { get; internal set; }
        public int Count => documents.Count;

        /// <summary>Opens the drawing file, or a new drawing when no file is named, and makes it the active document.</summary>
        internal Document Open(string fileName)
        {
            Document doc = new Document(string.IsNullOrEmpty(fileName) ? new Database(true, false) : DrawingFile.Read(fileName));
            doc.Database.AddStandardTableStyle();
            documents.Add(doc);
            MdiActiveDocument = doc;
            return doc;
        }

        public IEnumerator GetEnumerator() => documents.GetEnumerator();
    }
}

namespace Autodesk.AutoCAD.DatabaseServices
{
    public sealed partial class HostApplicationServices
    {
        public static HostApplicationServices Current { get; } = new HostApplicationServices();
        public static Database WorkingDatabase => ApplicationServices.Application.DocumentManager.MdiActiveDocument?.Database;
        /// <summary>
        /// A fixed text in this stub; in AutoCAD it names the running product.
        /// </summary>
        public string Product => "Host stand-in";
    }
}
