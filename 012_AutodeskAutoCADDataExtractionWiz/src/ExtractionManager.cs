using System;
using System.Text;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

using ADTS = Autodesk.AutoCAD.DatabaseServices;
using RW = Autodesk.AutoCAD.Windows;
using AMT = Autodesk.AutoCAD.ApplicationServices;
using ACRX = Autodesk.AutoCAD.Runtime;
using ACSM = Autodesk.AutoCAD.Geometry;
using DBX = Autodesk.AutoCAD.Internal;
using EDI = Autodesk.AutoCAD.EditorInput;

using DocType = Autodesk.AutoCAD.ApplicationServices.Document; // to avoid namespace conflict
using ACDBEntity = Autodesk.AutoCAD.DatabaseServices.Entity;

using Autodesk.AutoCAD.DataExtraction;

namespace Autodesk.AutoCAD.DataExtractionWizard
{
	public class ExtractionManager : System.IDisposable
	{
		private const int m_nTableCellThreshold = 2000;
		private WizardData mWizardData;
		private IDxExtractionSettings mExtractionSettings;
		private string mDxTemplateName;
		private Stream m_stream;
		private int m_nNonUniformBlockCount;
		private WizardManager mParentWizard; 

        private DxProgressMeter m_progressMeter;
		//------------Constructors--------------//
		//Default constructor
		public ExtractionManager()
		{
			mWizardData = new WizardData();
			mExtractionSettings = new DxExtractionSettings();
			mDxTemplateName = string.Empty;
			m_nNonUniformBlockCount = 0;
		}
		
		#region IDisposable Members
		/// <summary>
		/// Closes the write stream if one is still open. Calling this again does nothing.
		/// </summary>
		public void Dispose()
		{
			if (m_stream != null)
			{
				m_stream.Close();
				m_stream = null;
			}
		}
		#endregion

		//------------Properties----------------//
		public IDxExtractionSettings ExtractionSettings
		{
			get
			{
				return mExtractionSettings;
			}
			set
			{
				mExtractionSettings = value;
			}
		}

		public WizardData WizardData
		{
			get
			{
				return mWizardData;
			}
			set
			{
				mWizardData = value;
			}
		}

		public string DxTemplateName
		{
			get
			{
				return mDxTemplateName;
			}
			set
			{
				mDxTemplateName = value;
			}
		}

		public WizardManager ParentWizard
		{
			get
			{
				return mParentWizard; 
			}
			set
			{
				mParentWizard = value; 
			}
		}

		/// <summary>
		/// Null until OpenStream succeeds and again after CloseStream or Dispose.
		/// </summary>
		public Stream Stream
		{
			get
			{
				return m_stream;
			}
		}

