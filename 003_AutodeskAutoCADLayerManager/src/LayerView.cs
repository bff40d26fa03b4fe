/*
 * Presents the layer table as a list that Windows Forms data binding can display, sort and track.
 * Its backing ArrayList holds filter records first and layer records after them. A cached boundary
 * index lets sorting and filter invalidation touch only the right part. SetCurrentView rebuilds
 * the whole list from a filter, the quick filter and the manager's layers, then raises a reset and
 * reapplies the sort kept in Commands.Current. Single edits go through AddLayer, RemoveLayer,
 * AddFilterRecord and the property-change handler, which raise ListChanged notifications for
 * single rows and mark the view for later re-filtering by SyncWithCurrentFilter.
 */
namespace Autodesk.AutoCAD.LayerManager
{

    using System.Runtime.CompilerServices;
    using System.Collections;
    using System.Text;
    using System;
    using System.ComponentModel;
    using System.Globalization;
    using System.Windows.Forms;
    using Autodesk.AutoCAD.Runtime;
    using Autodesk.AutoCAD.DatabaseServices;
    using System.Collections.Generic;

    /// <summary>
    /// Binding list whose rows are AbstractRecord objects; each record added through Add or Insert
    /// gets the PropertyChanged handler, so edits in a record show up as ItemChanged notifications.
    /// </summary>
    internal class LayerView : ITypedList, IBindingList
    {
        /// <summary>
        /// Name returned by GetListName for any accessor list, so bound controls see a single table
        /// under this name.
        /// </summary>
        public const string TableName = "LayerView";
        private ArrayList propArray_ = new ArrayList();
        private LayerViewManager mgr_;
        /// <summary>
        /// Filter whose record is wired while it is the current view; Clear unwires it and sets
        /// this back to null before a new view is built.
        /// </summary>
        private LayerFilterProxy curFilter_;

        private EventHandler BeforeSortCachedDelegate;
        private EventHandler AfterSortCachedDelegate;
        private EventHandler BeforeResetViewCachedDelegate;
        private ListChangedEventHandler ListChangedCachedDelegate;
        private EventHandler AfterResetViewCachedDelegate;

        /// <summary>
        /// Keeps the manager, which supplies the layers, the current filter proxy and the filter
        /// display options used on every rebuild.
        /// </summary>
        public LayerView(LayerViewManager mgr)
        {
            Database workingDatabase = mgr.CurrentDatabase;
            this.mgr_ = mgr;
            return;
        }

        #region IList Members

        /// <summary>
        /// Backing store: filter records sit at indices below IndexOfFirstLayer and layer records
        /// take the rest; Clear, AddFilterRecord and RemoveFilterRecord keep the cached boundary in
        /// step.
        /// </summary>
        private ArrayList impl_ = new ArrayList();
        /// <summary>
        /// Extra filter built from QuickFilter; before inversion, a layer is shown only when both
        /// the current filter and this one accept it.
        /// </summary>
        LayerFilter quickFilter_ = new LayerFilter();
        string quickFilterString_;

        /// <summary>
        /// Subscribes the change handler so property edits on a record raise ItemChanged and may
        /// mark the view for re-filtering; value must be an AbstractRecord or the cast throws
        /// InvalidCastException.
        /// </summary>
        private void WireEvents(object value)
        {
            AbstractRecord v = (AbstractRecord)value;
            v.PropertyChanged += new PropertyChangedEventHandler(AbstractRecord_PropertyChanged);
            return;
        }

        private void UnwireEvents(object value)
        {
            AbstractRecord v = (AbstractRecord)value;
            // A new delegate for the same instance method compares equal to the one added by
            // WireEvents, so this detaches that handler.
            v.PropertyChanged -= new PropertyChangedEventHandler(AbstractRecord_PropertyChanged);
            return;
        }

        // Properties
        public bool IsReadOnly
        {
            get
            {
                return this.impl_.IsReadOnly;
            }
        }

        public object this[int index]
        {
            get
            {
                return this.impl_[index];
            }
            set
            {
            }
        }

        // Methods
        public void RemoveAt(int index)
        {
            this.impl_.RemoveAt(index);
            return;
        }

        public void Insert(int index, object value)
        {
            this.WireEvents(value);
            this.impl_.Insert(index, value);
            return;
        }

        public void Remove(object value)
        {
            this.impl_.Remove(value);
            return;
        }

