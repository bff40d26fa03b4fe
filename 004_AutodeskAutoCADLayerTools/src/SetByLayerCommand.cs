/*
 * Resets the color, linetype, lineweight, material and plot style of selected entities to ByLayer.
 * SetBylayer drives the whole run: it shows the current settings and gets a selection, during
 * which keyword input opens a settings dialog. It then asks whether ByBlock values and block
 * contents are included, saves the choices to the SETBYLAYERMODE system variable, edits the
 * entities and reports counts. All settings live in one BitArray that the constructor loads from
 * that variable. ChangeEntityToByLayer does the edits inside a single transaction and recurses
 * into block definitions and attributes.
 */
namespace Autodesk.AutoCAD.LayerTools
{
   using System;
   using System.Collections;
   using System.Collections.Specialized;
   using System.Drawing;
   using System.Windows.Forms;
   using Autodesk.AutoCAD.DatabaseServices;
   using Autodesk.AutoCAD.EditorInput;

   class SetByLayerCommand
   {
      // Internal & private members
      // --------------------------
      internal const string PropsToChangeKeywords = "Color LType LWeight Material PStyle";
      internal const string  ColorKW = "Color";
      internal const string  LTypeKW = "LType";
      internal const string  LWeightKW = "LWeight";
      internal const string  MaterialKW = "Material";
      internal const string  PStyleKW = "PStyle";

      internal const string YesNoKeywords = "Yes No";
      internal const string YesKW = "Yes";
      internal const string NoKW = "No";

      internal const string SettingsKW = "Settings";

      internal const string MaterialByLayerName = "ByLayer";
      internal const string MaterialByBlockName = "ByBlock";

      internal const string PlotStyleByLayerName = "ByLayer";
      internal const string PlotStyleByBlockName = "ByBlock";

      // Indices for the to entries in the BitArray below
      private static int ChangeColor = 0;
      private static int ChangeLinetype = 1;
      private static int ChangeLineWeight = 2;
      private static int ChangeMaterial = 3;
      private static int ChangePlotStyle = 4;
      private static int ChangeByBlock = 5;
      private static int TraverseIntoBlocks = 6;
      /// <summary>
      /// Sizes m_Flags. A new flag needs its own index here and a matching bit in both
      /// CaptureCurrentSetByLayerMode and StoreSetByLayerMode, or it will not be loaded or saved.
      /// </summary>
      private static int NumBitFlags = 7;


      Editor m_editor;
      /// <summary>
      /// Filled by SetBylayer and read by ChangePropertiesToByLayer, so changes can only run after
      /// a selection that returned OK.
      /// </summary>
      PromptSelectionResult m_selset;
      /// <summary>
      /// Only valid while ChangePropertiesToByLayer is running; ChangeEntityToByLayer opens every
      /// layer, block and entity through it.
      /// </summary>
      Transaction m_trans;
      /// <summary>
      /// True when the drawing's PlotStyleMode is false. Only then does the plot style flag affect
      /// prompts, status text or edits.
      /// </summary>
      bool m_NamedPlotStyles;

      /// <summary>
      /// Shared settings for the whole run. They are loaded from SETBYLAYERMODE at construction,
      /// changed by the dialog and the two Yes/No prompts, and written back by StoreSetByLayerMode.
      /// </summary>
      BitArray m_Flags;

      /// <summary>
      /// Counters start at zero in the constructor and are never reset, so they total every entity
      /// this instance processes at depth zero. Entities on locked layers are counted in
      /// m_ObjectsLocked, not in m_ObjectsUnchanged.
      /// </summary>
      int m_ObjectsChanged;
      int m_ObjectsLocked;
      int m_ObjectsUnchanged;
      StringCollection m_TraversedBlocks;
      // This value represents how "deep" inside a block we are. A value of "0" indicates that
      // the routine is processing "top level" objects, while higher numbers mean we are
      // processing sub-objects inside a block.
      short m_TraversingBlockDepth;
      // This value represents whether any block definitions were changed. If changes are made
      // to a block definition, undo is flagged as requiring a regen.
      bool m_blockDefsEdited;
      