		 /// <summary>
		 /// Builds a table from the template of the chosen table style, links it to the extraction
		 /// file and lets the user place it with a jig. A table over the cell threshold needs
		 /// confirmation first. Declining, cancelling or escaping leaves the drawing unchanged.
		 /// </summary>
		 protected void PlaceTable(bool bCmdLine)
		 {
			 EDI.Editor ed = AMT.Application.DocumentManager.MdiActiveDocument.Editor;
			 DataTable summaryDataTable = mWizardData.AcDbTable;
			 if (summaryDataTable == null)//should never happen.
			 {
				 throw new NullReferenceException("Null DataTable");
			 }

			 //Place an AcDbTable in data model space
			 ADTS.Database db = CurDb();
			 if (db == null)
			 {
				 throw new ACRX.Exception(ACRX.ErrorStatus.NoDatabase);
			 }

			 //notify user if table is too large
			 if (summaryDataTable.Columns.Count * summaryDataTable.Rows.Count > m_nTableCellThreshold)
			 {
				 //Create string to show user
				 string prompt = string.Format(LocalResources.GetString("Warning.LargeTable"), m_nTableCellThreshold);

				 //Get users response
				 if (bCmdLine)
				 {
					 prompt += LocalResources.GetString( "IDS_YESNO_KEYWORDS_PROMPT");

					 EDI.PromptKeywordOptions opts = new EDI.PromptKeywordOptions(prompt, "Yes No");
					 opts.Keywords.Default = "Yes";
					 EDI.PromptResult pr = ed.GetKeywords(opts);
					 if (pr.Status != EDI.PromptStatus.OK)
					 {
						 return;//cancel
					 }
					 // Only an explicit "Yes" continues. Any other keyword is treated as "No".
					 switch(pr.StringResult)
					 {
						case "Yes":
							break;
						case "No":
							return;
						default:
							return;
					 }
				 }
				 else
				 {
					 DialogResult res = MessageBox.Show(prompt, ADTS.HostApplicationServices.Current.Product, MessageBoxButtons.YesNo);
					 if (res != DialogResult.Yes)
					 {
						 return;
					 }
				 }
			 }

			 //The placing (clicking) of the table could take some time
			 //Tell the user to wait by changing the mouse cursor
			 Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
             Cursor.Show();

			 try
			 {
				 int title_row_offset = 0;
				 bool addTitleRow = false;
				 bool addFooterRow = false;
				 ADTS.Table acdbTable = new ADTS.Table();

				 //Apply the selected table style
				 acdbTable.TableStyle = mWizardData.TStylePanelData.OutputSettings.TableStyleId;

				 //Determine whether the style specifies the title or footer rows
				 int nStyledColumns = 0;
				 // The style's template is read first, in its own read-only transaction, to decide
				 // the table's shape before the write transaction below opens.
				 using (DataExtraction.ReadOnlyTransaction t = new DataExtraction.ReadOnlyTransaction(db))
				 {
					 using (ADTS.TableStyle ts = (ADTS.TableStyle) t.GetObject(mWizardData.TStylePanelData.OutputSettings.TableStyleId))
					 {
						 addTitleRow = !ts.IsTitleSuppressed;
						
						 if (ts.Template.IsValid && !mWizardData.TStylePanelData.OutputSettings.ManuallySetupTable)
						 {
							 //Copy the TableTemplate from the TableStyle
							 using(ADTS.TableTemplate tt = (ADTS.TableTemplate) t.GetObject(ts.Template))
							 {
								 //Determine if table template contains footer rows
								 int nDataRows = 0;
								 bool bFoundStyledRow = false;
								 // Find the first template row whose cell style is of the Data
								 // class. Every row above it is a title or header row copied from
								 // the template, so its index is both the number of styled rows
								 // and the row where the linked data starts.
								 for (int i=0; i<tt.NumberOfRows; ++i)
								 {
									 string cellStyle = tt.GetCellStyle(i,-1);
									 if (cellStyle != null && cellStyle.Length > 0 && ts.CellClass(cellStyle)== ADTS.CellClass.Data)
									 {
										 nDataRows = i;
										 bFoundStyledRow = true;
										 break;
									 }
								 }
								 // With no Data-class row the whole template counts as styled
								 // rows. Otherwise a Label-class last row marks footer rows, which
								 // are appended after the data further down.
								 if (!bFoundStyledRow)
								 {
									 nDataRows = tt.NumberOfRows; //all cells are data cells
								 }
								 else
								 {
									 //Check last row
									 string cellStyle = tt.GetCellStyle(tt.NumberOfRows-1, -1);							
									 if (cellStyle != null && cellStyle.Length > 0 && ts.CellClass(cellStyle) == ADTS.CellClass.Label)
									 {
										 addFooterRow = true;
									 }
								 }	 					 
								 
								 //Initialize output table
								 title_row_offset = nDataRows;
								 acdbTable.NumColumns = tt.NumberOfColumns;
								 acdbTable.NumRows = nDataRows + 1;

								 //Check to see if there are any non-column data rows in style
								 if (nDataRows > 0)
								 {
									 //Copy over the styles and formatting from the TableTemplate
									 acdbTable.CopyFrom(tt, ADTS.TableCopyOptions.FillTarget | ADTS.TableCopyOptions.RowHeight | ADTS.TableCopyOptions.ColumnWidth, new ADTS.CellRange(0, 0, nDataRows-1, tt.NumberOfColumns-1), new ADTS.CellRange(0,0,nDataRows-1,tt.NumberOfColumns-1));
									 // These columns keep their template widths. Only columns past
									 // this count get computed widths below.
									 nStyledColumns = acdbTable.NumColumns;
									 addTitleRow = false;//table style's title row will suffice
								 }
								
							 }
						 }
						
					 }
				 }

				 //Create / attach datalink
				 ADTS.TransactionManager tm = db.TransactionManager;
				 using (ADTS.Transaction txn = tm.StartTransaction())
				 {
					 //Get DataLink using settings used during extraction
					 ADTS.ObjectId dataLinkId = ADTS.ObjectId.Null;
					 ADTS.DataLinkManager dlManager = db.DataLinkManager;
					 int nDataLinks = dlManager.DataLinkCount;
					 // Reuse an existing extraction data link whose connection string names the
					 // same output file, compared case-insensitively, so the drawing gets no
					 // second link to one source.
					 for (int t=0; t<nDataLinks; t++)
					 {
						 using (ADTS.DataLink dataLink = (ADTS.DataLink) txn.GetObject(dlManager.GetDataLink()[t], ADTS.OpenMode.ForRead))
						 {
							 if (dataLink == null)
								 continue;
							 if (dataLink.DataAdapterId != "Autodesk.AutoCAD.DataExtraction.DxDataLinkAdapter")
								 continue;
							 if (String.Compare(dataLink.ConnectionString,mExtractionSettings.Filename,true)==0)
							 {
								 dataLinkId = dataLink.ObjectId;
								 break;
							 }
						 }
					 }
			
					 //Create DataLink
					 if (dataLinkId == ADTS.ObjectId.Null)
					 {
						 ADTS.DataLink dLink = new ADTS.DataLink();
						 dLink.DataAdapterId = "Autodesk.AutoCAD.DataExtraction.DxDataLinkAdapter";
						 dLink.DataLinkOption = ADTS.DataLinkOption.Anonymous | ADTS.DataLinkOption.DisableInLongTransaction;
						 dLink.ConnectionString = mExtractionSettings.Filename;

						 //Create name
						 FileInfo fileinfo = new FileInfo(mExtractionSettings.Filename);
						 String noExtName = fileinfo.Name.Substring (0, fileinfo.Name.Length - fileinfo.Extension.Length);
						 dLink.Name = LocalResources.GetString ("WizardTitlePrefix") + fileinfo.Name;
						 dLink.ToolTip = string.Format(LocalResources.GetString("DataLink.Tooltip.FormatString"), noExtName);
						 dLink.UpdateOption = 131072;
                         //Loop to ensure unique name (there could be stray internal datalinks in the current drawing database)
						 int i = 0;
                         while (dlManager.GetDataLink(dLink.Name) != ADTS.ObjectId.Null)
                             dLink.Name = string.Format("{0}{1} ({2})", LocalResources.GetString("WizardTitlePrefix"), fileinfo.Name, ++i);
						 if (i != 0)
							 dLink.ToolTip += string.Format(" ({0})", i);

						 //Add to database
						 dataLinkId = dlManager.AddDataLink(dLink);
                         dLink.Dispose();
					 }

					 //Create data links and set the format, alignment, and data type
					 string tempFormatString = ACRX.Utilities.GetReservedString(ADTS.ReservedStringEnumType.GeneralFormat, false);

					 // The link row gets the general format style before it is linked. SetDataLink
					 // then fills this row and the rows below from the extraction file.
					 acdbTable.SetCellStyle(title_row_offset, -1, tempFormatString);
             
					 acdbTable.SetDataLink(title_row_offset, 0, dataLinkId, true);

					 //Adjust row height
					 for (int r = title_row_offset; r<acdbTable.NumRows; r++)
					 {
						 acdbTable.SetRowHeight(r, 0.01);
					 }

					 //Set column widths based on text lengths
				     TableInfo tableInfo = new TableInfo(mWizardData.TStylePanelData.OutputSettings.TableStyleId, summaryDataTable, mWizardData.TStylePanelData.OutputSettings.TableTitle);

					 //Propagate other fields that are needed for sizing
					 tableInfo.HasTitleRow = addTitleRow;

					 //Calculate suggested column widths
					 double[] columnWidths = TableBuilder.ComputeColumnWidths(tableInfo);

					 //Set column widths
					 for (int i=0;i<columnWidths.Length;i++)
					 {
						 // Columns already sized by the template keep its widths.
						 if (i >= nStyledColumns)
						 {
							acdbTable.SetColumnWidth(i, columnWidths[i]);
						 }
					 }


					 //Set the row and cell styles
					 int nDataStart = title_row_offset;

					 if (mWizardData.TStylePanelData.OutputSettings.UsePropertyNameAsColumnHeader)
					 {
						 acdbTable.SetCellStyle(title_row_offset, -1, mWizardData.TStylePanelData.OutputSettings.HeaderCellStyle);
						 nDataStart ++;
					 }
					
					 for (int r = nDataStart; r<acdbTable.NumRows; r++)
					 {
						 acdbTable.SetCellStyle(r, -1, mWizardData.TStylePanelData.OutputSettings.DataCellStyle );
						 
					 }

					 //Add title row
					 if (addTitleRow)
					 {
						 //Insert row before first row
						 acdbTable.InsertRows(title_row_offset, 0.01, 1);

						 //Merge first row
						 acdbTable.MergeCells(new ADTS.CellRange(title_row_offset, 0, title_row_offset, acdbTable.NumColumns-1));

						 //Set title row using title row style
						 acdbTable.SetCellStyle(title_row_offset, -1, mWizardData.TStylePanelData.OutputSettings.TitleCellStyle);

						 //Insert title text
						 acdbTable.SetTextString(title_row_offset, 0, mWizardData.TStylePanelData.OutputSettings.TableTitle);
					 }

					 //Copy footer row, if needed
					 if (addFooterRow)
					 {
						 using (DataExtraction.ReadOnlyTransaction t = new DataExtraction.ReadOnlyTransaction(db))
						 {
							 //Copy the TableTemplate from the TableStyle
							 using(ADTS.TableStyle ts = (ADTS.TableStyle) t.GetObject(mWizardData.TStylePanelData.OutputSettings.TableStyleId))
							 {
								 if (ts.Template.IsValid && !mWizardData.TStylePanelData.OutputSettings.ManuallySetupTable)
								 {									
									 //Copy the TableTemplate from the TableStyle
									 using(ADTS.TableTemplate templateFromStyle = (ADTS.TableTemplate) t.GetObject(ts.Template))
									 {

										 //Determine beginning row of footer rows
										 int nFooterStart = templateFromStyle.NumberOfRows-1;
										 // Walk up from the last template row while rows are Label
										 // class. Rows with no cell style are passed over. The
										 // first styled non-label row ends the footer. For
										 // example, a ten-row template whose last two rows are
										 // labels gives start 8 and two footer rows.
										 for (int i=templateFromStyle.NumberOfRows-1; i>=0; --i)
										 {
											 string cellStyle = templateFromStyle.GetCellStyle(i,-1);
											 if (cellStyle != null && cellStyle.Length > 0)
											 {
												 if (ts.CellClass(cellStyle) != ADTS.CellClass.Label)
												 {
													break; //exit for loop
												 }
												 else
												 {
													 nFooterStart = i;
												 }
											 }
										 }

										 int nFooterRows = templateFromStyle.NumberOfRows - nFooterStart;

										//Append number of footer rows to output table
										
										if (nFooterRows > 0)
										{
											int nrowsSoFar = acdbTable.NumRows;

											//Insert empty rows
											acdbTable.InsertRows(nrowsSoFar, 0.01, nFooterRows);
										
											//Copy from footer rows
											acdbTable.CopyFrom(templateFromStyle, ADTS.TableCopyOptions.FillTarget | ADTS.TableCopyOptions.RowHeight | ADTS.TableCopyOptions.ColumnWidth, 
												new ADTS.CellRange(nFooterStart, 0, templateFromStyle.NumberOfRows-1, templateFromStyle.NumberOfColumns-1), 
												new ADTS.CellRange(nrowsSoFar, 0, nrowsSoFar+nFooterRows-1, templateFromStyle.NumberOfColumns-1));

											//Footer row heights and styles will have to been adjusted
											for (int i=0; i<nFooterRows; i++)
											{
												//Adjust row heights, to be replaced later by the program
												acdbTable.SetRowHeight(i+nrowsSoFar, templateFromStyle.GetRowHeight(i+nFooterStart));					
												// Each footer row takes the cell style of its first
												// template cell.
												acdbTable.SetCellStyle(i+nrowsSoFar, -1, templateFromStyle.GetCellStyle(i+nFooterStart,0));
											}
										}
	   								
									 }
								 }
							 }
						}
					 }//addFooterRow


					 //Generate the table layout based on the table styles
					 acdbTable.RecomputeTableBlock(true/*force*/);

					 //Determine the correct normal and orientation of the table in the WCS
					 string strCVPORT = Autodesk.AutoCAD.ApplicationServices.Application.GetSystemVariable("CVPORT").ToString();
					 int cvPort = int.Parse(strCVPORT);

					 // Paper space is active only when the layout tab is current and the
					 // paper-space viewport (CVPORT 1) is active. That picks which UCS axes give
					 // the table normal.
					 bool bInPSpace = !db.TileMode && cvPort == 1;//test for PSpace
					 ACSM.Vector3d ucsxdir;
					 ACSM.Vector3d ucsydir;
					 if (bInPSpace)
					 {
						 ucsxdir = db.Pucsxdir;
						 ucsydir = db.Pucsydir;
					 }
					 else
					 {
						 ucsxdir = db.Ucsxdir;
						 ucsydir = db.Ucsydir;
					 }
					 acdbTable.Normal = ucsxdir.CrossProduct(ucsydir);

					 //Create a flyweight table to use as the "proxy" entity in the jig
					 ADTS.Table flyweightTable = new ADTS.Table();
					 flyweightTable.TableStyle = acdbTable.TableStyle;
					 //Start with a single row and a single column
					 flyweightTable.NumColumns = 1;
					 flyweightTable.NumRows = 1;
					 flyweightTable.Height = acdbTable.Height;
					 flyweightTable.Width = acdbTable.Width;
					 flyweightTable.GenerateLayout();

					 //Call a jig to dynamically set the position of the table
					 AcDxTableJig jig = new AcDxTableJig(flyweightTable);

					 EDI.PromptResult pr = jig.PlaceTable();
					 // On cancel the transaction is aborted, so the new data link is not kept
					 // either.
					 if (pr.Status != EDI.PromptStatus.OK)
					 {
						 txn.Abort();
						 return;//user pressed escape
					 }

					 //Finish updating the position of the table by copying it from the proxy
					 acdbTable.Position = flyweightTable.Position;

					 //Finish the jig
					 jig.Append(acdbTable);

					 //Commit the transaction (and add the table to data model space)
					 txn.Commit();

					 //Mark the current drawing with changes from this wizard session
					 //so that it could be updated from the notification dialog
                     DxNotificationManager.GetNotificationManager().AddDocument(AMT.Application.DocumentManager.MdiActiveDocument);
				 }
			 }
			 catch(Exception e)
			 {
				 DBX.DebugUtil.Assert(false, "Failed to create AcDbTable");
				 throw e;
			 }

		 }