        public bool Contains(object value)
        {
            return this.impl_.Contains(value);
        }

        /// <summary>
        /// Unwires every row and the current filter record and drops the cached boundary, so
        /// IndexOfFirstLayer rescans after the next rebuild. Raises no ListChanged event;
        /// SetCurrentView fires a reset afterwards.
        /// </summary>
        public void Clear()
        {
            for (int i = 0; i < this.impl_.Count; i++)
            {
                this.UnwireEvents(this.impl_[i]);
            }
            this.impl_.Clear();
            this.indexOfFirstLayer_ = -1;
            if (this.curFilter_ != null)
            {
                this.UnwireEvents(this.curFilter_.FilterRecord);
                this.curFilter_ = null;
            }
            return;
        }

        public int IndexOf(object value)
        {
            return this.impl_.IndexOf(value);
        }

        public int Add(object value)
        {
            this.WireEvents(value);
            return this.impl_.Add(value);
        }
        #endregion

        #region ICollection Members

        // Properties
        public bool IsFixedSize
        {
            get
            {
                return this.impl_.IsFixedSize;
            }
        }

        public bool IsSynchronized
        {
            get
            {
                return this.impl_.IsSynchronized;
            }
        }

        public int Count
        {
            get
            {
                return this.impl_.Count;
            }
        }

        // Methods
        public void CopyTo(Array array, int index)
        {
            this.impl_.CopyTo(array, index);
            return;
        }
        #endregion

        #region IEnumerable Members

        // Properties
        public object SyncRoot
        {
            get
            {
                return this.impl_.SyncRoot;
            }
        }

        // Methods
        public IEnumerator GetEnumerator()
        {
            return this.impl_.GetEnumerator();
        }
        #endregion

        #region ITypedList Members

        /// <summary>
        /// Columns come from the manager's layer property set whatever accessors are passed, so
        /// every binding sees the same columns.
        /// </summary>
        public PropertyDescriptorCollection GetItemProperties(PropertyDescriptor[] props)
        {
            return LayerViewManager.CreateLayerProperties();
        }

        public string GetListName(PropertyDescriptor[] listAccessors)
        {
            return TableName;
        }
        #endregion

        #region IBindingList Members

        public void AddIndex(PropertyDescriptor property)
        {
        }

        public void RemoveIndex(PropertyDescriptor property)
        {
        }

        // Events
        public event EventHandler BeforeSort
        {
            // Synchronized accessors lock the instance while the delegate list is combined or
            // removed, so concurrent subscribers don't lose each other's handlers.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                BeforeSortCachedDelegate =
                      (EventHandler)Delegate.Combine(BeforeSortCachedDelegate, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                BeforeSortCachedDelegate =
                      (EventHandler)Delegate.Remove(BeforeSortCachedDelegate, value);
            }
        }

        public event EventHandler AfterSort
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                AfterSortCachedDelegate =
                      (EventHandler)Delegate.Combine(AfterSortCachedDelegate, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                AfterSortCachedDelegate =
                      (EventHandler)Delegate.Remove(AfterSortCachedDelegate, value);
            }
        }

        /// <summary>
        /// Sort settings live in Commands.Current, so SortProperty, SortDirection and IsSorted
        /// report them and SetCurrentView reapplies them after each rebuild.
        /// </summary>
        public void ApplySort(PropertyDescriptor property, ListSortDirection direction)
        {
            // Reorder the internal array 

            // Raise the BeforeSort event.
            if (BeforeSortCachedDelegate != null)
                BeforeSortCachedDelegate(this, new EventArgs());

            // Set SortDirection
            Commands.Current.SortDirection = direction;
            // Settings are stored before the early return below, so a sort requested while the
            // view holds no layers is still remembered for the next rebuild, though AfterSort is
            // not raised then.
            Commands.Current.SortProperty = property;

            // Because the first N numbers are filters, we only need to sort the layers. 
            // Comparison doesn't deal with filters at all (except by luck - because 
            // they don't appear in the table).
            if (IndexOfFirstLayer < 0)
                return;

            // Ties on the chosen column are broken by layer name; for example, sorting ascending
            // by a column where two layers named B and A hold equal values puts A before B.
            LayerComparer comp =
                  new LayerComparer(property, new NamePropertyDescriptor(), direction );
            // Don't sort the filter records, just the legit layers.
            QuickSortAlgorithm.QuickSort(impl_, IndexOfFirstLayer, impl_.Count - 1, comp);

            // Raise the AfterSort event.
            if (AfterSortCachedDelegate != null)
                AfterSortCachedDelegate(this, new EventArgs());
        }

