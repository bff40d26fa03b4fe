/*
 * Attaches a context menu to Table objects when the module loads and detaches it when the module
 * unloads, and defines two commands. DATAEXTRACTION builds the wizard pages in order, runs the
 * dialog, and writes the outputs only after a completed run. -DATAEXTRACTION loads a file named at
 * the prompt into the wizard data and runs the type, property and report steps and Finish without
 * any dialog. It echoes progress on the command line.
 */
using System;
using System.IO;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.DataExtraction;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Runtime;

namespace Autodesk.AutoCAD.DataExtractionWizard
{
    /// <summary>
    /// Loading the part registers the context menu that upgrades old extraction tables.
    /// </summary>
    public class DataExtractionApplication : IExtensionApplication
    {
        /// <summary>
        /// The same instance is given to Add and Remove, so Terminate detaches exactly the menu
        /// that Initialize attached.
        /// </summary>
        private AcDxTableMenu m_tableMenu;

        public void Initialize()
        {
            m_tableMenu = new AcDxTableMenu();
            Application.AddObjectContextMenuExtension(RXObject.GetClass(typeof(Table)), m_tableMenu);
        }

        public void Terminate()
        {
            Application.RemoveObjectContextMenuExtension(RXObject.GetClass(typeof(Table)), m_tableMenu);
        }
    }

    /// <summary>
    /// The data extraction commands: DATAEXTRACTION runs the wizard; -DATAEXTRACTION runs a saved
    /// data extraction (.dxe) on the command line.
    /// </summary>
    public class DataExtractionCommands
    {
        [CommandMethod("DATAEXTRACTION")]
        public void DataExtraction()
        {
            using (WizardManager wm = new WizardManager())
            {
                // On false the command ends without showing the wizard, and the using block
                // disposes the manager.
                if (!wm.SaveCurrentDwgBeforeExtract())
                {
                    return;
                }
                // Pages are added in wizard order. RefineDataPanel gets its neighbours explicitly,
                // with Properties before it and Output after it.
                wm.SetDialog(new WizardBase());
                wm.AddPanel(new BeginPanel(wm));
                wm.AddPanel(new SourcePanel(wm));
                wm.AddPanel(new ObjectPanel(wm));
                wm.AddPanel(new PropertyPanel(wm));
                wm.AddPanel(new RefineDataPanel(wm, PageNames.Refine, PageNames.Properties, PageNames.Output, false));
                wm.AddPanel(new OutputPanel(wm));
                wm.AddPanel(new TStylePanel(wm));
                wm.AddPanel(new FinishPanel(wm));
                wm.RunWizard();
                // The outputs are written once the dialog has closed, so the table can be placed
                // in the drawing.
                if (wm.Complete)
                {
                    wm.DataExtractionManager.Finish(false);
                }
            }
        }

        [CommandMethod("-DATAEXTRACTION")]
        public void DataExtractionCommandLine()
        {
            Editor ed = Application.DocumentManager.MdiActiveDocument.Editor;
            PromptStringOptions options = new PromptStringOptions("Enter data extraction file name");
            options.AllowSpaces = true;
            PromptResult pr = ed.GetString(options);
            if (pr.Status != PromptStatus.OK)
            {
                return;
            }
            // Surrounding quotes are removed so a quoted path is found. AllowSpaces lets the
            // answer contain spaces instead of ending at the first one.
            string fileName = pr.StringResult.Trim().Trim('"');
            if (fileName.Length == 0 || !File.Exists(fileName))
            {
                ed.WriteMessage(string.Format(LocalResources.GetString("FileNotFound"), fileName) + "\n");
                return;
            }
            using (WizardManager wm = new WizardManager())
            {
                ExtractionManager em = wm.DataExtractionManager;
                DxExtractionSettings settings = em.LoadDxFile(fileName);
                if (settings == null)
                {
                    ed.WriteMessage(string.Format(LocalResources.GetString("FileNotFound"), fileName) + "\n");
                    return;
                }
                em.ExtractionSettings = settings;
                // This mirrors BeginPanel's template case by marking the data as coming from a
                // file before Load copies the settings in.
                em.WizardData.IsUsingTemplate = true;
                em.WizardData.Load(settings);
                em.WizardData.BeginPanelData.DxFileName = Path.GetFullPath(fileName);
                // Each progress event prints the current and total file numbers and the drawing's
                // file name. A null argument prints nothing.
                settings.DrawingDataExtractor.OnProgress += delegate(object sender, DxProgressEventArgs e)
                {
                    if (e != null)
                    {
                        ed.WriteMessage("\n" + string.Format(LocalResources.GetString("ExtractionProgressText"), e.CurFileNum, e.TotalFileNum) + ": " + Path.GetFileName(e.FileName));
                    }
                };
                // The report step runs only if type population succeeded, and Finish runs only if
                // the report step succeeded. The property step's return value is not consulted.
                if (em.PopulateTypeTable(true))
                {
                    em.PopulatePropertyTable(true);
                    if (em.PopulateReportTable(true))
                    {
                        em.Finish(true);
                    }
                }
            }
        }
    }
}