      // Public methods & properties
      // ---------------------------
      public void SetBylayer()
      {
         PromptSelectionOptions selOptions = new PromptSelectionOptions();
         selOptions.RejectObjectsFromNonCurrentSpace = true;
         selOptions.RejectObjectsOnLockedLayers = true;
         selOptions.RejectPaperspaceViewport = true;
         selOptions.SetKeywords(LocalResources.GetString("SETBYLAYER_SELECTION_LOCAL_KEYWORDS"), SetByLayerCommand.SettingsKW);

         selOptions.MessageForAdding = LocalResources.GetString("SETBYLAYER_SELECTION_PROMPT");
         selOptions.KeywordInput += new SelectionTextInputEventHandler(selOptions_PropertiesToChange);

         DisplayStatus();
         // Keyword input during selection raises selOptions_PropertiesToChange, which may change
         // m_Flags before this call returns.
         m_selset = m_editor.GetSelection(selOptions);
         // A cancelled or failed selection returns before StoreSetByLayerMode, so changes made in
         // the dialog are not saved.
         if (m_selset.Status != PromptStatus.OK)
         {
            return;
         }

         // Plot style counts as something to change only with named plot styles. For example, with
         // only the plot style bit set in a drawing whose PlotStyleMode is true, this branch is
         // taken.
         if (!m_Flags[ChangeColor] && !m_Flags[ChangeLinetype] && !m_Flags[ChangeLineWeight] && !m_Flags[ChangeMaterial] &&
            !(m_NamedPlotStyles && m_Flags[ChangePlotStyle]))
         {
            m_editor.WriteMessage("\n" + LocalResources.GetString("SETBYLAYER_FINALSTATS_NOTHINGTOCHANGE"));
            // The settings are still saved here, so dialog changes persist even though nothing is
            // edited.
            StoreSetByLayerMode();
            return;
         }

         // A false result from either prompt means the user cancelled, so the command stops
         // without saving settings or editing anything.
         if (!GetByBlockToggle())
         {
            return;
         }

         if (!GetBlockTraversalToggle())
         {
            return;
         }

         // Settings are saved before the edits, so the chosen mode persists even if the edit pass
         // throws.
         this.StoreSetByLayerMode();
         this.ChangePropertiesToByLayer();
         this.DisplayFinalStatus();
      }

      public SetByLayerCommand()
      {
         Autodesk.AutoCAD.ApplicationServices.Document docMgr = Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument;
         m_editor = docMgr.Editor;
         Autodesk.AutoCAD.ApplicationServices.Document doc = Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument;   
         Database tmpDb = doc.Database;
         m_NamedPlotStyles = !tmpDb.PlotStyleMode;

         m_Flags = new BitArray(NumBitFlags);
         this.CaptureCurrentSetByLayerMode();

         m_ObjectsChanged = 0;
         m_ObjectsLocked = 0;
         m_ObjectsUnchanged = 0;
         m_TraversedBlocks = new StringCollection();
         m_TraversingBlockDepth = 0;
         m_blockDefsEdited = false;
      }


      // Private methods
      // ---------------

      /// <summary>
      /// Changes the toggle flags to reflect the AutoCAD system variable SetByLayerMode
      /// </summary>
      private void CaptureCurrentSetByLayerMode()
      {
         Int32 SBLmode;

         // Bit n of the variable maps to flag index n. For example, a value of 19 (16+2+1) sets
         // color, linetype and plot style and clears the other four flags.
         SBLmode = Convert.ToInt32(Autodesk.AutoCAD.ApplicationServices.Application.GetSystemVariable("SETBYLAYERMODE"));

         this.m_Flags[SetByLayerCommand.ChangeColor]         = ((SBLmode &  1) !=  0);
         this.m_Flags[SetByLayerCommand.ChangeLinetype]      = ((SBLmode &  2) !=  0);
         this.m_Flags[SetByLayerCommand.ChangeLineWeight]    = ((SBLmode &  4) !=  0);
         this.m_Flags[SetByLayerCommand.ChangeMaterial]      = ((SBLmode &  8) !=  0);
         this.m_Flags[SetByLayerCommand.ChangePlotStyle]     = ((SBLmode & 16) !=  0);
         this.m_Flags[SetByLayerCommand.ChangeByBlock]       = ((SBLmode & 32) !=  0);
         this.m_Flags[SetByLayerCommand.TraverseIntoBlocks]  = ((SBLmode & 64) !=  0);
      }

