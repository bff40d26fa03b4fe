using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.AutoCAD.DataExtractionWizard
{
    /// <summary>
    /// Waits for the save that SaveCurrentDwgBeforeExtract started, then starts the wizard again on
    /// the saved drawing. It listens once.
    /// </summary>
    public class FileSaveEventListener
    {
        private readonly Document m_doc;

        public FileSaveEventListener(Document doc)
        {
            m_doc = doc;
            m_doc.Database.SaveComplete += new DatabaseIOEventHandler(this.OnSaveComplete);
        }

        private void OnSaveComplete(object sender, DatabaseIOEventArgs e)
        {
            m_doc.Database.SaveComplete -= new DatabaseIOEventHandler(this.OnSaveComplete);
            m_doc.SendStringToExecute("_DATAEXTRACTION\n", true, false, false);
        }
    }
}