		//-----utility methods----//
		public static DocType CurDoc()
		{
			return(AMT.Application.DocumentManager.MdiActiveDocument);
		}

		/// <summary>
		/// Returns null when no document is active. Callers must check before use.
		/// </summary>
		public static ADTS.Database CurDb()
		{
			DocType curDoc = CurDoc();
			if (curDoc == null)
				return null;
			else
				return curDoc.Database;
		}
        // Make all selections - use the PickfirstSelection functions to
        // avoid locking out the user. Don't use AU Panel stuff.
        //
        public static ADTS.ObjectIdCollection SelectEntities()
        {
            return SelectEntities(null);
        }

        /// <summary>
        /// Asks the user for a selection, with an optional filter. Returns null on cancel or any
        /// non-OK status, otherwise the selected ids with no duplicates.
        /// </summary>
        public static ADTS.ObjectIdCollection SelectEntities(EDI.SelectionFilter sFilter)
        {
            EDI.Editor ed = AMT.Application.DocumentManager.MdiActiveDocument.Editor;
            EDI.PromptSelectionOptions selOpts = new EDI.PromptSelectionOptions();
            EDI.PromptSelectionResult res=null;
            
            selOpts.AllowDuplicates = false;
            selOpts.SelectEverythingInAperture = false;

            try
            {
                // NOTE, special hack to allow multiple floating AutoCAD windows that may 
                // be popped up to go away
                DBX.Utils.EnableFloatingWindows(false);

                if (sFilter != null)
                {
                    res = ed.GetSelection(selOpts, sFilter);
                }
                else
                {
                    res = ed.GetSelection(selOpts);
                }

                DBX.Utils.EnableFloatingWindows(true);

                if (res == null || res.Status != EDI.PromptStatus.OK)
                {
                    //null selection
                    return null;
                }
                else
                {
                    //get selected entities into obj. id. collection
                    EDI.SelectionSet ss = res.Value;
                    return new ADTS.ObjectIdCollection(ss.GetObjectIds());
                }
            }
            catch (ACRX.Exception ee)
            {
                throw ee;
            }
            catch (Exception eee)
            {
                throw eee;
            }
        }

