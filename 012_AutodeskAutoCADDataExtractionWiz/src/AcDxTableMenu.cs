/*
 * Adds a context-menu entry that converts a selected data-extraction table into an ordinary table
 * fed by a data link. Each time the menu pops up, OnUpdateMenu checks the pick-first selection and
 * shows the submenu only when exactly one data-extraction table is selected, greying the item
 * inside the block editor. Clicking the item reads the selection again, asks for confirmation, and
 * passes each wrapped table to UpgradeDxTable. That method first saves the table's extraction
 * settings to a file the user picks. Then, inside one undo group and a document lock, it cuts the
 * table down to one cell, links that cell to a new data link, and restores the styles, the title
 * and the column widths.
 */
using System;
using System.Data;
using System.Collections;
using System.IO;
using Autodesk.AutoCAD.DataExtraction;
using Autodesk.AutoCAD.Colors;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Internal;
using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.Windows;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.PlottingServices;

namespace Autodesk.AutoCAD.DataExtractionWizard
{
    /// <summary>
    /// The two menu items are built once and kept in fields, so each popup only adds the same
    /// submenu object to this menu or removes it.
    /// </summary>
    public class AcDxTableMenu : ContextMenuExtension
    {
        private MenuItem m_menuUpgrade;
        private MenuItem m_menuMain;

        public AcDxTableMenu()
        {
            this.Title = LocalResources.GetString("ContextMenu.Title");
            // Visibility is decided on every popup rather than once, because the selection can
            // differ each time the menu opens.
            this.Popup += new EventHandler(this.OnUpdateMenu);

            m_menuUpgrade = new MenuItem(LocalResources.GetString("MenuItem.UpgradeDxTable"));
            m_menuUpgrade.Click += new EventHandler(OnUpgradeDxTable);

            m_menuMain = new MenuItem(LocalResources.GetString("ContextMenu.Title"));
            m_menuMain.MenuItems.Add(m_menuUpgrade);
        }

        private void OnUpdateMenu(Object o, EventArgs e)
        {
            ContextMenuExtension menu = (ContextMenuExtension)o;
            Editor ed = Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument.Editor;

            // If there is no OK pick-first selection, nothing is changed, so the submenu keeps
            // whatever state the previous popup left.
            PromptSelectionResult selRes = ed.SelectImplied();
            if (selRes.Status == Autodesk.AutoCAD.EditorInput.PromptStatus.OK)
            {
                SelectionSet selection = selRes.Value;
                ObjectId[] ids = selection.GetObjectIds();
                ArrayList tableIds = SelectedDxTableIds(ids);

                // A null result means some selected object is not a data-extraction table, and a
                // count above one rejects multiple tables, so selecting two such tables hides the
                // submenu.
                if (tableIds == null || tableIds.Count == 0 || tableIds.Count > 1)
                {
                    if (menu.MenuItems.Contains(m_menuMain))
                        menu.MenuItems.Remove(m_menuMain);
                    return;
                }

                // A nonzero BLOCKEDITOR value keeps the item visible but disabled.
                bool inBlockEditor = Convert.ToBoolean(Autodesk.AutoCAD.ApplicationServices.Application.GetSystemVariable("BLOCKEDITOR"));
                m_menuUpgrade.Enabled = !inBlockEditor;
                // The Contains check stops repeated popups from adding the submenu twice.
                if (!menu.MenuItems.Contains(m_menuMain))
                    menu.MenuItems.Add(m_menuMain);
            }
        }

