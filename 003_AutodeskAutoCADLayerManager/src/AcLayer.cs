using System;
using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.AutoCAD.LayerManager {
	/// <summary>
	/// Gets called when a translated layer name is not found in our database
	/// </summary>

	public delegate void 
		LayerDescriptionMissingHandler ( object sender,
		LayerDescriptionMissingEventArgs e );

	/// <summary>
	/// Gets called to update the state of a menu item or toolbar button
	/// </summary>

	public delegate void
		UpdateUIHandler ( object sender,
		UpdateUIEventArgs e );

	/// <summary>
	/// Event arguments specifying instructions on how to update the UI
	/// </summary>

	public sealed class
		UpdateUIEventArgs:
		System.EventArgs {
		/// <summary>
		/// A constructor for a UpdateUIEventArgs object that specifies whether the update was for the toolbar (or a context menu)
		/// or the main menu (as special UI considerations are made depending on which is selected)
		/// </summary>
		/// <param name="toolbarUpdate">true for updates to the toolbar or context menu, false for updates
		/// to the main menu</param>
		internal UpdateUIEventArgs(bool toolbarUpdate)
			: base() {
			toolbarUpdate_ = toolbarUpdate;
		}
		/// <summary>
		/// Should this menu item or toolbar button be enabled or disabled (grayed out)
		/// </summary>
		public bool Enabled {
			get {
				return enabled_;
			}
			set {
				enabled_ = value;
			}
		}
		/// <summary>
		/// Should this menu item or toolbar button be visible or not
		/// </summary>
		public bool Visible {
			get {
				return visible_;
			}
			set {
				visible_ = value;
			}
		}
		/// <summary>
		/// Should this menu item or toolbar button be checked or not. Note that for toolbar buttons,
		/// turning on the check thing makes the item appear as 'pressed'
		/// </summary>
		public bool Checked {
			get {
				return checked_;
			}
			set {
				checked_ = value;
			}
		}
		/// <summary>
		/// Is this an update for the toolbar or a context menu. 
		/// </summary>
		public bool
			ToolbarUpdate {
			get {
				return toolbarUpdate_;
			}
		}
		private bool checked_;
		private bool toolbarUpdate_;
		private bool enabled_ = true;
		private bool visible_ = true;
	}

	/// <summary>
	/// See the Sample for a description and instructions on how to use this class and
	/// the classes that depend on it
	/// </summary>
	public sealed class
		MenuItem:
		System.Windows.Forms.MenuItem {
		/// <summary>
		/// Provides a .NET style event w/r to updating a menu item to correctly reflect the state of whatever it is controlling
		/// </summary>
		public event
			UpdateUIHandler Update {
			add {
				m_updateUI =
					( UpdateUIHandler ) Delegate.Combine ( m_updateUI, value );
			}
			remove {
				m_updateUI =
					( UpdateUIHandler ) Delegate.Remove ( m_updateUI, value );
			}
		}
		/// <summary>
		/// Makes a call to the Update event to determine whether to Enable/Disable or Check or Uncheck the menu item.
		/// This function determines whether or not the UpdateUI event is called for toolbar buttons or for menu items
		/// </summary>
		/// <param name="toolbarUpdate">true if this is called for a toolbar button, false if this is called for a menu item</param>
		internal void UpdateItem ( bool toolbarUpdate ) {
			// With no handler attached, the item keeps its current Enabled, Visible and Checked
			// state.
			if ( m_updateUI != null )
			{
				UpdateUIEventArgs args = new UpdateUIEventArgs ( toolbarUpdate );
				m_updateUI( this, args );
				// Enabled and Visible are copied from the event arguments, which default to true,
				// so a handler that leaves them alone makes the item enabled and visible. Checked
				// defaults to false.
				Enabled = args.Enabled;
				Visible = args.Visible;
				// Since the only thing that can be turned on or off is a menu item, we need to know if this is 
				// something that should be checked versus a menu itself.
				if ( Parent != null && MenuItems.Count == 0 )
					Checked = args.Checked;
			}
		}
		/// <summary>
		/// Overridden to update submenu items
		/// </summary>
		/// <param name="e">required by underlying overriden function - ignored</param>
		protected override void
			OnPopup ( System.EventArgs e ) {
			base.OnPopup ( e ); // should be called anyway
			// Only the direct children are updated here. Deeper levels are updated when their own
			// popup opens.
			UpdateItems ( MenuItems, false );
		}
		/// <summary>
		/// Simply iterates through the list of menu items to update
		/// </summary>
		/// <param name="menuItems"></param>
		internal static void
			UpdateItems ( System.Windows.Forms.Menu.MenuItemCollection menuItems, bool toolbarUpdate ) {
			// first, update all the menu items
			foreach ( MenuItem item in menuItems )
				item.UpdateItem ( toolbarUpdate );
			// this loop determines whether a separator that was never set to visible is still hidden and modifies it appropriately
			bool precededBySeparator = true;
			// Separators are shown or hidden only after every item has been updated, because
			// whether a separator is needed depends on the final Visible state of its neighbours.
			// precededBySeparator starts true so that a separator at the very top of the
			// collection is hidden.
			MenuItem lastSeparator = null;
			foreach ( MenuItem item in menuItems ) {
				if ( item.Text == "-" )
				{
					// A separator is hidden when the last visible item before it was another
					// separator or nothing at all. Hidden ordinary items leave the flag unchanged,
					// so a separator that follows only hidden items is hidden too. Separators
					// themselves are never set back to visible here.
					if ( precededBySeparator ) // two separators in a row or begin MenuItemCollection
						item.Visible = false;
					else
						precededBySeparator = true;
					lastSeparator = item;
				} else if ( item.Visible )
					precededBySeparator = false;
			}
			// this bit of code determines whether a separator is the last item in a menu
			if ( lastSeparator != null )
			{
				// If no visible ordinary item follows the last separator, that separator would end
				// the menu, so it is hidden. For example, "A", "-", "B(hidden)" leaves the
				// separator hidden.
				if ( precededBySeparator )
					lastSeparator.Visible = false;
			}
		}
		public MenuItem () : base () {
		}
		UpdateUIHandler m_updateUI;
	}
	/// <summary>
	/// Our ContextMenu object, allows for updating before context menu is displayed
	/// </summary>
	internal class
		ContextMenu:
		System.Windows.Forms.ContextMenu {
		/// <summary>
		/// constructor - internal as this ought not be created outside of this project
		/// </summary>
		internal
			ContextMenu () : base () {
		}
		/// <summary>
		/// Updates the context menu items
		/// </summary>
		/// <param name="e"></param>
		protected override void
			OnPopup ( System.EventArgs e ) {
			base.OnPopup ( e );
			MenuItem.UpdateItems ( MenuItems, false );
		}
	}
	/// <summary>
	/// Our ToolBarButton object, allows updating before the toolbar is shown
	/// </summary>
	public sealed class
		ToolBarButton:
		System.Windows.Forms.ToolBarButton {
		/// <summary>
		/// Event to allow updating of the toolbar buttons - unlike the update on menu items, this is
		/// frequently called. Perhaps this should only be updated before the button is shown and right
		/// after it is shown, but this event is called all the time right now...
		/// </summary>
		public event
			UpdateUIHandler Update {
			add {
				m_updateUI =
					( UpdateUIHandler ) Delegate.Combine ( m_updateUI, value );
			}
			remove {
				m_updateUI =
					( UpdateUIHandler ) Delegate.Remove ( m_updateUI, value );
			}
		}
		/// <summary>
		/// this is a short little helper function that provides for updating a toolbar button
		/// </summary>
		internal void
			UpdateItem () {
			if ( m_updateUI != null )
			{
				UpdateUIEventArgs args = new UpdateUIEventArgs ( true );
				m_updateUI( this, args );
				Enabled = args.Enabled;
				Visible = args.Visible;
				// On a toolbar button, Checked is shown as the pushed state.
				Pushed = args.Checked;
			}
			// otherwise, see if this was created from a menu item and do the best we can to determine whether it
			// should be visible or enabled or pushed
			else if ( Tag is MenuItem item )
			{
				item.UpdateItem ( true );
				Enabled = item.Enabled;
				Visible = item.Visible;
				Pushed = item.Checked;
			}
		}
		/// <summary>
		/// implementation of the helpRequested on toolbar buttons
		/// </summary>
		public event
			System.Windows.Forms.HelpEventHandler
			HelpRequested {
			add {
				m_helpReq = ( System.Windows.Forms.HelpEventHandler )
					Delegate.Combine ( m_helpReq, value );
			}
			remove {
				m_helpReq = ( System.Windows.Forms.HelpEventHandler )
					Delegate.Remove ( m_helpReq, value );
			}
		}
		/// <summary>
		/// helper function for calling the HelpRequested event
		/// </summary>
		/// <param name="hevent">the arguments</param>
		internal void
			OnHelpRequested ( System.Windows.Forms.HelpEventArgs hevent ) {
			if ( m_helpReq != null )
				m_helpReq ( this, hevent );
		}
		/// <summary>
		/// constructor - empty
		/// </summary>
		public
			ToolBarButton () : base () {
		}
		UpdateUIHandler m_updateUI;
		System.Windows.Forms.HelpEventHandler m_helpReq;
	}
	/// <summary>
	/// ToolBar derived from System.Windows.Forms.ToolBar to perform UpdateUI stuff...
	/// </summary>
	internal class
		ToolBar:
		System.Windows.Forms.ToolBar {
		/// <summary>
		/// Process the mnemonics for accelerators on the buttons - this doesn't work at all in MDI because for some
		/// reason, Keys.Alt is never set. Very disappointing
		/// </summary>
		protected override bool
			ProcessMnemonic ( char charCode ) {
			// Mnemonics are handled only when Alt is the sole modifier held. Any other combination
			// falls through and returns false.
			if ( System.Windows.Forms.Control.ModifierKeys == System.Windows.Forms.Keys.Alt )
			{
				foreach ( ToolBarButton button in Buttons )
				{
					// The button is refreshed first, so the Visible and Enabled checks below use
					// current state. The ToolTipText is used as the mnemonic source, and only the
					// first match is clicked.
					button.UpdateItem ();
					if ( button.Visible && button.Enabled &&
						System.Windows.Forms.Control.IsMnemonic ( charCode, button.ToolTipText ) )
					{
						OnButtonClick ( new System.Windows.Forms.ToolBarButtonClickEventArgs ( button ) );
						return true;
					}
				}
			}
			return false;
		}
		/// <summary>
		/// Called when help is requested - call this recursively on the buttons
		/// </summary>
		/// <param name="hevent">The arguments - just cast the control to ToolBarButton and call that help</param>
		protected override void
			OnHelpRequested ( System.Windows.Forms.HelpEventArgs hevent ) {
			// MousePos is in screen coordinates and has to be converted before it is compared with
			// the button rectangles. Every button that contains the point raises its event, and
			// the base handler still runs after them.
			System.Drawing.Point point = PointToClient ( hevent.MousePos );
			// see if the help is requested for one of our buttons - seems much more accurate..
			foreach ( ToolBarButton button in Buttons )
				if ( button.Rectangle.Contains ( point ) )
					button.OnHelpRequested ( hevent );
			base.OnHelpRequested ( hevent );
		}
	}
	/// <summary>
	/// Takes care of viewing the viewports for the layer viewer, but hides a lot of details. This proxy presents itself
	/// as a "realViewport" but in reality all actions are taken already on the viewport which is being edited, plus all
	/// actions are taken on all viewport objects - this is in RealViewport, which can be located in other sessions as
	/// well. The exception is when in AutoCAD's tilemode - then we use a viewport matching the maximized viewport if
	/// one is found
	/// </summary>
	internal class
		ViewportProxy:
		System.IDisposable {
		/// <summary>
		/// called to initialize a viewport - goes through all viewports in the database,
		/// and if it is not in tilemode will figure out which is the active one from the
		/// editor of the active document
		/// </summary>
		public void
			Initialize ( Database db ) {
			// The viewport ids are stored for later calls that open each viewport in their own
			// transaction. realViewport_ is set only outside tile mode, so in tile mode the calls
			// that accept a null viewport do nothing.
			viewports_ = db.GetViewports ( true );
			if ( !db.TileMode )
			{
				Autodesk.AutoCAD.ApplicationServices.DocumentCollection dm =
					Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager;
				Autodesk.AutoCAD.ApplicationServices.Document document = dm.MdiActiveDocument;
				Editor editor = document.Editor;
				// The current viewport is opened for write through the database transaction
				// manager and then held for the lifetime of this proxy. Dispose releases it.
				realViewport_ = ( Viewport )
					db.TransactionManager.GetObject ( editor.CurrentViewportObjectId,
					OpenMode.ForWrite, false, true );
			}
		}
		/// <summary>
		/// cleans up the realViewport object
		/// </summary>
		public void
			Dispose () {
			if ( realViewport_ != null )
				realViewport_.Dispose ();
		}
		/// <summary>
		/// determines whether the viewport given is valid. Depending on a variety of things,
		/// it may also change the actual pointer passed to point to the realViewport object - in
		/// general you don't want to dispose of the viewport object that you pass in, unless
		/// you are using realViewport as the actual object and in that case you should dispose of
		/// it ...
		/// </summary>
		/// <param name="viewport"></param>
		/// <returns></returns>
		protected bool
			AssertViewportValid ( ref Viewport viewport ) {
			// A null viewport falls back to realViewport_. The method returns false only when both
			// are null.
			if ( viewport == null && realViewport_ == null )
				return false;
			if ( viewport == null )
				viewport = realViewport_;
			return true;
		}
		/// <summary>
		/// determines whether a layer is frozen in the viewport given, or just in general
		/// (null for viewport) - in the case where the realViewport is being used no
		/// viewport needs to be passed at all. If neither a viewport nor the real viewport
		/// is available, false is returned
		/// </summary>
		/// <param name="viewport">the viewport to check in (null for any)</param>
		/// <param name="layer">the layer to look for</param>
		/// <returns>true if the layer is frozen in that viewport, false otherwise</returns>
		public bool
			IsLayerFrozen ( Viewport viewport, LayerTableRecord layer ) {
			if ( layer == null )
				return false;
			if ( !AssertViewportValid ( ref viewport ) )
				return false;
			return viewport.IsLayerFrozenInViewport ( layer.ObjectId );
		}
		/// <summary>
		/// Freeze the layer in the given viewport, or in the real viewport
		/// </summary>
		/// <param name="viewport">the viewport to freeze the layer in (use null for
		/// realViewport_)</param>
		/// <param name="layer">the layer to freeze</param>
		public void
			FreezeLayer ( Viewport viewport, LayerTableRecord layer ) {
			if ( layer == null )
				return;
			if ( !AssertViewportValid ( ref viewport ) )
				return;
			// The freeze call takes an enumerator over layer ids, so the single id is wrapped in
			// an array.
			ObjectId[] array = {layer.ObjectId};
			viewport.FreezeLayersInViewport ( array.GetEnumerator () );
		}
		/// <summary>
		/// Freezes the layer in all the viewports
		/// </summary>
		/// <param name="layer">the layer to freeze</param>
		public void
			FreezeLayerInAllViewports ( LayerTableRecord layer ) {
			// exit if we don't have viewports (shouldn't happen) or a layer was not specified
			if ( layer == null || viewports_ == null )
				return;
			// The transaction comes from LayerViewManager.Current.CurrentDatabase, not from the
			// database passed to Initialize, so the two have to refer to the same drawing.
			TransactionManager tm =
				LayerViewManager.Current.CurrentDatabase.TransactionManager;
			using ( Transaction tr = tm.StartTransaction () ) {
				foreach ( ObjectId viewport in viewports_ )
				{
					// Ids that are not valid are skipped instead of being opened.
					if ( !viewport.IsValid )
						continue;
					// Each viewport is opened for write inside the shared transaction and disposed
					// right after use. The single Commit after the loop applies all the changes
					// together; if an exception occurs before it, the transaction is disposed
					// without committing.
					Viewport view = ( Viewport ) tm.GetObject ( viewport,
						OpenMode.ForWrite, false, true );
					FreezeLayer ( view, layer );
					view?.Dispose();
				}
				tr.Commit ();
			}
		}
		/// <summary>
		/// thaw the layer in the viewport given (or realViewport_ if null is passed)
		/// </summary>
		/// <param name="viewport">the viewport to thaw the layer in (use null for realViewport_)</param>
		/// <param name="layer">the LayerTableRecord object to thaw</param>
		public void
			ThawLayer ( Viewport viewport, LayerTableRecord layer ) {
			if ( layer == null )
				return;
			if ( !AssertViewportValid ( ref viewport ) )
				return;
			// The thaw call also takes an enumerator over layer ids, so the single id is wrapped
			// in an array.
			ObjectId[] array = {layer.ObjectId};
			viewport.ThawLayersInViewport ( array.GetEnumerator () );
		}
		/// <summary>
		/// thaw the layer in all viewports
		/// </summary>
		/// <param name="layer">the layer to thaw</param>
		public void
			ThawLayerInAllViewports ( LayerTableRecord layer ) {
			// exit if we don't have viewports (shouldn't happen) or a layer was not specified
			if ( layer == null || viewports_ == null )
				return;
			TransactionManager tm =
				LayerViewManager.Current.CurrentDatabase.TransactionManager;
			using ( Transaction tr = tm.StartTransaction () ) {
				foreach ( ObjectId viewport in viewports_ )
				{
					if ( !viewport.IsValid )
						continue;
					Viewport view = ( Viewport ) tm.GetObject ( viewport,
						OpenMode.ForWrite, false, true );
					ThawLayer ( view, layer );
					view?.Dispose();
				}
				tr.Commit ();
			}
		}
		/// <summary>
		/// sets the layer's ovrd properties in the given viewport. If property is null
		/// then set all properties
		/// </summary>
		/// <param name="viewport">the viewport to set the ovrd properties of</param>
		/// <param name="layer">the layer</param>
		/// <param name="property">the property to change ovrd of (or null for all)</param>
		/// <param name="ovr">whether to set the override on or off</param>
		public void
			SetIsOverriden ( Viewport viewport, LayerRecord layer,
			string property, bool ovr ) {
			if ( layer != null )
			{
				// The override flags are applied against EditingViewport, so it is set before they
				// are written and cleared afterwards. Unlike the freeze and thaw methods, a null
				// viewport is passed through as is and is not replaced by realViewport_.
				layer.EditingViewport = viewport;
				if ( property == null )
				{
					layer.ViewportColorIsOverride = ovr;
					layer.ViewportLinetypeNameIsOverride = ovr;
					layer.ViewportLineWeightIsOverride = ovr;
					layer.ViewportPlotStyleNameIsOverride = ovr;
				} else if ( String.Compare ( property, "Color" ) == 0 )
					layer.ViewportColorIsOverride = ovr;
				else if ( String.Compare ( property, "LinetypeName" ) == 0 )
					layer.ViewportLinetypeNameIsOverride = ovr;
				else if ( String.Compare ( property, "LineWeight" ) == 0 )
					layer.ViewportLineWeightIsOverride = ovr;
				else if ( String.Compare ( property, "PlotStyleName" ) == 0 )
					layer.ViewportPlotStyleNameIsOverride = ovr;
				layer.EditingViewport = null;
			}
		}
		/// <summary>
		/// sets the layer's ovrd properties in all viewports. If property is null
		/// then set all properties
		/// </summary>
		/// <param name="layer">the layer</param>
		/// <param name="property">the property to change ovrd of (or null for all)</param>
		/// <param name="ovr">whether to set the override on or off</param>
		public void
			  SetIsOverridenInAllViewports ( LayerRecord layer, string property,
			  bool ovr ) {
			// exit if we don't have viewports (shouldn't happen) or a layer was not specified
			if ( layer == null || viewports_ == null )
				return;
			TransactionManager tm =
				LayerViewManager.Current.CurrentDatabase.TransactionManager;
			using ( Transaction tr = tm.StartTransaction () ) {
				foreach ( ObjectId viewport in viewports_ )
				{
					if ( !viewport.IsValid )
						continue;
					Viewport view = ( Viewport ) tm.GetObject ( viewport,
						OpenMode.ForWrite, false, true );
					SetIsOverriden ( view, layer, property, ovr );
					view?.Dispose();
				}
				tr.Commit ();
			}
		}
		/// <summary>
		/// the collection of viewports in the database
		/// </summary>
		private ObjectIdCollection viewports_;
		/// <summary>
		/// the viewport used to make modifications to - this is different from the above list
		/// in the event that we are in the windows paradigm as opposed to the AutoCAD Maximized
		/// viewport in RealViewport. In that case, there is a viewport in RealViewport that
		/// is located in one sessions that presents the actual details.
		/// </summary>
		private Viewport realViewport_;
		/// <summary>
		/// returns the realViewport object
		/// </summary>
		public Viewport
			RealViewport {
			get {
				return realViewport_;
			}
		}
	}
}