        /// <summary>
        /// Returns every file or folder entry that does not resolve against the root directory. An
        /// empty list means all entries resolve. Null wizard data also returns an empty list.
        /// </summary>
        public static List<string> ValidateDxDrawingList(WizardData wizarddata)
        {
            List<string> resList = new List<string>();

            //Invalid wizard data
            DBX.DebugUtil.Assert(wizarddata != null);
            if (wizarddata == null)
                return resList;

            //Check to see that all of the specified files are valid
            IDxFileReference[] fileref = wizarddata.SourcePanelData.QueryDrawingList.Files;
            IDxFolder[] folders = wizarddata.SourcePanelData.QueryDrawingList.Folders;

            int numdrawings;    
            // The count is used only by the debug assertion.
            if (SourcePanelData.DataSourceEnum.Drawings == wizarddata.SourcePanelData.DataSource)
            {
                numdrawings = fileref.Length + folders.Length;
                //Should already be handled by wizard framework
                DBX.DebugUtil.Assert(numdrawings > 0, "AcDxWizard: Drawing list is empty");
            }

            //Check that the files are valid
            string rootDir = wizarddata.GetRootDirectory();
            foreach(IDxFileReference fileRef in fileref)
            {
                if (fileRef.Resolve(rootDir).Length == 0)
                {
                    resList.Add(fileRef.ToString());
                }
            }

            //Check that the folders are valid
            foreach (IDxFolder folder in folders)
            {
                IDxFileReference fileRef = folder.Folder;
                if (fileRef.Resolve(rootDir).Length == 0)
                {
                    resList.Add(fileRef.ToString());
                }
            }

            return resList;
        }