      /// <summary>
      /// Changes the AutoCAD system variable SetByLayerMode using the toggle flags
      /// </summary>
      private void StoreSetByLayerMode()
      {
         // Rebuilds the variable from the flags using the same bit layout as
         // CaptureCurrentSetByLayerMode. The plot style bit is kept even when plot styles are not
         // named.
         Int32 NewSBLmode = 0;
         Int32 SBLmode;

         if (m_Flags[SetByLayerCommand.ChangeColor])        NewSBLmode |=  1;
         if (m_Flags[SetByLayerCommand.ChangeLinetype])     NewSBLmode |=  2;
         if (m_Flags[SetByLayerCommand.ChangeLineWeight])   NewSBLmode |=  4;
         if (m_Flags[SetByLayerCommand.ChangeMaterial])     NewSBLmode |=  8;
         if (m_Flags[SetByLayerCommand.ChangePlotStyle])    NewSBLmode |= 16;
         if (m_Flags[SetByLayerCommand.ChangeByBlock])      NewSBLmode |= 32;
         if (m_Flags[SetByLayerCommand.TraverseIntoBlocks]) NewSBLmode |= 64;


         SBLmode = Convert.ToInt32(Autodesk.AutoCAD.ApplicationServices.Application.GetSystemVariable("SETBYLAYERMODE"));
         // Writes only when the value differs, so an unchanged mode does not set the system
         // variable.
         if (SBLmode != NewSBLmode)
         {
            Autodesk.AutoCAD.ApplicationServices.Application.SetSystemVariable("SETBYLAYERMODE", NewSBLmode);
         }
      }

      /// <summary>
      /// Lists each enabled property after the heading; plot style appears only when plot styles
      /// are named.
      /// </summary>
      private void DisplayStatus()
      {
         string StatusMessage = LocalResources.GetString("SETBYLAYER_CURRENTPROPS_MESSAGE");

         if (m_Flags[SetByLayerCommand.ChangeColor])        StatusMessage += LocalResources.GetString("SETBYLAYER_PROPERTIES_COLOR");
         if (m_Flags[SetByLayerCommand.ChangeLinetype])     StatusMessage += LocalResources.GetString("SETBYLAYER_PROPERTIES_LINETYPE");
         if (m_Flags[SetByLayerCommand.ChangeLineWeight])   StatusMessage += LocalResources.GetString("SETBYLAYER_PROPERTIES_LINEWEIGHT");
         if (m_Flags[SetByLayerCommand.ChangeMaterial])     StatusMessage += LocalResources.GetString("SETBYLAYER_PROPERTIES_MATERIAL");
         if (m_Flags[SetByLayerCommand.ChangePlotStyle] && m_NamedPlotStyles) StatusMessage += LocalResources.GetString("SETBYLAYER_PROPERTIES_PLOTSTYLE");

         m_editor.WriteMessage("\n" + StatusMessage);
      }

      /// <summary>
      /// Does not inspect the keyword in e, so any keyword input during selection opens the dialog.
      /// </summary>
      private void selOptions_PropertiesToChange(object sender, SelectionTextInputEventArgs e)
      {
         SetByLayer_Settings_Dialog dlg = new SetByLayer_Settings_Dialog();
         dlg.ColorToggle = m_Flags[SetByLayerCommand.ChangeColor];
         dlg.LinetypeToggle = m_Flags[SetByLayerCommand.ChangeLinetype];
         dlg.LineweightToggle = m_Flags[SetByLayerCommand.ChangeLineWeight];
         dlg.MaterialToggle = m_Flags[SetByLayerCommand.ChangeMaterial];
         dlg.PlotStyleToggle = m_Flags[SetByLayerCommand.ChangePlotStyle];
         // With plot styles that are not named, the box is shown unchecked and disabled, and the
         // stored plot style flag is left as it was.
         if (!m_NamedPlotStyles)
         {
            dlg.PlotStyleToggle = false;
            dlg.DisablePlotStyleToggle();
         }

         DialogResult result = Autodesk.AutoCAD.ApplicationServices.Application.ShowModalDialog(Autodesk.AutoCAD.ApplicationServices.Application.MainWindow, dlg);
         // Cancel leaves m_Flags untouched. OK copies the boxes back and reprints the status line,
         // so the user sees the new settings before finishing the selection.
         if (result == DialogResult.OK)
         {
            m_Flags[SetByLayerCommand.ChangeColor] = dlg.ColorToggle;
            m_Flags[SetByLayerCommand.ChangeLinetype] = dlg.LinetypeToggle;
            m_Flags[SetByLayerCommand.ChangeLineWeight] = dlg.LineweightToggle;
            m_Flags[SetByLayerCommand.ChangeMaterial] = dlg.MaterialToggle;
            if (m_NamedPlotStyles)
            {
               m_Flags[SetByLayerCommand.ChangePlotStyle] = dlg.PlotStyleToggle;
            }
            this.DisplayStatus();
         }
      }