        protected void OnUpgradeDxTable(Object o, EventArgs e)
        {
            Editor ed = Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument.Editor;

            PromptSelectionResult selRes = ed.SelectImplied();
            if (selRes.Status == Autodesk.AutoCAD.EditorInput.PromptStatus.OK)
            {
                SelectionSet selection = selRes.Value;
                ObjectId[] ids = selection.GetObjectIds();
                ArrayList tableIds = SelectedDxTableIds(ids);

                // Mixed selections end here. Any non-null list goes on to the confirmation,
                // because the single-table check applies only to the popup.
                if (tableIds == null)
                    return;

                string msg = LocalResources.GetString("ConvertLegacyTable.Message");
                string msgCaption = LocalResources.GetString("ConvertLegacyTable.Caption");
                // Only an explicit Yes continues; No or closing the box aborts before anything is
                // written.
                if (System.Windows.Forms.DialogResult.Yes != System.Windows.Forms.MessageBox.Show(msg, msgCaption, System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Asterisk))
                    return;

                foreach (ObjectId tableId in tableIds)
                {
                    // Ids that Create cannot wrap return null and are skipped.
                    DxTableWrapper dxTable = DxTableWrapper.Create(tableId);
                    if (dxTable != null)
                        UpgradeDxTable(dxTable);
                }
            }
        }

        /// <summary>
        /// All-or-nothing: the first id that is not a data-extraction table makes the result null.
        /// A table plus a line gives null, and an empty array gives an empty list.
        /// </summary>
        private ArrayList SelectedDxTableIds(ObjectId[] ids)
        {
            ArrayList retVal = new ArrayList();
            foreach (ObjectId id in ids)
            {
                if (DxTableWrapper.IsDxTable(id) == true)
                    retVal.Add(id);
                else
                    return null;
            }
            return retVal;
        }