        public List<string> ValidateDxDrawingList()
        {
            return ValidateDxDrawingList(WizardData);
        }

		/// <summary>
		/// Discovers types and properties in the drawing list and rebuilds the object table.
		/// Returns false when discovery reports failure or a file is missing. Any other runtime
		/// exception is rethrown.
		/// </summary>
		public bool PopulateTypeTable(bool commandLine)
		{
			try
			{
				IDxDrawingDataExtractor extractor = mExtractionSettings.DrawingDataExtractor;
				extractor.Settings.DrawingList = mWizardData.QueryDrawingList;
				extractor.Settings.SelectedObjects = mWizardData.SelectedObjects;
				extractor.Settings.ExtractFlags = mWizardData.SourcePanelData.ExtractFlags;

                if (!commandLine)
                {
                    // Remove before adding so repeated calls leave exactly one subscription.
                    extractor.OnProgress -= new DxProgressHandler(this.ExtractionProgressHandler);
                    extractor.OnProgress += new DxProgressHandler(this.ExtractionProgressHandler);
                    // The wizard form stays disabled during discovery. The finally block enables
                    // it again on every exit path.
                    m_progressMeter = ProgressMeterFactory.CreateLoadMeter();
                    m_progressMeter.SetProgressPara(ParentWizard.WizardBase as Form, 0, 0);
                    (ParentWizard.WizardBase as Form).Enabled = false;
                }

                try
                {
                    if (!extractor.DiscoverTypesAndProperties(mWizardData.GetRootDirectory()))
                        return false;
                }
                catch (ACRX.Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    if (!commandLine)
                    {
                        (ParentWizard.WizardBase as Form).Enabled = true;
                        if (m_progressMeter != null)
                        {
                            m_progressMeter.Hide();
                            m_progressMeter.Dispose();
                        }
                    }
                }
               
                List<IDxTypeDescriptor> tdlist = extractor.DiscoveredTypesAndProperties;
 				
				//Now populate the data table. Set the checkedBox to the value of 
				//IsInUse if SelectAllType is True. Otherwise set the checkedBox to 
				//the value computed from what's stored in SelectedTypes.
				DataTable objTable = mWizardData.ObjectPanelData.ObjectTable;
				objTable.Clear();
			
				string blockString = LocalResources.GetString("Block");
				string nonBlockString = LocalResources.GetString("Nonblock");

				foreach (IDxTypeDescriptor td in tdlist)
				{
					// A block reference with no attribute properties is flagged NoBlock, so it is
					// marked as a block without attributes.
					bool bBlock = td.Type == typeof(ADTS.BlockReference);
					//default block insertions without attributes to NoBlock
					bool bNoBlock = bBlock;
					if (bBlock)
					{
						foreach(KeyValuePair<string, IDxPropertyDescriptor> kvp in td.PropertyMap)
						{
							if (kvp.Value.PropertyDescriptor is BlockAttributePropertyDescriptor)
							{
								bNoBlock = false;
								break;
							}
						}
					}
				
					// Types in use are checked by default. When not all types are selected, the
					// stored selection decides instead.
					bool bChecked = td.IsInUse;
					//if SelectAllType is false, bChecked is computed from what is
					//stored in SelectedTypes.
					if (!mWizardData.ObjectPanelData.SelectAllType)
					{
						bChecked = mWizardData.ObjectPanelData.SelectedTypes.Contains(td.GlobalName);
					}

					// The value order must match the column order of the object table.
					objTable.Rows.Add(
						new object[] {  bChecked, td.GlobalName, 
										td.DisplayName, 
										bBlock ? blockString : nonBlockString, 
										GetTypeDisplayName(td), 
										bNoBlock,
                                        td.IsInUse});
				}
				return true;
			}
			catch(ACRX.Exception eex)
			{
				if (eex.ErrorStatus == ACRX.ErrorStatus.FileNotFound)
				{
					// No file name is known at this level, so an empty name is formatted in.
					MessageBox.Show(string.Format(LocalResources.GetString("FileNotFound"), "") /* Don't know specific file name in extraction manager */ , LocalResources.GetString("Error"));
				}
				else
				{
					//Pass Exception to upper level try-catch
					throw eex;
				}
			}
			return false;
		}

		private string GetTypeDisplayName(IDxTypeDescriptor td)
		{			
			if (td == null)
			{
				DBX.DebugUtil.Assert(false, "Empty IDxTypeDescriptor");
				return string.Empty;
			}

			Dictionary<string, string> objMap = WizardData.ObjectPanelData.ObjectDisplayNamePair;
			if (objMap != null && objMap.ContainsKey(td.GlobalName))
			{
				return objMap[td.GlobalName];
			}
			else
			{
				return td.DisplayName;
			}
		}