      private bool GetByBlockToggle()
      {
         PromptResult pRes;
         PromptKeywordOptions pKeyOpts = new PromptKeywordOptions("\n" + LocalResources.GetString("SETBYLAYER_CHANGEBYBLOCK_PROMPT"), 
            SetByLayerCommand.YesNoKeywords);
         pKeyOpts.AllowNone = true;
         pKeyOpts.AllowArbitraryInput = false;
         // The default keyword mirrors the current flag, so pressing Enter (PromptStatus.None)
         // keeps it and still returns true.
         pKeyOpts.Keywords.Default = m_Flags[SetByLayerCommand.ChangeByBlock] ? SetByLayerCommand.YesKW : SetByLayerCommand.NoKW;

         pRes = m_editor.GetKeywords(pKeyOpts);
         if (pRes.Status == PromptStatus.None)
         {
            return true;
         }

         // Anything other than OK or None, such as Escape, returns false and makes SetBylayer
         // stop.
         if (pRes.Status != PromptStatus.OK)
         {
            return false;
         }

         switch(pRes.StringResult)
         {
         case SetByLayerCommand.YesKW:
            m_Flags[SetByLayerCommand.ChangeByBlock] = true;
            break;

         case SetByLayerCommand.NoKW:
            m_Flags[SetByLayerCommand.ChangeByBlock] = false;
            break;
         }

         return true;
      }

      private bool GetBlockTraversalToggle()
      {
         PromptResult pRes;
         PromptKeywordOptions pKeyOpts = new PromptKeywordOptions("\n" + LocalResources.GetString("SETBYLAYER_INCLUDEBLOCKS_PROMPT"), 
            SetByLayerCommand.YesNoKeywords);
         pKeyOpts.AllowNone = true;
         pKeyOpts.AllowArbitraryInput = false;
         // Same pattern as GetByBlockToggle: Enter keeps the current traversal flag and any other
         // non-OK status returns false.
         pKeyOpts.Keywords.Default = m_Flags[SetByLayerCommand.TraverseIntoBlocks] ? SetByLayerCommand.YesKW : SetByLayerCommand.NoKW;

         pRes = m_editor.GetKeywords(pKeyOpts);
         if (pRes.Status == PromptStatus.None)
         {
            return true;
         }

         if (pRes.Status != PromptStatus.OK)
         {
            return false;
         }

         switch(pRes.StringResult)
         {
         case SetByLayerCommand.YesKW:
            m_Flags[SetByLayerCommand.TraverseIntoBlocks] = true;
            break;

         case SetByLayerCommand.NoKW:
            m_Flags[SetByLayerCommand.TraverseIntoBlocks] = false;
            break;
         }

         return true;
      }

      private void ChangePropertiesToByLayer()
      {
         Editor ed = Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument.Editor;
         Database db = Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument.Database;

         // All edits share one transaction, and the using block disposes it. If an exception
         // occurs before Commit, the edits are not kept.
         m_trans = db.TransactionManager.StartTransaction();
         using (m_trans)
         {
            SelectedObject selobj;
            Entity ent;

            foreach (SelectedObject elem in m_selset.Value)
            {
               selobj = elem;
               // Opened for read only; ChangeEntityToByLayer upgrades the entity itself once it
               // knows the layer is not locked.
               ent = (Entity)m_trans.GetObject(selobj.ObjectId, OpenMode.ForRead);
               ChangeEntityToByLayer(ent);
            }

            // Set when any block definition content changed, so undoing this command triggers a
            // regen.
            if (m_blockDefsEdited)
            {
               Autodesk.AutoCAD.Internal.Utils.SetUndoRequiresRegen(db);
            }

            m_trans.Commit();
         }
      }

