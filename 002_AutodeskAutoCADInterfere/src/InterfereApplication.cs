using System;
using System.Collections.Generic;
using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.AutoCAD.Interfere
{
    /// <summary>
    /// The INTERFERE command and the state its dialogs share: the two selection sets, the
    /// interfering pairs with the interference solid made for each, and the dialogs' choices,
    /// which are kept from one run to the next.
    /// </summary>
    internal class InterfereApplication
    {
        /// <summary>
        /// One interfering pair and the solid of their common volume.
        /// </summary>
        internal class InterferenceSet
        {
            internal ObjectId First;
            internal ObjectId Second;
            internal ObjectId Interference;
        }

        private SetCollection m_firstSet = new SetCollection();
        private SetCollection m_secondSet = new SetCollection();
        private List<InterferenceSet> m_interferenceSets = new List<InterferenceSet>();

        internal SetCollection FirstSelectionSet
        {
            get { return m_firstSet; }
        }

        internal SetCollection SecondSelectionSet
        {
            get { return m_secondSet; }
        }

        internal List<InterferenceSet> InterferenceSets
        {
            get { return m_interferenceSets; }
        }

        // The defaults match the dialogs' designer defaults.
        internal bool GuiZoom { get; set; } = true;
        internal bool EraseInterferenceObjects { get; set; } = true;
        internal bool HighlightPairs { get; set; } = true;

        /// <summary>
        /// Selects the first set (its Settings keyword opens the settings dialog) and the second
        /// (none checks the first set against itself), adds a solid on INTERFERECOLOR for each
        /// interfering pair, shows the results dialog and, if its box was checked, erases those
        /// solids again.
        /// </summary>
        [CommandMethod("INTERFERE")]
        public void Interfere()
        {
            Document doc = Util.curDoc();
            if (doc == null)
                return;
            m_firstSet.Clear();
            m_secondSet.Clear();
            m_interferenceSets.Clear();

            PromptSelectionOptions opts = new PromptSelectionOptions();
            opts.MessageForAdding = "\nSelect first set of objects or [Settings]";
            opts.SetKeywords("[Settings]", "Settings");
            opts.KeywordInput += new SelectionTextInputEventHandler(OnKeywordInput);
            PromptSelectionResult selRes = doc.Editor.GetSelection(opts);
            if (selRes.Status != PromptStatus.OK)
                return;
            AddSolids(m_firstSet, selRes.Value.GetObjectIds());
            if (m_firstSet.Count == 0)
            {
                Util.print("\nNo solids selected.");
                return;
            }

            Util.print("\nSelect second set of objects, or press Enter to check the first set against itself.");
            AddSolids(m_secondSet, Util.selectObjects());

            FindInterference(doc.Database);
            Util.print("\n" + Util.ObjectsComparedString(m_firstSet.Count, m_secondSet.Count));
            if (m_interferenceSets.Count == 0)
            {
                Util.print("\nObjects do not interfere.");
                return;
            }
            Util.print(string.Format("\nInterfering solids (first set): {0}\n               (second set): {1}\nInterfering pairs: {2}",
                CountInterferingIdsInSet(m_firstSet), CountInterferingIdsInSet(m_secondSet), m_interferenceSets.Count));

            using (InterfereForm form = new InterfereForm(this))
            {
                form.UpdateControls(m_firstSet.Count, m_secondSet.Count);
                Application.ShowModalDialog(form);
            }
            if (EraseInterferenceObjects)
                EraseInterference(doc.Database);
        }

        private void OnKeywordInput(object sender, SelectionTextInputEventArgs e)
        {
            using (SettingsForm form = new SettingsForm(this))
                Application.ShowModalDialog(form);
        }

        // Adds the ids of the solids among the given objects
        private void AddSolids(SetCollection set, ObjectId[] ids)
        {
            if (ids == null)
                return;
            using (ReadOnlyTransaction trans = new ReadOnlyTransaction(Util.curDb()))
            {
                foreach (ObjectId id in ids)
                {
                    if (trans.GetObject(id) is Solid3d)
                        set.Add(id);
                }
            }
        }

        // The ids of the set, in a fixed order
        private static ObjectId[] SortedIds(SetCollection set)
        {
            ObjectId[] ids = new ObjectId[set.Count];
            set.CopyTo(ids, 0);
            Array.Sort(ids);
            return ids;
        }

        /// <summary>
        /// Checks each solid of the first set against each of the second, or against the others of
        /// the first when there is no second set. A solid is not checked against itself, and a pair
        /// that both sets hold is checked once.
        /// </summary>
        private void FindInterference(Database db)
        {
            SetCollection second = (m_secondSet.Count == 0) ? m_firstSet : m_secondSet;
            using (Transaction trans = db.TransactionManager.StartTransaction())
            {
                foreach (ObjectId id1 in SortedIds(m_firstSet))
                {
                    foreach (ObjectId id2 in SortedIds(second))
                    {
                        if (id1 == id2 || (second.Contains(id1) && m_firstSet.Contains(id2) && id1.CompareTo(id2) > 0))
                            continue;
                        Solid3d solid1 = (Solid3d)trans.GetObject(id1, OpenMode.ForRead);
                        Solid3d solid2 = (Solid3d)trans.GetObject(id2, OpenMode.ForRead);
                        bool interfere;
                        Solid3d common;
                        solid1.CheckInterference(solid2, true, out interfere, out common);
                        if (!interfere)
                            continue;
                        common.Color = db.Interferecolor;
                        InterferenceSet set = new InterferenceSet();
                        set.First = id1;
                        set.Second = id2;
                        set.Interference = Util.PostEntityToDb(trans, db, common);
                        m_interferenceSets.Add(set);
                    }
                }
                trans.Commit();
            }
        }

        private void EraseInterference(Database db)
        {
            using (Transaction trans = db.TransactionManager.StartTransaction())
            {
                foreach (InterferenceSet set in m_interferenceSets)
                {
                    if (Util.IsValidObjectId(set.Interference))
                        trans.GetObject(set.Interference, OpenMode.ForWrite).Erase();
                }
                trans.Commit();
            }
        }

        // The number of objects of the set that interfere with some other
        internal int CountInterferingIdsInSet(SetCollection set)
        {
            int count = 0;
            foreach (ObjectId id in set)
            {
                foreach (InterferenceSet iset in m_interferenceSets)
                {
                    if (iset.First == id || iset.Second == id)
                    {
                        count++;
                        break;
                    }
                }
            }
            return count;
        }

        /// <summary>
        /// Highlights the pair, or else the interference solid, of the set, and zooms to what it
        /// highlights when asked.
        /// </summary>
        internal void IdentifyInterference(int index, bool pairs, bool zoom)
        {
            InterferenceSet set = m_interferenceSets[index];
            ObjectId[] ids = pairs ? new ObjectId[] { set.First, set.Second } : new ObjectId[] { set.Interference };
            Extents3d? extents = ForEachEntity(ids, delegate (Entity ent) { ent.Highlight(); });
            if (zoom && extents.HasValue)
                ZoomTo(extents.Value);
        }

        internal void UnHighlightCurrentSet(int index)
        {
            InterferenceSet set = m_interferenceSets[index];
            ForEachEntity(new ObjectId[] { set.First, set.Second, set.Interference }, delegate (Entity ent) { ent.Unhighlight(); });
        }

        internal void ZoomToAllInterferingObjectExtents()
        {
            List<ObjectId> ids = new List<ObjectId>();
            foreach (InterferenceSet set in m_interferenceSets)
                ids.AddRange(new ObjectId[] { set.First, set.Second, set.Interference });
            Extents3d? extents = ForEachEntity(ids, delegate (Entity ent) { });
            if (extents.HasValue)
                ZoomTo(extents.Value);
        }

        // Runs the action on each entity that is not erased and returns their joint extents
        private static Extents3d? ForEachEntity(IEnumerable<ObjectId> ids, Action<Entity> action)
        {
            Extents3d? extents = null;
            using (ReadOnlyTransaction trans = new ReadOnlyTransaction(Util.curDb()))
            {
                foreach (ObjectId id in ids)
                {
                    Entity ent = trans.GetObject(id) as Entity;
                    if (ent == null)
                        continue;
                    action(ent);
                    Extents3d entExtents = ent.GeometricExtents;
                    if (extents.HasValue)
                        entExtents.AddExtents(extents.Value);
                    extents = entExtents;
                }
            }
            return extents;
        }

        private static void ZoomTo(Extents3d extents)
        {
            ViewTableRecord view = new ViewTableRecord();
            view.CenterPoint = new Point2d((extents.MinPoint.X + extents.MaxPoint.X) / 2, (extents.MinPoint.Y + extents.MaxPoint.Y) / 2);
            view.Width = extents.MaxPoint.X - extents.MinPoint.X;
            view.Height = extents.MaxPoint.Y - extents.MinPoint.Y;
            Util.curDoc().Editor.SetCurrentView(view);
        }
    }
}