		/// <summary>
		/// Rebuilds the property table. In the wizard only properties of selected types are listed,
		/// unchecked, and the two object-type properties are left out. On the command line every
		/// property of every type is listed and checked.
		/// </summary>
		public void PopulatePropertyTable(bool commandLine)
		{
			//Get the list of selected types
			IDxDrawingDataExtractor extractor = mExtractionSettings.DrawingDataExtractor;
			List<IDxTypeDescriptor> tdlist = extractor.DiscoveredTypesAndProperties;
		
			//Now make property table accordingly
			DataTable propTable = mWizardData.PropertyTable;
			propTable.Clear();

			//Assume that the ObjectPanelData.SelectedTypes will not contain any 
			//objects of the wrong type.
			Hashtable propGlobalNameMap = new Hashtable();
			Hashtable displayNameMap = new Hashtable();
			if (!commandLine)
			{
				foreach (IDxTypeDescriptor td in tdlist)
				{
					if (mWizardData.ObjectPanelData.SelectedTypes.Contains(td.GlobalName))
					{
						foreach(KeyValuePair<string, IDxPropertyDescriptor> kvp in td.PropertyMap)
						{
							IDxPropertyDescriptor pd = kvp.Value;
							if (pd.GlobalName == "AcDxObjectTypeName" ||
								pd.GlobalName == "AcDxObjectTypeGlobalName")
								continue;

							// A property shared by several types is listed once, by global name.
							if (!propGlobalNameMap.Contains(pd.GlobalName))
							{
								propGlobalNameMap.Add(pd.GlobalName, null);
								//make sure display name is unique
								int i=1;
								string displayName = pd.DisplayName;
								// Clashing display names get a number suffix. For example, a
								// second "Name" becomes "Name1" and a third "Name2". The
								// descriptor itself is renamed, so later readers see the unique
								// name.
								while (displayNameMap.Contains(displayName))
								{
									displayName = pd.DisplayName + (i++);
								}
								displayNameMap.Add(displayName, null);
								if (pd.DisplayName != displayName)
									pd.DisplayName = displayName;

							
								string displayPropName = GetPropertyDisplayName(pd);
								propTable.Rows.Add(
									new object[] {false,         //checkbox initially false
										pd.GlobalName,				
										pd.DisplayName,				
										displayPropName, 
										pd.Category,
										pd.PropertyType.Name});

							}//if global name not exists
						}//property map in TD
					}//TD in selectedTypes
				}//TD list
			}
			else
			{
				foreach (IDxTypeDescriptor td in tdlist)
				{
					foreach(KeyValuePair<string, IDxPropertyDescriptor> kvp in td.PropertyMap)
					{
						IDxPropertyDescriptor pd = kvp.Value;
						if (!propGlobalNameMap.Contains(pd.GlobalName))
						{
							propGlobalNameMap.Add(pd.GlobalName, null);

							string displayPropName = GetPropertyDisplayName(pd);
							propTable.Rows.Add(
								new object[] {true,         //checkbox initially true
									pd.GlobalName,				
									pd.DisplayName,				
									displayPropName, 
									pd.Category,
									pd.PropertyType.Name});
						}
					}
				}
			}

		}

		/// <summary>
		/// Returns the user's display name for the property if one is stored, otherwise the
		/// descriptor's own name.
		/// </summary>
		private string GetPropertyDisplayName(IDxPropertyDescriptor pd)
		{
			if (pd == null)
			{
				DBX.DebugUtil.Assert(false, "Empty IDxPropertyDescriptor");
			}

			Dictionary<string, string> propMap = WizardData.PropertyPanelData.PropertyDisplayPair;
			string propValue;

			if (propMap != null && propMap.ContainsKey(pd.GlobalName))
			{
				propValue = propMap[pd.GlobalName];
			}
			else
			{
				propValue = pd.DisplayName;
			}
			return propValue;
		}