      private bool ChangeEntityToByLayer(Entity ent)
      {
         Database db = Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument.Database;
         bool objectChanged = false;

         LayerTableRecord layer = (LayerTableRecord)m_trans.GetObject(ent.LayerId, OpenMode.ForRead);
         // A locked layer ends processing of this entity before UpgradeOpen, and nothing on it or
         // inside it is touched.
         if (layer.IsLocked)
         {
            if (m_TraversingBlockDepth == 0)
            {
               m_ObjectsLocked++;
            }
            return false;
         }

         ent.UpgradeOpen();

         // Every property follows the same rule. A value already ByLayer is skipped, and a ByBlock
         // value is replaced only when ChangeByBlock is set. For example, a red entity becomes
         // ByLayer, while a ByBlock entity stays ByBlock unless that flag is on.
         if (m_Flags[SetByLayerCommand.ChangeColor] && !ent.Color.IsByLayer)
         {
            if (m_Flags[SetByLayerCommand.ChangeByBlock] || !ent.Color.IsByBlock)
            {
               ent.Color = Autodesk.AutoCAD.Colors.Color.FromColorIndex(Autodesk.AutoCAD.Colors.ColorMethod.ByLayer, Convert.ToInt16(256));
               objectChanged = true;
            }
         }

         if (m_Flags[SetByLayerCommand.ChangeLinetype] && ent.LinetypeId != db.ByLayerLinetype)
         {
            if (m_Flags[SetByLayerCommand.ChangeByBlock] || ent.LinetypeId != db.ByBlockLinetype)
            {
               ent.LinetypeId = db.ByLayerLinetype;
               objectChanged = true;
            }
         }

         if (m_Flags[SetByLayerCommand.ChangeLineWeight] && ent.LineWeight != LineWeight.ByLayer)
         {
            if (m_Flags[SetByLayerCommand.ChangeByBlock] || ent.LineWeight != LineWeight.ByBlock)
            {
               ent.LineWeight = LineWeight.ByLayer;
               objectChanged = true;
            }
         }

         // Material and plot style are compared by name against the ByLayer and ByBlock constants
         // above.
         if (m_Flags[SetByLayerCommand.ChangeMaterial] && ent.Material != SetByLayerCommand.MaterialByLayerName)
         {
            if (m_Flags[SetByLayerCommand.ChangeByBlock] || ent.Material != SetByLayerCommand.MaterialByBlockName)
            {
               ent.Material = SetByLayerCommand.MaterialByLayerName;
               objectChanged = true;
            }
         }

         if (m_NamedPlotStyles && m_Flags[SetByLayerCommand.ChangePlotStyle] && ent.PlotStyleName != SetByLayerCommand.PlotStyleByLayerName)
         {
            if (m_Flags[SetByLayerCommand.ChangeByBlock] || ent.PlotStyleName != SetByLayerCommand.PlotStyleByBlockName)
            {
               ent.PlotStyleName = SetByLayerCommand.PlotStyleByLayerName;
               objectChanged = true;
            }
         }

         if (m_Flags[SetByLayerCommand.TraverseIntoBlocks])
         {
            BlockReference insertEnt = ent as BlockReference;
            if (insertEnt != null)
            {
               BlockTableRecord insertedBlock = (BlockTableRecord) m_trans.GetObject(insertEnt.BlockTableRecord, OpenMode.ForRead);
               // External-reference, overlay and dependent definitions are skipped. A definition
               // is edited at most once per run, keyed by name, even when several selected
               // references share it.
               if (!insertedBlock.IsFromExternalReference && 
                   !insertedBlock.IsFromOverlayReference &&
                   !insertedBlock.IsDependent &&
                   !m_TraversedBlocks.Contains(insertedBlock.Name))
               {
                  m_TraversedBlocks.Add(insertedBlock.Name);
                  insertedBlock.UpgradeOpen();
                  Entity blockEnt;
                  foreach (ObjectId id in insertedBlock)
                  {
                     blockEnt = (Entity) m_trans.GetObject(id, OpenMode.ForRead);
                     // Depth is raised around nested entities so only top-level entities increment
                     // the counters. Nested changes still propagate through objectChanged.
                     m_TraversingBlockDepth++;
                     if (ChangeEntityToByLayer(blockEnt))
                     {
                        objectChanged = true;
                     }
                     m_TraversingBlockDepth--;
                  }
               }

               Entity attEnt;
               // Attributes belong to each reference, so they are processed for every reference,
               // even when its definition was already traversed.
               foreach (ObjectId id in insertEnt.AttributeCollection)
               {
                  attEnt = (Entity) m_trans.GetObject(id, OpenMode.ForRead);
                  if (ChangeEntityToByLayer(attEnt))
                  {
                     objectChanged = true;
                  }
               }

               // objectChanged also includes changes to the reference's own properties above. Any
               // change marks block definitions as edited and flags every reference to this
               // definition so its graphics update.
               if (objectChanged)
               {
                  m_blockDefsEdited = true;
                  ObjectIdCollection blockRefIds = insertedBlock.GetBlockReferenceIds(false, false);
                  BlockReference instanceBlock;
                  foreach (ObjectId id in blockRefIds)
                  {
                     // The last argument opens references even on locked layers, so they can still
                     // be flagged.
                     instanceBlock = (BlockReference)m_trans.GetObject(id, OpenMode.ForWrite, false, true);
                     instanceBlock.RecordGraphicsModified(true);
                  }
               }
            }
         }

         if (objectChanged)
         {
            if (m_TraversingBlockDepth == 0)
            {
               m_ObjectsChanged++;
            }
         }
         else
         {
            if (m_TraversingBlockDepth == 0)
            {
               m_ObjectsUnchanged++;
            }
         }

         return objectChanged;
      }

