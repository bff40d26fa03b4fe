/*
 * Drives a multi-page wizard dialog inside AutoCAD. Pages are registered with AddPanel and the
 * dialog with SetDialog; RunWizard then shows the first page and opens the dialog modally. The
 * button handlers move a shared index through the panel list, either one step at a time or by
 * jumping to a named target through the name map. Each move goes through InitPanel, which swaps
 * the page into the dialog root, sets button states and rewrites the title. On close, the complete
 * flag decides whether to ask before quitting and whether to close and tidy a partly written
 * output file.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.ComponentModel;
using Autodesk.AutoCAD.Internal;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.Runtime;
using System.Collections;
using System.Runtime.InteropServices;
using System.IO;
using System.Data;
using Application = Autodesk.AutoCAD.ApplicationServices.Application;
 


namespace Autodesk.AutoCAD.DataExtractionWizard
{ 
    /// <summary>
    /// Lets a page name itself and pick its neighbours by name instead of by list position.
    /// </summary>
    public interface IWizardNavigation
    {
        bool SupportNamedNavigation { get; }
        string NavigateName { get; }
        string NavigatePreviousTarget { get; }
        string NavigateNextTarget { get; }
    }

    /// <summary>
    /// What a page reports so the manager can set the buttons, plus the calls made when the page is
    /// entered going forward or back.
    /// </summary>
    public interface IWizardPanel
    {
        bool ShowNavigatePrevious { get; }
        bool ShowNavigateNext { get; }
        bool EnableNavigateNext { get; }
        bool ShowNavigateFinish { get; }
        bool ShowNavigateCancel { get; }
        void InitPanel();
        void BackPanel();
    }
    public interface IWizardDialog
    {
        Button NavigatePrevious { get; }
        Button NavigateNext { get; }
        Button NavigateFinish { get; }
        Button NavigateCancel { get; }
        System.Windows.Forms.Panel UIRoot { get; }
    }

    public class WizardManager : IDisposable
    {
        #region WizardManager dll
        /// <summary>
        /// Win32 call; passing true lets the given window take input again.
        /// </summary>
        [DllImport("User32.dll")]
        private static extern bool EnableWindow(
            IntPtr hWnd, // handle to window
            bool bEnable // flag
            );
        #endregion

        #region members
        /// <summary>
        /// Position of the current page in wizardPanels. It is -1 before the first run and reaches
        /// Count on the way to finishing.
        /// </summary>
        int                     wizardIndex = -1;
        /// <summary>
        /// Pages in the order used for step-by-step navigation.
        /// </summary>
        ArrayList               wizardPanels = new ArrayList();
        /// <summary>
        /// Maps a page name to the page object itself, so IndexOf on wizardPanels finds that page's
        /// position.
        /// </summary>
        Hashtable               wizardPanelNameMap = new Hashtable();
        /// <summary>
        /// Set only by Wizard_NavigateFinish; when it is true, Wizard_Closing skips the quit prompt
        /// and file cleanup.
        /// </summary>
        bool                    complete;
        IWizardDialog           wizardDialog;
        ExtractionManager       dataExtractionManager = new ExtractionManager();

        /// <summary>
        /// mark if wizard is dirty, i.e. user has entered any control
        /// warn if quit
        /// </summary>
        private bool            m_dirty = false;
        #endregion
        #region Singleton related
        // singleton
        private static WizardManager m_me; 
        /// <summary>
        /// Each new instance becomes the one returned by Instance, replacing any earlier one.
        /// </summary>
        public WizardManager()
        {
            m_me = this;
            dataExtractionManager.ParentWizard = this;        
        }

        /// <summary>
        /// Disposes the pages and the extraction manager, then clears Instance. The foreach casts
        /// each stored page to WizardPanelWithNavigation, so every page must be of that type.
        /// </summary>
        public void Dispose()
        {
            // docking control don't require packing
            foreach (WizardPanelWithNavigation wpwn in wizardPanels)
            {
                if (wpwn != null)
                {
                    wpwn.Dispose();
                }
            }
            wizardPanels.Clear();
            dataExtractionManager.Dispose();
            m_me = null;
        }

        public static WizardManager Instance
        {
            get
            {
                return m_me;
            }
        }
        #endregion

        /// <summary>
        /// Returns empty when no drawing is open. Otherwise it joins the DWGPREFIX folder and
        /// DWGNAME file system variables, so folder "proj\" and name "a.dwg" give "proj\a.dwg".
        /// </summary>
        public static string CurrentDwgFileName
        {
            get
            {
                if (Application.DocumentManager.Count == 0)
                {
                    return "";
                }
                String strDwgName = Application.GetSystemVariable("DWGNAME") as String;
                String strFolder = Application.GetSystemVariable("DWGPREFIX") as String;
                return Path.Combine(strFolder, strDwgName);
            }
        }

        #region properties
        public bool Dirty
        {
            get { return m_dirty; }
            set { m_dirty = value; }
        }

        /// <summary>
        /// Checks that the dialog exposes Previous, Next and Finish buttons and a UI root, then
        /// wires all four buttons and the Closing event to this manager. Each call adds the
        /// handlers again, so call it once per dialog.
        /// </summary>
        public void SetDialog(WizardBase dialog)
        {
 
            IWizardDialog wizardBase = dialog as IWizardDialog;
            if(wizardBase != null)
            {
                if(wizardBase.NavigatePrevious == null)
                {
                    throw new System.Exception("Wizard dialogs must have a Previous Button");
                }
                if(wizardBase.NavigateNext == null)
                {
                    throw new System.Exception("Wizard dialogs must have a Next Button");
                }
                if(wizardBase.NavigateFinish == null)
                {
                    throw new System.Exception("Wizard dialogs must have a Finish Button");
                }
                if(wizardBase.UIRoot == null)
                {
                    throw new System.Exception("Wizard dialogs must have a non null UI Root");
                }
            }
            else
            {
                throw new System.Exception("Wizard dialogs must support IWizardDialog");
            }
 
            wizardDialog = wizardBase;
            wizardDialog.NavigatePrevious.Click += new EventHandler(this.Wizard_NavigatePrevious);
            wizardDialog.NavigateNext.Click     += new EventHandler(this.Wizard_NavigateNext);
            wizardDialog.NavigateCancel.Click   += new EventHandler(this.Wizard_NavigateCancel);
            wizardDialog.NavigateFinish.Click   += new EventHandler(this.Wizard_NavigateFinish);
            dialog.Closing                      += this.Wizard_Closing;
        }

        /// <summary>
        /// The order of AddPanel calls sets step-by-step order and the page numbers in the title. A
        /// page that also implements IWizardNavigation goes into the name map, and a second page
        /// with the same name is rejected.
        /// </summary>
        public void AddPanel(Control pnl)
        {
            IWizardPanel wizardPanel = pnl as IWizardPanel;
            IWizardNavigation                   wizardPanelWithName = pnl as IWizardNavigation;
            if (wizardPanel == null)
            {
                throw new System.Exception("Wizard panels must support IWizardPanel");
            }
            if (wizardPanelWithName != null)
            {
                if (wizardPanelNameMap.ContainsKey(wizardPanelWithName.NavigateName))
                {
                    throw new System.Exception("Wizard Navigation Panels can't share names");
                }
                wizardPanelNameMap[wizardPanelWithName.NavigateName] = wizardPanelWithName;
            }
            wizardPanels.Add(wizardPanel);
        }

        /// <summary>
        /// Runs on every close. A finished wizard closes without a prompt. Otherwise the user is
        /// asked only when Dirty is set, and a wizard that is not dirty closes at once.
        /// </summary>
        public void Wizard_Closing(object sender, CancelEventArgs e)
        {
            if (!complete)
            {
                DialogResult confirmResult = DialogResult.Yes;
                if (Dirty)
                {
                    confirmResult = MessageBox.Show(
                      LocalResources.GetString("QuitWizard"),
                      LocalResources.GetString("QuitWizardTitle"),
                      MessageBoxButtons.YesNo,
                      MessageBoxIcon.Question);
                }
 
                // Declining cancels the close and re-enters the current page through BackPanel,
                // which also rewrites the title.
                if (confirmResult != DialogResult.Yes)
                {
                    // Re - init the panel after changing the title.
                    // Because the user is looking at the title bar.
                    Control panelControl = wizardPanels[this.wizardIndex] as Control;
                    if(panelControl != null)
                    {
                        this.InitPanel(panelControl, NavigateType.back);
                    }
                    e.Cancel = true;
                }
                else
                {
                    // On quitting, an open DXE output stream is closed here, and its file is
                    // deleted if nothing was written to it.
                    if (DataExtractionManager.WizardData.IsCreateDxeFile &&
                        DataExtractionManager.Stream != null &&
                        DataExtractionManager.Stream is FileStream)
                    {
                        // As the write to target can be taken long time,
                        // Do not close window here, but close window only at the end.
                        // Close and check empty file
                        FileStream fs = DataExtractionManager.Stream as FileStream;
                        fs.Close();

                        // delete dxe file if it is empty
                        FileInfo fi = new FileInfo(fs.Name);
                        if (fi.Length == 0)
                        {
                            fi.Delete();
                        }
                    }
                }
            }
        }
        
        public bool Complete
        {
            get { return complete; }
        }

        public IWizardDialog WizardBase
        {
            get { return wizardDialog; }
        }

        public ArrayList Panels
        {
            get { return wizardPanels; }
        }

        public ExtractionManager DataExtractionManager
        {
            get { return dataExtractionManager; }
        }
 
        #endregion
 
        #region navigate method
        public void Wizard_NavigateFinish(object sender, System.EventArgs e)
        {

            // The bounds check covers a call from Wizard_NavigateNext after the index has moved
            // past the last page, when there is no current page to ask.
            DesignablePanelWithNavigation currentpane = wizardIndex < wizardPanels.Count ? wizardPanels[wizardIndex] as DesignablePanelWithNavigation : null;
            if(currentpane != null)
            {
                // TryFinish can refuse; the dialog then stays open on the same page.
                if (!currentpane.TryFinish())
                {
                    return;
                }
            }
      
            wizardDialog.UIRoot.Controls.Clear();
            // Must be set before Close, so Wizard_Closing skips the quit prompt and the file
            // cleanup.
            complete = true;

            (wizardDialog as Form).Close();
        }

        /// <summary>
        /// Closing from here leaves complete false, so Wizard_Closing may still ask the user and
        /// can cancel the close.
        /// </summary>
        public void Wizard_NavigateCancel(object sender, System.EventArgs e)
        {
            DesignablePanelWithNavigation currentpane = wizardPanels[wizardIndex] as DesignablePanelWithNavigation;
            if(currentpane != null)
            {
                if (!currentpane.TryCancel())
                {
                    return;
                }
            }

            (wizardDialog as Form).Close();
        }

        public void Wizard_NavigateNext(object sender, System.EventArgs e)
        {
             // The current page can block leaving through TryNext.
             DesignablePanelWithNavigation currentpane = wizardPanels[wizardIndex] as DesignablePanelWithNavigation;
             if (currentpane!= null)
             {
                 if (!currentpane.TryNext())
                 {
                     return;
                 }
             }
                
            IWizardNavigation ipwn = wizardPanels[wizardIndex] as IWizardNavigation;
            // Named navigation jumps to the page registered under NavigateNextTarget. An unknown
            // target asserts and moves the index to Count, which finishes the wizard.
            if (ipwn != null && ipwn.SupportNamedNavigation)
            {
                if (wizardPanelNameMap.ContainsKey(ipwn.NavigateNextTarget))
                {
                    wizardIndex = wizardPanels.IndexOf(wizardPanelNameMap[ipwn.NavigateNextTarget]);
                }
                else
                {
                    DebugUtil.Assert(false, "Unable to find next target: " + ipwn.NavigateNextTarget);
                    wizardIndex = wizardPanels.Count;
                }
            }
            else
            {
                // With three pages, Next on index 2 moves to 3, which equals Count, so the wizard
                // finishes instead of showing a page.
                ++wizardIndex;
            }
            if (wizardIndex == wizardPanels.Count)
            {
                Wizard_NavigateFinish(sender, e);
                return;
            }

            Control currentPanel = wizardPanels[wizardIndex] as Control;
            if (currentPanel != null)
            {
                this.InitPanel(currentPanel, NavigateType.next);
                if(wizardDialog != null)
                {
                    wizardDialog.NavigateNext.Focus();
                }
            }
        }

        /// <summary>
        /// next enters a page through its InitPanel; back re-enters it through BackPanel.
        /// </summary>
        enum NavigateType
        {
            back,
            next
        }

        public void Wizard_NavigatePrevious(object sender, System.EventArgs e)
        {
            DesignablePanelWithNavigation currentpane = wizardPanels[wizardIndex] as DesignablePanelWithNavigation;
            if(currentpane != null)
            {
                if (!currentpane.TryPrevious())
                {
                    return;
                }
            }
            IWizardNavigation wizardPanelWithName = wizardPanels[wizardIndex] as IWizardNavigation;
            // An unknown named target leaves the current page as it is. So does index 0 with
            // step-by-step navigation.
            if (wizardPanelWithName != null && wizardPanelWithName.SupportNamedNavigation)
            {
                if (wizardPanelNameMap.ContainsKey(wizardPanelWithName.NavigatePreviousTarget))
                {
                    wizardIndex = wizardPanels.IndexOf(wizardPanelNameMap[wizardPanelWithName.NavigatePreviousTarget]);
                }
                else
                {
                    return;
                }
            }
            else if (wizardIndex > 0)
            {
                --wizardIndex;
            }
            else
            {
                return;
            }
            Control currentPanel = wizardPanels[wizardIndex] as Control;
            if (currentPanel != null)
            {
                this.InitPanel(currentPanel, NavigateType.back);
  
                if (wizardDialog != null)
                {
                    wizardDialog.NavigatePrevious.Focus();
                }
            }
        }
 
        #endregion

        #region major functions
        // call back from elt page, to run the wizard
        public void RunWizard()
        {
            // Needs at least one page and a fresh or completed run. After a cancelled run the
            // index is not -1 and complete is false, so calling this again throws.
            if (wizardPanels.Count == 0)
            {
                throw new System.Exception("Must add panels to the wizard");
            }
            if ((-1 != wizardIndex) && ! complete)
            {
                throw new System.Exception("Wizard has already been started");
            }
            complete = false;
            wizardIndex = 0;
            // The first page is set up before the dialog is shown.
            Control wizardPanel = wizardPanels[wizardIndex] as Control;
            if (wizardPanel != null)
            {
                this.InitPanel(wizardPanel, NavigateType.next);
            }

            // The using disposes the dialog when ShowModalDialog returns after the dialog closes,
            // so this dialog object serves one run only.
            using (WizardBase wb = wizardDialog as WizardBase)
            {
                // Ownership by the host main window keeps the dialog tied to the application
                // window.
                wb.Owner = Control.FromHandle(Autodesk.AutoCAD.ApplicationServices.Application.MainWindow.Handle) as Form;

                // Show wizard
                Autodesk.AutoCAD.ApplicationServices.Application.ShowModalDialog(Autodesk.AutoCAD.ApplicationServices.Application.MainWindow,
                    wb, false);
            }
        }

        /// <summary>
        /// Returns true only when the drawing has been saved under a name, which a non-zero
        /// DWGTITLED shows. For an untitled drawing it offers to save: it creates a
        /// FileSaveEventListener for the document and queues the save-as command through
        /// SendStringToExecute. It returns false whether or not the user accepts, so the caller
        /// does not go on this time.
        /// </summary>
        public bool SaveCurrentDwgBeforeExtract()
        {
            // Do nothing if curent Dwg is saved. 
            try
            {
                short ret = (short)Application.GetSystemVariable("DWGTITLED");
                if (ret == 0)
                {
                    DialogResult result = MessageBox.Show(LocalResources.GetString("SaveDrawing"), LocalResources.GetString("AutoCAD"),
MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk);
                    if (result == DialogResult.Yes)
                    {
                        Document doc = Application.DocumentManager.MdiActiveDocument;
                        FileSaveEventListener fsel = new FileSaveEventListener(doc);

                        doc.SendStringToExecute("_saveas\n", true, false, false);
                    }
                    return false;
                }
                else
                    return true;
            }
            catch(Autodesk.AutoCAD.Runtime.Exception ex)
            {
                // Check if key down Escape
                if (ErrorStatus.UserBreak == ex.ErrorStatus)
                {
                    return false;
                }
                throw ex; // rethrow;
            }
            
        }

        #endregion
        #region InitPanel
        /// <summary>
        /// Every page move goes through here. Previous is shown and enabled together, Next can be
        /// visible but disabled, Finish follows one flag, and Cancel is left as it is. The page
        /// must implement IWizardNavigation, since its NavigateName is read without a null check.
        /// </summary>
        private void InitPanel(Control wizardPanel, NavigateType navType)
        {
            wizardPanel.Dock = DockStyle.Fill;
            IWizardPanel iwp = wizardPanel as IWizardPanel;
            // Removes the previous page before adding this one, so the root holds one page at a
            // time.
            wizardDialog.UIRoot.Controls.Clear();

            wizardDialog.NavigatePrevious.Enabled   = iwp.ShowNavigatePrevious;
            wizardDialog.NavigatePrevious.Visible   = iwp.ShowNavigatePrevious;

            wizardDialog.NavigateNext.Enabled       = iwp.EnableNavigateNext;
            wizardDialog.NavigateNext.Visible       = iwp.ShowNavigateNext;

            wizardDialog.NavigateFinish.Enabled     = iwp.ShowNavigateFinish;
            wizardDialog.NavigateFinish.Visible     = iwp.ShowNavigateFinish;

            wizardDialog.UIRoot.Controls.Add(wizardPanel);
            if (navType == NavigateType.next)
            {
                iwp.InitPanel();

            }
            else if (navType == NavigateType.back)
            {
                iwp.BackPanel();
            }
            IWizardNavigation wn = wizardPanel as IWizardNavigation;
            // The page number is 1-based: the second of four pages passes 2 and 4 to the title
            // format.
            int currentPage = Panels.IndexOf(iwp);
            wizardDialog.UIRoot.Parent.Text =
                string.Format(LocalResources.GetString("WizardTitle.FormatString"), wn.NavigateName, currentPage + 1, Panels.Count);
        }
        #endregion

        public void EndWizard()
        {
            // Lets the AutoCAD main window take input again.
            EnableWindow(Autodesk.AutoCAD.ApplicationServices.Application.MainWindow.Handle, true);
        }
    }
}