		/// <summary>
		/// Runs the extraction with the chosen or default types and properties, then loads the
		/// result into the refine panel. Returns false when extraction reports failure.
		/// </summary>
		internal bool PopulateReportTable(bool commandLine)
		{
			IDxDrawingDataExtractor extractor = mExtractionSettings.DrawingDataExtractor;
		
			//This is an emergency fix for RefinePanel handling of selection / deselection exceptions
			if (!mWizardData.PropertyPanelData.SelectedProperties.Contains("AcDxObjectTypeGlobalName"))
			{
				mWizardData.PropertyPanelData.SelectedProperties.Insert(0, "AcDxObjectTypeGlobalName");
			}
			if (!mWizardData.PropertyPanelData.SelectedProperties.Contains("AcDxObjectTypeName"))
			{
				mWizardData.PropertyPanelData.SelectedProperties.Insert(1, "AcDxObjectTypeName");
			}

			//Set the includes based on user selections, except if we are in a command line mode and 
			//are not using a template
			if (!commandLine || mWizardData.IsUsingTemplate)
			{
				extractor.Settings.SetSelectedTypesAndProperties(
					extractor.DiscoveredTypesAndProperties, 
					mWizardData.ObjectPanelData.SelectedTypes, 
					mWizardData.PropertyPanelData.SelectedProperties);
			}
			else
			{
				//Use default selections
				List<string> defaultTypes = new List<string>();
				List<string> defaultProps = new List<string>();
				List<IDxTypeDescriptor> tdList = extractor.DiscoveredTypesAndProperties;
				foreach (IDxTypeDescriptor td in tdList)
				{
					defaultTypes.Add(td.GlobalName);
					foreach (KeyValuePair<string, IDxPropertyDescriptor> kp in td.PropertyMap)
					{
						IDxPropertyDescriptor pd = kp.Value;
						if (!defaultProps.Contains(pd.GlobalName))
							defaultProps.Add(pd.GlobalName);
					}
				}
				mWizardData.ObjectPanelData.SelectedTypes = defaultTypes;
				mWizardData.PropertyPanelData.SelectedProperties = defaultProps;

				extractor.Settings.SetSelectedTypesAndProperties(
					extractor.DiscoveredTypesAndProperties,
					defaultTypes,
					defaultProps);
			}
		
			if (!commandLine)
			{
                extractor.OnProgress -= new DxProgressHandler(this.ExtractionProgressHandler);
                extractor.OnProgress += new DxProgressHandler(this.ExtractionProgressHandler);

                // The error handler is added here and removed in the finally block, so it is never
                // attached twice.
                extractor.OnError += new DxErrorHandler(DxUtil.DrawingDataExtractor_OnError);
                m_progressMeter = ProgressMeterFactory.CreateUpdateMeter();
                m_progressMeter.SetProgressPara(ParentWizard.WizardBase as Form, 0, 0);
                (ParentWizard.WizardBase as Form).Enabled = false;
                
            }
			
			try
			{				
				// Reset before each run. The progress handler counts non-uniform blocks during
				// extraction, and the total is reported once afterwards.
				m_nNonUniformBlockCount = 0;
				//Now do data extraction
				if (!extractor.ExtractData(mWizardData.GetRootDirectory()))
					return false;
			}
			catch (ACRX.Exception e)
			{
				throw e;
			}
			finally
			{
				if (!commandLine)
				{
					extractor.OnError -= new DxErrorHandler(DxUtil.DrawingDataExtractor_OnError);
					(ParentWizard.WizardBase as Form).Enabled = true;
					if (m_progressMeter != null)
					{
						m_progressMeter.Hide();
						m_progressMeter.Dispose();
					}
					if (m_nNonUniformBlockCount > 0)
					{
						MessageBox.Show(LocalResources.GetString("WarningNonUniformBlocks.Message"),
										LocalResources.GetString("WarningNonUniformBlocks.Title"),
										MessageBoxButtons.OK,
										MessageBoxIcon.Warning);
					}
				}
				else
				{
					if (m_nNonUniformBlockCount > 0)
					{
						EDI.Editor ed = AMT.Application.DocumentManager.MdiActiveDocument.Editor;
						string msg = LocalResources.GetString("WarningNonUniformBlocks.Message");
						ed.WriteMessage(msg);
					}
				}
			}

			//Insert refine panel report from result			
			mWizardData.RefinePanelData.InitDxReport(extractor.ExtractedData, extractor.DiscoveredTypesAndProperties);

			return true;
		}