      private void DisplayFinalStatus()
      {
         // The message depends on the counts. Zero changes gives NOCHANGES whatever the unchanged
         // count. For example, 3 changed and 1 unchanged picks the Nx1 message with 3 as its
         // argument.
         if (m_ObjectsChanged == 0)
         {
            m_editor.WriteMessage("\n" + LocalResources.GetString("SETBYLAYER_FINALSTATS_NOCHANGES"));
         }
         else if (m_ObjectsChanged == 1 && m_ObjectsUnchanged == 0)
         {
            m_editor.WriteMessage("\n" + LocalResources.GetString("SETBYLAYER_FINALSTATS_MESSAGE_1"));
         }
         else if (m_ObjectsChanged > 1 && m_ObjectsUnchanged == 0)
         {
            m_editor.WriteMessage("\n" + LocalResources.GetString("SETBYLAYER_FINALSTATS_MESSAGE_N"), m_ObjectsChanged);
         }
         else if (m_ObjectsChanged == 1 && m_ObjectsUnchanged == 1)
         {
            m_editor.WriteMessage("\n" + LocalResources.GetString("SETBYLAYER_FINALSTATS_MESSAGE_1x1"));
         }
         else if (m_ObjectsChanged == 1 && m_ObjectsUnchanged > 1)
         {
            m_editor.WriteMessage("\n" + LocalResources.GetString("SETBYLAYER_FINALSTATS_MESSAGE_1xN"), m_ObjectsUnchanged);
         }
         else if (m_ObjectsChanged > 1 && m_ObjectsUnchanged == 1)
         {
            m_editor.WriteMessage("\n" + LocalResources.GetString("SETBYLAYER_FINALSTATS_MESSAGE_Nx1"), m_ObjectsChanged);
         }
         else if (m_ObjectsChanged > 1 && m_ObjectsUnchanged > 1)
         {
            m_editor.WriteMessage("\n" + LocalResources.GetString("SETBYLAYER_FINALSTATS_MESSAGE_NxN"), m_ObjectsChanged, m_ObjectsUnchanged);
         }
      }
   }
}