        private String LaunchSaveDialog()
        {
            try
            {
                // Since ^ binds tighter than |, the value is AllowUrls | (NoTestFileCreate ^
                // NoNetworkButton).
                SaveFileDialog.SaveFileDialogFlags flags = 
                    SaveFileDialog.SaveFileDialogFlags.AllowUrls |
                    SaveFileDialog.SaveFileDialogFlags.NoTestFileCreate ^
                    SaveFileDialog.SaveFileDialogFlags.NoNetworkButton;

                String defaultPath = System.Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                // Appends a backslash when it is missing, so "Docs" becomes "Docs\" while "Docs\"
                // stays unchanged.
                if(defaultPath.EndsWith("\\")==false)
                    defaultPath += "\\";

                // The third argument sets "dxe" as the default extension of the saved file.
                SaveFileDialog dlg = new SaveFileDialog(
                    LocalResources.GetString("ConvertLegacyTable.SaveAs.Caption"),
                    defaultPath,
                    "dxe",
                    "AcDxSaveDxDialog",
                    flags
                );

                // Cancel yields null, which UpgradeDxTable treats as the user abandoning the
                // conversion.
                if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.Cancel)
                    return null;
                return dlg.Filename;
            }
            catch (IOException)
            {
                // An IOException is also reported as null. Other exceptions propagate to the catch
                // around the caller's save step.
                return null;
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Order matters: the settings file is written before the table is touched, and every exit
        /// after the begin undo boundary still reaches the end boundary in the finally block.
        /// </summary>
        private void UpgradeDxTable(DxTableWrapper dxTable)
        {
            if (dxTable == null)
                return;

            ObjectId tableId = dxTable.Table;
            // Null, invalid or erased ids return before any dialog is shown or any undo group is
            // opened.
            if (tableId.IsNull || !tableId.IsValid || tableId.IsEffectivelyErased || tableId.IsErased)
                return;

            //first let the user save the DXE file
            //do this before doing the upgrade since writing the DXE file is not undable
            DxExtractionSettings settings = null;
            Document doc = ExtractionManager.CurDoc();
            if (null == doc)
            {
                Autodesk.AutoCAD.Internal.DebugUtil.Assert(false, "Invalid document");
                return;
            }

            string commandName = LocalResources.GetString("UpgradeDxTable.CommandName");
            Autodesk.AutoCAD.DatabaseServices.Database database = tableId.Database;
            // Every early return after this point inside the lock still reaches the end boundary
            // below, because it is written in a finally block.
            Autodesk.AutoCAD.Internal.Utils.WriteUndoBoundary(database, UndoBoundaryEnum.BeginBoundary, commandName);

            // This try exists only to pair the begin boundary with the end boundary written in
            // finally.
            try
            {
            // One lock covers both the file save and the table edit.
            using (doc.LockDocument())
            {
                try
                {
                    Autodesk.AutoCAD.DataExtraction.Template template = dxTable.Template;
                    // The as-cast gives null when the template does not produce
                    // DxExtractionSettings, and the method then returns without changes.
                    settings = DxExtractionSettings.FromTemplate(template) as DxExtractionSettings;

                    if (settings == null)
                        return;

                    String filename = this.LaunchSaveDialog();
                    // A cancelled or empty file name returns before the table is edited; the undo
                    // group is still closed.
                    if (filename == null || filename.Length == 0)
                        return;

                    // Create truncates an existing file, so no tail of a longer older settings
                    // file remains.
                    Stream fs = File.Open(filename, System.IO.FileMode.Create, FileAccess.Write, FileShare.Read);
                    settings.Save(fs);
                    fs.Close();
                }
                catch (System.Exception ex)
                {
                    // Any failure while saving, including one from the dialog, returns before the
                    // table is modified.
                    Autodesk.AutoCAD.Internal.DebugUtil.Assert(false, "Failed to save DXE file", ex.Message);
                    return;
                }

                try
                {
                    System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

                    Autodesk.AutoCAD.DatabaseServices.Database db = tableId.Database;
                    if (null == db)
                    {
                        Autodesk.AutoCAD.Internal.DebugUtil.Assert(false, "Invalid database");
                        return;
                    }

                    Autodesk.AutoCAD.DatabaseServices.TransactionManager manager = db.TransactionManager;

                    //don't need to lock because of the DocumentLock object above
                    using (Transaction trans = manager.StartTransaction())
                    {
                        using (Table table = (Table)trans.GetObject(tableId, OpenMode.ForWrite)) //dispose to close
                        {
                            // Row 0 holds the linked cell; the header and title logic below counts
                            // from it.
                            int topRow = 0;
                            bool insertTitle = false;

                            // Title suppression is read from the table style while the original
                            // table is still intact.
                            using (TableStyle tableStyle = (TableStyle)trans.GetObject(table.TableStyle, OpenMode.ForRead))
                            {
                                insertTitle = !tableStyle.IsTitleSuppressed;
                            }

                            // Column widths are captured before the columns are deleted so they
                            // can be reapplied at the end.
                            double[] widths = new double[table.NumColumns];
                            for (int curCol = 0; curCol < widths.Length; curCol++)
                            {
                                widths[curCol] = table.ColumnWidth(curCol);
                            }

                            // Deleting every column and row except the first leaves the single
                            // cell (0,0), which the data link will fill.
                            if (table.NumColumns > 1)
                                table.DeleteColumns(1, table.NumColumns - 1);
                            if (table.NumRows > 1)
                                table.DeleteRows(1, table.NumRows - 1);

                            //clear out the overrides on the first row
                            table.ClearTableStyleOverrides(0);
                            table.DeleteCellContent(0, 0);

                            //now configure the top left cell
                            DataLinkManager manager2 = db.DataLinkManager;
                            DataLink dataLink = new DataLink();

                            dataLink.DataAdapterId = @"Autodesk.AutoCAD.DataExtraction.DxDataLinkAdapter";
                            dataLink.DataLinkOption = DataLinkOption.Anonymous | DataLinkOption.DisableInLongTransaction;
                            dataLink.ConnectionString = settings.Filename;
                            FileInfo fileInfo = new FileInfo(settings.Filename);
                            // ChangeExtension with null strips the extension, so "parts.dxe"
                            // becomes "parts" for the tooltip, while the link name keeps
                            // "parts.dxe".
                            String displayName = Path.ChangeExtension(fileInfo.Name, null);
                            dataLink.Name = LocalResources.GetString("WizardTitlePrefix") + fileInfo.Name;
                            dataLink.ToolTip = String.Format(LocalResources.GetString("DataLink.Tooltip.FormatString"), displayName);
                            dataLink.UpdateOption = (int)UpdateOption.SkipFormat;

                            int numLinksWithThisFilename = 0;
                            // Link names must be unique: if the prefixed name exists, this tries
                            // "(1)", then "(2)", and so on until GetDataLink finds no match.
                            while (manager2.GetDataLink(dataLink.Name) != ObjectId.Null)
                            {
                                //need to make sure we don't match the filename to an existing Data Link
                                dataLink.Name = String.Format("{0}{1} ({2})", LocalResources.GetString("WizardTitlePrefix"), fileInfo.Name, ++numLinksWithThisFilename);
                            }

                            // The tooltip gets the same counter suffix, e.g. " (2)", so it matches
                            // the renamed link.
                            if (numLinksWithThisFilename != 0)
                            {
                                dataLink.ToolTip += String.Format(" ({0})", numLinksWithThisFilename);
                            }

                            ObjectId dataLinkId = manager2.AddDataLink(dataLink);
                            // After AddDataLink the link is referenced by dataLinkId, so the local
                            // object can be disposed.
                            dataLink.Dispose();
                            
                            // The loops below run over whatever rows the table has after this link
                            // is set, not over the single row left by the deletions.
                            table.SetDataLink(topRow, 0, dataLinkId, true);

                            int heightAddition = 0;
                            if (settings.OutputSettings.UsePropertyNameAsColumnHeader)
                            {
                                //only do something if we're using the header across the top
                                table.SetCellStyle(topRow, -1, settings.OutputSettings.HeaderCellStyle);

                                // Moves the data styling one row down so the header row keeps its
                                // header style; with five rows, row 0 is the header and rows 1 to
                                // 4 get the data style.
                                heightAddition = 1;
                            }

                            //update the cell styles of all rows except the header row
                            for (int row = topRow + heightAddition; row < table.NumRows; row++)
                            {
                                table.SetCellStyle(row, -1, settings.OutputSettings.DataCellStyle);
                            }

                            // The title is inserted after the styling, so the row indexes used
                            // above are not shifted; inserting at topRow pushes the header down
                            // one row.
                            if (insertTitle)
                            {
                                //need to isnert a title row
                                table.InsertRows(topRow, 0.01, 1);
                                // The title row is merged across every current column so the title
                                // spans the whole table.
                                table.MergeCells(new CellRange(topRow, 0, topRow, table.NumColumns - 1));

                                table.SetCellStyle(topRow, -1, settings.OutputSettings.TitleCellStyle);
                                table.SetTextString(topRow, 0, settings.OutputSettings.TableTitle);
                            }

                            Autodesk.AutoCAD.Internal.DebugUtil.Assert(table.NumColumns == widths.Length, "Number of columns has changed");
                            // Min guards against a column count that differs from the saved one:
                            // with 3 columns and 4 saved widths, only the first 3 widths are
                            // applied.
                            int numColumns = Math.Min(table.NumColumns, widths.Length);
                            for (int curCol = 0; curCol < numColumns; curCol++)
                            {
                                table.SetColumnWidth(curCol, widths[curCol]);
                            }

                            table.SetRowHeight(0.01);
                            table.RecomputeTableBlock(true);
                            table.GenerateLayout();
                        }
                        // Changes persist only on Commit; an exception above skips it, and the
                        // transaction is disposed without committing.
                        trans.Commit();
                    }

                    // These steps run only after a successful commit.
                    dxTable.ClearData();
                    DxNotificationManager.GetNotificationManager().AddDocument(ExtractionManager.CurDoc());
                }
                catch (System.Exception ex)
                {
                    Autodesk.AutoCAD.Internal.DebugUtil.Assert(false, "Failed to create convert DX table", ex.Message);
                }
            }
            }
            finally
            {
                // This end boundary matches the begin boundary, so every path after it, early
                // returns included, closes the undo group.
                Autodesk.AutoCAD.Internal.Utils.WriteUndoBoundary(database, UndoBoundaryEnum.EndBoundary, commandName);
            }
        }
    }
}