		/// <summary>
		/// Exports the summary table to a file if asked, then places it in the drawing unless in
		/// edit mode. IO, argument and access errors are shown to the user and not rethrown.
		/// </summary>
		internal void Finish(bool bCmdLine)
		{
			EDI.Editor ed = AMT.Application.DocumentManager.MdiActiveDocument.Editor;
			try
			{
				// The summary table is built once and reused on later calls.
				if (mWizardData.AcDbTable == null)
				{
					mWizardData.AcDbTable = mWizardData.RefinePanelData.TableLook.CreateAcDbTable();
				}

				//Create external file
				if (mWizardData.OutputPanelData.IsExportFile)
				{						
					try
					{
						DataSet ds = new DataSet();

						//This is a lucky break, as the datatable is compliant for the 
						//datatableses algorithms used by AdoOutput
                        mWizardData.AcDbTable.TableName = "Summary";
						if (mWizardData.AcDbTable.DataSet != null)
						{
							mWizardData.AcDbTable.DataSet.Tables.Remove(mWizardData.AcDbTable);
						}
						ds.Tables.Add(mWizardData.AcDbTable);

						string fileName = mWizardData.OutputPanelData.OutputFileName;

						bool bSkipExport = false;
						// Only the command line asks about overwriting. Answering "No" skips the
						// export but still places the table, while cancelling skips both.
						if (bCmdLine && File.Exists(fileName))
						{
							string promptKeywords = string.Format(LocalResources.GetString("IDS_OVERWRITE_FILE_PROMPT"), fileName);
							promptKeywords += LocalResources.GetString("IDS_YESNO_KEYWORDS_PROMPT");
							
							//Get users response
							EDI.PromptKeywordOptions opts = new EDI.PromptKeywordOptions(promptKeywords, "Yes No");
							opts.Keywords.Default = "Yes";
							EDI.PromptResult pr = ed.GetKeywords(opts);
							if (pr.Status != EDI.PromptStatus.OK)
							{
								return;//cancel
							}
							switch(pr.StringResult)
							{
								case "Yes":
									break;
								case "No":
									bSkipExport = true;
									break;
								default:
									return;
							}
						}

						if (!bSkipExport)
						{
							AdoOutput.SaveDataSetToFile(fileName, ds, WizardData.OutputPanelData.OutputType);
					
							//Validate that the file was written						
							if (File.Exists(fileName))
							{
								string strss = string.Format(LocalResources.GetString("IDS_EXPORT_CONFIRMATION"), fileName);
								ed.WriteMessage(strss);
							}
							else	//should never happen
							{
								DBX.DebugUtil.Assert(false, string.Format("AcDxWizard: Failed to export file: \n\n{0}", fileName));
							}
						}
					}
					catch(System.IO.IOException e)
					{   // Assume we do not have permission to access the name file, or to get the file name from 
                        // the oufile panel checkbox, we have already verified access to the file's path with our load panel checkbox
						if (bCmdLine)
						{
							ed.WriteMessage(e.Message + "\n");
						}
						else
						{
							MessageBox.Show(e.Message, LocalResources.GetString("ExtractAlert"), MessageBoxButtons.OK, MessageBoxIcon.Error);
						}
					} 
				} 
				
				if (!mWizardData.IsEditMode && mWizardData.OutputPanelData.IsInsertTable)
				{
					PlaceTable(bCmdLine);
				}
			}
			catch(System.IO.IOException e)
			{
				if (bCmdLine)
				{
					ed.WriteMessage(e.Message + "\n");
				}
				else
				{
					MessageBox.Show(e.Message, LocalResources.GetString("ExtractAlert"), MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}

			catch(System.ArgumentNullException e)
			{
				if (bCmdLine)
				{
					ed.WriteMessage(e.Message + "\n");
				}
				else
				{
					MessageBox.Show(e.Message, LocalResources.GetString("ExtractAlert"), MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}

			catch(System.UnauthorizedAccessException e)
			{
				if(bCmdLine)
				{
					ed.WriteMessage(e.Message + "\n");
				}
				else
				{
					MessageBox.Show(e.Message, LocalResources.GetString("ExtractAlert"), MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}
		}

		/// <summary>
		/// Loads settings from a template or a settings file, with the extension matched
		/// case-insensitively. Returns null for an unknown extension, an unreadable template or any
		/// exception.
		/// </summary>
		public DxExtractionSettings LoadDxFile(string fileName)
		{
			try
			{
				FileInfo fileInfo = new FileInfo(fileName);
				if (!fileInfo.Exists)
					throw new FileNotFoundException();

				DxExtractionSettings dxExSetting = null;
				if (String.Compare(fileInfo.Extension, Template.Extension(), true) == 0)
				{
					Template curTemplate = Template.FromFile(fileName);
					if (curTemplate != null)
					{
						dxExSetting = DxExtractionSettings.FromTemplate(curTemplate, true) as DxExtractionSettings;
					}
					else
					{
						return null;
					}
				}
				else if (String.Compare(fileInfo.Extension, DxExtractionSettings.Extension(), true) == 0)
				{
					dxExSetting = DxExtractionSettings.FromFile(fileName) as DxExtractionSettings;
				}
			
				return dxExSetting;
			}
			catch(Exception e)
			{
				DBX.DebugUtil.Assert(false, e.Message);
				return null;
			}
		}

        /// <summary>
        /// Handles extraction progress. Null args reset the meter. A non-uniform block flag is
        /// counted and cleared, and extraction goes on. A cancel on the meter sets CancelExport.
        /// </summary>
        private void ExtractionProgressHandler(object sender, DxProgressEventArgs ea)
        {
            // Pumping messages here keeps the meter, and its cancel button, responsive during
            // extraction.
            System.Windows.Forms.Application.DoEvents();
            
            // Initialize the progress meter 
            if (ea == null)
            {
                m_progressMeter.CurrentValue = 0;
                m_progressMeter.Update();
                m_progressMeter.BringToFront();
                return;
            }

            // Checked for nonuniform block but still keep exporting other blocks
            if (ea.NonUniformBlock)
            {
                ++m_nNonUniformBlockCount;
                ea.NonUniformBlock = false;
                return;
            }
            
            if (m_progressMeter.canceled)
            {
                // Exit when click the progressbar's cancel button
                ea.CancelExport = true;
                return;
            }

            //update the progress meter
            string curFileName = Path.GetFileName(ea.FileName);
            m_progressMeter.FileName = curFileName;

            m_progressMeter.ProgressText = string.Format(LocalResources.GetString("ExtractionProgressText"), ea.CurFileNum, ea.TotalFileNum);
            // The total can change between events, so the bar maximum follows it.
            if (m_progressMeter.DxprogressBar.Maximum != ea.TotalFileNum)
            {
                m_progressMeter.DxprogressBar.Maximum = ea.TotalFileNum;
            }

            m_progressMeter.CurrentValue = ea.CurFileNum;
            
            // The meter is shown only while the current file number stays within the total.
            if (ea.CurFileNum <= ea.TotalFileNum)
            {
                m_progressMeter.Show();
                m_progressMeter.Update();
                m_progressMeter.BringToFront();
            }
        }

		#region data stream wrappers
		/// <summary>
		/// Opens the file for writing, creating it if absent, while still allowing others to read
		/// it. Any stream already open is closed first. IO failures come back as an IOException
		/// carrying the file name.
		/// </summary>
		public bool OpenStream(string filename)
		{
			try
			{
				if (m_stream != null)
				{
					m_stream.Close();
					m_stream = null;
				}

				//This special command only called if we have perm dir, so the filename is valid;
				if (filename == null || filename == "")
				{
					throw new ArgumentNullException("DxExtractionSetting contains no filename.");
				}

				m_stream = File.Open(filename, FileMode.OpenOrCreate, FileAccess.Write, FileShare.Read);

				return true;
			}
			catch (System.IO.IOException) 
			{ 
				if (m_stream != null)
				{
					m_stream.Close();
				}
                m_stream = null;
                throw new IOException(filename);

			}
			catch (System.UnauthorizedAccessException ex)
			{
				if (m_stream != null)
				{
					m_stream.Close();
				}
                m_stream = null;
                throw ex;
			}
		}

		public void CloseStream()
		{
			if (m_stream != null)
			{
				m_stream.Close();
				m_stream = null;
			}
		}
		#endregion
	}
}