        public PropertyDescriptor SortProperty
        {
            get
            {
                return Commands.Current.SortProperty;
            }
        }

        public int Find(PropertyDescriptor property, object key)
        {
            return 0;
        }

        public bool SupportsSorting
        {
            get
            {
                return true;
            }
        }

        public bool IsSorted
        {
            get
            {
                if (Commands.Current.SortProperty != null)
                    return true;
                else
                    return false;
            }
        }
        
        public bool AllowRemove
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Two-key comparer: the chosen property first, the name property second, with the sign
        /// flipped for descending order.
        /// </summary>
        private class LayerComparer : IComparer
        {
            PropertyDescriptor prop1_;
            PropertyDescriptor prop2_;
            int dir_;

            public LayerComparer(PropertyDescriptor prop1, PropertyDescriptor prop2, ListSortDirection direction)
            {
                prop1_ = prop1;
                prop2_ = prop2;
                
                // Multiplier applied to the final comparison: 1 keeps ascending order, while -1
                // turns a result of 1 into -1 for descending.
                dir_ = ( direction == ListSortDirection.Ascending ? 1 : -1 );
            }

            public int Compare(object x, object y)
            {
                PropertyDescriptor prop = prop1_;

                int comp = 0;
                // Compare by the first property; if the values are equal,
                // compare by the second property.
                for (int i = 0; i < 2; i++ ) // only two iterations
                {
                    // If the value is a string, perform a culture-aware string comparison.
                    IComparable fromCompare = ((IComparable)prop.GetValue(x));
                    // Non-string values use their own CompareTo; a value that is not IComparable
                    // makes the cast throw InvalidCastException.
                    IComparable toCompare = ((IComparable)prop.GetValue(y));
                    string fromStr = fromCompare as string;
                    if (fromStr == null)
                        comp = fromCompare.CompareTo(toCompare);
                    else
                    {
                        string toStr = toCompare as string;
                        // StringSort orders hyphens, apostrophes and other non-alphanumeric
                        // symbols ahead of alphanumeric characters instead of treating them
                        // specially as a word sort does.
                        comp = CultureInfo.CurrentCulture.CompareInfo.Compare(fromStr, toStr, CompareOptions.StringSort);
                    }

                    // The second key is reached only when the first compares equal; if both keys
                    // are equal the result stays 0.
                    if (comp != 0)
                        break;
                    else
                        prop = prop2_;
                }
                return dir_ * comp;
            }
        }
        public bool SupportsSearching
        {
            get
            {
                return false;
            }
        }

        public ListSortDirection SortDirection
        {
            get
            {
                return Commands.Current.SortDirection;
            }
        }

