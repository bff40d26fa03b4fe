/*
 * Acts as the model behind a layer manager. It holds one long-lived transaction on a drawing
 * database, wraps each layer table record in a LayerRecord and each layer filter in a cached
 * LayerFilterProxy, and pushes changes into a LayerView. Initialize loads saved settings, may
 * prune oversized filter dictionaries, opens the transaction, rebuilds filters unless reacquiring,
 * and then rebuilds layers. Commit writes the filter tree back, regenerates modified layers, saves
 * settings and commits; it can then reinitialize on a fresh transaction. The static Current points
 * at the most recently constructed manager, and events tell listeners when the current layer or
 * filter changes or when filters are added or removed.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Design;
using System.Runtime.InteropServices;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Internal;
using Autodesk.AutoCAD.Geometry;
using ADWin = Autodesk.AutoCAD.Windows;
using Application = Autodesk.AutoCAD.ApplicationServices.Application;
using TransactionManager = Autodesk.AutoCAD.DatabaseServices.TransactionManager;

namespace Autodesk.AutoCAD.LayerManager
{
	[ConfigurationSectionName ("LayerManager")]
	public class LayerViewManager : IDisposable
	{
		/// <summary>
		/// Carries the previous and new current item; the CurrentLayer setter passes LayerRecord
		/// values here, typed as object.
		/// </summary>
		internal class CurrentItemChangedEventArgs : EventArgs
		{
			public CurrentItemChangedEventArgs (object oldValue, object newValue)
			{
				this.oldValue_ = oldValue;
				this.newValue_ = newValue;
			}

			public object OldValue
			{
				get { return this.oldValue_; }
			}

			public object NewValue
			{
				get { return this.newValue_; }
			}

			private object oldValue_;
			private object newValue_;
		}

		/// <summary>
		/// Carries only the new current filter proxy; it is raised after currentFilter_ has already
		/// been updated.
		/// </summary>
		internal class CurrentFilterChangedEventArgs : EventArgs
		{
			public CurrentFilterChangedEventArgs (LayerFilterProxy current)
			{
				this.current_ = current;
			}

			public LayerFilterProxy Current
			{
				get { return this.current_; }
			}

			private LayerFilterProxy current_;
		}

		/// <summary>
		/// Parent is null when the root filter is being added, or when the removed filter had no
		/// parent.
		/// </summary>
		internal class FilterOperationEventArgs : EventArgs
		{
			public FilterOperationEventArgs (LayerFilterProxy parent, LayerFilterProxy child)
			{
				this.parent_ = parent;
				this.child_ = child;
			}

			public LayerFilterProxy Parent
			{
				get { return this.parent_; }
			}

			public LayerFilterProxy Child
			{
				get { return this.child_; }
			}

			private LayerFilterProxy parent_;
			private LayerFilterProxy child_;
		}

		internal delegate void CurrentItemChangedHandler (object sender, CurrentItemChangedEventArgs e);
		internal delegate void CurrentFilterChangedEventHandler (object sender, CurrentFilterChangedEventArgs e);
		internal delegate void AddFilterEventHandler (object sender, FilterOperationEventArgs e);
		internal delegate void RemoveFilterEventHandler (object sender, FilterOperationEventArgs e);

		private CurrentItemChangedHandler currentLayerChanged_;
		private CurrentFilterChangedEventHandler currentFilterChanged_;
		private AddFilterEventHandler filterAdded_;
		private RemoveFilterEventHandler filterRemoved_;
		/// <summary>
		/// Static, so handlers stay attached across manager instances; GetAlternativeDescription is
		/// the only reader.
		/// </summary>
		private static LayerDescriptionMissingHandler layerDescriptionMissing_;

		/// <summary>
		/// Registers itself as Current before anything else. filterProxyMap_ stays null until
		/// ReloadFilters runs, so MapFilterToProxy must not be called before Initialize.
		/// </summary>
		internal LayerViewManager (Database db, ImageList imageList)
		{
			current_ = this;
			viewportProxy_ = new ViewportProxy ();
			currentDb_ = db;
			allLayers_ = new ArrayList ();
			currentView_ = new LayerView (this);
		}

		[DllImport ("comctl32")]
		extern private static IntPtr ImageList_GetIcon (IntPtr himl, int i, int flags);

		/// <summary>
		/// Regen flags handed to LayerUtilities.RegenLayers by Commit. Initialize resets them to 0,
		/// and Commit ORs in 4096 when FreeVPCache is set.
		/// </summary>
		public int RegenRequired
		{
			get { return this.regenRequired_ ; }
			set { this.regenRequired_ = value ; }
		}

		public bool FreeVPCache
		{
			get { return this.freeVPCache_ ; }
			set { this.freeVPCache_ = value ; }
		}

		/// <summary>
		/// True from just before the transaction commits until the next Initialize; a Commit
		/// without reacquire leaves it true.
		/// </summary>
		public bool DuringCommit
		{
			get { return this.duringCommit_ ; }
		}

		/// <summary>
		/// Order matters: LoadPersistentProperties must run before ReloadLayers, because
		/// ReloadLayers calls SetCurrentView with DisplayFiltersInLayerList and InvertFilter. The
		/// filter check runs in its own transaction before transaction_ is opened.
		/// </summary>
		internal void Initialize (Database db, bool reacquire, LayerFilter filter)
		{
			this.regenPending_ = LayerUtilities.RegenPending ;

			this.regenRequired_ = 0 ;

			this.freeVPCache_ = false ;

			this.LoadPersistentProperties () ;

			this.currentDb_ = db ;

			// Only values 1 and 2 trigger the check, and 2 additionally asks the user before
			// erasing; any other value skips it.
			int iAlert = (short) Application.GetSystemVariable ("LAYERFILTERALERT") ;
			if (iAlert == 1 || iAlert == 2)
			{
				CheckExecessiveFilterUsage (db, iAlert) ;
			}

			TransactionManager tm = this.currentDb_.TransactionManager ;

			// This transaction stays open until Commit or Dispose, and every object ReloadLayers
			// opens is read through it.
			this.transaction_ = tm.StartTransaction () ;

			// When reacquiring, the existing proxies, root and current filter are kept, and only
			// the layers are rebuilt.
			if (!reacquire)
				this.ReloadFilters (filter) ;

			this.ReloadLayers () ;

			this.duringCommit_ = false ;
		}

		/// <summary>
		/// Rebuilds allLayers_ with one new LayerRecord per layer table entry, in table order.
		/// Older LayerRecord references are therefore stale, which is why the current layer is
		/// looked up again afterwards.
		/// </summary>
		internal void ReloadLayers ()
		{
			this.layerTable_ =
				(LayerTable) this.transaction_.GetObject
				(this.currentDb_.LayerTableId, OpenMode.ForRead, false) ;

			this.allLayers_.Clear () ;

			this.viewportProxy_.Initialize (this.currentDb_) ;

			foreach (ObjectId layerId in this.layerTable_)
			{
				this.allLayers_.Add
				(	new LayerRecord
					(	(LayerTableRecord)
						this.transaction_.GetObject (layerId, OpenMode.ForRead, false)
					)
				) ;
			}

			// Leaves currentLayer_ null if the record that CLAYER names is not in the list.
			this.UpdateCurrentLayer () ;

			this.currentView_.SetCurrentView
				(	this.CurrentFilterProxy,
					this.DisplayFiltersInLayerList,
					this.InvertFilter
				) ;
		}

		/// <summary>
		/// Throws away every proxy and rebuilds the map from the database's filter tree. A filter
		/// passed in is matched by name, case-insensitively, against the new tree; if no match is
		/// found, the current filter proxy becomes null.
		/// </summary>
		public void ReloadFilters (LayerFilter filter)
		{
			this.rootFilter_ = null ;
			this.currentFilter_ = null ;
			this.filterProxyMap_ = new HybridDictionary () ;

			LayerFilterTree tree = this.currentDb_.LayerFilters ;
			LayerFilterProxy rootProxy = this.MapFilterToProxy(tree.Root);

			// rootFilter_ was just cleared, so the parent stays null: the root is stored and made
			// current, which raises CurrentFilterChanged before the final choice of filter below.
			this.AddFilterProxy (null, rootProxy) ;

			if (filter != null)
				filter =
					LayerViewManager.FindFilterWorker
					(	filter.Name,
						this.rootFilter_.RealFilter
					) ;
			else
				filter = tree.Current != null ? tree.Current : tree.Root ;

			this.CurrentFilterProxy = this.MapFilterToProxy(filter) ;
		}

		/// <summary>
		/// Returns the layer count when the named dictionary was removed, and 0 otherwise. A
		/// dictionary of 100 or fewer entries is never touched. With 150 entries and a computed
		/// layer count of 40, it is removed; with a count of 200, it is kept.
		/// </summary>
		private static int EraseExcessiveFilters
		(	Transaction t,
			LayerTable lt,
			int layerCount,
			DBDictionary extDict,
			string filterDictionaryName,
			bool prompt
		)
		{
			if (extDict.Contains (filterDictionaryName))
			{
				ObjectId filterDictionaryId = extDict.GetAt (filterDictionaryName) ;

				if (!filterDictionaryId.IsNull
					&& !filterDictionaryId.IsErased
					&& filterDictionaryId.IsValid)
				{
					DBDictionary filterDictionary =
					(DBDictionary) t.GetObject (filterDictionaryId, OpenMode.ForRead) ;

					int count = filterDictionary.Count ;

					if (count > 100)
					{
						// A negative layerCount means the caller has not counted layers, so the
						// table is iterated and each layer adds 1 to the passed value.
						if (layerCount < 0)
						{
							foreach (ObjectId layerId in lt)
								layerCount += 1 ;
						}

						if (count > layerCount)
						{
							bool erase = true ;

							// When prompting, answering No keeps the dictionary and returns 0,
							// which also stops the caller's second pass.
							if
							(	prompt
								&& DialogResult.No ==
									ShowMessage
										(	LocalResources.GetString ("TooManyFilters"),
											MessageBoxButtons.YesNo
										)
							)
							{
								erase = false ;
							}

							if (erase)
							{
								extDict.Remove (filterDictionaryId) ;

								return layerCount ;
							}
						}
					}
				}
			}

			return 0 ;
		}

		/// <summary>
		/// The second dictionary is checked only when the first was removed. It reuses the layer
		/// count from the first pass and never prompts.
		/// </summary>
		private static void CheckExecessiveFilterUsage (Database db, int iAlert)
		{
			using (Transaction t = db.TransactionManager.StartTransaction ())
			{
				LayerTable lt =
					(LayerTable) t.GetObject (db.LayerTableId, OpenMode.ForRead, false) ;

				ObjectId extDictId = lt.ExtensionDictionary ;

				if (!extDictId.IsNull && !extDictId.IsErased && extDictId.IsValid)
				{
					DBDictionary extDict =
						(DBDictionary) t.GetObject (extDictId, OpenMode.ForWrite) ;

					bool prompt = iAlert == 2 ;

					int layerCount =
					LayerViewManager.EraseExcessiveFilters
					(	t,
						lt,
						-1,
						extDict,
						"ACAD_LAYERFILTERS",
						prompt
					) ;

					if (layerCount > 0)
						LayerViewManager.EraseExcessiveFilters
						(	t,
							lt,
							layerCount,
							extDict,
							"ACLYDICTIONARY",
							false
						) ;
				}

				// Commits even when nothing was removed.
				t.Commit () ;
			}
		}

		/// <summary>
		/// Linear scan of allLayers_; the result is null when the current layer has no record.
		/// </summary>
		internal void UpdateCurrentLayer ()
		{
			this.currentLayer_ = this.MapLayerIdToLayerRecord (this.currentDb_.Clayer) ;
		}

		/// <summary>
		/// Any exception is swallowed. A failure stops the remaining reads, and the fields not yet
		/// read keep their earlier values. The current DisplayFiltersInLayerList value serves as
		/// the default when the section has none.
		/// </summary>
		private void LoadPersistentProperties ()
		{
			try
			{
				this.invertFilter_ = LayerUtilities.InvertLayerFilter ;

				this.showLayerUsage_ =
					(short) Application.GetSystemVariable ("SHOWLAYERUSAGE") == 1 ;

				using (IConfigurationSection section = Application.UserConfigurationManager.OpenDialogSection (this))
				{
					this.DisplayFiltersInLayerList = (bool)
					(	section.ReadProperty
						(	"DisplayFiltersInLayerList",
							this.DisplayFiltersInLayerList
						)
					) ;
				}
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Has no catch, so an exception here leaves Commit before the transaction is committed.
		/// </summary>
		private void SavePersistentProperties ()
		{
			using (IConfigurationSection section = Application.UserConfigurationManager.OpenDialogSection (this))
			{
				section.WriteProperty
				(	"DisplayFiltersInLayerList",
					this.DisplayFiltersInLayerList
				) ;
			}

			LayerUtilities.InvertLayerFilter = this.invertFilter_ ;

			Application.SetSystemVariable
				("SHOWLAYERUSAGE", (short) (this.showLayerUsage_ ? 1 : 0)) ;
		}

		/// <summary>
		/// Creates proxies lazily, one per filter key, so repeated calls with the same filter
		/// return the same proxy; null maps to null.
		/// </summary>
		internal LayerFilterProxy MapFilterToProxy (LayerFilter filter)
		{
			if (filter == null)
				return null ;
			if (!this.filterProxyMap_.Contains(filter))
				this.filterProxyMap_.Add(filter, new LayerFilterProxy(filter)) ;
			return (LayerFilterProxy) this.filterProxyMap_[filter] ;
		}

		/// <summary>
		/// Keeps the same proxy object under the new key; an unmapped oldVal first gets a fresh
		/// proxy, which is then moved.
		/// </summary>
		internal void ReplaceFilterForProxy (LayerFilter oldVal, LayerFilter newVal)
		{
			LayerFilterProxy layerProxy = this.MapFilterToProxy (oldVal) ;
			this.filterProxyMap_.Remove (oldVal) ;
			this.filterProxyMap_.Add (newVal, layerProxy) ;
		}

		/// <summary>
		/// Linear scan that returns the first record whose layer has this ObjectId, or null.
		/// </summary>
		internal LayerRecord MapLayerIdToLayerRecord (ObjectId id)
		{
			for (int index = 0 ; index < this.allLayers_.Count ; index++)
			{
				if ((((LayerRecord) this.allLayers_[index]).RealLayer).ObjectId == id)
					return (LayerRecord) this.allLayers_[index] ;
			}
			return null ;
		}

		/// <summary>
		/// Clears the root and current references when they wrap this filter. With recurse set, it
		/// walks NestedFilters depth-first so the whole subtree leaves the map.
		/// </summary>
		internal void RemoveFilterFromMap (LayerFilter filter, bool recurse)
		{
			if (this.rootFilter_ != null && this.RootFilter == filter)
				this.rootFilter_ = null ;
			if (this.currentFilter_ != null && this.CurrentFilter == filter)
				this.currentFilter_ = null ;
			if (this.filterProxyMap_.Contains (filter))
				this.filterProxyMap_.Remove (filter) ;

			if (recurse)
			{
				foreach (LayerFilter childFilter in filter.NestedFilters)
				{
					RemoveFilterFromMap (childFilter, true) ;
				}
			}
		}

		/// <summary>
		/// Walks the TreeNode hierarchy rather than the filter tree: each node's filter is unmapped
		/// without recursion, then its children, then its record leaves the view. Every node's Tag
		/// must be a LayerFilterProxy.
		/// </summary>
		internal void RemoveNodeFromMap (TreeNode node)
		{
			LayerFilterProxy proxy = (LayerFilterProxy) node.Tag ;

			this.RemoveFilterFromMap (proxy.RealFilter, false) ;

			foreach (TreeNode n in node.Nodes)
				this.RemoveNodeFromMap(n) ;

			this.currentView_.RemoveFilterRecord (proxy.FilterRecord) ;

			proxy.TreeNode = null ;
			node.Tag = null ;
		}

		/// <summary>
		/// Disposing a transaction that was never committed aborts it, so any uncommitted layer
		/// edits are discarded here.
		/// </summary>
		void IDisposable.Dispose ()
		{
			if (this.transaction_ != null)
			{
				this.transaction_.Dispose () ;

				this.transaction_ = null ;
			}

			if (this.rootFilter_ != null)
			{
				this.rootFilter_.RealFilter.Dispose () ;
				this.rootFilter_ = null ;
				this.currentFilter_ = null ;
			}

			if (this.viewportProxy_ != null)
			{
				this.viewportProxy_.Dispose () ;
				this.viewportProxy_ = null ;
			}

			if (this.currentView_ != null)
			{
				this.currentView_.Clear () ;
				this.currentView_ = null ;
			}

			this.allLayers_ = null ;
			current_ = null;
		}

		/// <summary>
		/// If transaction_ is already null, the write-back is skipped, but a reacquire still
		/// reinitializes.
		/// </summary>
		internal void Commit (bool reacquire)
		{
			if (this.transaction_ != null)
			{
				// The root and current proxies must both be set, because these properties read
				// RealFilter from them.
				this.currentDb_.LayerFilters =
					new LayerFilterTree (this.RootFilter, this.CurrentFilter) ;

				{
					ArrayList modifiedIDs = new ArrayList () ;

					// Only layers whose records report IsModified get regenerated.
					foreach (LayerRecord lr in this.allLayers_)
					{
						if (lr.RealLayer.IsModified)
							modifiedIDs.Add (lr.RealLayer.ObjectId) ;
					}

					// For example, a regenRequired_ of 1 with FreeVPCache set gives a mode of
					// 4097.
					int regenMode = this.regenRequired_ ;
					if (this.freeVPCache_)
						regenMode |= 4096 ;

					if (modifiedIDs.Count > 0)
					{
						LayerUtilities.RegenLayers
						(	(ObjectId[]) modifiedIDs.ToArray (typeof (ObjectId)),
							this.regenPending_,
							regenMode
						) ;
					}

					this.SavePersistentProperties () ;

					// Set before the commit call, so DuringCommit already reads true while the
					// commit runs.
					this.duringCommit_ = true ;

					this.transaction_.Commit () ;

					this.transaction_ = null ;
				}
			}

			// Passes reacquire as true, so Initialize keeps the filters and reloads only the
			// layers on a new transaction.
			if (reacquire)
				this.Initialize (this.currentDb_, reacquire, null) ;
		}

		private int regenPending_;
		private int regenRequired_;
		private bool freeVPCache_;
		private bool duringCommit_;
		private HybridDictionary filterProxyMap_;
		private bool invertFilter_;
		private bool displayFiltersInLayerList_;
		private bool showLayerUsage_;

		/// <summary>
		/// Unlike DisplayFiltersInLayerList, setting this refreshes the view at once.
		/// LoadPersistentProperties writes the field directly and so skips that refresh.
		/// </summary>
		internal bool InvertFilter
		{
			get { return this.invertFilter_ ; }
			set
			{
				this.invertFilter_ = value ;
				this.currentView_.SetCurrentView
					(	this.CurrentFilterProxy,
						this.DisplayFiltersInLayerList,
						this.InvertFilter
					) ;
			}
		}

		internal bool DisplayFiltersInLayerList
		{
			get { return this.displayFiltersInLayerList_ ; }
			set	{ this.displayFiltersInLayerList_ = value ;	}
		}

		internal bool ShowLayerUsage
		{
			get { return this.showLayerUsage_ ; }
			set { this.showLayerUsage_ = value ; }
		}

		private LayerFilterProxy currentFilter_ ;
		private LayerFilterProxy rootFilter_ ;

		internal ViewportProxy ViewportManager
		{
			get { return viewportProxy_ ; }
		}

		internal static LayerViewManager Current
		{
			get { return current_ ; }
		}

		private static LayerViewManager current_ ;
		private LayerView currentView_ ;
		private ArrayList allLayers_ ;
		private Database currentDb_;
		private ViewportProxy viewportProxy_ ;
		private LayerTable layerTable_;
		private LayerRecord currentLayer_;
		/// <summary>
		/// Counters start at 1, only ever increase, and are not reset by Initialize.
		/// </summary>
		private int nextUniqueLayer_ = 1;
		private int nextUniqueFilter_ = 1;
		private Transaction transaction_;
		/// <summary>
		/// Caches icons copied from other image lists; see GetImages.
		/// </summary>
		private ArrayList imageMap_ = new ArrayList();
		/// <summary>
		/// Maps a source image list handle and index to the index of the copied icon in the target
		/// ImageList.
		/// </summary>
		private class ImageMapEntry {
			public IntPtr handle;
			public int originalIndex;
			public int newIndex;
		}

		internal LayerView CurrentView
		{
			get { return this.currentView_ ; }
		}

		internal ArrayList AllLayers
		{
			get { return this.allLayers_ ; }
		}

		public Database CurrentDatabase
		{
			get { return this.currentDb_ ; }
		}

		private LinetypeCache linetypeCache_ ;
		/// <summary>
		/// Created on first access and kept for the manager's lifetime.
		/// </summary>
		internal LinetypeCache LinetypeCache
		{
			get
			{
				if (this.linetypeCache_ == null)
					this.linetypeCache_ = new LinetypeCache () ;

				return this.linetypeCache_ ;
			}
		}

		internal event CurrentItemChangedHandler CurrentLayerChanged
		{
			add { currentLayerChanged_ += value; }
			remove { currentLayerChanged_ -= value; }
		}

		/// <summary>
		/// The setter compares references. It writes CLAYER before raising the event, and a null
		/// value throws when RealLayer is read.
		/// </summary>
		internal LayerRecord CurrentLayer
		{
			get
			{
				return this.currentLayer_ ;
			}

			set
			{
				if ((LayerRecord) this.currentLayer_ != value)
				{
					LayerRecord old = this.currentLayer_ ;

					this.currentLayer_ = value ;

					this.currentDb_.Clayer = this.currentLayer_.RealLayer.ObjectId ;

					if (this.currentLayerChanged_ != null)
					{
						this.currentLayerChanged_
						(	this,
							new CurrentItemChangedEventArgs
							(	old,
								value
							)	
						) ;
					}
				}
			}
		}

		/// <summary>
		/// The regen modes that edits ask for; they only reach LayerUtilities.RegenLayers.
		/// </summary>
		internal static class RegenType
		{
			public const int kRegenVisible = 1 ;
			public const int LayerManagerPanel = 2 ;
		}

		/// <summary>
		/// The name is cast to string, so a non-string argument throws InvalidCastException.
		/// </summary>
		internal LayerRecord MapLayerNameToLayerRecord (object name)
		{
			return this.FindLayer ((string) name) ;
		}

		/// <summary>
		/// Case-insensitive comparison; it returns the first match, or null.
		/// </summary>
		internal LayerRecord FindLayer (string name)
		{
			foreach (LayerRecord lr in this.allLayers_)
			{
				if (String.Compare ((string) lr.Name, name, true) == 0)
					return lr ;
			}

			return null ;
		}

		/// <summary>
		/// Appends the counter to the localized base name until no layer matches. If the first
		/// candidate exists and the next does not, the counter is left at 2, and the next call
		/// starts there.
		/// </summary>
		public string GetNextUniqueLayerName ()
		{
			string uniqueName ;
			while (this.FindLayer (uniqueName = String.Format (LocalResources.GetString ("Layer") +
				this.nextUniqueLayer_, new object[0])) != null)
			{
				this.nextUniqueLayer_ ++ ;
			}

			return uniqueName ;
		}

		/// <summary>
		/// Same scheme with a caller-supplied seed; FindFilter needs the root filter to be set.
		/// </summary>
		public string GetNextUniqueFilterName (string seed)
		{
			string uniqueName ;
			while (this.FindFilter (uniqueName = String.Format (seed + this.nextUniqueFilter_, new object[0])) != null)
			{
				this.nextUniqueFilter_ ++ ;
			}

			return uniqueName ;
		}

		/// <summary>
		/// A null proto copies from the current layer. Plot style is copied only when PlotStyleMode
		/// is false, and viewport overrides only when TileMode is false. newLayer is nulled after
		/// success so that finally disposes it only if something threw.
		/// </summary>
		internal LayerRecord AddNewLayer (LayerRecord proto)
		{
			if (proto == null)
				proto = this.currentLayer_ ;

			LayerTableRecord newLayer = new LayerTableRecord () ;

			LayerRecord newLayerRecord = new LayerRecord (newLayer) ;

			try
			{
				newLayer.Name = this.GetNextUniqueLayerName () ;

				this._AddLayer (newLayerRecord) ;

				LayerTableRecord layerSource = proto.RealLayer ;
				newLayer.IsFrozen = layerSource.IsFrozen ;
				newLayer.IsLocked = layerSource.IsLocked ;
				newLayer.IsOff = layerSource.IsOff ;
				newLayer.Color = layerSource.Color ;
				if (!this.currentDb_.PlotStyleMode)
					newLayer.PlotStyleNameId = layerSource.PlotStyleNameId ;
				newLayer.LinetypeObjectId = layerSource.LinetypeObjectId ;
				newLayer.LineWeight = layerSource.LineWeight ;
				newLayer.Description = layerSource.Description ;
				newLayer.IsPlottable = layerSource.IsPlottable ;
				newLayer.ViewportVisibilityDefault = layerSource.ViewportVisibilityDefault ;

				if (!LayerViewManager.Current.CurrentDatabase.TileMode)
				{
					newLayerRecord.ViewportVisibilityCurrent = proto.ViewportVisibilityCurrent ;
					newLayerRecord.ViewportColorIsOverride = proto.ViewportColorIsOverride ;
					newLayerRecord.ViewportColor = proto.ViewportColor ;
					newLayerRecord.ViewportLinetypeNameIsOverride = proto.ViewportLinetypeNameIsOverride ;
					newLayerRecord.ViewportLinetypeName = proto.ViewportLinetypeName ;
					newLayerRecord.ViewportLineWeightIsOverride = proto.ViewportLineWeightIsOverride ;
					newLayerRecord.ViewportLineWeight = proto.ViewportLineWeight ;
					newLayerRecord.ViewportPlotStyleNameIsOverride = proto.ViewportPlotStyleNameIsOverride ;
					newLayerRecord.ViewportPlotStyleName = proto.ViewportPlotStyleName ;
				}

				// When usage is not being shown, the new layer is marked as used.
				if (!this.ShowLayerUsage)
					LayerUtilities.SetLayerUsed (newLayer) ;

				newLayer = null ;

				return newLayerRecord ;
			}
			finally
			{
				if (newLayer != null)
					newLayer.Dispose () ;
			}
		}

		/// <summary>
		/// Upgrades the layer table to write only when needed, then adds the record to the database
		/// and the view; it returns the view's index.
		/// </summary>
		internal int _AddLayer (LayerRecord lr)
		{
			using (TransactionManager tm = this.currentDb_.TransactionManager)
			{
				if (!this.layerTable_.IsWriteEnabled)
					tm.GetObject (this.layerTable_.ObjectId, OpenMode.ForWrite, false) ;

				this.layerTable_.Add (lr.RealLayer) ;
				tm.AddNewlyCreatedDBObject (lr.RealLayer, true) ;
				return this._AddExistingLayer (lr) ;
			}
		}

		/// <summary>
		/// While the filter is inverted, the layer is added against the root filter rather than the
		/// current one.
		/// </summary>
		internal int _AddExistingLayer (LayerRecord lr)
		{
			this.allLayers_.Add (lr) ;

			return this.currentView_.AddLayer
				(	(this.InvertFilter ? this.rootFilter_ : this.currentFilter_),
					lr,
					true
				) ;
		}

		public void AddLayer (LayerTableRecord newLayer)
		{
			this._AddLayer (new LayerRecord (newLayer)) ;
		}

		public void AddExistingLayer (ObjectId id)
		{
			using (TransactionManager tm = this.currentDb_.TransactionManager)
			{
				LayerTableRecord existingLayer =
					(LayerTableRecord) tm.GetObject (id, OpenMode.ForRead, false) ;

				this._AddExistingLayer (new LayerRecord (existingLayer)) ;
			}
		}

		internal LayerFilterProxy RootFilterProxy { get { return this.rootFilter_ ; } }
		/// <summary>
		/// Throws when no root proxy exists.
		/// </summary>
		public LayerFilter RootFilter { get { return this.rootFilter_.RealFilter ; } }

		internal event CurrentFilterChangedEventHandler CurrentFilterChanged
		{
			add { currentFilterChanged_ += value ; }
			remove { currentFilterChanged_ -= value ; }
		}

		/// <summary>
		/// The view is switched before the field is updated, and the event comes last; setting the
		/// same proxy again does nothing.
		/// </summary>
		internal LayerFilterProxy CurrentFilterProxy
		{
			get	{ return this.currentFilter_ ; }

			set
			{
				if (this.currentFilter_ != value)
				{
					this.currentView_.SetCurrentView
						(	value,
							this.DisplayFiltersInLayerList,
							this.InvertFilter
						) ;

					this.currentFilter_ = value ;

					if (this.currentFilterChanged_ != null)
						currentFilterChanged_ (this, new CurrentFilterChangedEventArgs (this.currentFilter_)) ;
				}
			}
		}

		public LayerFilter CurrentFilter
		{
			get { return this.currentFilter_.RealFilter ; }
		}

		internal event AddFilterEventHandler FilterAdded
		{
			add { filterAdded_ += value ; }
			remove { filterAdded_ -= value ; }
		}

		/// <summary>
		/// A null parent resolves to the root. The child joins the parent's NestedFilters, then is
		/// registered and made current.
		/// </summary>
		internal void AddFilterProxy (LayerFilterProxy parent, LayerFilterProxy child)
		{
			if (parent == null)
				parent = this.rootFilter_ ;

			if (parent != null)
			{
				parent.RealFilter.NestedFilters.Add (child.RealFilter) ;
			}

			this.AddExistingFilterProxy (parent, child, true) ;
		}

		/// <summary>
		/// Does not touch NestedFilters. When the child is not made current, its record enters the
		/// view only if filters are shown in the layer list.
		/// </summary>
		internal void AddExistingFilterProxy
		(	LayerFilterProxy parent,
			LayerFilterProxy child,
			bool bSetChildCurrent
		)
		{
			// If we do not have a parent, assume this is the special case where
			// we are creating the root filter.
			if (parent == null)
				this.rootFilter_ = child ;

			if (this.filterAdded_ != null)
				this.filterAdded_ (this, new FilterOperationEventArgs (parent, child)) ;

			if (bSetChildCurrent)
				this.CurrentFilterProxy = child ;
			else
			{
				if (this.displayFiltersInLayerList_)
					this.CurrentView.AddFilterRecord (child.FilterRecord) ;
			}
		}

		/// <summary>
		/// Nests the new filter under the current filter.
		/// </summary>
		public void AddFilter (LayerFilter filter)
		{
			this.AddFilterProxy
				(	this.CurrentFilterProxy,
					this.MapFilterToProxy (filter)
				) ;
		}

		public void RemoveCurrentFilter ()
		{
			this.RemoveFilterProxy (this.CurrentFilterProxy) ;
		}

		internal event RemoveFilterEventHandler FilterRemoved
		{
			add { filterRemoved_ += value ; }
			remove { filterRemoved_ -= value ; }
		}

		/// <summary>
		/// The parent comes from the filter's own Parent, and a filter with no parent clears the
		/// root. Listeners are told before the current filter falls back to the parent. The subtree
		/// is then unmapped and the filter disposed.
		/// </summary>
		internal void RemoveFilterProxy (LayerFilterProxy filter)
		{
			LayerFilterProxy parent =
				this.MapFilterToProxy(filter.RealFilter.Parent) ;

			if (parent != null)
			{
				parent.RealFilter.NestedFilters.Remove (filter.RealFilter) ;
				this.currentView_.RemoveFilterRecord (filter.FilterRecord) ;
			}
			else
				this.rootFilter_ = null ;

			if (this.filterRemoved_ != null)
				this.filterRemoved_ (this, new FilterOperationEventArgs (parent, filter)) ;

			if (filter == this.currentFilter_)
				this.CurrentFilterProxy = parent ;

			this.RemoveFilterFromMap (filter.RealFilter, true) ;
			filter.RealFilter.Dispose () ;
		}

		/// <summary>
		/// Pre-order depth-first search with case-insensitive names, checking the starting filter
		/// itself first.
		/// </summary>
		internal static LayerFilter FindFilterWorker (string name, LayerFilter parent)
		{
			if (String.Compare (parent.Name, name, true) == 0)
				return parent ;

			foreach (LayerFilter filter in parent.NestedFilters)
			{
				LayerFilter result = LayerViewManager.FindFilterWorker (name, filter) ;
				if (result != null)
					return result ;
			}

			return null ;
		}

		internal LayerFilterProxy FindFilter (string name)
		{
			LayerFilter result =
				LayerViewManager.FindFilterWorker (name, this.RootFilter) ;

			if (result != null)
				return MapFilterToProxy (result) ;

			return null ;
		}

		/// <summary>
		/// Uses the active form as owner, the product name as caption, and a warning icon.
		/// </summary>
		public static void ShowMessage (string message)
		{
			MessageBox.Show
			(	Form.ActiveForm,
				message,
				HostApplicationServices.Current.Product,
				MessageBoxButtons.OK,
				MessageBoxIcon.Warning
			) ;
		}

		public static DialogResult ShowMessage (string message, MessageBoxButtons buttons)
		{
			return
				MessageBox.Show
				(	Form.ActiveForm,
					message,
					HostApplicationServices.Current.Product,
					buttons,
					MessageBoxIcon.Warning
				) ;
		}

		/// <summary>
		/// Each exception type is shown only once until ClearErrors empties this list.
		/// </summary>
		private static ArrayList reportedErrorTypes_ = new ArrayList () ;
		internal static void ClearErrors ()
		{
			LayerViewManager.reportedErrorTypes_.Clear () ;
		}

		/// <summary>
		/// Errors not flagged ReportOnUI are ignored; the rest are shown once per exception type.
		/// </summary>
		internal static void ReportError (InvalidPropertyValueException e)
		{
			if (e.ReportOnUI)
			{
				Type errorType = e.GetType () ;

				if (!reportedErrorTypes_.Contains (errorType))
				{
					reportedErrorTypes_.Add (errorType) ;
					ShowMessage (e.Message) ;
				}
			}
		}

		/// <summary>
		/// Builds new descriptors on each call. The name descriptor sits at index 1, the same value
		/// as NameColumn.
		/// </summary>
		internal static PropertyDescriptorCollection CreateLayerProperties ()
		{
			return new PropertyDescriptorCollection
			(	new PropertyDescriptor[]
				{
					new IsUsedPropertyDescriptor (),
					new NamePropertyDescriptor (),
					new IsFrozenPropertyDescriptor (),
					new IsOnPropertyDescriptor (),
					new IsLockedPropertyDescriptor (),
					new ColorPropertyDescriptor (),
					new LinetypeNamePropertyDescriptor (),
					new LineWeightPropertyDescriptor (),
					new PlotStyleNamePropertyDescriptor (),
					new IsPlottablePropertyDescriptor (),
					new DescriptionPropertyDescriptor (),
					new ViewportVisibilityCurrentPropertyDescriptor (),
					new ViewportVisibilityDefaultPropertyDescriptor (),
					new ViewportColorPropertyDescriptor (),
					new ViewportLinetypeNamePropertyDescriptor (),
					new ViewportLineWeightPropertyDescriptor (),
					new ViewportPlotStyleNamePropertyDescriptor (),
					new FillColumnPropertyDescriptor (),
				}
			) ;
		}

		/// <summary>
		/// Equals the 0 flags value that GetImages passes to ImageList_GetIcon.
		/// </summary>
		private const int ILD_NORMAL = 0 ;

		internal const int NameColumn = 1 ;

		internal const int PreferredRowHeight = 16 ;

		private ImageMapEntry GetMappedImage (IntPtr handle, int index)
		{
			for (int i = 0 ; i < this.imageMap_.Count ; i++)
			{
				ImageMapEntry mapEntry = (ImageMapEntry) this.imageMap_[i] ;
				if (mapEntry.handle == handle && mapEntry.originalIndex == index)
					return mapEntry ;
			}

			return null ;
		}

		/// <summary>
		/// A filter's images come from another image list by handle. Each (handle, index) pair is
		/// copied into imageList once and its new index is reused. A zero handle returns the
		/// original indices unchanged. For example, handle H with index 3, when imageList holds 5
		/// images, adds the icon at 5 and records the mapping 3 to 5.
		/// </summary>
		internal void GetImages
		(	LayerFilter filter,
			ImageList	imageList,
			out int normal,
			out int selected
		)
		{
			LayerFilterDisplayImages images = filter.DisplayImages ;

			normal = images.ImageIndex ;
			selected = images.SelectedImageIndex ;

			if (images.ImageListHandle != (IntPtr) 0)
			{
				// Pass 0 handles the normal image and pass 1 the selected one, through the same
				// lookup.
				for (int i = 0 ; i < 2 ; i++)
				{
					int index ;

					if (i == 0)
						index = images.ImageIndex ;
					else
						index = images.SelectedImageIndex ;

					ImageMapEntry mapEntry =
						this.GetMappedImage (images.ImageListHandle, index) ;

					if (mapEntry == null)
					{
						mapEntry = new ImageMapEntry () ;

						mapEntry.handle = images.ImageListHandle ;
						mapEntry.originalIndex = index ;

						IntPtr iconHandle =
							ImageList_GetIcon (images.ImageListHandle, index, 0) ;

						using (Icon icon = Icon.FromHandle (iconHandle))
							imageList.Images.Add (icon) ;

						mapEntry.newIndex = imageList.Images.Count - 1 ;
						index = mapEntry.newIndex ;

						this.imageMap_.Add (mapEntry) ;
					}
					else
						index = mapEntry.newIndex ;

					if (i == 0)
						normal = index ;
					else
						selected = index ;
				}
			}
		}

		public static event LayerDescriptionMissingHandler LayerDescriptionMissing
		{
			add { LayerViewManager.layerDescriptionMissing_ += value ; }
			remove { LayerViewManager.layerDescriptionMissing_ -= value ; }
		}

		/// <summary>
		/// Returns null when no handler is attached. Otherwise the layer table record is the
		/// sender, and the returned text is whatever desc_ holds after every handler has run.
		/// </summary>
		internal static string GetAlternativeDescription (LayerRecord lr)
		{
			if (LayerViewManager.layerDescriptionMissing_ == null)
				return null ;

			LayerDescriptionMissingEventArgs e = new LayerDescriptionMissingEventArgs () ;

			LayerViewManager.layerDescriptionMissing_ (lr.RealLayer, e) ;

			return e.desc_ ;
		}
	   
	        /// <summary>
	        /// With usage display on, the layer table computes real usage; otherwise every layer is
	        /// marked as used.
	        /// </summary>
	        internal void GenerateLayerUsageData ()
	        {
	            if (this.ShowLayerUsage)
	                this.layerTable_.GenerateUsageData();
	            else
	                LayerUtilities.SetAllLayersUsed (this.layerTable_) ;
	        }
	}
}
