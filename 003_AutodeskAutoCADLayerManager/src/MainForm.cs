/*
 * Builds the dialog that shows drawing layers in a grid beside a filter tree, with toolbars,
 * context menus, a quick-filter box, check boxes and OK, Cancel, Apply and Help buttons. The
 * constructor records the new form in a static field, creates the controls through
 * InitializeComponent, cuts toolbar icons from bitmap strips, subscribes to the application Idle
 * event and registers help context IDs for the toolbar buttons, grid, tree, status bars, check
 * boxes and dialog buttons. Dispose reverses this setup: it releases the components, disposes the
 * manager held in mgr_, unsubscribes from Idle and clears the static form reference. Other code in
 * the assembly reaches the grid through an internal property.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.PlottingServices;
using Autodesk.AutoCAD.Internal;
using Autodesk.AutoCAD.Internal.Forms;
using AcadApp = Autodesk.AutoCAD.ApplicationServices.Application;

namespace Autodesk.AutoCAD.LayerManager
{
    [ConfigurationSectionNameAttribute("LayerManager")]
    public sealed partial class MainForm : System.Windows.Forms.Form
    {
        #region Help Context ID Constants
        /// <summary>
        /// Help context IDs passed to helpProvider_.Add in the constructor. They are declared as
        /// uint and converted with unchecked casts there, because every value in this group exceeds
        /// int.MaxValue (2147483647) and so cannot be written as an int literal.
        /// </summary>
        private const uint HIDC_LAYERMANAGER_INVERTFILTER_CHECKBOX = 2163410402u;
        private const uint HIDC_LAYERMANAGER_SETTINGS_BUTTON = 2163410181u;
        private const uint HIDC_LAYERMANAGER_FILTER_TREE = 2163410201u;
        private const uint HIDC_LAYERMANAGER_CURRENTLAYER_STATUSBAR = 2163409834u;
        private const uint HIDC_LAYERMANAGER_TOTAL_STATUSBAR = 2163410410u;
        private const uint HIDC_LAYERMANAGER_LAYERS_LISTVIEW = 2163409796u;
        private const uint HIDC_LAYERMANAGER_SETCURRENT_TBBTN = 2163410202u;
        private const uint HIDC_LAYERMANAGER_NEWLAYER_TBBTN = 2163409797u;   
        private const uint HIDC_LAYERMANAGER_NEWLAYERFROZENINALLVP_TBBTN = 2163409797u;   
        private const uint HIDC_LAYERMANAGER_DELETELAYER_TBBTN = 2163410204u;
        private const uint HIDC_LAYERMANAGER_LAYERSTATEMANAGER_TBBTN = 2163409824u;
        private const uint HIDC_LAYERMANAGER_NEWFILTER_TBBTN = 2163410400u;
        private const uint HIDC_LAYERMANAGER_NEWGROUP_TBBTN = 2163410403u;
        private const uint HIDC_LAYERMANAGER_QUICKFILTER_TEXTBOX = 2163410408u;
        private const uint HIDC_LAYERMANAGER_INDICATE_LAYERS_IN_USE_CHECKBOX = 2163410409u;
        private const uint HIDC_APPLY = 2180515202u;
        #endregion 

        private const string globalColumnSets_ = "GlobalColumnSets";
        private const string viewportColumnSets_ = "ViewportColumnSets";
        private const int MinListWidth = 200;

        #region Private Data
        /// <summary>
        /// Disposed in Dispose through a cast to IDisposable. The cast and the call run without a
        /// null check, so mgr_ must be assigned by the time the form is disposed with disposing set
        /// to true.
        /// </summary>
        private LayerViewManager mgr_;
        // General
        private System.Windows.Forms.Button btnOK_;
        private System.Windows.Forms.Button btnCancel_;
        private System.Windows.Forms.Button btnApply_;
        private bool okClosed_;
        private System.Windows.Forms.Panel panel_;
        private System.Windows.Forms.StatusBar statusBar_;
        private System.Windows.Forms.StatusBarPanel statusBarPanelOverall_;
        private System.Windows.Forms.StatusBarPanel statusBarPanelCurrent_;
        private System.Windows.Forms.Splitter splitter_;
        // Toolbars
        private ToolBar tbTree_;
        private ToolBar tbList_;
        // ListView with layers
        private LayerGrid gridLayers_;
        // TreeView with filters
        private FilterTree tvFilters_;
        // Context menus
        internal ContextMenu cmGridHeader_;
        private ContextMenu cmLayerView_;
        private ContextMenu cmTreeView_;
        // Status Bar
        private MenuItem menuItem10;
        private System.Windows.Forms.StatusBar statusBarOverall_;
        // SDI Visual controls
        private System.Windows.Forms.CheckBox checkBoxInvert_;
        // Toolbar
        private bool toolBarClick_;
        private ToolBarButton tbbtnNewFilter_;
        private ToolBarButton tbbtnNewGroup_;
        private ToolBarButton separator1_;
        private ToolBarButton tbbtnNewLayer_;
        private ToolBarButton tbbtnNewLayerFrozenInAllVP_;
        private ToolBarButton tbbtnDeleteLayer_;
        private ToolBarButton tbbtnCurrentLayer_;
        private ToolBarButton tbbtnLayerStates_;
        // Collapse position
        int defaultSplitPosition_;
        private System.Windows.Forms.Button btnHelp_;
        private System.ComponentModel.IContainer components;

        private Autodesk.AutoCAD.Internal.Forms.HelpProvider helpProvider_;
        private System.Windows.Forms.Button settings_;
        private System.Windows.Forms.ImageList imageList1_;
        private System.Windows.Forms.ImageList imageList2_;
        private System.Windows.Forms.TextBox editQuickFilter_;
        private System.Windows.Forms.CheckBox checkBoxLayerUsage_;
        private Panel panelFilter_;
        private bool showFilterTree_ = true;
        /// <summary>
        /// Static reference to the most recently constructed form. It is set in the constructor and
        /// cleared in Dispose, so only one form can be tracked here at a time across the process.
        /// </summary>
        private static MainForm currentForm_;
        #endregion

        #region Context menu elements

        private MenuItem ID_MENUITEM_TREECTX_VISIBILITY;
        private MenuItem ID_MENUITEM_TREECTX_VISIBILITY_ON;
        private MenuItem ID_MENUITEM_TREECTX_VISIBILITY_OFF;
        private MenuItem ID_MENUITEM_TREECTX_VISIBILITY_THAWED;
        private MenuItem ID_MENUITEM_TREECTX_VISIBILITY_FROZEN;
        private MenuItem ID_MENUITEM_TREECTX_LOCK;
        private MenuItem ID_MENUITEM_TREECTX_LOCK_LOCK;
        private MenuItem ID_MENUITEM_TREECTX_LOCK_UNLOCK;
        private MenuItem ID_MENUITEM_TREECTX_VIEWPORT;
        private MenuItem ID_MENUITEM_TREECTX_VIEWPORT_FREEZE;
        private MenuItem ID_MENUITEM_TREECTX_VIEWPORT_THAW;
        private MenuItem ID_MENUITEM_TREECTX_ISOLATEGROUP;
        private MenuItem ID_MENUITEM_TREECTX_ISOLATEGROUP_ALLVIEWPORTS;
        private MenuItem ID_MENUITEM_TREECTX_ISOLATEGROUP_ACTIVEVIEWPORTONLY;
        private MenuItem menuItem13;
        private MenuItem ID_MENUITEM_TREECTX_NEWFILTER;
        private MenuItem ID_MENUITEM_TREECTX_NEWGROUP;
        private MenuItem ID_MENUITEM_TREECTX_CONVERTFILTERTOGROUP;
        private MenuItem menuItem11;
        private MenuItem ID_MENUITEM_TREECTX_RENAME;
        internal MenuItem ID_MENUITEM_TREECTX_DELETE;
        private MenuItem menuItem12;
        private MenuItem ID_MENUITEM_TREECTX_PROPERTIES;
        private MenuItem ID_MENUITEM_TREECTX_SELECTLAYERS;
        private MenuItem ID_MENUITEM_TREECTX_SELECTLAYERS_ADD;
        private MenuItem ID_MENUITEM_TREECTX_SELECTLAYERS_REPLACE;

        private MenuItem ID_LISTHEADERCTX_STATUS;
        private MenuItem ID_LISTHEADERCTX_NAME;
        private MenuItem ID_LISTHEADERCTX_ON;
        private MenuItem ID_LISTHEADERCTX_FREEZE;
        private MenuItem ID_LISTHEADERCTX_LOCK;
        private MenuItem ID_LISTHEADERCTX_COLOR;
        private MenuItem ID_LISTHEADERCTX_LINETYPE;
        private MenuItem ID_LISTHEADERCTX_LINEWEIGHT;
        private MenuItem ID_LISTHEADERCTX_PLOTSTYLE;
        private MenuItem ID_LISTHEADERCTX_PLOT;
        internal MenuItem ID_LISTHEADERCTX_NEWVPFREEZE;
        internal MenuItem ID_LISTHEADERCTX_CURRENTVPFREEZE;
        internal MenuItem ID_LISTHEADERCTX_VPCOLOR;
        internal MenuItem ID_LISTHEADERCTX_VPLINETYPE;
        internal MenuItem ID_LISTHEADERCTX_VPLINEWEIGHT;
        internal MenuItem ID_LISTHEADERCTX_VPPLOTSTYLE;
        private MenuItem ID_LISTHEADERCTX_DESCRIPTION;
        internal MenuItem menuItem18;
        internal MenuItem menuItem19;
        internal MenuItem menuItem21;
        private MenuItem ID_LISTHEADERCTX_RESETCOLUMNSETTINGS;
        private MenuItem ID_LISTHEADERCTX_MAXIMIZEALLCOLUMNS;
        private MenuItem ID_LISTHEADERCTX_MAXIMIZECOLUMN;

        private MenuItem ID_LISTHEADERCTX_CUSTOMIZE;
        internal MenuItem ID_MENUITEM_LISTCTX_COLOR;
        internal MenuItem ID_MENUITEM_LISTCTX_LINETYPE;
        internal MenuItem ID_MENUITEM_LISTCTX_LINEWEIGHT;
        internal MenuItem ID_MENUITEM_LISTCTX_PLOTSTYLE;
        internal MenuItem menuItem20;
        private MenuItem ID_MENUITEM_LISTCTX_SHOWFILTERTREE;
        private MenuItem ID_MENUITEM_LISTCTX_DISPLAYFILTERSINLAYERLIST;
        private MenuItem menuItem2;
        private MenuItem ID_MENUITEM_LISTCTX_MAKECURRENT;
        internal MenuItem ID_MENUITEM_LISTCTX_NEWLAYER;
        internal MenuItem ID_MENUITEM_LISTCTX_RENAMELAYER;
        internal MenuItem ID_MENUITEM_LISTCTX_DELETELAYER;
        internal MenuItem ID_MENUITEM_LISTCTX_RECONCILELAYER;
        private MenuItem ID_MENUITEM_LISTCTX_CHANGEDESCRIPTION;
        private MenuItem ID_MENUITEM_LISTCTX_REMOVEFROMGROUPFILTER;
        private MenuItem ID_MENUITEM_LISTCTX_RESETVPOVERRIDES;
        private MenuItem ID_MENUITEM_LISTCTX_RESETVPOVERRIDES_OVERRIDE;
        private MenuItem ID_MENUITEM_LISTCTX_RESETVPOVERRIDES_OVERRIDE_CURRENTVP;
        private MenuItem ID_MENUITEM_LISTCTX_RESETVPOVERRIDES_OVERRIDE_ALLVPS;
        private MenuItem ID_MENUITEM_LISTCTX_RESETVPOVERRIDES_LAYER;
        private MenuItem ID_MENUITEM_LISTCTX_RESETVPOVERRIDES_LAYER_CURRENTVP;
        private MenuItem ID_MENUITEM_LISTCTX_RESETVPOVERRIDES_LAYER_ALLVPS;
        internal MenuItem menuItem23;
        private MenuItem ID_MENUITEM_LISTCTX_RESETVPOVERRIDES_LAYERS;
        private MenuItem ID_MENUITEM_LISTCTX_RESETVPOVERRIDES_LAYERS_CURRENTVP;
        private MenuItem ID_MENUITEM_LISTCTX_RESETVPOVERRIDES_LAYERS_ALLVPS;

        internal MenuItem menuItem22;
        private MenuItem ID_MENUITEM_LISTCTX_NEWLAYERFROZENINALLVP;
        private MenuItem ID_MENUITEM_LISTCTX_FREEZELAYERINALLVP;
        private MenuItem ID_MENUITEM_LISTCTX_THAWLAYERINALLVP;

        internal MenuItem menuItem1;
        private MenuItem ID_MENUITEM_LISTCTX_SELECTALL;
        private MenuItem ID_MENUITEM_LISTCTX_CLEARALL;
        private MenuItem ID_MENUITEM_LISTCTX_SELECTALLBUTCURRENT;
        private MenuItem ID_MENUITEM_LISTCTX_INVERTSELECTION;

        private MenuItem menuItem3;
        private MenuItem ID_MENUITEM_LISTCTX_INVERTLAYERFILTER;
        private MenuItem ID_MENUITEM_LISTCTX_LAYERFILTERS;

        private MenuItem menuItem8;
        private MenuItem ID_MENUITEM_LISTCTX_SAVELAYERSTATES;
        private MenuItem ID_MENUITEM_LISTCTX_RESTORELAYERSTATE;

        #endregion

        /// <summary>
        /// Win32 EnableWindow turns mouse and keyboard input to a window on or off. Its return
        /// value reports whether the window was disabled before the call, not whether the call
        /// succeeded.
        /// </summary>
        [DllImport("User32.dll", EntryPoint = "EnableWindow")]
        private static extern bool EnableWindow(IntPtr hWnd, bool bEnable);

        #region Constructor & destructor

        static string helpFile_;

        /// <summary>
        /// Read only once, in the constructor, where it becomes the help provider's file name. It
        /// must therefore be set before a MainForm is created for that form to use it.
        /// </summary>
        public static string HelpFile 
        {
            get { return helpFile_; }
            set 
            {
                helpFile_ = value;
            }
        }

        /// <summary>
        /// Internal, so only code in this assembly can create the dialog. The order of steps
        /// matters: the static reference and the help provider come first, the controls are built
        /// next, and icons and help IDs are attached only after the controls exist.
        /// </summary>
        internal MainForm()
        {
            #region Windows Form Designer support code
            // Assigned before InitializeComponent runs, so currentForm_ already points at this
            // form while its controls are being created.
            currentForm_ = this;
            // The help provider is built before InitializeComponent and takes its file from the
            // static HelpFile property, so a form created while HelpFile is still unset has no
            // help file name.
            helpProvider_ = new Autodesk.AutoCAD.Internal.Forms.HelpProvider();
            helpProvider_.HelpFileName = MainForm.HelpFile;
            helpProvider_.HelpTopic = "LayerPropertiesManager";
            InitializeComponent();
            // Must follow InitializeComponent, because splitter_ is created there. This captures
            // the split position set by the designer.
            defaultSplitPosition_ = splitter_.SplitPosition;
            // AddStrip cuts the bitmap into images as wide as the list's ImageSize. The image
            // count is the strip width divided by that width, so the bitmap width must be a
            // multiple of it, or the call throws.
            imageList1_.Images.AddStrip(
                (Bitmap)GlobalResources.GetObject("ListView_Images")
                );
            imageList2_.Images.AddStrip(
                (Bitmap)GlobalResources.GetObject("MainBar_Images"));
         
            // Both toolbars share imageList2_, so every ImageIndex below is a position in the
            // MainBar strip. The highest index used, 9, requires the strip to hold at least ten
            // images.
            tbTree_.ImageList = imageList2_;
            tbList_.ImageList = imageList2_;         
            tbbtnNewFilter_.ImageIndex = 1;
            tbbtnNewGroup_.ImageIndex = 0;
            tbbtnLayerStates_.ImageIndex = 3;
            tbbtnNewLayer_.ImageIndex = 5;
            tbbtnNewLayerFrozenInAllVP_.ImageIndex = 9;
            tbbtnDeleteLayer_.ImageIndex = 4;
            tbbtnCurrentLayer_.ImageIndex = 7;
            // Because Idle is a static event, the application keeps a reference to this form
            // through the handler until Dispose removes it.
            System.Windows.Forms.Application.Idle += new EventHandler(this.Application_Idle);

            // unchecked reinterprets the uint bits as an int, so values above int.MaxValue become
            // negative. For example, 2163410402 becomes 2163410402 - 4294967296 = -2131556894.
            // Without unchecked, a constant conversion like this one would not compile.
            helpProvider_.Add(checkBoxInvert_, 
                unchecked((int)HIDC_LAYERMANAGER_INVERTFILTER_CHECKBOX));
            helpProvider_.Add(settings_, 
                unchecked((int)HIDC_LAYERMANAGER_SETTINGS_BUTTON));
            helpProvider_.Add(tvFilters_, 
                unchecked((int)HIDC_LAYERMANAGER_FILTER_TREE));
            helpProvider_.Add(gridLayers_, 
                unchecked((int)HIDC_LAYERMANAGER_LAYERS_LISTVIEW));
            helpProvider_.Add(statusBar_, 
                unchecked((int)HIDC_LAYERMANAGER_CURRENTLAYER_STATUSBAR)); 
            helpProvider_.Add(statusBarOverall_, 
                unchecked((int)HIDC_LAYERMANAGER_TOTAL_STATUSBAR)); 
            helpProvider_.Add(tbbtnNewLayer_, 
                unchecked((int)HIDC_LAYERMANAGER_NEWLAYER_TBBTN));
            helpProvider_.Add(tbbtnNewLayerFrozenInAllVP_, 
                unchecked((int)HIDC_LAYERMANAGER_NEWLAYERFROZENINALLVP_TBBTN));
            helpProvider_.Add(tbbtnDeleteLayer_, 
                unchecked((int)HIDC_LAYERMANAGER_DELETELAYER_TBBTN));
            helpProvider_.Add(tbbtnLayerStates_, 
                unchecked((int)HIDC_LAYERMANAGER_LAYERSTATEMANAGER_TBBTN));
            helpProvider_.Add(tbbtnCurrentLayer_, 
                unchecked((int)HIDC_LAYERMANAGER_SETCURRENT_TBBTN));
            helpProvider_.Add(tbbtnNewFilter_, 
                unchecked((int)HIDC_LAYERMANAGER_NEWFILTER_TBBTN));
            helpProvider_.Add(tbbtnNewGroup_, 
                unchecked((int)HIDC_LAYERMANAGER_NEWGROUP_TBBTN));
            helpProvider_.Add(editQuickFilter_, 
                unchecked((int)HIDC_LAYERMANAGER_QUICKFILTER_TEXTBOX));
            helpProvider_.Add(checkBoxLayerUsage_, 
                unchecked((int)HIDC_LAYERMANAGER_INDICATE_LAYERS_IN_USE_CHECKBOX));
            // The OK, Cancel and Help buttons use plain int IDs that fit in an int, so they need
            // no cast.
            helpProvider_.Add(btnOK_, 65537);
            helpProvider_.Add(btnCancel_, 65538);
            helpProvider_.Add(btnHelp_, 65539);
            // Apply's ID is above int.MaxValue, so it goes through the same unchecked conversion
            // as the layer manager IDs.
            helpProvider_.Add(btnApply_, unchecked((int)HIDC_APPLY));
            helpProvider_.HelpTopic = "LayerPropertiesManager";

            #endregion
        }

        /// <summary>
        /// The managed cleanup runs only when disposing is true. Clearing the static reference
        /// happens on both paths.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if( components != null )
                    components.Dispose();
                ((IDisposable)mgr_).Dispose();
                // A newly created delegate with the same target and method removes the earlier
                // subscription, because delegate equality compares target and method. Without this
                // step, Idle would keep calling Application_Idle on a disposed form.
                System.Windows.Forms.Application.Idle -= new EventHandler(this.Application_Idle);
            }

            // Remove the static reference to "this" to allow a new
            // LayerManager to be opened once this dialog is closed.
            currentForm_ = null;
            // Called last, after the form's own cleanup has finished. The base class then releases
            // the window and its child controls.
            base.Dispose( disposing );
        }
        #endregion

        #region Properties

        /// <summary>
        /// Returns the field itself, so callers in the assembly work on the same live grid that the
        /// dialog displays.
        /// </summary>
        internal LayerGrid LayerGrid
        {
            get 
            {
                return gridLayers_;
            }
        }
        
        #endregion
        #region Windows Form Designer generated code
        /// <summary>
        /// Builds a new ResourceManager on every call. It locates resources by MainForm's full type
        /// name in MainForm's assembly, so callers that need it repeatedly can keep the returned
        /// instance.
        /// </summary>
        public static System.Resources.ResourceManager GetResourceManager()
        {
            return new System.Resources.ResourceManager(typeof(MainForm));
        }
        #endregion
    }
}