        // Events
        public event ListChangedEventHandler ListChanged
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                ListChangedCachedDelegate =
                      (ListChangedEventHandler)Delegate.Combine(ListChangedCachedDelegate, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                ListChangedCachedDelegate =
                      (ListChangedEventHandler)Delegate.Remove(ListChangedCachedDelegate, value);
            }
        }

        public bool SupportsChangeNotification
        {
            get
            {
                return true;
            }
        }

        public void RemoveSort() { }

        public bool AllowNew
        {
            get
            {
                return false;
            }
        }

        public object AddNew()
        {
            return null;
        }

        public bool AllowEdit
        {
            get
            {
                return true;
            }
        }
        #endregion

        public event EventHandler BeforeResetView
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                BeforeResetViewCachedDelegate =
                      (EventHandler)Delegate.Combine(BeforeResetViewCachedDelegate, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                BeforeResetViewCachedDelegate =
                      (EventHandler)Delegate.Remove(BeforeResetViewCachedDelegate, value);
            }
        }

        public event EventHandler AfterResetView
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                AfterResetViewCachedDelegate =
                      (EventHandler)Delegate.Combine(AfterResetViewCachedDelegate, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                AfterResetViewCachedDelegate =
                      (EventHandler)Delegate.Remove(AfterResetViewCachedDelegate, value);
            }
        }

        /// <summary>
        /// Rebuilds the list in full: raises BeforeResetView, clears rows, adds the filter's child
        /// filter records when includeFilters is set, then appends each layer the filters accept.
        /// It then fires a reset, reapplies any stored sort and raises AfterResetView. With a null
        /// filter the list is left empty, but the reset still fires and the sort returns early
        /// because there are no layers.
        /// </summary>
        internal void SetCurrentView(LayerFilterProxy filter, bool includeFilters, bool invertFilter)
        {
            // Raise the BeforeResetView event.
            if (BeforeResetViewCachedDelegate != null)
                BeforeResetViewCachedDelegate(this, new EventArgs());

            Clear();
            if (filter != null)
            {
                WireEvents(filter.FilterRecord);
                this.curFilter_ = filter;
                if (includeFilters)
                {
                    foreach (TreeNode node in filter.TreeNode.Nodes)
                    {
                        // Child filters are added before any layer, which is what puts filter
                        // records ahead of the first layer in impl_.
                        this.Add((((LayerFilterProxy)node.Tag).FilterRecord));
                    }
                }
                foreach (LayerRecord lr in mgr_.AllLayers)
                {
                    // Comparing with !invertFilter keeps accepted layers normally and rejected
                    // ones when inverting: a layer passing both filters gives true == true without
                    // inversion but true == false with it.
                    bool include =
                          (filter.RealFilter.Filter(lr.RealLayer)
                          && quickFilter_.Filter(lr.RealLayer)) == !invertFilter;

                    if (include == true)
                        this.Add(lr);
                }

                // Ensure we display correct count
                filter.ResetLayers();
                // A fresh rebuild already reflects the filters, so any re-filter pending from
                // earlier edits is dropped.
                ReFilterPending = false;
            }
            FireReset();
            // Sorting comes after the reset so the rebuilt rows appear in the stored order.
            if (SortProperty != null)
                ApplySort(SortProperty, SortDirection);

            // Raise the AfterResetView event.
            if (AfterResetViewCachedDelegate !=null)
                AfterResetViewCachedDelegate(this,new EventArgs());
        }

        /// <summary>
        /// Comma-separated layer names; setting a different value rebuilds the quick filter and the
        /// whole view.
        /// </summary>
        internal string QuickFilter
        {
            get
            {
                return quickFilterString_;
            }
            set
            {
                try
                {
                    if (quickFilterString_ != value)
                    {
                        if (value != null)
                        {
                            string[] filterWords = value.Split(',');
                            StringBuilder filterExpr = new StringBuilder();
                            foreach (string targetName in filterWords)
                            {
                                if (filterExpr.Length > 0)
                                {
                                    filterExpr.AppendFormat(" OR ");
                                }
                                // Each name becomes an exact match on NAME, joined by OR; the
                                // value "0,Walls" yields NAME=="0" OR NAME=="Walls". Names are
                                // used as typed, so a space after a comma stays part of the next
                                // name.
                                filterExpr.AppendFormat("NAME==\"{0}\"", targetName);
                            }
                            quickFilter_.FilterExpression = filterExpr.ToString();
                        }
                        else
                            quickFilter_.FilterExpression = null;
                        // The stored string changes only after the expression was accepted; if
                        // setting the expression throws an AutoCAD runtime exception, the catch
                        // below leaves the old string and view in place.
                        quickFilterString_ = value;
                        SetCurrentView(mgr_.CurrentFilterProxy, mgr_.DisplayFiltersInLayerList, mgr_.InvertFilter);
                    }
                }
                catch (Autodesk.AutoCAD.Runtime.Exception)
                {
                }
            }
        }

        public void FireReset()
        {
            // A Reset with -1 indices tells bound controls to reread every row.
            FireChanged(ListChangedType.Reset, -1, -1);
        }

        /// <summary>
        /// Notifies listeners, then invalidates every filter record so its aggregate display is
        /// recomputed after any change. An ArgumentOutOfRangeException thrown by a handler is
        /// swallowed so the invalidation still runs.
        /// </summary>
        public void FireChanged(ListChangedType type, int newIndex, int oldIndex)
        {
            // Raise the ListChanged event
            if (ListChangedCachedDelegate != null)
            {
                try
                {
                    ListChangedCachedDelegate(this, new ListChangedEventArgs(type, newIndex, oldIndex));
                }
                catch (System.ArgumentOutOfRangeException)
                { }
            }
            InvalidateFilterRecords(null);
        }

        /// <summary>
        /// Inserts at the boundary between filters and layers and moves the boundary one step
        /// later; if the view holds no layer, IndexOfFirstLayer is -1 and nothing is added.
        /// Example: with filters at 0 and 1, the new record goes to 2 and the first layer moves
        /// from 2 to 3.
        /// </summary>
        public void AddFilterRecord(FilterRecord fr)
        {
            if (IndexOfFirstLayer >= 0)
            {
                int mark = IndexOfFirstLayer;
                indexOfFirstLayer_++;
                Insert(mark, fr);
                FireItemAdded(mark);
            }
        }

        /// <summary>
        /// Appends the layer at the end of the view and records it in the filter's layer list; for
        /// a group filter its object id also goes into the group's id list. Returns the new index,
        /// which is also the ItemAdded index when fireEvent is set.
        /// </summary>
        public int AddLayer(LayerFilterProxy filter, LayerRecord lr, bool fireEvent)
        {
            int mark = this.Add(lr);
            filter.Layers.Add(lr);
            LayerGroup grp = filter.RealFilter as LayerGroup;
            if (grp != null)
                grp.LayerIds.Add(lr.RealLayer.ObjectId);
            if (fireEvent)
                FireItemAdded(mark);
            return mark;
        }

        public void RemoveLayer(LayerFilterProxy filter, LayerRecord lr, bool fireEvent)
        {
            // The index is captured before removal so the ItemDeleted event names the row the
            // layer occupied.
            int index = this.IndexOf(lr);
            this.Remove(lr);
            filter.Layers.Remove(lr);
            LayerGroup grp = filter.RealFilter as LayerGroup;
            
            if (grp != null)
            {
                grp.LayerIds.Remove(lr.RealLayer.ObjectId);
            }
            // ItemDeleted is raised for every filter kind when requested.
            if (fireEvent)
            {
                // Raise the ListChanged event
                if (ListChangedCachedDelegate != null)
                    ListChangedCachedDelegate(this, new ListChangedEventArgs(ListChangedType.ItemDeleted, index, -1));
            }
        }

        /// <summary>
        /// Looks the entry up by equality with ltr, then removes it from the view and filter with
        /// ItemDeleted raised; if nothing matches, index is -1 and the indexer throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        public void RemoveLayer(LayerFilterProxy filter, LayerTableRecord ltr)
        {
            int index = this.IndexOf(ltr);
            RemoveLayer(filter, (LayerRecord)this[index], true);
        }

        /// <summary>
        /// Filter rows are handed to the manager for removal. Layer rows stay in the list and have
        /// their erased state toggled, so two calls on a layer erase and then restore it, and only
        /// ItemChanged is raised.
        /// </summary>
        public void EraseItemAt(int index)
        {
            FilterRecord fr = impl_[index] as FilterRecord;
            if (fr != null)
            {
                mgr_.RemoveFilterProxy(fr.LayerFilterProxy);
                return;
            }
            LayerRecord lr = (LayerRecord)impl_[index];

            //We bring back the object and toggle the Erase state in the case
            //that the current record was erased once already.
            lr.RealLayer.Erase(!lr.RealLayer.IsErased);
            
            // Raise the ListChanged event
            if (ListChangedCachedDelegate != null)
                ListChangedCachedDelegate(this, new ListChangedEventArgs(ListChangedType.ItemChanged, index, -1));
        }


        /// <summary>
        /// Does nothing for a record not in the view; otherwise removes it and moves the layer
        /// boundary one step earlier.
        /// </summary>
        public void RemoveFilterRecord(FilterRecord fr)
        {
            int index = this.IndexOf(fr);

            if (index >= 0)
            {
                this.RemoveAt(index);
                indexOfFirstLayer_--;
                if (ListChangedCachedDelegate != null)
                    ListChangedCachedDelegate(this, new ListChangedEventArgs(ListChangedType.ItemDeleted, index, -1));
            }
        }

        public void FireItemAdded(int index)
        {
            // Raise the ListChanged event
            if (ListChangedCachedDelegate != null)
                ListChangedCachedDelegate(this, new ListChangedEventArgs(ListChangedType.ItemAdded, index, -1));
        }

        /// <summary>
        /// -1 means unknown, and the getter rescans until a layer is found.
        /// </summary>
        private int indexOfFirstLayer_ = -1;

        /// <summary>
        /// Scans for the first non-filter entry and caches it; for [filter, filter, layer, layer]
        /// it returns 2. While the view is empty or holds only filter records, the result stays -1
        /// and every call rescans.
        /// </summary>
        public int IndexOfFirstLayer
        {
            get
            {
                if (indexOfFirstLayer_ >= 0)
                    return indexOfFirstLayer_;

                for (int i = 0; i < impl_.Count; i++)
                {
                    if (impl_[i] is FilterRecord)
                        continue;
                    else
                    {
                        indexOfFirstLayer_ = i;
                        break;
                    }
                }
                return indexOfFirstLayer_;
            }
        }

        /// <summary>
        /// Records not in the view are ignored; a filter record is invalidated first so its row
        /// shows recomputed values when the grid rereads it.
        /// </summary>
        public void FireItemChanged(AbstractRecord lr)
        {
            int index = IndexOf(lr);
            if (index < 0)
                return;
            FilterRecord fr = this[index] as FilterRecord;
            if (fr != null)
                fr.Invalidate();
            
            if (ListChangedCachedDelegate != null)
                ListChangedCachedDelegate(this, new ListChangedEventArgs(ListChangedType.ItemChanged, index, -1));
        }

        /// <summary>
        /// Invalidates the filter records that come before the first layer, skipping the sender so
        /// a filter record reporting its own change is not invalidated again. When
        /// IndexOfFirstLayer is -1 the loop does not run.
        /// </summary>
        public void InvalidateFilterRecords(object sender)
        {
            for (int i = 0; i < this.IndexOfFirstLayer; i++)
            {
                FilterRecord fr = this[i] as FilterRecord;
                if (sender != fr)
                    fr.Invalidate();
            }
        }

        /// <summary>
        /// Set when a layer property changes, because the layer may no longer satisfy the current
        /// filter; cleared by SetCurrentView and by SyncWithCurrentFilter.
        /// </summary>
        private bool reFilterPending_ = false;

        private void AbstractRecord_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (sender is LayerRecord)
            {
                LayerRecord lr = sender as LayerRecord;
                // Changes pushed from a filter record set SyncToFilterRecord; skipping
                // invalidation then avoids refreshing the filter record that caused the change.
                if (!lr.SyncToFilterRecord) // For explicit changes, not as a result of touching a filter.
                    InvalidateFilterRecords(sender);

                ReFilterPending = true;
            }

            // Any wired record still in the view gets an ItemChanged row refresh; a record already
            // removed gives index -1 and no event.
            int index = this.IndexOf(sender);
            if (index >= 0 && ListChangedCachedDelegate != null)
                ListChangedCachedDelegate(this, new ListChangedEventArgs(ListChangedType.ItemChanged, index, -1));
        }

        public bool ReFilterPending
        {
            get { return reFilterPending_; }
            set { reFilterPending_ = value; }
        }

        /// <summary>
        /// Applies pending re-filtering lazily: walks the main form's grid rows, maps each row to
        /// its bound list entry, and removes the rows whose layer the current filter, quick filter
        /// and invert setting now reject. Filter rows are skipped because they are not
        /// LayerRecords.
        /// </summary>
        public void SyncWithCurrentFilter()
        {
            if (reFilterPending_)
            {
                // Rows that no longer pass the filter are collected for removal.
                ArrayList removeRows = new ArrayList();

                foreach (DataGridViewRow row in MainForm.CurrentForm.LayerGrid.Rows)
                {
                    LayerRecord lr = MainForm.CurrentForm.LayerGrid.ListManager.List[row.Index] as LayerRecord ;
                    if (lr != null)
                    {
                        bool include =
                              (mgr_.CurrentFilterProxy.RealFilter.Filter(lr.RealLayer)
                              && quickFilter_.Filter(lr.RealLayer)) == !mgr_.InvertFilter;
                        if (include == false)
                            removeRows.Add(row);
                    }
                }

                // Rows are collected first and removed afterwards, so the grid's row collection is
                // not changed while it is being enumerated.
                if (removeRows.Count > 0)
                {
                    foreach (DataGridViewRow row in removeRows)
                    {
                        // The index is read before removal because a row taken out of the grid no
                        // longer reports its old position.
                        int rowIndex = row.Index;
                        MainForm.CurrentForm.LayerGrid.Rows.Remove(row);
                        // Raise the ListChanged event
                        FireChanged(ListChangedType.ItemDeleted, rowIndex, rowIndex);
                    }
                    // The flag is cleared only when something was removed, so a pass that finds
                    // nothing to remove leaves it set and the next call checks again.
                    reFilterPending_ = false;
                }
            }
        }
    }
}
