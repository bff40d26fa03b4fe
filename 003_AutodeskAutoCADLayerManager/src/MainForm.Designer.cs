using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.Colors;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.AutoCAD.LayerManager
{
	public sealed partial class MainForm : Form
	{
	    #region Windows Form Designer generated code
	    /// <summary>
	    /// Required method for Designer support - do not modify
	    /// the contents of this method with the code editor.
	    /// </summary>
	    private void InitializeComponent()
	    {
	        this.components = new System.ComponentModel.Container();
	        System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(MainForm));
	        this.panel_ = new System.Windows.Forms.Panel();
	        this.gridLayers_ = new Autodesk.AutoCAD.LayerManager.LayerGrid();
	        this.cmLayerView_ = new Autodesk.AutoCAD.LayerManager.ContextMenu();
	        this.ID_MENUITEM_LISTCTX_COLOR = new Autodesk.AutoCAD.LayerManager.MenuItem();
	        this.ID_MENUITEM_LISTCTX_LINETYPE = new Autodesk.AutoCAD.LayerManager.MenuItem();
	        this.ID_MENUITEM_LISTCTX_LINEWEIGHT = new Autodesk.AutoCAD.LayerManager.MenuItem();
	        this.ID_MENUITEM_LISTCTX_PLOTSTYLE = new Autodesk.AutoCAD.LayerManager.MenuItem();
	        this.menuItem20 = new Autodesk.AutoCAD.LayerManager.MenuItem();
	        this.ID_LISTHEADERCTX_STATUS = new Autodesk.AutoCAD.LayerManager.MenuItem();
	        this.ID_LISTHEADERCTX_NAME = new Autodesk.AutoCAD.LayerManager.MenuItem();
	        this.ID_LISTHEADERCTX_ON = new Autodesk.AutoCAD.LayerManager.MenuItem();
	        this.ID_LISTHEADERCTX_FREEZE = new Autodesk.AutoCAD.LayerManager.MenuItem();
	        this.ID_LISTHEADERCTX_LOCK = new Autodesk.AutoCAD.LayerManager.MenuItem();
	        this.ID_LISTHEADERCTX_COLOR = new Autodesk.AutoCAD.LayerManager.MenuItem();
	        this.ID_LISTHEADERCTX_LINETYPE = new Autodesk.AutoCAD.LayerManager.MenuItem();
	        this.ID_LISTHEADERCTX_LINEWEIGHT = new Autodesk.AutoCAD.LayerManager.MenuItem();
	        this.ID_LISTHEADERCTX_PLOTSTYLE = new Autodesk.AutoCAD.LayerManager.MenuItem();
	        this.ID_LISTHEADERCTX_PLOT = new Autodesk.AutoCAD.LayerManager.MenuItem();
	        this.ID_LISTHEADERCTX_NEWVPFREEZE = new Autodesk.AutoCAD.LayerManager.MenuItem();
	        this.ID_LISTHEADERCTX_CURRENTVPFREEZE = new Autodesk.AutoCAD.LayerManager.MenuItem();
	        this.ID_LISTHEADERCTX_VPCOLOR = new Autodesk.AutoCAD.LayerManager.MenuItem();
	        this.ID_LISTHEADERCTX_VPLINETYPE = new Autodesk.AutoCAD.LayerManager.MenuItem();
	        this.ID_LISTHEADERCTX_VPLINEWEIGHT = new Autodesk.AutoCAD.LayerManager.MenuItem();
	        this.ID_LISTHEADERCTX_VPPLOTSTYLE = new Autodesk.AutoCAD.LayerManager.MenuItem();
	        this.ID_LISTHEADERCTX_DESCRIPTION = new Autodesk.AutoCAD.LayerManager.MenuItem();
	        this.menuItem18 = new Autodesk.AutoCAD.LayerManager.MenuItem();
	        this.menuItem19 = new Autodesk.AutoCAD.LayerManager.MenuItem();
	        this.menuItem21 = new Autodesk.AutoCAD.LayerManager.MenuItem();
	        this.ID_LISTHEADERCTX_RESETCOLUMNSETTINGS = new Autodesk.AutoCAD.LayerManager.MenuItem();
	        this.ID_LISTHEADERCTX_MAXIMIZEALLCOLUMNS = new Autodesk.AutoCAD.LayerManager.MenuItem();
	        this.ID_LISTHEADERCTX_MAXIMIZECOLUMN = new Autodesk.AutoCAD.LayerManager.MenuItem();
	        this.ID_LISTHEADERCTX_CUSTOMIZE = new Autodesk.AutoCAD.LayerManager.MenuItem();
	        this.ID_MENUITEM_LISTCTX_SHOWFILTERTREE = new Autodesk.AutoCAD.LayerManager.MenuItem();
	        this.ID_MENUITEM_LISTCTX_DISPLAYFILTERSINLAYERLIST = new Autodesk.AutoCAD.LayerManager.MenuItem();
	        this.menuItem2 = new Autodesk.AutoCAD.LayerManager.MenuItem();
	        this.ID_MENUITEM_LISTCTX_MAKECURRENT = new Autodesk.AutoCAD.LayerManager.MenuItem();
	        this.ID_MENUITEM_LISTCTX_NEWLAYER = new Autodesk.AutoCAD.LayerManager.MenuItem();
	        this.ID_MENUITEM_LISTCTX_RENAMELAYER = new Autodesk.AutoCAD.LayerManager.MenuItem();
	        this.ID_MENUITEM_LISTCTX_DELETELAYER = new Autodesk.AutoCAD.LayerManager.MenuItem();
	        this.ID_MENUITEM_LISTCTX_RECONCILELAYER = new Autodesk.AutoCAD.LayerManager.MenuItem();
	        this.ID_MENUITEM_LISTCTX_CHANGEDESCRIPTION = new Autodesk.AutoCAD.LayerManager.MenuItem();
	        this.ID_MENUITEM_LISTCTX_REMOVEFROMGROUPFILTER = new Autodesk.AutoCAD.LayerManager.MenuItem();
	        this.ID_MENUITEM_LISTCTX_RESETVPOVERRIDES = new Autodesk.AutoCAD.LayerManager.MenuItem();
	        this.ID_MENUITEM_LISTCTX_RESETVPOVERRIDES_OVERRIDE = new Autodesk.AutoCAD.LayerManager.MenuItem();
	        this.ID_MENUITEM_LISTCTX_RESETVPOVERRIDES_OVERRIDE_CURRENTVP = new Autodesk.AutoCAD.LayerManager.MenuItem();
	        this.ID_MENUITEM_LISTCTX_RESETVPOVERRIDES_OVERRIDE_ALLVPS = new Autodesk.AutoCAD.LayerManager.MenuItem();
	        this.ID_MENUITEM_LISTCTX_RESETVPOVERRIDES_LAYER = new Autodesk.AutoCAD.LayerManager.MenuItem();
	        this.ID_MENUITEM_LISTCTX_RESETVPOVERRIDES_LAYER_CURRENTVP = new Autodesk.AutoCAD.LayerManager.MenuItem();
	        this.ID_MENUITEM_LISTCTX_RESETVPOVERRIDES_LAYER_ALLVPS = new Autodesk.AutoCAD.LayerManager.MenuItem();
	        this.menuItem23 = new Autodesk.AutoCAD.LayerManager.MenuItem();
	        this.ID_MENUITEM_LISTCTX_RESETVPOVERRIDES_LAYERS = new Autodesk.AutoCAD.LayerManager.MenuItem();
	        this.ID_MENUITEM_LISTCTX_RESETVPOVERRIDES_LAYERS_CURRENTVP = new Autodesk.AutoCAD.LayerManager.MenuItem();
	        this.ID_MENUITEM_LISTCTX_RESETVPOVERRIDES_LAYERS_ALLVPS = new Autodesk.AutoCAD.LayerManager.MenuItem();
	        this.menuItem22 = new Autodesk.AutoCAD.LayerManager.MenuItem();
	        this.ID_MENUITEM_LISTCTX_NEWLAYERFROZENINALLVP = new Autodesk.AutoCAD.LayerManager.MenuItem();
	        this.ID_MENUITEM_LISTCTX_FREEZELAYERINALLVP = new Autodesk.AutoCAD.LayerManager.MenuItem();
	        this.ID_MENUITEM_LISTCTX_THAWLAYERINALLVP = new Autodesk.AutoCAD.LayerManager.MenuItem();
	        this.menuItem3 = new Autodesk.AutoCAD.LayerManager.MenuItem();
	        this.ID_MENUITEM_LISTCTX_SELECTALL = new Autodesk.AutoCAD.LayerManager.MenuItem();
	        this.ID_MENUITEM_LISTCTX_CLEARALL = new Autodesk.AutoCAD.LayerManager.MenuItem();
	        this.ID_MENUITEM_LISTCTX_SELECTALLBUTCURRENT = new Autodesk.AutoCAD.LayerManager.MenuItem();
	        this.ID_MENUITEM_LISTCTX_INVERTSELECTION = new Autodesk.AutoCAD.LayerManager.MenuItem();
	        this.menuItem8 = new Autodesk.AutoCAD.LayerManager.MenuItem();
	        this.ID_MENUITEM_LISTCTX_INVERTLAYERFILTER = new Autodesk.AutoCAD.LayerManager.MenuItem();
	        this.ID_MENUITEM_LISTCTX_LAYERFILTERS = new Autodesk.AutoCAD.LayerManager.MenuItem();
	        this.menuItem1 = new Autodesk.AutoCAD.LayerManager.MenuItem();
	        this.ID_MENUITEM_LISTCTX_SAVELAYERSTATES = new Autodesk.AutoCAD.LayerManager.MenuItem();
	        this.ID_MENUITEM_LISTCTX_RESTORELAYERSTATE = new Autodesk.AutoCAD.LayerManager.MenuItem();
	        this.splitter_ = new System.Windows.Forms.Splitter();
	        this.panelFilter_ = new System.Windows.Forms.Panel();
	        this.editQuickFilter_ = new System.Windows.Forms.TextBox();
	        this.tvFilters_ = new Autodesk.AutoCAD.LayerManager.FilterTree();
	        this.cmTreeView_ = new Autodesk.AutoCAD.LayerManager.ContextMenu();
	        this.ID_MENUITEM_TREECTX_VISIBILITY = new Autodesk.AutoCAD.LayerManager.MenuItem();
	        this.ID_MENUITEM_TREECTX_VISIBILITY_ON = new Autodesk.AutoCAD.LayerManager.MenuItem();
	        this.ID_MENUITEM_TREECTX_VISIBILITY_OFF = new Autodesk.AutoCAD.LayerManager.MenuItem();
	        this.ID_MENUITEM_TREECTX_VISIBILITY_THAWED = new Autodesk.AutoCAD.LayerManager.MenuItem();
	        this.ID_MENUITEM_TREECTX_VISIBILITY_FROZEN = new Autodesk.AutoCAD.LayerManager.MenuItem();
	        this.ID_MENUITEM_TREECTX_LOCK = new Autodesk.AutoCAD.LayerManager.MenuItem();
	        this.ID_MENUITEM_TREECTX_LOCK_LOCK = new Autodesk.AutoCAD.LayerManager.MenuItem();
	        this.ID_MENUITEM_TREECTX_LOCK_UNLOCK = new Autodesk.AutoCAD.LayerManager.MenuItem();
	        this.ID_MENUITEM_TREECTX_VIEWPORT = new Autodesk.AutoCAD.LayerManager.MenuItem();
	        this.ID_MENUITEM_TREECTX_VIEWPORT_FREEZE = new Autodesk.AutoCAD.LayerManager.MenuItem();
	        this.ID_MENUITEM_TREECTX_VIEWPORT_THAW = new Autodesk.AutoCAD.LayerManager.MenuItem();
	        this.ID_MENUITEM_TREECTX_ISOLATEGROUP = new Autodesk.AutoCAD.LayerManager.MenuItem();
	        this.ID_MENUITEM_TREECTX_ISOLATEGROUP_ALLVIEWPORTS = new Autodesk.AutoCAD.LayerManager.MenuItem();
	        this.ID_MENUITEM_TREECTX_ISOLATEGROUP_ACTIVEVIEWPORTONLY = new Autodesk.AutoCAD.LayerManager.MenuItem();
	        this.menuItem13 = new Autodesk.AutoCAD.LayerManager.MenuItem();
	        this.ID_MENUITEM_TREECTX_NEWFILTER = new Autodesk.AutoCAD.LayerManager.MenuItem();
	        this.ID_MENUITEM_TREECTX_NEWGROUP = new Autodesk.AutoCAD.LayerManager.MenuItem();
	        this.ID_MENUITEM_TREECTX_CONVERTFILTERTOGROUP = new Autodesk.AutoCAD.LayerManager.MenuItem();
	        this.menuItem11 = new Autodesk.AutoCAD.LayerManager.MenuItem();
	        this.ID_MENUITEM_TREECTX_RENAME = new Autodesk.AutoCAD.LayerManager.MenuItem();
	        this.ID_MENUITEM_TREECTX_DELETE = new Autodesk.AutoCAD.LayerManager.MenuItem();
	        this.menuItem12 = new Autodesk.AutoCAD.LayerManager.MenuItem();
	        this.ID_MENUITEM_TREECTX_PROPERTIES = new Autodesk.AutoCAD.LayerManager.MenuItem();
	        this.ID_MENUITEM_TREECTX_SELECTLAYERS = new Autodesk.AutoCAD.LayerManager.MenuItem();
	        this.ID_MENUITEM_TREECTX_SELECTLAYERS_ADD = new Autodesk.AutoCAD.LayerManager.MenuItem();
	        this.ID_MENUITEM_TREECTX_SELECTLAYERS_REPLACE = new Autodesk.AutoCAD.LayerManager.MenuItem();
	        this.menuItem10 = new Autodesk.AutoCAD.LayerManager.MenuItem();
	        this.statusBar_ = new System.Windows.Forms.StatusBar();
	        this.statusBarPanelCurrent_ = new System.Windows.Forms.StatusBarPanel();
	        this.btnOK_ = new System.Windows.Forms.Button();
	        this.btnCancel_ = new System.Windows.Forms.Button();
	        this.btnApply_ = new System.Windows.Forms.Button();
	        this.tbTree_ = new Autodesk.AutoCAD.LayerManager.ToolBar();
	        this.tbbtnNewFilter_ = new Autodesk.AutoCAD.LayerManager.ToolBarButton();
	        this.tbbtnNewGroup_ = new Autodesk.AutoCAD.LayerManager.ToolBarButton();
	        this.separator1_ = new Autodesk.AutoCAD.LayerManager.ToolBarButton();
	        this.tbbtnLayerStates_ = new Autodesk.AutoCAD.LayerManager.ToolBarButton();
	        this.tbList_ = new Autodesk.AutoCAD.LayerManager.ToolBar();
	        this.tbbtnNewLayer_ = new Autodesk.AutoCAD.LayerManager.ToolBarButton();
	        this.tbbtnNewLayerFrozenInAllVP_ = new Autodesk.AutoCAD.LayerManager.ToolBarButton();
	        this.tbbtnDeleteLayer_ = new Autodesk.AutoCAD.LayerManager.ToolBarButton();
	        this.tbbtnCurrentLayer_ = new Autodesk.AutoCAD.LayerManager.ToolBarButton();
	        this.imageList1_ = new System.Windows.Forms.ImageList(this.components);
	        this.statusBarOverall_ = new System.Windows.Forms.StatusBar();
	        this.statusBarPanelOverall_ = new System.Windows.Forms.StatusBarPanel();
	        this.btnHelp_ = new System.Windows.Forms.Button();
	        this.checkBoxInvert_ = new System.Windows.Forms.CheckBox();
	        this.settings_ = new System.Windows.Forms.Button();
	        this.imageList2_ = new System.Windows.Forms.ImageList(this.components);
	        this.cmGridHeader_ = new Autodesk.AutoCAD.LayerManager.ContextMenu();
	        this.checkBoxLayerUsage_ = new System.Windows.Forms.CheckBox();
	        this.panel_.SuspendLayout();
	        ((System.ComponentModel.ISupportInitialize)(this.gridLayers_)).BeginInit();
	        this.panelFilter_.SuspendLayout();
	        ((System.ComponentModel.ISupportInitialize)(this.statusBarPanelCurrent_)).BeginInit();
	        ((System.ComponentModel.ISupportInitialize)(this.statusBarPanelOverall_)).BeginInit();
	        this.SuspendLayout();
	        // 
	        // panel_
	        // 
	        this.panel_.AccessibleDescription = resources.GetString("panel_.AccessibleDescription");
	        this.panel_.AccessibleName = resources.GetString("panel_.AccessibleName");
	        this.panel_.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("panel_.Anchor")));
	        this.panel_.AutoScroll = ((bool)(resources.GetObject("panel_.AutoScroll")));
	        this.panel_.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("panel_.AutoScrollMargin")));
	        this.panel_.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("panel_.AutoScrollMinSize")));
	        this.panel_.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panel_.BackgroundImage")));
	        this.panel_.Controls.Add(this.gridLayers_);
	        this.panel_.Controls.Add(this.splitter_);
	        this.panel_.Controls.Add(this.panelFilter_);
	        this.panel_.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("panel_.Dock")));
	        this.panel_.Enabled = ((bool)(resources.GetObject("panel_.Enabled")));
	        this.panel_.Font = ((System.Drawing.Font)(resources.GetObject("panel_.Font")));
	        this.panel_.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("panel_.ImeMode")));
	        this.panel_.Location = ((System.Drawing.Point)(resources.GetObject("panel_.Location")));
	        this.panel_.Name = "panel_";
	        this.panel_.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("panel_.RightToLeft")));
	        this.panel_.Size = ((System.Drawing.Size)(resources.GetObject("panel_.Size")));
	        this.panel_.TabIndex = ((int)(resources.GetObject("panel_.TabIndex")));
	        this.panel_.Text = resources.GetString("panel_.Text");
	        this.panel_.Visible = ((bool)(resources.GetObject("panel_.Visible")));
	        // 
	        // gridLayers_
	        // 
	        this.gridLayers_.AccessibleDescription = resources.GetString("gridLayers_.AccessibleDescription");
	        this.gridLayers_.AccessibleName = resources.GetString("gridLayers_.AccessibleName");
	        this.gridLayers_.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("gridLayers_.Anchor")));
	        this.gridLayers_.BackgroundColor = System.Drawing.SystemColors.Window;
	        this.gridLayers_.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("gridLayers_.BackgroundImage")));
	        this.gridLayers_.DataMember = "";
	        this.gridLayers_.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("gridLayers_.Dock")));
	        this.gridLayers_.Enabled = ((bool)(resources.GetObject("gridLayers_.Enabled")));
	        this.gridLayers_.Font = ((System.Drawing.Font)(resources.GetObject("gridLayers_.Font")));
	        this.gridLayers_.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("gridLayers_.ImeMode")));
	        this.gridLayers_.Location = ((System.Drawing.Point)(resources.GetObject("gridLayers_.Location")));
	        this.gridLayers_.Name = "gridLayers_";
	        this.gridLayers_.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("gridLayers_.RightToLeft")));
	        this.gridLayers_.RowHeadersVisible = false;
	        this.gridLayers_.Size = ((System.Drawing.Size)(resources.GetObject("gridLayers_.Size")));
	        this.gridLayers_.TabIndex = ((int)(resources.GetObject("gridLayers_.TabIndex")));
	        this.gridLayers_.Visible = ((bool)(resources.GetObject("gridLayers_.Visible")));
	        this.gridLayers_.ContextMenuPopping += new Autodesk.AutoCAD.LayerManager.BaseGrid.ContextMenuPoppingHandler(this.gridLayers__ContextMenuPopping);
	        // 
	        // cmLayerView_
	        // 
	        this.cmLayerView_.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
	                                                                                     this.ID_MENUITEM_LISTCTX_COLOR,
	                                                                                     this.ID_MENUITEM_LISTCTX_LINETYPE,
	                                                                                     this.ID_MENUITEM_LISTCTX_LINEWEIGHT,
	                                                                                     this.ID_MENUITEM_LISTCTX_PLOTSTYLE,
	                                                                                     this.menuItem20,
	                                                                                     this.ID_MENUITEM_LISTCTX_SHOWFILTERTREE,
	                                                                                     this.ID_MENUITEM_LISTCTX_DISPLAYFILTERSINLAYERLIST,
	                                                                                     this.menuItem2,
	                                                                                     this.ID_MENUITEM_LISTCTX_MAKECURRENT,
	                                                                                     this.ID_MENUITEM_LISTCTX_NEWLAYER,
	                                                                                     this.ID_MENUITEM_LISTCTX_RENAMELAYER,
	                                                                                     this.ID_MENUITEM_LISTCTX_DELETELAYER,
	                                                                                     this.ID_MENUITEM_LISTCTX_RECONCILELAYER,
	                                                                                     this.ID_MENUITEM_LISTCTX_CHANGEDESCRIPTION,
	                                                                                     this.ID_MENUITEM_LISTCTX_REMOVEFROMGROUPFILTER,
	                                                                                     this.ID_MENUITEM_LISTCTX_RESETVPOVERRIDES,
	                                                                                     this.menuItem22,
	                                                                                     this.ID_MENUITEM_LISTCTX_NEWLAYERFROZENINALLVP,
	                                                                                     this.ID_MENUITEM_LISTCTX_FREEZELAYERINALLVP,
	                                                                                     this.ID_MENUITEM_LISTCTX_THAWLAYERINALLVP,
	                                                                                     this.menuItem3,
	                                                                                     this.ID_MENUITEM_LISTCTX_SELECTALL,
	                                                                                     this.ID_MENUITEM_LISTCTX_CLEARALL,
	                                                                                     this.ID_MENUITEM_LISTCTX_SELECTALLBUTCURRENT,
	                                                                                     this.ID_MENUITEM_LISTCTX_INVERTSELECTION,
	                                                                                     this.menuItem8,
	                                                                                     this.ID_MENUITEM_LISTCTX_INVERTLAYERFILTER,
	                                                                                     this.ID_MENUITEM_LISTCTX_LAYERFILTERS,
	                                                                                     this.menuItem1,
	                                                                                     this.ID_MENUITEM_LISTCTX_SAVELAYERSTATES,
	                                                                                     this.ID_MENUITEM_LISTCTX_RESTORELAYERSTATE});
	        this.cmLayerView_.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("cmLayerView_.RightToLeft")));
	        // 
	        // ID_MENUITEM_LISTCTX_COLOR
	        // 
	        this.ID_MENUITEM_LISTCTX_COLOR.Index = 0;
	        this.ID_MENUITEM_LISTCTX_COLOR.Text = resources.GetString("ID_MENUITEM_LISTCTX_COLOR.Text");
	        this.ID_MENUITEM_LISTCTX_COLOR.Click += new System.EventHandler(this.ID_MENUITEM_LISTCTX_COLOR_Click);
	        // 
	        // ID_MENUITEM_LISTCTX_LINETYPE
	        // 
	        this.ID_MENUITEM_LISTCTX_LINETYPE.Index = 1;
	        this.ID_MENUITEM_LISTCTX_LINETYPE.Text = resources.GetString("ID_MENUITEM_LISTCTX_LINETYPE.Text");
	        this.ID_MENUITEM_LISTCTX_LINETYPE.Click += new System.EventHandler(this.ID_MENUITEM_LISTCTX_LINETYPE_Click);
	        // 
	        // ID_MENUITEM_LISTCTX_LINEWEIGHT
	        // 
	        this.ID_MENUITEM_LISTCTX_LINEWEIGHT.Index = 2;
	        this.ID_MENUITEM_LISTCTX_LINEWEIGHT.Text = resources.GetString("ID_MENUITEM_LISTCTX_LINEWEIGHT.Text");
	        this.ID_MENUITEM_LISTCTX_LINEWEIGHT.Click += new System.EventHandler(this.ID_MENUITEM_LISTCTX_LINEWEIGHT_Click);
	        // 
	        // ID_MENUITEM_LISTCTX_PLOTSTYLE
	        // 
	        this.ID_MENUITEM_LISTCTX_PLOTSTYLE.Index = 3;
	        this.ID_MENUITEM_LISTCTX_PLOTSTYLE.Text = resources.GetString("ID_MENUITEM_LISTCTX_PLOTSTYLE.Text");
	        this.ID_MENUITEM_LISTCTX_PLOTSTYLE.Click += new System.EventHandler(this.ID_MENUITEM_LISTCTX_PLOTSTYLE_Click);
	        // 
	        // menuItem20
	        // 
	        this.menuItem20.Index = 4;
	        this.menuItem20.Text = resources.GetString("menuItem20.Text");
	        // 
	        // ID_MENUITEM_LISTCTX_SHOWFILTERTREE
	        // 
	        this.ID_MENUITEM_LISTCTX_SHOWFILTERTREE.Enabled = ((bool)(resources.GetObject("ID_MENUITEM_LISTCTX_SHOWFILTERTREE.Enabled")));
	        this.ID_MENUITEM_LISTCTX_SHOWFILTERTREE.Index = 5;
	        this.ID_MENUITEM_LISTCTX_SHOWFILTERTREE.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("ID_MENUITEM_LISTCTX_SHOWFILTERTREE.Shortcut")));
	        this.ID_MENUITEM_LISTCTX_SHOWFILTERTREE.ShowShortcut = ((bool)(resources.GetObject("ID_MENUITEM_LISTCTX_SHOWFILTERTREE.ShowShortcut")));
	        this.ID_MENUITEM_LISTCTX_SHOWFILTERTREE.Text = resources.GetString("ID_MENUITEM_LISTCTX_SHOWFILTERTREE.Text");
	        this.ID_MENUITEM_LISTCTX_SHOWFILTERTREE.Visible = ((bool)(resources.GetObject("ID_MENUITEM_LISTCTX_SHOWFILTERTREE.Visible")));
	        this.ID_MENUITEM_LISTCTX_SHOWFILTERTREE.Click += new System.EventHandler(this.ID_MENUITEM_LISTCTX_SHOWFILTERTREE_Click);
	        this.ID_MENUITEM_LISTCTX_SHOWFILTERTREE.Update += new Autodesk.AutoCAD.LayerManager.UpdateUIHandler(this.ID_MENUITEM_LISTCTX_SHOWFILTERTREE_Update);
	        // 
	        // ID_MENUITEM_LISTCTX_DISPLAYFILTERSINLAYERLIST
	        // 
	        this.ID_MENUITEM_LISTCTX_DISPLAYFILTERSINLAYERLIST.Enabled = ((bool)(resources.GetObject("ID_MENUITEM_LISTCTX_DISPLAYFILTERSINLAYERLIST.Enabled")));
	        this.ID_MENUITEM_LISTCTX_DISPLAYFILTERSINLAYERLIST.Index = 6;
	        this.ID_MENUITEM_LISTCTX_DISPLAYFILTERSINLAYERLIST.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("ID_MENUITEM_LISTCTX_DISPLAYFILTERSINLAYERLIST.Shortcut")));
	        this.ID_MENUITEM_LISTCTX_DISPLAYFILTERSINLAYERLIST.ShowShortcut = ((bool)(resources.GetObject("ID_MENUITEM_LISTCTX_DISPLAYFILTERSINLAYERLIST.ShowShortcut")));
	        this.ID_MENUITEM_LISTCTX_DISPLAYFILTERSINLAYERLIST.Text = resources.GetString("ID_MENUITEM_LISTCTX_DISPLAYFILTERSINLAYERLIST.Text");
	        this.ID_MENUITEM_LISTCTX_DISPLAYFILTERSINLAYERLIST.Visible = ((bool)(resources.GetObject("ID_MENUITEM_LISTCTX_DISPLAYFILTERSINLAYERLIST.Visible")));
	        this.ID_MENUITEM_LISTCTX_DISPLAYFILTERSINLAYERLIST.Click += new System.EventHandler(this.ID_MENUITEM_LISTCTX_DISPLAYFILTERSINLAYERLIST_Click);
	        this.ID_MENUITEM_LISTCTX_DISPLAYFILTERSINLAYERLIST.Update += new Autodesk.AutoCAD.LayerManager.UpdateUIHandler(this.ID_MENUITEM_LISTCTX_DISPLAYFILTERSINLAYERLIST_Update);
	        // 
	        // menuItem2
	        // 
	        this.menuItem2.Enabled = ((bool)(resources.GetObject("menuItem2.Enabled")));
	        this.menuItem2.Index = 7;
	        this.menuItem2.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItem2.Shortcut")));
	        this.menuItem2.ShowShortcut = ((bool)(resources.GetObject("menuItem2.ShowShortcut")));
	        this.menuItem2.Text = resources.GetString("menuItem2.Text");
	        this.menuItem2.Visible = ((bool)(resources.GetObject("menuItem2.Visible")));
	        // 
	        // ID_MENUITEM_LISTCTX_MAKECURRENT
	        // 
	        this.ID_MENUITEM_LISTCTX_MAKECURRENT.Enabled = ((bool)(resources.GetObject("ID_MENUITEM_LISTCTX_MAKECURRENT.Enabled")));
	        this.ID_MENUITEM_LISTCTX_MAKECURRENT.Index = 8;
	        this.ID_MENUITEM_LISTCTX_MAKECURRENT.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("ID_MENUITEM_LISTCTX_MAKECURRENT.Shortcut")));
	        this.ID_MENUITEM_LISTCTX_MAKECURRENT.ShowShortcut = ((bool)(resources.GetObject("ID_MENUITEM_LISTCTX_MAKECURRENT.ShowShortcut")));
	        this.ID_MENUITEM_LISTCTX_MAKECURRENT.Text = resources.GetString("ID_MENUITEM_LISTCTX_MAKECURRENT.Text");
	        this.ID_MENUITEM_LISTCTX_MAKECURRENT.Visible = ((bool)(resources.GetObject("ID_MENUITEM_LISTCTX_MAKECURRENT.Visible")));
	        this.ID_MENUITEM_LISTCTX_MAKECURRENT.Click += new System.EventHandler(this.ID_MENUITEM_LISTCTX_MAKECURRENT_Click);
	        this.ID_MENUITEM_LISTCTX_MAKECURRENT.Update += new Autodesk.AutoCAD.LayerManager.UpdateUIHandler(this.ID_MENUITEM_LISTCTX_MAKECURRENT_Update);
	        // 
	        // ID_MENUITEM_LISTCTX_NEWLAYER
	        // 
	        this.ID_MENUITEM_LISTCTX_NEWLAYER.Enabled = ((bool)(resources.GetObject("ID_MENUITEM_LISTCTX_NEWLAYER.Enabled")));
	        this.ID_MENUITEM_LISTCTX_NEWLAYER.Index = 9;
	        this.ID_MENUITEM_LISTCTX_NEWLAYER.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("ID_MENUITEM_LISTCTX_NEWLAYER.Shortcut")));
	        this.ID_MENUITEM_LISTCTX_NEWLAYER.ShowShortcut = ((bool)(resources.GetObject("ID_MENUITEM_LISTCTX_NEWLAYER.ShowShortcut")));
	        this.ID_MENUITEM_LISTCTX_NEWLAYER.Text = resources.GetString("ID_MENUITEM_LISTCTX_NEWLAYER.Text");
	        this.ID_MENUITEM_LISTCTX_NEWLAYER.Visible = ((bool)(resources.GetObject("ID_MENUITEM_LISTCTX_NEWLAYER.Visible")));
	        this.ID_MENUITEM_LISTCTX_NEWLAYER.Click += new System.EventHandler(this.ID_MENUITEM_LISTCTX_NEWLAYER_Click);
	        // 
	        // ID_MENUITEM_LISTCTX_RENAMELAYER
	        // 
	        this.ID_MENUITEM_LISTCTX_RENAMELAYER.Enabled = ((bool)(resources.GetObject("ID_MENUITEM_LISTCTX_RENAMELAYER.Enabled")));
	        this.ID_MENUITEM_LISTCTX_RENAMELAYER.Index = 10;
	        this.ID_MENUITEM_LISTCTX_RENAMELAYER.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("ID_MENUITEM_LISTCTX_RENAMELAYER.Shortcut")));
	        this.ID_MENUITEM_LISTCTX_RENAMELAYER.ShowShortcut = ((bool)(resources.GetObject("ID_MENUITEM_LISTCTX_RENAMELAYER.ShowShortcut")));
	        this.ID_MENUITEM_LISTCTX_RENAMELAYER.Text = resources.GetString("ID_MENUITEM_LISTCTX_RENAMELAYER.Text");
	        this.ID_MENUITEM_LISTCTX_RENAMELAYER.Visible = ((bool)(resources.GetObject("ID_MENUITEM_LISTCTX_RENAMELAYER.Visible")));
	        this.ID_MENUITEM_LISTCTX_RENAMELAYER.Click += new System.EventHandler(this.ID_MENUITEM_LISTCTX_RENAMELAYER_Click);
	        this.ID_MENUITEM_LISTCTX_RENAMELAYER.Update += new Autodesk.AutoCAD.LayerManager.UpdateUIHandler(this.ID_MENUITEM_LISTCTX_RENAMELAYER_Update);
	        // 
	        // ID_MENUITEM_LISTCTX_DELETELAYER
	        // 
	        this.ID_MENUITEM_LISTCTX_DELETELAYER.Enabled = ((bool)(resources.GetObject("ID_MENUITEM_LISTCTX_DELETELAYER.Enabled")));
	        this.ID_MENUITEM_LISTCTX_DELETELAYER.Index = 11;
	        this.ID_MENUITEM_LISTCTX_DELETELAYER.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("ID_MENUITEM_LISTCTX_DELETELAYER.Shortcut")));
	        this.ID_MENUITEM_LISTCTX_DELETELAYER.ShowShortcut = ((bool)(resources.GetObject("ID_MENUITEM_LISTCTX_DELETELAYER.ShowShortcut")));
	        this.ID_MENUITEM_LISTCTX_DELETELAYER.Text = resources.GetString("ID_MENUITEM_LISTCTX_DELETELAYER.Text");
	        this.ID_MENUITEM_LISTCTX_DELETELAYER.Visible = ((bool)(resources.GetObject("ID_MENUITEM_LISTCTX_DELETELAYER.Visible")));
	        this.ID_MENUITEM_LISTCTX_DELETELAYER.Click += new System.EventHandler(this.ID_MENUITEM_LISTCTX_DELETELAYER_Click);
	        this.ID_MENUITEM_LISTCTX_DELETELAYER.Update += new Autodesk.AutoCAD.LayerManager.UpdateUIHandler(this.ID_MENUITEM_LISTCTX_DELETELAYER_Update);
	        // 
	        // ID_MENUITEM_LISTCTX_RECONCILELAYER
	        // 
	        this.ID_MENUITEM_LISTCTX_RECONCILELAYER.Index = 12;
	        this.ID_MENUITEM_LISTCTX_RECONCILELAYER.Text = resources.GetString("ID_MENUITEM_LISTCTX_RECONCILELAYER.Text");
	        this.ID_MENUITEM_LISTCTX_RECONCILELAYER.Click += new System.EventHandler(this.ID_MENUITEM_LISTCTX_RECONCILELAYER_Click);
	        // 
	        // ID_MENUITEM_LISTCTX_CHANGEDESCRIPTION
	        // 
	        this.ID_MENUITEM_LISTCTX_CHANGEDESCRIPTION.Enabled = ((bool)(resources.GetObject("ID_MENUITEM_LISTCTX_CHANGEDESCRIPTION.Enabled")));
	        this.ID_MENUITEM_LISTCTX_CHANGEDESCRIPTION.Index = 13;
	        this.ID_MENUITEM_LISTCTX_CHANGEDESCRIPTION.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("ID_MENUITEM_LISTCTX_CHANGEDESCRIPTION.Shortcut")));
	        this.ID_MENUITEM_LISTCTX_CHANGEDESCRIPTION.ShowShortcut = ((bool)(resources.GetObject("ID_MENUITEM_LISTCTX_CHANGEDESCRIPTION.ShowShortcut")));
	        this.ID_MENUITEM_LISTCTX_CHANGEDESCRIPTION.Text = resources.GetString("ID_MENUITEM_LISTCTX_CHANGEDESCRIPTION.Text");
	        this.ID_MENUITEM_LISTCTX_CHANGEDESCRIPTION.Visible = ((bool)(resources.GetObject("ID_MENUITEM_LISTCTX_CHANGEDESCRIPTION.Visible")));
	        this.ID_MENUITEM_LISTCTX_CHANGEDESCRIPTION.Click += new System.EventHandler(this.ID_MENUITEM_LISTCTX_CHANGEDESCRIPTION_Click);
	        this.ID_MENUITEM_LISTCTX_CHANGEDESCRIPTION.Update += new Autodesk.AutoCAD.LayerManager.UpdateUIHandler(this.ID_MENUITEM_LISTCTX_CHANGEDESCRIPTION_Update);
	        // 
	        // ID_MENUITEM_LISTCTX_REMOVEFROMGROUPFILTER
	        // 
	        this.ID_MENUITEM_LISTCTX_REMOVEFROMGROUPFILTER.Enabled = ((bool)(resources.GetObject("ID_MENUITEM_LISTCTX_REMOVEFROMGROUPFILTER.Enabled")));
	        this.ID_MENUITEM_LISTCTX_REMOVEFROMGROUPFILTER.Index = 14;
	        this.ID_MENUITEM_LISTCTX_REMOVEFROMGROUPFILTER.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("ID_MENUITEM_LISTCTX_REMOVEFROMGROUPFILTER.Shortcut")));
	        this.ID_MENUITEM_LISTCTX_REMOVEFROMGROUPFILTER.ShowShortcut = ((bool)(resources.GetObject("ID_MENUITEM_LISTCTX_REMOVEFROMGROUPFILTER.ShowShortcut")));
	        this.ID_MENUITEM_LISTCTX_REMOVEFROMGROUPFILTER.Text = resources.GetString("ID_MENUITEM_LISTCTX_REMOVEFROMGROUPFILTER.Text");
	        this.ID_MENUITEM_LISTCTX_REMOVEFROMGROUPFILTER.Visible = ((bool)(resources.GetObject("ID_MENUITEM_LISTCTX_REMOVEFROMGROUPFILTER.Visible")));
	        this.ID_MENUITEM_LISTCTX_REMOVEFROMGROUPFILTER.Click += new System.EventHandler(this.ID_MENUITEM_LISTCTX_REMOVEFROMGROUPFILTER_Click);
	        this.ID_MENUITEM_LISTCTX_REMOVEFROMGROUPFILTER.Update += new Autodesk.AutoCAD.LayerManager.UpdateUIHandler(this.ID_MENUITEM_LISTCTX_REMOVEFROMGROUPFILTER_Update);
	        // 
	        // ID_MENUITEM_LISTCTX_RESETVPOVERRIDES
	        // 
	        this.ID_MENUITEM_LISTCTX_RESETVPOVERRIDES.Index = 15;
	        this.ID_MENUITEM_LISTCTX_RESETVPOVERRIDES.Text = resources.GetString("ID_MENUITEM_LISTCTX_RESETVPOVERRIDES.Text");
	        this.ID_MENUITEM_LISTCTX_RESETVPOVERRIDES.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
	                                                                                                             this.ID_MENUITEM_LISTCTX_RESETVPOVERRIDES_OVERRIDE,
	                                                                                                             this.ID_MENUITEM_LISTCTX_RESETVPOVERRIDES_LAYER,
	                                                                                                             this.menuItem23,
	                                                                                                             this.ID_MENUITEM_LISTCTX_RESETVPOVERRIDES_LAYERS});
	        // 
	        // ID_MENUITEM_LISTCTX_RESETVPOVERRIDES_OVERRIDE
	        // 
	        this.ID_MENUITEM_LISTCTX_RESETVPOVERRIDES_OVERRIDE.Index = 0;
	        this.ID_MENUITEM_LISTCTX_RESETVPOVERRIDES_OVERRIDE.Text = "";
	        this.ID_MENUITEM_LISTCTX_RESETVPOVERRIDES_OVERRIDE.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
	                                                                                                                      this.ID_MENUITEM_LISTCTX_RESETVPOVERRIDES_OVERRIDE_CURRENTVP,
	                                                                                                                      this.ID_MENUITEM_LISTCTX_RESETVPOVERRIDES_OVERRIDE_ALLVPS});
	        // 
	        // ID_MENUITEM_LISTCTX_RESETVPOVERRIDES_OVERRIDE_CURRENTVP
	        // 
	        this.ID_MENUITEM_LISTCTX_RESETVPOVERRIDES_OVERRIDE_CURRENTVP.Index = 0;
	        this.ID_MENUITEM_LISTCTX_RESETVPOVERRIDES_OVERRIDE_CURRENTVP.Text = resources.GetString("ID_MENUITEM_LISTCTX_RESETVPOVERRIDES_OVERRIDE_CURRENTVP.Text");
	        this.ID_MENUITEM_LISTCTX_RESETVPOVERRIDES_OVERRIDE_CURRENTVP.Click += new System.EventHandler(this.ID_MENUITEM_LISTCTX_RESETVPOVERRIDES_OVERRIDE_CURRENTVP_Click);
	        // 
	        // ID_MENUITEM_LISTCTX_RESETVPOVERRIDES_OVERRIDE_ALLVPS
	        // 
	        this.ID_MENUITEM_LISTCTX_RESETVPOVERRIDES_OVERRIDE_ALLVPS.Index = 1;
	        this.ID_MENUITEM_LISTCTX_RESETVPOVERRIDES_OVERRIDE_ALLVPS.Text = resources.GetString("ID_MENUITEM_LISTCTX_RESETVPOVERRIDES_OVERRIDE_ALLVPS.Text");
	        this.ID_MENUITEM_LISTCTX_RESETVPOVERRIDES_OVERRIDE_ALLVPS.Click += new System.EventHandler(this.ID_MENUITEM_LISTCTX_RESETVPOVERRIDES_OVERRIDE_ALLVPS_Click);
	        // 
	        // ID_MENUITEM_LISTCTX_RESETVPOVERRIDES_LAYER
	        // 
	        this.ID_MENUITEM_LISTCTX_RESETVPOVERRIDES_LAYER.Index = 1;
	        this.ID_MENUITEM_LISTCTX_RESETVPOVERRIDES_LAYER.Text = resources.GetString("ID_MENUITEM_LISTCTX_RESETVPOVERRIDES_LAYER.Text");
	        this.ID_MENUITEM_LISTCTX_RESETVPOVERRIDES_LAYER.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
	                                                                                                                   this.ID_MENUITEM_LISTCTX_RESETVPOVERRIDES_LAYER_CURRENTVP,
	                                                                                                                   this.ID_MENUITEM_LISTCTX_RESETVPOVERRIDES_LAYER_ALLVPS});
	        // 
	        // ID_MENUITEM_LISTCTX_RESETVPOVERRIDES_LAYER_CURRENTVP
	        // 
	        this.ID_MENUITEM_LISTCTX_RESETVPOVERRIDES_LAYER_CURRENTVP.Index = 0;
	        this.ID_MENUITEM_LISTCTX_RESETVPOVERRIDES_LAYER_CURRENTVP.Text = resources.GetString("ID_MENUITEM_LISTCTX_RESETVPOVERRIDES_LAYER_CURRENTVP.Text");
	        this.ID_MENUITEM_LISTCTX_RESETVPOVERRIDES_LAYER_CURRENTVP.Click += new System.EventHandler(this.ID_MENUITEM_LISTCTX_RESETVPOVERRIDES_LAYER_CURRENTVP_Click);
	        // 
	        // ID_MENUITEM_LISTCTX_RESETVPOVERRIDES_LAYER_ALLVPS
	        // 
	        this.ID_MENUITEM_LISTCTX_RESETVPOVERRIDES_LAYER_ALLVPS.Index = 1;
	        this.ID_MENUITEM_LISTCTX_RESETVPOVERRIDES_LAYER_ALLVPS.Text = resources.GetString("ID_MENUITEM_LISTCTX_RESETVPOVERRIDES_LAYER_ALLVPS.Text");
	        this.ID_MENUITEM_LISTCTX_RESETVPOVERRIDES_LAYER_ALLVPS.Click += new System.EventHandler(this.ID_MENUITEM_LISTCTX_RESETVPOVERRIDES_LAYER_ALLVPS_Click);
	        // 
	        // menuItem23
	        // 
	        this.menuItem23.Index = 2;
	        this.menuItem23.Text = resources.GetString("menuItem23.Text");
	        // 
	        // ID_MENUITEM_LISTCTX_RESETVPOVERRIDES_LAYERS
	        // 
	        this.ID_MENUITEM_LISTCTX_RESETVPOVERRIDES_LAYERS.Index = 3;
	        this.ID_MENUITEM_LISTCTX_RESETVPOVERRIDES_LAYERS.Text = resources.GetString("ID_MENUITEM_LISTCTX_RESETVPOVERRIDES_LAYERS.Text");
	        this.ID_MENUITEM_LISTCTX_RESETVPOVERRIDES_LAYERS.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
	                                                                                                                    this.ID_MENUITEM_LISTCTX_RESETVPOVERRIDES_LAYERS_CURRENTVP,
	                                                                                                                    this.ID_MENUITEM_LISTCTX_RESETVPOVERRIDES_LAYERS_ALLVPS});
	        // 
	        // ID_MENUITEM_LISTCTX_RESETVPOVERRIDES_LAYERS_CURRENTVP
	        // 
	        this.ID_MENUITEM_LISTCTX_RESETVPOVERRIDES_LAYERS_CURRENTVP.Index = 0;
	        this.ID_MENUITEM_LISTCTX_RESETVPOVERRIDES_LAYERS_CURRENTVP.Text = resources.GetString("ID_MENUITEM_LISTCTX_RESETVPOVERRIDES_LAYERS_CURRENTVP.Text");
	        this.ID_MENUITEM_LISTCTX_RESETVPOVERRIDES_LAYERS_CURRENTVP.Click += new System.EventHandler(this.ID_MENUITEM_LISTCTX_RESETVPOVERRIDES_LAYERS_CURRENTVP_Click);
	        // 
	        // ID_MENUITEM_LISTCTX_RESETVPOVERRIDES_LAYERS_ALLVPS
	        // 
	        this.ID_MENUITEM_LISTCTX_RESETVPOVERRIDES_LAYERS_ALLVPS.Index = 1;
	        this.ID_MENUITEM_LISTCTX_RESETVPOVERRIDES_LAYERS_ALLVPS.Text = resources.GetString("ID_MENUITEM_LISTCTX_RESETVPOVERRIDES_LAYERS_ALLVPS.Text");
	        this.ID_MENUITEM_LISTCTX_RESETVPOVERRIDES_LAYERS_ALLVPS.Click += new System.EventHandler(this.ID_MENUITEM_LISTCTX_RESETVPOVERRIDES_LAYERS_ALLVPS_Click);
	        // 
	        // menuItem22
	        // 
	        this.menuItem22.Enabled = ((bool)(resources.GetObject("menuItem22.Enabled")));
	        this.menuItem22.Index = 16;
	        this.menuItem22.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItem22.Shortcut")));
	        this.menuItem22.ShowShortcut = ((bool)(resources.GetObject("menuItem22.ShowShortcut")));
	        this.menuItem22.Text = resources.GetString("menuItem22.Text");
	        this.menuItem22.Visible = ((bool)(resources.GetObject("menuItem22.Visible")));
	        // 
	        // ID_MENUITEM_LISTCTX_NEWLAYERFROZENINALLVP
	        // 
	        this.ID_MENUITEM_LISTCTX_NEWLAYERFROZENINALLVP.Enabled = ((bool)(resources.GetObject("ID_MENUITEM_LISTCTX_NEWLAYERFROZENINALLVP.Enabled")));
	        this.ID_MENUITEM_LISTCTX_NEWLAYERFROZENINALLVP.Index = 17;
	        this.ID_MENUITEM_LISTCTX_NEWLAYERFROZENINALLVP.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("ID_MENUITEM_LISTCTX_NEWLAYERFROZENINALLVP.Shortcut")));
	        this.ID_MENUITEM_LISTCTX_NEWLAYERFROZENINALLVP.ShowShortcut = ((bool)(resources.GetObject("ID_MENUITEM_LISTCTX_NEWLAYERFROZENINALLVP.ShowShortcut")));
	        this.ID_MENUITEM_LISTCTX_NEWLAYERFROZENINALLVP.Text = resources.GetString("ID_MENUITEM_LISTCTX_NEWLAYERFROZENINALLVP.Text");
	        this.ID_MENUITEM_LISTCTX_NEWLAYERFROZENINALLVP.Visible = ((bool)(resources.GetObject("ID_MENUITEM_LISTCTX_NEWLAYERFROZENINALLVP.Visible")));
	        this.ID_MENUITEM_LISTCTX_NEWLAYERFROZENINALLVP.Click += new System.EventHandler(this.ID_MENUITEM_LISTCTX_NEWLAYERFROZENINALLVP_Click);
	        // 
	        // ID_MENUITEM_LISTCTX_FREEZELAYERINALLVP
	        // 
	        this.ID_MENUITEM_LISTCTX_FREEZELAYERINALLVP.Enabled = ((bool)(resources.GetObject("ID_MENUITEM_LISTCTX_FREEZELAYERINALLVP.Enabled")));
	        this.ID_MENUITEM_LISTCTX_FREEZELAYERINALLVP.Index = 18;
	        this.ID_MENUITEM_LISTCTX_FREEZELAYERINALLVP.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("ID_MENUITEM_LISTCTX_FREEZELAYERINALLVP.Shortcut")));
	        this.ID_MENUITEM_LISTCTX_FREEZELAYERINALLVP.ShowShortcut = ((bool)(resources.GetObject("ID_MENUITEM_LISTCTX_FREEZELAYERINALLVP.ShowShortcut")));
	        this.ID_MENUITEM_LISTCTX_FREEZELAYERINALLVP.Text = resources.GetString("ID_MENUITEM_LISTCTX_FREEZELAYERINALLVP.Text");
	        this.ID_MENUITEM_LISTCTX_FREEZELAYERINALLVP.Visible = ((bool)(resources.GetObject("ID_MENUITEM_LISTCTX_FREEZELAYERINALLVP.Visible")));
	        this.ID_MENUITEM_LISTCTX_FREEZELAYERINALLVP.Click += new System.EventHandler(this.ID_MENUITEM_LISTCTX_FREEZELAYERINALLVP_Click);
	        this.ID_MENUITEM_LISTCTX_FREEZELAYERINALLVP.Update += new Autodesk.AutoCAD.LayerManager.UpdateUIHandler(this.ID_MENUITEM_LISTCTX_FREEZELAYERINALLVP_Update);
	        // 
	        // ID_MENUITEM_LISTCTX_THAWLAYERINALLVP
	        // 
	        this.ID_MENUITEM_LISTCTX_THAWLAYERINALLVP.Enabled = ((bool)(resources.GetObject("ID_MENUITEM_LISTCTX_THAWLAYERINALLVP.Enabled")));
	        this.ID_MENUITEM_LISTCTX_THAWLAYERINALLVP.Index = 19;
	        this.ID_MENUITEM_LISTCTX_THAWLAYERINALLVP.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("ID_MENUITEM_LISTCTX_THAWLAYERINALLVP.Shortcut")));
	        this.ID_MENUITEM_LISTCTX_THAWLAYERINALLVP.ShowShortcut = ((bool)(resources.GetObject("ID_MENUITEM_LISTCTX_THAWLAYERINALLVP.ShowShortcut")));
	        this.ID_MENUITEM_LISTCTX_THAWLAYERINALLVP.Text = resources.GetString("ID_MENUITEM_LISTCTX_THAWLAYERINALLVP.Text");
	        this.ID_MENUITEM_LISTCTX_THAWLAYERINALLVP.Visible = ((bool)(resources.GetObject("ID_MENUITEM_LISTCTX_THAWLAYERINALLVP.Visible")));
	        this.ID_MENUITEM_LISTCTX_THAWLAYERINALLVP.Click += new System.EventHandler(this.ID_MENUITEM_LISTCTX_THAWLAYERINALLVP_Click);
	        this.ID_MENUITEM_LISTCTX_THAWLAYERINALLVP.Update += new Autodesk.AutoCAD.LayerManager.UpdateUIHandler(this.ID_MENUITEM_LISTCTX_THAWLAYERINALLVP_Update);
	        // 
	        // menuItem3
	        // 
	        this.menuItem3.Enabled = ((bool)(resources.GetObject("menuItem3.Enabled")));
	        this.menuItem3.Index = 20;
	        this.menuItem3.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItem3.Shortcut")));
	        this.menuItem3.ShowShortcut = ((bool)(resources.GetObject("menuItem3.ShowShortcut")));
	        this.menuItem3.Text = resources.GetString("menuItem3.Text");
	        this.menuItem3.Visible = ((bool)(resources.GetObject("menuItem3.Visible")));
	        // 
	        // ID_MENUITEM_LISTCTX_SELECTALL
	        // 
	        this.ID_MENUITEM_LISTCTX_SELECTALL.Enabled = ((bool)(resources.GetObject("ID_MENUITEM_LISTCTX_SELECTALL.Enabled")));
	        this.ID_MENUITEM_LISTCTX_SELECTALL.Index = 21;
	        this.ID_MENUITEM_LISTCTX_SELECTALL.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("ID_MENUITEM_LISTCTX_SELECTALL.Shortcut")));
	        this.ID_MENUITEM_LISTCTX_SELECTALL.ShowShortcut = ((bool)(resources.GetObject("ID_MENUITEM_LISTCTX_SELECTALL.ShowShortcut")));
	        this.ID_MENUITEM_LISTCTX_SELECTALL.Text = resources.GetString("ID_MENUITEM_LISTCTX_SELECTALL.Text");
	        this.ID_MENUITEM_LISTCTX_SELECTALL.Visible = ((bool)(resources.GetObject("ID_MENUITEM_LISTCTX_SELECTALL.Visible")));
	        this.ID_MENUITEM_LISTCTX_SELECTALL.Click += new System.EventHandler(this.ID_MENUITEM_LISTCTX_SELECTALL_Click);
	        this.ID_MENUITEM_LISTCTX_SELECTALL.Update += new Autodesk.AutoCAD.LayerManager.UpdateUIHandler(this.ID_MENUITEM_LISTCTX_SELECTALL_Update);
	        // 
	        // ID_MENUITEM_LISTCTX_CLEARALL
	        // 
	        this.ID_MENUITEM_LISTCTX_CLEARALL.Enabled = ((bool)(resources.GetObject("ID_MENUITEM_LISTCTX_CLEARALL.Enabled")));
	        this.ID_MENUITEM_LISTCTX_CLEARALL.Index = 22;
	        this.ID_MENUITEM_LISTCTX_CLEARALL.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("ID_MENUITEM_LISTCTX_CLEARALL.Shortcut")));
	        this.ID_MENUITEM_LISTCTX_CLEARALL.ShowShortcut = ((bool)(resources.GetObject("ID_MENUITEM_LISTCTX_CLEARALL.ShowShortcut")));
	        this.ID_MENUITEM_LISTCTX_CLEARALL.Text = resources.GetString("ID_MENUITEM_LISTCTX_CLEARALL.Text");
	        this.ID_MENUITEM_LISTCTX_CLEARALL.Visible = ((bool)(resources.GetObject("ID_MENUITEM_LISTCTX_CLEARALL.Visible")));
	        this.ID_MENUITEM_LISTCTX_CLEARALL.Click += new System.EventHandler(this.ID_MENUITEM_LISTCTX_CLEARALL_Click);
	        this.ID_MENUITEM_LISTCTX_CLEARALL.Update += new Autodesk.AutoCAD.LayerManager.UpdateUIHandler(this.ID_MENUITEM_LISTCTX_CLEARALL_Update);
	        // 
	        // ID_MENUITEM_LISTCTX_SELECTALLBUTCURRENT
	        // 
	        this.ID_MENUITEM_LISTCTX_SELECTALLBUTCURRENT.Enabled = ((bool)(resources.GetObject("ID_MENUITEM_LISTCTX_SELECTALLBUTCURRENT.Enabled")));
	        this.ID_MENUITEM_LISTCTX_SELECTALLBUTCURRENT.Index = 23;
	        this.ID_MENUITEM_LISTCTX_SELECTALLBUTCURRENT.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("ID_MENUITEM_LISTCTX_SELECTALLBUTCURRENT.Shortcut")));
	        this.ID_MENUITEM_LISTCTX_SELECTALLBUTCURRENT.ShowShortcut = ((bool)(resources.GetObject("ID_MENUITEM_LISTCTX_SELECTALLBUTCURRENT.ShowShortcut")));
	        this.ID_MENUITEM_LISTCTX_SELECTALLBUTCURRENT.Text = resources.GetString("ID_MENUITEM_LISTCTX_SELECTALLBUTCURRENT.Text");
	        this.ID_MENUITEM_LISTCTX_SELECTALLBUTCURRENT.Visible = ((bool)(resources.GetObject("ID_MENUITEM_LISTCTX_SELECTALLBUTCURRENT.Visible")));
	        this.ID_MENUITEM_LISTCTX_SELECTALLBUTCURRENT.Click += new System.EventHandler(this.ID_MENUITEM_LISTCTX_SELECTALLBUTCURRENT_Click);
	        this.ID_MENUITEM_LISTCTX_SELECTALLBUTCURRENT.Update += new Autodesk.AutoCAD.LayerManager.UpdateUIHandler(this.ID_MENUITEM_LISTCTX_SELECTALLBUTCURRENT_Update);
	        // 
	        // ID_MENUITEM_LISTCTX_INVERTSELECTION
	        // 
	        this.ID_MENUITEM_LISTCTX_INVERTSELECTION.Enabled = ((bool)(resources.GetObject("ID_MENUITEM_LISTCTX_INVERTSELECTION.Enabled")));
	        this.ID_MENUITEM_LISTCTX_INVERTSELECTION.Index = 24;
	        this.ID_MENUITEM_LISTCTX_INVERTSELECTION.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("ID_MENUITEM_LISTCTX_INVERTSELECTION.Shortcut")));
	        this.ID_MENUITEM_LISTCTX_INVERTSELECTION.ShowShortcut = ((bool)(resources.GetObject("ID_MENUITEM_LISTCTX_INVERTSELECTION.ShowShortcut")));
	        this.ID_MENUITEM_LISTCTX_INVERTSELECTION.Text = resources.GetString("ID_MENUITEM_LISTCTX_INVERTSELECTION.Text");
	        this.ID_MENUITEM_LISTCTX_INVERTSELECTION.Visible = ((bool)(resources.GetObject("ID_MENUITEM_LISTCTX_INVERTSELECTION.Visible")));
	        this.ID_MENUITEM_LISTCTX_INVERTSELECTION.Click += new System.EventHandler(this.ID_MENUITEM_LISTCTX_INVERTSELECTION_Click);
	        this.ID_MENUITEM_LISTCTX_INVERTSELECTION.Update += new Autodesk.AutoCAD.LayerManager.UpdateUIHandler(this.ID_MENUITEM_LISTCTX_INVERTSELECTION_Update);
	        // 
	        // menuItem8
	        // 
	        this.menuItem8.Enabled = ((bool)(resources.GetObject("menuItem8.Enabled")));
	        this.menuItem8.Index = 25;
	        this.menuItem8.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItem8.Shortcut")));
	        this.menuItem8.ShowShortcut = ((bool)(resources.GetObject("menuItem8.ShowShortcut")));
	        this.menuItem8.Text = resources.GetString("menuItem8.Text");
	        this.menuItem8.Visible = ((bool)(resources.GetObject("menuItem8.Visible")));
	        // 
	        // ID_MENUITEM_LISTCTX_INVERTLAYERFILTER
	        // 
	        this.ID_MENUITEM_LISTCTX_INVERTLAYERFILTER.Enabled = ((bool)(resources.GetObject("ID_MENUITEM_LISTCTX_INVERTLAYERFILTER.Enabled")));
	        this.ID_MENUITEM_LISTCTX_INVERTLAYERFILTER.Index = 26;
	        this.ID_MENUITEM_LISTCTX_INVERTLAYERFILTER.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("ID_MENUITEM_LISTCTX_INVERTLAYERFILTER.Shortcut")));
	        this.ID_MENUITEM_LISTCTX_INVERTLAYERFILTER.ShowShortcut = ((bool)(resources.GetObject("ID_MENUITEM_LISTCTX_INVERTLAYERFILTER.ShowShortcut")));
	        this.ID_MENUITEM_LISTCTX_INVERTLAYERFILTER.Text = resources.GetString("ID_MENUITEM_LISTCTX_INVERTLAYERFILTER.Text");
	        this.ID_MENUITEM_LISTCTX_INVERTLAYERFILTER.Visible = ((bool)(resources.GetObject("ID_MENUITEM_LISTCTX_INVERTLAYERFILTER.Visible")));
	        this.ID_MENUITEM_LISTCTX_INVERTLAYERFILTER.Click += new System.EventHandler(this.ID_MENUITEM_LISTCTX_INVERTLAYERFILTER_Click);
	        this.ID_MENUITEM_LISTCTX_INVERTLAYERFILTER.Update += new Autodesk.AutoCAD.LayerManager.UpdateUIHandler(this.ID_MENUITEM_LISTCTX_INVERTLAYERFILTER_Update);
	        // 
	        // ID_MENUITEM_LISTCTX_LAYERFILTERS
	        // 
	        this.ID_MENUITEM_LISTCTX_LAYERFILTERS.Enabled = ((bool)(resources.GetObject("ID_MENUITEM_LISTCTX_LAYERFILTERS.Enabled")));
	        this.ID_MENUITEM_LISTCTX_LAYERFILTERS.Index = 27;
	        this.ID_MENUITEM_LISTCTX_LAYERFILTERS.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("ID_MENUITEM_LISTCTX_LAYERFILTERS.Shortcut")));
	        this.ID_MENUITEM_LISTCTX_LAYERFILTERS.ShowShortcut = ((bool)(resources.GetObject("ID_MENUITEM_LISTCTX_LAYERFILTERS.ShowShortcut")));
	        this.ID_MENUITEM_LISTCTX_LAYERFILTERS.Text = resources.GetString("ID_MENUITEM_LISTCTX_LAYERFILTERS.Text");
	        this.ID_MENUITEM_LISTCTX_LAYERFILTERS.Visible = ((bool)(resources.GetObject("ID_MENUITEM_LISTCTX_LAYERFILTERS.Visible")));
	        this.ID_MENUITEM_LISTCTX_LAYERFILTERS.Update += new Autodesk.AutoCAD.LayerManager.UpdateUIHandler(this.ID_MENUITEM_LISTCTX_LAYERFILTERS_Update);
	        // 
	        // menuItem1
	        // 
	        this.menuItem1.Enabled = ((bool)(resources.GetObject("menuItem1.Enabled")));
	        this.menuItem1.Index = 28;
	        this.menuItem1.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItem1.Shortcut")));
	        this.menuItem1.ShowShortcut = ((bool)(resources.GetObject("menuItem1.ShowShortcut")));
	        this.menuItem1.Text = resources.GetString("menuItem1.Text");
	        this.menuItem1.Visible = ((bool)(resources.GetObject("menuItem1.Visible")));
	        // 
	        // ID_MENUITEM_LISTCTX_SAVELAYERSTATES
	        // 
	        this.ID_MENUITEM_LISTCTX_SAVELAYERSTATES.Enabled = ((bool)(resources.GetObject("ID_MENUITEM_LISTCTX_SAVELAYERSTATES.Enabled")));
	        this.ID_MENUITEM_LISTCTX_SAVELAYERSTATES.Index = 29;
	        this.ID_MENUITEM_LISTCTX_SAVELAYERSTATES.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("ID_MENUITEM_LISTCTX_SAVELAYERSTATES.Shortcut")));
	        this.ID_MENUITEM_LISTCTX_SAVELAYERSTATES.ShowShortcut = ((bool)(resources.GetObject("ID_MENUITEM_LISTCTX_SAVELAYERSTATES.ShowShortcut")));
	        this.ID_MENUITEM_LISTCTX_SAVELAYERSTATES.Text = resources.GetString("ID_MENUITEM_LISTCTX_SAVELAYERSTATES.Text");
	        this.ID_MENUITEM_LISTCTX_SAVELAYERSTATES.Visible = ((bool)(resources.GetObject("ID_MENUITEM_LISTCTX_SAVELAYERSTATES.Visible")));
	        this.ID_MENUITEM_LISTCTX_SAVELAYERSTATES.Click += new System.EventHandler(this.ID_MENUITEM_LISTCTX_SAVELAYERSTATES_Click);
	        this.ID_MENUITEM_LISTCTX_SAVELAYERSTATES.Update += new Autodesk.AutoCAD.LayerManager.UpdateUIHandler(this.ID_MENUITEM_LISTCTX_SAVELAYERSTATES_Update);
	        // 
	        // ID_MENUITEM_LISTCTX_RESTORELAYERSTATE
	        // 
	        this.ID_MENUITEM_LISTCTX_RESTORELAYERSTATE.Enabled = ((bool)(resources.GetObject("ID_MENUITEM_LISTCTX_RESTORELAYERSTATE.Enabled")));
	        this.ID_MENUITEM_LISTCTX_RESTORELAYERSTATE.Index = 30;
	        this.ID_MENUITEM_LISTCTX_RESTORELAYERSTATE.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("ID_MENUITEM_LISTCTX_RESTORELAYERSTATE.Shortcut")));
	        this.ID_MENUITEM_LISTCTX_RESTORELAYERSTATE.ShowShortcut = ((bool)(resources.GetObject("ID_MENUITEM_LISTCTX_RESTORELAYERSTATE.ShowShortcut")));
	        this.ID_MENUITEM_LISTCTX_RESTORELAYERSTATE.Text = resources.GetString("ID_MENUITEM_LISTCTX_RESTORELAYERSTATE.Text");
	        this.ID_MENUITEM_LISTCTX_RESTORELAYERSTATE.Visible = ((bool)(resources.GetObject("ID_MENUITEM_LISTCTX_RESTORELAYERSTATE.Visible")));
	        this.ID_MENUITEM_LISTCTX_RESTORELAYERSTATE.Click += new System.EventHandler(this.ID_MENUITEM_LISTCTX_LAYERSTATEMANAGER_Click);
	        this.ID_MENUITEM_LISTCTX_RESTORELAYERSTATE.Update += new Autodesk.AutoCAD.LayerManager.UpdateUIHandler(this.ID_MENUITEM_LISTCTX_RESTORELAYERSTATE_Update);
	        // 
	        // splitter_
	        // 
	        this.splitter_.AccessibleDescription = resources.GetString("splitter_.AccessibleDescription");
	        this.splitter_.AccessibleName = resources.GetString("splitter_.AccessibleName");
	        this.splitter_.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("splitter_.Anchor")));
	        this.splitter_.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("splitter_.BackgroundImage")));
	        this.splitter_.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("splitter_.Dock")));
	        this.splitter_.Enabled = ((bool)(resources.GetObject("splitter_.Enabled")));
	        this.splitter_.Font = ((System.Drawing.Font)(resources.GetObject("splitter_.Font")));
	        this.splitter_.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("splitter_.ImeMode")));
	        this.splitter_.Location = ((System.Drawing.Point)(resources.GetObject("splitter_.Location")));
	        this.splitter_.MinExtra = ((int)(resources.GetObject("splitter_.MinExtra")));
	        this.splitter_.MinSize = ((int)(resources.GetObject("splitter_.MinSize")));
	        this.splitter_.Name = "splitter_";
	        this.splitter_.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("splitter_.RightToLeft")));
	        this.splitter_.Size = ((System.Drawing.Size)(resources.GetObject("splitter_.Size")));
	        this.splitter_.TabIndex = ((int)(resources.GetObject("splitter_.TabIndex")));
	        this.splitter_.TabStop = false;
	        this.splitter_.Visible = ((bool)(resources.GetObject("splitter_.Visible")));
	        this.splitter_.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.splitter__SplitterMoved);
	        // 
	        // panelFilter_
	        // 
	        this.panelFilter_.AccessibleDescription = resources.GetString("panelFilter_.AccessibleDescription");
	        this.panelFilter_.AccessibleName = resources.GetString("panelFilter_.AccessibleName");
	        this.panelFilter_.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("panelFilter_.Anchor")));
	        this.panelFilter_.AutoScroll = ((bool)(resources.GetObject("panelFilter_.AutoScroll")));
	        this.panelFilter_.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("panelFilter_.AutoScrollMargin")));
	        this.panelFilter_.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("panelFilter_.AutoScrollMinSize")));
	        this.panelFilter_.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panelFilter_.BackgroundImage")));
	        this.panelFilter_.Controls.Add(this.editQuickFilter_);
	        this.panelFilter_.Controls.Add(this.tvFilters_);
	        this.panelFilter_.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("panelFilter_.Dock")));
	        this.panelFilter_.Enabled = ((bool)(resources.GetObject("panelFilter_.Enabled")));
	        this.panelFilter_.Font = ((System.Drawing.Font)(resources.GetObject("panelFilter_.Font")));
	        this.panelFilter_.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("panelFilter_.ImeMode")));
	        this.panelFilter_.Location = ((System.Drawing.Point)(resources.GetObject("panelFilter_.Location")));
	        this.panelFilter_.Name = "panelFilter_";
	        this.panelFilter_.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("panelFilter_.RightToLeft")));
	        this.panelFilter_.Size = ((System.Drawing.Size)(resources.GetObject("panelFilter_.Size")));
	        this.panelFilter_.TabIndex = ((int)(resources.GetObject("panelFilter_.TabIndex")));
	        this.panelFilter_.Text = resources.GetString("panelFilter_.Text");
	        this.panelFilter_.Visible = ((bool)(resources.GetObject("panelFilter_.Visible")));
	        // 
	        // editQuickFilter_
	        // 
	        this.editQuickFilter_.AccessibleDescription = resources.GetString("editQuickFilter_.AccessibleDescription");
	        this.editQuickFilter_.AccessibleName = resources.GetString("editQuickFilter_.AccessibleName");
	        this.editQuickFilter_.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("editQuickFilter_.Anchor")));
	        this.editQuickFilter_.AutoSize = ((bool)(resources.GetObject("editQuickFilter_.AutoSize")));
	        this.editQuickFilter_.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("editQuickFilter_.BackgroundImage")));
	        this.editQuickFilter_.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("editQuickFilter_.Dock")));
	        this.editQuickFilter_.Enabled = ((bool)(resources.GetObject("editQuickFilter_.Enabled")));
	        this.editQuickFilter_.Font = ((System.Drawing.Font)(resources.GetObject("editQuickFilter_.Font")));
	        this.editQuickFilter_.ForeColor = System.Drawing.SystemColors.GrayText;
	        this.editQuickFilter_.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("editQuickFilter_.ImeMode")));
	        this.editQuickFilter_.Location = ((System.Drawing.Point)(resources.GetObject("editQuickFilter_.Location")));
	        this.editQuickFilter_.MaxLength = ((int)(resources.GetObject("editQuickFilter_.MaxLength")));
	        this.editQuickFilter_.Multiline = ((bool)(resources.GetObject("editQuickFilter_.Multiline")));
	        this.editQuickFilter_.Name = "editQuickFilter_";
	        this.editQuickFilter_.PasswordChar = ((char)(resources.GetObject("editQuickFilter_.PasswordChar")));
	        this.editQuickFilter_.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("editQuickFilter_.RightToLeft")));
	        this.editQuickFilter_.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("editQuickFilter_.ScrollBars")));
	        this.editQuickFilter_.Size = ((System.Drawing.Size)(resources.GetObject("editQuickFilter_.Size")));
	        this.editQuickFilter_.TabIndex = ((int)(resources.GetObject("editQuickFilter_.TabIndex")));
	        this.editQuickFilter_.Text = resources.GetString("editQuickFilter_.Text");
	        this.editQuickFilter_.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("editQuickFilter_.TextAlign")));
	        this.editQuickFilter_.Visible = ((bool)(resources.GetObject("editQuickFilter_.Visible")));
	        this.editQuickFilter_.WordWrap = ((bool)(resources.GetObject("editQuickFilter_.WordWrap")));
	        this.editQuickFilter_.TextChanged += new System.EventHandler(this.editQuickFilter__TextChanged);
	        this.editQuickFilter_.Leave += new System.EventHandler(this.editQuickFilter__Leave);
	        this.editQuickFilter_.Enter += new System.EventHandler(this.editQuickFilter__Enter);
	        // 
	        // tvFilters_
	        // 
	        this.tvFilters_.AccessibleDescription = resources.GetString("tvFilters_.AccessibleDescription");
	        this.tvFilters_.AccessibleName = resources.GetString("tvFilters_.AccessibleName");
	        this.tvFilters_.AllowDrop = true;
	        this.tvFilters_.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("tvFilters_.Anchor")));
	        this.tvFilters_.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("tvFilters_.BackgroundImage")));
	        this.tvFilters_.ContextMenu = this.cmTreeView_;
	        this.tvFilters_.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("tvFilters_.Dock")));
	        this.tvFilters_.Enabled = ((bool)(resources.GetObject("tvFilters_.Enabled")));
	        this.tvFilters_.Font = ((System.Drawing.Font)(resources.GetObject("tvFilters_.Font")));
	        this.tvFilters_.HideSelection = false;
	        this.tvFilters_.HighlightedNode = null;
	        this.tvFilters_.ImageIndex = ((int)(resources.GetObject("tvFilters_.ImageIndex")));
	        this.tvFilters_.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("tvFilters_.ImeMode")));
	        this.tvFilters_.Indent = ((int)(resources.GetObject("tvFilters_.Indent")));
	        this.tvFilters_.ItemHeight = ((int)(resources.GetObject("tvFilters_.ItemHeight")));
	        this.tvFilters_.LabelEdit = true;
	        this.tvFilters_.Location = ((System.Drawing.Point)(resources.GetObject("tvFilters_.Location")));
	        this.tvFilters_.Name = "tvFilters_";
	        this.tvFilters_.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("tvFilters_.RightToLeft")));
	        this.tvFilters_.SelectedImageIndex = ((int)(resources.GetObject("tvFilters_.SelectedImageIndex")));
	        this.tvFilters_.Size = ((System.Drawing.Size)(resources.GetObject("tvFilters_.Size")));
	        this.tvFilters_.Sorted = true;
	        this.tvFilters_.TabIndex = ((int)(resources.GetObject("tvFilters_.TabIndex")));
	        this.tvFilters_.Text = resources.GetString("tvFilters_.Text");
	        this.tvFilters_.Visible = ((bool)(resources.GetObject("tvFilters_.Visible")));
	        this.tvFilters_.DoubleClick += new System.EventHandler(this.tvFilters__DoubleClick);
	        // 
	        // cmTreeView_
	        // 
	        this.cmTreeView_.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
	                                                                                    this.ID_MENUITEM_TREECTX_VISIBILITY,
	                                                                                    this.ID_MENUITEM_TREECTX_LOCK,
	                                                                                    this.ID_MENUITEM_TREECTX_VIEWPORT,
	                                                                                    this.ID_MENUITEM_TREECTX_ISOLATEGROUP,
	                                                                                    this.menuItem13,
	                                                                                    this.ID_MENUITEM_TREECTX_NEWFILTER,
	                                                                                    this.ID_MENUITEM_TREECTX_NEWGROUP,
	                                                                                    this.ID_MENUITEM_TREECTX_CONVERTFILTERTOGROUP,
	                                                                                    this.menuItem11,
	                                                                                    this.ID_MENUITEM_TREECTX_RENAME,
	                                                                                    this.ID_MENUITEM_TREECTX_DELETE,
	                                                                                    this.menuItem12,
	                                                                                    this.ID_MENUITEM_TREECTX_PROPERTIES,
	                                                                                    this.ID_MENUITEM_TREECTX_SELECTLAYERS});
	        this.cmTreeView_.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("cmTreeView_.RightToLeft")));
	        // 
	        // ID_MENUITEM_TREECTX_VISIBILITY
	        // 
	        this.ID_MENUITEM_TREECTX_VISIBILITY.Enabled = ((bool)(resources.GetObject("ID_MENUITEM_TREECTX_VISIBILITY.Enabled")));
	        this.ID_MENUITEM_TREECTX_VISIBILITY.Index = 0;
	        this.ID_MENUITEM_TREECTX_VISIBILITY.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
	                                                                                                       this.ID_MENUITEM_TREECTX_VISIBILITY_ON,
	                                                                                                       this.ID_MENUITEM_TREECTX_VISIBILITY_OFF,
	                                                                                                       this.ID_MENUITEM_TREECTX_VISIBILITY_THAWED,
	                                                                                                       this.ID_MENUITEM_TREECTX_VISIBILITY_FROZEN});
	        this.ID_MENUITEM_TREECTX_VISIBILITY.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("ID_MENUITEM_TREECTX_VISIBILITY.Shortcut")));
	        this.ID_MENUITEM_TREECTX_VISIBILITY.ShowShortcut = ((bool)(resources.GetObject("ID_MENUITEM_TREECTX_VISIBILITY.ShowShortcut")));
	        this.ID_MENUITEM_TREECTX_VISIBILITY.Text = resources.GetString("ID_MENUITEM_TREECTX_VISIBILITY.Text");
	        this.ID_MENUITEM_TREECTX_VISIBILITY.Visible = ((bool)(resources.GetObject("ID_MENUITEM_TREECTX_VISIBILITY.Visible")));
	        this.ID_MENUITEM_TREECTX_VISIBILITY.Update += new Autodesk.AutoCAD.LayerManager.UpdateUIHandler(this.ID_MENUITEM_TREECTX_VISIBILITY_Update);
	        // 
	        // ID_MENUITEM_TREECTX_VISIBILITY_ON
	        // 
	        this.ID_MENUITEM_TREECTX_VISIBILITY_ON.Enabled = ((bool)(resources.GetObject("ID_MENUITEM_TREECTX_VISIBILITY_ON.Enabled")));
	        this.ID_MENUITEM_TREECTX_VISIBILITY_ON.Index = 0;
	        this.ID_MENUITEM_TREECTX_VISIBILITY_ON.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("ID_MENUITEM_TREECTX_VISIBILITY_ON.Shortcut")));
	        this.ID_MENUITEM_TREECTX_VISIBILITY_ON.ShowShortcut = ((bool)(resources.GetObject("ID_MENUITEM_TREECTX_VISIBILITY_ON.ShowShortcut")));
	        this.ID_MENUITEM_TREECTX_VISIBILITY_ON.Text = resources.GetString("ID_MENUITEM_TREECTX_VISIBILITY_ON.Text");
	        this.ID_MENUITEM_TREECTX_VISIBILITY_ON.Visible = ((bool)(resources.GetObject("ID_MENUITEM_TREECTX_VISIBILITY_ON.Visible")));
	        this.ID_MENUITEM_TREECTX_VISIBILITY_ON.Click += new System.EventHandler(this.ID_MENUITEM_TREECTX_VISIBILITY_ON_Click);
	        // 
	        // ID_MENUITEM_TREECTX_VISIBILITY_OFF
	        // 
	        this.ID_MENUITEM_TREECTX_VISIBILITY_OFF.Enabled = ((bool)(resources.GetObject("ID_MENUITEM_TREECTX_VISIBILITY_OFF.Enabled")));
	        this.ID_MENUITEM_TREECTX_VISIBILITY_OFF.Index = 1;
	        this.ID_MENUITEM_TREECTX_VISIBILITY_OFF.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("ID_MENUITEM_TREECTX_VISIBILITY_OFF.Shortcut")));
	        this.ID_MENUITEM_TREECTX_VISIBILITY_OFF.ShowShortcut = ((bool)(resources.GetObject("ID_MENUITEM_TREECTX_VISIBILITY_OFF.ShowShortcut")));
	        this.ID_MENUITEM_TREECTX_VISIBILITY_OFF.Text = resources.GetString("ID_MENUITEM_TREECTX_VISIBILITY_OFF.Text");
	        this.ID_MENUITEM_TREECTX_VISIBILITY_OFF.Visible = ((bool)(resources.GetObject("ID_MENUITEM_TREECTX_VISIBILITY_OFF.Visible")));
	        this.ID_MENUITEM_TREECTX_VISIBILITY_OFF.Click += new System.EventHandler(this.ID_MENUITEM_TREECTX_VISIBILITY_OFF_Click);
	        // 
	        // ID_MENUITEM_TREECTX_VISIBILITY_THAWED
	        // 
	        this.ID_MENUITEM_TREECTX_VISIBILITY_THAWED.Enabled = ((bool)(resources.GetObject("ID_MENUITEM_TREECTX_VISIBILITY_THAWED.Enabled")));
	        this.ID_MENUITEM_TREECTX_VISIBILITY_THAWED.Index = 2;
	        this.ID_MENUITEM_TREECTX_VISIBILITY_THAWED.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("ID_MENUITEM_TREECTX_VISIBILITY_THAWED.Shortcut")));
	        this.ID_MENUITEM_TREECTX_VISIBILITY_THAWED.ShowShortcut = ((bool)(resources.GetObject("ID_MENUITEM_TREECTX_VISIBILITY_THAWED.ShowShortcut")));
	        this.ID_MENUITEM_TREECTX_VISIBILITY_THAWED.Text = resources.GetString("ID_MENUITEM_TREECTX_VISIBILITY_THAWED.Text");
	        this.ID_MENUITEM_TREECTX_VISIBILITY_THAWED.Visible = ((bool)(resources.GetObject("ID_MENUITEM_TREECTX_VISIBILITY_THAWED.Visible")));
	        this.ID_MENUITEM_TREECTX_VISIBILITY_THAWED.Click += new System.EventHandler(this.ID_MENUITEM_TREECTX_VISIBILITY_THAWED_Click);
	        // 
	        // ID_MENUITEM_TREECTX_VISIBILITY_FROZEN
	        // 
	        this.ID_MENUITEM_TREECTX_VISIBILITY_FROZEN.Enabled = ((bool)(resources.GetObject("ID_MENUITEM_TREECTX_VISIBILITY_FROZEN.Enabled")));
	        this.ID_MENUITEM_TREECTX_VISIBILITY_FROZEN.Index = 3;
	        this.ID_MENUITEM_TREECTX_VISIBILITY_FROZEN.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("ID_MENUITEM_TREECTX_VISIBILITY_FROZEN.Shortcut")));
	        this.ID_MENUITEM_TREECTX_VISIBILITY_FROZEN.ShowShortcut = ((bool)(resources.GetObject("ID_MENUITEM_TREECTX_VISIBILITY_FROZEN.ShowShortcut")));
	        this.ID_MENUITEM_TREECTX_VISIBILITY_FROZEN.Text = resources.GetString("ID_MENUITEM_TREECTX_VISIBILITY_FROZEN.Text");
	        this.ID_MENUITEM_TREECTX_VISIBILITY_FROZEN.Visible = ((bool)(resources.GetObject("ID_MENUITEM_TREECTX_VISIBILITY_FROZEN.Visible")));
	        this.ID_MENUITEM_TREECTX_VISIBILITY_FROZEN.Click += new System.EventHandler(this.ID_MENUITEM_TREECTX_VISIBILITY_FROZEN_Click);
	        // 
	        // ID_MENUITEM_TREECTX_LOCK
	        // 
	        this.ID_MENUITEM_TREECTX_LOCK.Enabled = ((bool)(resources.GetObject("ID_MENUITEM_TREECTX_LOCK.Enabled")));
	        this.ID_MENUITEM_TREECTX_LOCK.Index = 1;
	        this.ID_MENUITEM_TREECTX_LOCK.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
	                                                                                                 this.ID_MENUITEM_TREECTX_LOCK_LOCK,
	                                                                                                 this.ID_MENUITEM_TREECTX_LOCK_UNLOCK});
	        this.ID_MENUITEM_TREECTX_LOCK.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("ID_MENUITEM_TREECTX_LOCK.Shortcut")));
	        this.ID_MENUITEM_TREECTX_LOCK.ShowShortcut = ((bool)(resources.GetObject("ID_MENUITEM_TREECTX_LOCK.ShowShortcut")));
	        this.ID_MENUITEM_TREECTX_LOCK.Text = resources.GetString("ID_MENUITEM_TREECTX_LOCK.Text");
	        this.ID_MENUITEM_TREECTX_LOCK.Visible = ((bool)(resources.GetObject("ID_MENUITEM_TREECTX_LOCK.Visible")));
	        this.ID_MENUITEM_TREECTX_LOCK.Update += new Autodesk.AutoCAD.LayerManager.UpdateUIHandler(this.ID_MENUITEM_TREECTX_LOCK_Update);
	        // 
	        // ID_MENUITEM_TREECTX_LOCK_LOCK
	        // 
	        this.ID_MENUITEM_TREECTX_LOCK_LOCK.Enabled = ((bool)(resources.GetObject("ID_MENUITEM_TREECTX_LOCK_LOCK.Enabled")));
	        this.ID_MENUITEM_TREECTX_LOCK_LOCK.Index = 0;
	        this.ID_MENUITEM_TREECTX_LOCK_LOCK.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("ID_MENUITEM_TREECTX_LOCK_LOCK.Shortcut")));
	        this.ID_MENUITEM_TREECTX_LOCK_LOCK.ShowShortcut = ((bool)(resources.GetObject("ID_MENUITEM_TREECTX_LOCK_LOCK.ShowShortcut")));
	        this.ID_MENUITEM_TREECTX_LOCK_LOCK.Text = resources.GetString("ID_MENUITEM_TREECTX_LOCK_LOCK.Text");
	        this.ID_MENUITEM_TREECTX_LOCK_LOCK.Visible = ((bool)(resources.GetObject("ID_MENUITEM_TREECTX_LOCK_LOCK.Visible")));
	        this.ID_MENUITEM_TREECTX_LOCK_LOCK.Click += new System.EventHandler(this.ID_MENUITEM_TREECTX_LOCK_LOCK_Click);
	        // 
	        // ID_MENUITEM_TREECTX_LOCK_UNLOCK
	        // 
	        this.ID_MENUITEM_TREECTX_LOCK_UNLOCK.Enabled = ((bool)(resources.GetObject("ID_MENUITEM_TREECTX_LOCK_UNLOCK.Enabled")));
	        this.ID_MENUITEM_TREECTX_LOCK_UNLOCK.Index = 1;
	        this.ID_MENUITEM_TREECTX_LOCK_UNLOCK.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("ID_MENUITEM_TREECTX_LOCK_UNLOCK.Shortcut")));
	        this.ID_MENUITEM_TREECTX_LOCK_UNLOCK.ShowShortcut = ((bool)(resources.GetObject("ID_MENUITEM_TREECTX_LOCK_UNLOCK.ShowShortcut")));
	        this.ID_MENUITEM_TREECTX_LOCK_UNLOCK.Text = resources.GetString("ID_MENUITEM_TREECTX_LOCK_UNLOCK.Text");
	        this.ID_MENUITEM_TREECTX_LOCK_UNLOCK.Visible = ((bool)(resources.GetObject("ID_MENUITEM_TREECTX_LOCK_UNLOCK.Visible")));
	        this.ID_MENUITEM_TREECTX_LOCK_UNLOCK.Click += new System.EventHandler(this.ID_MENUITEM_TREECTX_LOCK_UNLOCK_Click);
	        // 
	        // ID_MENUITEM_TREECTX_VIEWPORT
	        // 
	        this.ID_MENUITEM_TREECTX_VIEWPORT.Enabled = ((bool)(resources.GetObject("ID_MENUITEM_TREECTX_VIEWPORT.Enabled")));
	        this.ID_MENUITEM_TREECTX_VIEWPORT.Index = 2;
	        this.ID_MENUITEM_TREECTX_VIEWPORT.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
	                                                                                                     this.ID_MENUITEM_TREECTX_VIEWPORT_FREEZE,
	                                                                                                     this.ID_MENUITEM_TREECTX_VIEWPORT_THAW});
	        this.ID_MENUITEM_TREECTX_VIEWPORT.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("ID_MENUITEM_TREECTX_VIEWPORT.Shortcut")));
	        this.ID_MENUITEM_TREECTX_VIEWPORT.ShowShortcut = ((bool)(resources.GetObject("ID_MENUITEM_TREECTX_VIEWPORT.ShowShortcut")));
	        this.ID_MENUITEM_TREECTX_VIEWPORT.Text = resources.GetString("ID_MENUITEM_TREECTX_VIEWPORT.Text");
	        this.ID_MENUITEM_TREECTX_VIEWPORT.Visible = ((bool)(resources.GetObject("ID_MENUITEM_TREECTX_VIEWPORT.Visible")));
	        this.ID_MENUITEM_TREECTX_VIEWPORT.Update += new Autodesk.AutoCAD.LayerManager.UpdateUIHandler(this.ID_MENUITEM_TREECTX_VIEWPORT_Update);
	        // 
	        // ID_MENUITEM_TREECTX_VIEWPORT_FREEZE
	        // 
	        this.ID_MENUITEM_TREECTX_VIEWPORT_FREEZE.Enabled = ((bool)(resources.GetObject("ID_MENUITEM_TREECTX_VIEWPORT_FREEZE.Enabled")));
	        this.ID_MENUITEM_TREECTX_VIEWPORT_FREEZE.Index = 0;
	        this.ID_MENUITEM_TREECTX_VIEWPORT_FREEZE.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("ID_MENUITEM_TREECTX_VIEWPORT_FREEZE.Shortcut")));
	        this.ID_MENUITEM_TREECTX_VIEWPORT_FREEZE.ShowShortcut = ((bool)(resources.GetObject("ID_MENUITEM_TREECTX_VIEWPORT_FREEZE.ShowShortcut")));
	        this.ID_MENUITEM_TREECTX_VIEWPORT_FREEZE.Text = resources.GetString("ID_MENUITEM_TREECTX_VIEWPORT_FREEZE.Text");
	        this.ID_MENUITEM_TREECTX_VIEWPORT_FREEZE.Visible = ((bool)(resources.GetObject("ID_MENUITEM_TREECTX_VIEWPORT_FREEZE.Visible")));
	        this.ID_MENUITEM_TREECTX_VIEWPORT_FREEZE.Click += new System.EventHandler(this.ID_MENUITEM_TREECTX_VIEWPORT_FREEZE_Click);
	        // 
	        // ID_MENUITEM_TREECTX_VIEWPORT_THAW
	        // 
	        this.ID_MENUITEM_TREECTX_VIEWPORT_THAW.Enabled = ((bool)(resources.GetObject("ID_MENUITEM_TREECTX_VIEWPORT_THAW.Enabled")));
	        this.ID_MENUITEM_TREECTX_VIEWPORT_THAW.Index = 1;
	        this.ID_MENUITEM_TREECTX_VIEWPORT_THAW.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("ID_MENUITEM_TREECTX_VIEWPORT_THAW.Shortcut")));
	        this.ID_MENUITEM_TREECTX_VIEWPORT_THAW.ShowShortcut = ((bool)(resources.GetObject("ID_MENUITEM_TREECTX_VIEWPORT_THAW.ShowShortcut")));
	        this.ID_MENUITEM_TREECTX_VIEWPORT_THAW.Text = resources.GetString("ID_MENUITEM_TREECTX_VIEWPORT_THAW.Text");
	        this.ID_MENUITEM_TREECTX_VIEWPORT_THAW.Visible = ((bool)(resources.GetObject("ID_MENUITEM_TREECTX_VIEWPORT_THAW.Visible")));
	        this.ID_MENUITEM_TREECTX_VIEWPORT_THAW.Click += new System.EventHandler(this.ID_MENUITEM_TREECTX_VIEWPORT_THAW_Click);
	        // 
	        // ID_MENUITEM_TREECTX_ISOLATEGROUP
	        // 
	        this.ID_MENUITEM_TREECTX_ISOLATEGROUP.Enabled = ((bool)(resources.GetObject("ID_MENUITEM_TREECTX_ISOLATEGROUP.Enabled")));
	        this.ID_MENUITEM_TREECTX_ISOLATEGROUP.Index = 3;
	        this.ID_MENUITEM_TREECTX_ISOLATEGROUP.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
	                                                                                                         this.ID_MENUITEM_TREECTX_ISOLATEGROUP_ALLVIEWPORTS,
	                                                                                                         this.ID_MENUITEM_TREECTX_ISOLATEGROUP_ACTIVEVIEWPORTONLY});
	        this.ID_MENUITEM_TREECTX_ISOLATEGROUP.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("ID_MENUITEM_TREECTX_ISOLATEGROUP.Shortcut")));
	        this.ID_MENUITEM_TREECTX_ISOLATEGROUP.ShowShortcut = ((bool)(resources.GetObject("ID_MENUITEM_TREECTX_ISOLATEGROUP.ShowShortcut")));
	        this.ID_MENUITEM_TREECTX_ISOLATEGROUP.Text = resources.GetString("ID_MENUITEM_TREECTX_ISOLATEGROUP.Text");
	        this.ID_MENUITEM_TREECTX_ISOLATEGROUP.Visible = ((bool)(resources.GetObject("ID_MENUITEM_TREECTX_ISOLATEGROUP.Visible")));
	        this.ID_MENUITEM_TREECTX_ISOLATEGROUP.Update += new Autodesk.AutoCAD.LayerManager.UpdateUIHandler(this.ID_MENUITEM_TREECTX_ISOLATEGROUP_Update);
	        // 
	        // ID_MENUITEM_TREECTX_ISOLATEGROUP_ALLVIEWPORTS
	        // 
	        this.ID_MENUITEM_TREECTX_ISOLATEGROUP_ALLVIEWPORTS.Enabled = ((bool)(resources.GetObject("ID_MENUITEM_TREECTX_ISOLATEGROUP_ALLVIEWPORTS.Enabled")));
	        this.ID_MENUITEM_TREECTX_ISOLATEGROUP_ALLVIEWPORTS.Index = 0;
	        this.ID_MENUITEM_TREECTX_ISOLATEGROUP_ALLVIEWPORTS.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("ID_MENUITEM_TREECTX_ISOLATEGROUP_ALLVIEWPORTS.Shortcut")));
	        this.ID_MENUITEM_TREECTX_ISOLATEGROUP_ALLVIEWPORTS.ShowShortcut = ((bool)(resources.GetObject("ID_MENUITEM_TREECTX_ISOLATEGROUP_ALLVIEWPORTS.ShowShortcut")));
	        this.ID_MENUITEM_TREECTX_ISOLATEGROUP_ALLVIEWPORTS.Text = resources.GetString("ID_MENUITEM_TREECTX_ISOLATEGROUP_ALLVIEWPORTS.Text");
	        this.ID_MENUITEM_TREECTX_ISOLATEGROUP_ALLVIEWPORTS.Visible = ((bool)(resources.GetObject("ID_MENUITEM_TREECTX_ISOLATEGROUP_ALLVIEWPORTS.Visible")));
	        this.ID_MENUITEM_TREECTX_ISOLATEGROUP_ALLVIEWPORTS.Click += new System.EventHandler(this.ID_MENUITEM_TREECTX_ISOLATEGROUP_ALLVIEWPORTS_Click);
	        // 
	        // ID_MENUITEM_TREECTX_ISOLATEGROUP_ACTIVEVIEWPORTONLY
	        // 
	        this.ID_MENUITEM_TREECTX_ISOLATEGROUP_ACTIVEVIEWPORTONLY.Enabled = ((bool)(resources.GetObject("ID_MENUITEM_TREECTX_ISOLATEGROUP_ACTIVEVIEWPORTONLY.Enabled")));
	        this.ID_MENUITEM_TREECTX_ISOLATEGROUP_ACTIVEVIEWPORTONLY.Index = 1;
	        this.ID_MENUITEM_TREECTX_ISOLATEGROUP_ACTIVEVIEWPORTONLY.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("ID_MENUITEM_TREECTX_ISOLATEGROUP_ACTIVEVIEWPORTONLY.Shortcut")));
	        this.ID_MENUITEM_TREECTX_ISOLATEGROUP_ACTIVEVIEWPORTONLY.ShowShortcut = ((bool)(resources.GetObject("ID_MENUITEM_TREECTX_ISOLATEGROUP_ACTIVEVIEWPORTONLY.ShowShortcut")));
	        this.ID_MENUITEM_TREECTX_ISOLATEGROUP_ACTIVEVIEWPORTONLY.Text = resources.GetString("ID_MENUITEM_TREECTX_ISOLATEGROUP_ACTIVEVIEWPORTONLY.Text");
	        this.ID_MENUITEM_TREECTX_ISOLATEGROUP_ACTIVEVIEWPORTONLY.Visible = ((bool)(resources.GetObject("ID_MENUITEM_TREECTX_ISOLATEGROUP_ACTIVEVIEWPORTONLY.Visible")));
	        this.ID_MENUITEM_TREECTX_ISOLATEGROUP_ACTIVEVIEWPORTONLY.Click += new System.EventHandler(this.ID_MENUITEM_TREECTX_ISOLATEGROUP_ACTIVEVIEWPORTONLY_Click);
	        this.ID_MENUITEM_TREECTX_ISOLATEGROUP_ACTIVEVIEWPORTONLY.Update += new Autodesk.AutoCAD.LayerManager.UpdateUIHandler(this.ID_MENUITEM_TREECTX_ISOLATEGROUP_ACTIVEVIEWPORTONLY_Update);
	        // 
	        // menuItem13
	        // 
	        this.menuItem13.Enabled = ((bool)(resources.GetObject("menuItem13.Enabled")));
	        this.menuItem13.Index = 4;
	        this.menuItem13.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItem13.Shortcut")));
	        this.menuItem13.ShowShortcut = ((bool)(resources.GetObject("menuItem13.ShowShortcut")));
	        this.menuItem13.Text = resources.GetString("menuItem13.Text");
	        this.menuItem13.Visible = ((bool)(resources.GetObject("menuItem13.Visible")));
	        // 
	        // ID_MENUITEM_TREECTX_NEWFILTER
	        // 
	        this.ID_MENUITEM_TREECTX_NEWFILTER.Enabled = ((bool)(resources.GetObject("ID_MENUITEM_TREECTX_NEWFILTER.Enabled")));
	        this.ID_MENUITEM_TREECTX_NEWFILTER.Index = 5;
	        this.ID_MENUITEM_TREECTX_NEWFILTER.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("ID_MENUITEM_TREECTX_NEWFILTER.Shortcut")));
	        this.ID_MENUITEM_TREECTX_NEWFILTER.ShowShortcut = ((bool)(resources.GetObject("ID_MENUITEM_TREECTX_NEWFILTER.ShowShortcut")));
	        this.ID_MENUITEM_TREECTX_NEWFILTER.Text = resources.GetString("ID_MENUITEM_TREECTX_NEWFILTER.Text");
	        this.ID_MENUITEM_TREECTX_NEWFILTER.Visible = ((bool)(resources.GetObject("ID_MENUITEM_TREECTX_NEWFILTER.Visible")));
	        this.ID_MENUITEM_TREECTX_NEWFILTER.Click += new System.EventHandler(this.ID_MENUITEM_TREECTX_NEWFILTER_Click);
	        this.ID_MENUITEM_TREECTX_NEWFILTER.Update += new Autodesk.AutoCAD.LayerManager.UpdateUIHandler(this.ID_MENUITEM_TREECTX_NEWFILTER_Update);
	        // 
	        // ID_MENUITEM_TREECTX_NEWGROUP
	        // 
	        this.ID_MENUITEM_TREECTX_NEWGROUP.Enabled = ((bool)(resources.GetObject("ID_MENUITEM_TREECTX_NEWGROUP.Enabled")));
	        this.ID_MENUITEM_TREECTX_NEWGROUP.Index = 6;
	        this.ID_MENUITEM_TREECTX_NEWGROUP.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("ID_MENUITEM_TREECTX_NEWGROUP.Shortcut")));
	        this.ID_MENUITEM_TREECTX_NEWGROUP.ShowShortcut = ((bool)(resources.GetObject("ID_MENUITEM_TREECTX_NEWGROUP.ShowShortcut")));
	        this.ID_MENUITEM_TREECTX_NEWGROUP.Text = resources.GetString("ID_MENUITEM_TREECTX_NEWGROUP.Text");
	        this.ID_MENUITEM_TREECTX_NEWGROUP.Visible = ((bool)(resources.GetObject("ID_MENUITEM_TREECTX_NEWGROUP.Visible")));
	        this.ID_MENUITEM_TREECTX_NEWGROUP.Click += new System.EventHandler(this.ID_MENUITEM_TREECTX_NEWGROUP_Click);
	        this.ID_MENUITEM_TREECTX_NEWGROUP.Update += new Autodesk.AutoCAD.LayerManager.UpdateUIHandler(this.ID_MENUITEM_TREECTX_NEWGROUP_Update);
	        // 
	        // ID_MENUITEM_TREECTX_CONVERTFILTERTOGROUP
	        // 
	        this.ID_MENUITEM_TREECTX_CONVERTFILTERTOGROUP.Enabled = ((bool)(resources.GetObject("ID_MENUITEM_TREECTX_CONVERTFILTERTOGROUP.Enabled")));
	        this.ID_MENUITEM_TREECTX_CONVERTFILTERTOGROUP.Index = 7;
	        this.ID_MENUITEM_TREECTX_CONVERTFILTERTOGROUP.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("ID_MENUITEM_TREECTX_CONVERTFILTERTOGROUP.Shortcut")));
	        this.ID_MENUITEM_TREECTX_CONVERTFILTERTOGROUP.ShowShortcut = ((bool)(resources.GetObject("ID_MENUITEM_TREECTX_CONVERTFILTERTOGROUP.ShowShortcut")));
	        this.ID_MENUITEM_TREECTX_CONVERTFILTERTOGROUP.Text = resources.GetString("ID_MENUITEM_TREECTX_CONVERTFILTERTOGROUP.Text");
	        this.ID_MENUITEM_TREECTX_CONVERTFILTERTOGROUP.Visible = ((bool)(resources.GetObject("ID_MENUITEM_TREECTX_CONVERTFILTERTOGROUP.Visible")));
	        this.ID_MENUITEM_TREECTX_CONVERTFILTERTOGROUP.Click += new System.EventHandler(this.ID_MENUITEM_TREECTX_CONVERTFILTERTOGROUP_Click);
	        this.ID_MENUITEM_TREECTX_CONVERTFILTERTOGROUP.Update += new Autodesk.AutoCAD.LayerManager.UpdateUIHandler(this.ID_MENUITEM_TREECTX_CONVERTFILTERTOGROUP_Update);
	        // 
	        // menuItem11
	        // 
	        this.menuItem11.Enabled = ((bool)(resources.GetObject("menuItem11.Enabled")));
	        this.menuItem11.Index = 8;
	        this.menuItem11.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItem11.Shortcut")));
	        this.menuItem11.ShowShortcut = ((bool)(resources.GetObject("menuItem11.ShowShortcut")));
	        this.menuItem11.Text = resources.GetString("menuItem11.Text");
	        this.menuItem11.Visible = ((bool)(resources.GetObject("menuItem11.Visible")));
	        // 
	        // ID_MENUITEM_TREECTX_RENAME
	        // 
	        this.ID_MENUITEM_TREECTX_RENAME.Enabled = ((bool)(resources.GetObject("ID_MENUITEM_TREECTX_RENAME.Enabled")));
	        this.ID_MENUITEM_TREECTX_RENAME.Index = 9;
	        this.ID_MENUITEM_TREECTX_RENAME.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("ID_MENUITEM_TREECTX_RENAME.Shortcut")));
	        this.ID_MENUITEM_TREECTX_RENAME.ShowShortcut = ((bool)(resources.GetObject("ID_MENUITEM_TREECTX_RENAME.ShowShortcut")));
	        this.ID_MENUITEM_TREECTX_RENAME.Text = resources.GetString("ID_MENUITEM_TREECTX_RENAME.Text");
	        this.ID_MENUITEM_TREECTX_RENAME.Visible = ((bool)(resources.GetObject("ID_MENUITEM_TREECTX_RENAME.Visible")));
	        this.ID_MENUITEM_TREECTX_RENAME.Click += new System.EventHandler(this.ID_MENUITEM_TREECTX_RENAME_Click);
	        this.ID_MENUITEM_TREECTX_RENAME.Update += new Autodesk.AutoCAD.LayerManager.UpdateUIHandler(this.ID_MENUITEM_TREECTX_RENAME_Update);
	        // 
	        // ID_MENUITEM_TREECTX_DELETE
	        // 
	        this.ID_MENUITEM_TREECTX_DELETE.Enabled = ((bool)(resources.GetObject("ID_MENUITEM_TREECTX_DELETE.Enabled")));
	        this.ID_MENUITEM_TREECTX_DELETE.Index = 10;
	        this.ID_MENUITEM_TREECTX_DELETE.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("ID_MENUITEM_TREECTX_DELETE.Shortcut")));
	        this.ID_MENUITEM_TREECTX_DELETE.ShowShortcut = ((bool)(resources.GetObject("ID_MENUITEM_TREECTX_DELETE.ShowShortcut")));
	        this.ID_MENUITEM_TREECTX_DELETE.Text = resources.GetString("ID_MENUITEM_TREECTX_DELETE.Text");
	        this.ID_MENUITEM_TREECTX_DELETE.Visible = ((bool)(resources.GetObject("ID_MENUITEM_TREECTX_DELETE.Visible")));
	        this.ID_MENUITEM_TREECTX_DELETE.Click += new System.EventHandler(this.ID_MENUITEM_TREECTX_DELETE_Click);
	        this.ID_MENUITEM_TREECTX_DELETE.Update += new Autodesk.AutoCAD.LayerManager.UpdateUIHandler(this.ID_MENUITEM_TREECTX_DELETE_Update);
	        // 
	        // menuItem12
	        // 
	        this.menuItem12.Enabled = ((bool)(resources.GetObject("menuItem12.Enabled")));
	        this.menuItem12.Index = 11;
	        this.menuItem12.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItem12.Shortcut")));
	        this.menuItem12.ShowShortcut = ((bool)(resources.GetObject("menuItem12.ShowShortcut")));
	        this.menuItem12.Text = resources.GetString("menuItem12.Text");
	        this.menuItem12.Visible = ((bool)(resources.GetObject("menuItem12.Visible")));
	        // 
	        // ID_MENUITEM_TREECTX_PROPERTIES
	        // 
	        this.ID_MENUITEM_TREECTX_PROPERTIES.Enabled = ((bool)(resources.GetObject("ID_MENUITEM_TREECTX_PROPERTIES.Enabled")));
	        this.ID_MENUITEM_TREECTX_PROPERTIES.Index = 12;
	        this.ID_MENUITEM_TREECTX_PROPERTIES.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("ID_MENUITEM_TREECTX_PROPERTIES.Shortcut")));
	        this.ID_MENUITEM_TREECTX_PROPERTIES.ShowShortcut = ((bool)(resources.GetObject("ID_MENUITEM_TREECTX_PROPERTIES.ShowShortcut")));
	        this.ID_MENUITEM_TREECTX_PROPERTIES.Text = resources.GetString("ID_MENUITEM_TREECTX_PROPERTIES.Text");
	        this.ID_MENUITEM_TREECTX_PROPERTIES.Visible = ((bool)(resources.GetObject("ID_MENUITEM_TREECTX_PROPERTIES.Visible")));
	        this.ID_MENUITEM_TREECTX_PROPERTIES.Click += new System.EventHandler(this.ID_MENUITEM_TREECTX_PROPERTIES_Click);
	        this.ID_MENUITEM_TREECTX_PROPERTIES.Update += new Autodesk.AutoCAD.LayerManager.UpdateUIHandler(this.ID_MENUITEM_TREECTX_PROPERTIES_Update);
	        // 
	        // ID_MENUITEM_TREECTX_SELECTLAYERS
	        // 
	        this.ID_MENUITEM_TREECTX_SELECTLAYERS.Enabled = ((bool)(resources.GetObject("ID_MENUITEM_TREECTX_SELECTLAYERS.Enabled")));
	        this.ID_MENUITEM_TREECTX_SELECTLAYERS.Index = 13;
	        this.ID_MENUITEM_TREECTX_SELECTLAYERS.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
	                                                                                                         this.ID_MENUITEM_TREECTX_SELECTLAYERS_ADD,
	                                                                                                         this.ID_MENUITEM_TREECTX_SELECTLAYERS_REPLACE});
	        this.ID_MENUITEM_TREECTX_SELECTLAYERS.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("ID_MENUITEM_TREECTX_SELECTLAYERS.Shortcut")));
	        this.ID_MENUITEM_TREECTX_SELECTLAYERS.ShowShortcut = ((bool)(resources.GetObject("ID_MENUITEM_TREECTX_SELECTLAYERS.ShowShortcut")));
	        this.ID_MENUITEM_TREECTX_SELECTLAYERS.Text = resources.GetString("ID_MENUITEM_TREECTX_SELECTLAYERS.Text");
	        this.ID_MENUITEM_TREECTX_SELECTLAYERS.Visible = ((bool)(resources.GetObject("ID_MENUITEM_TREECTX_SELECTLAYERS.Visible")));
	        this.ID_MENUITEM_TREECTX_SELECTLAYERS.Update += new Autodesk.AutoCAD.LayerManager.UpdateUIHandler(this.ID_MENUITEM_TREECTX_SELECTLAYERS_Update);
	        // 
	        // ID_MENUITEM_TREECTX_SELECTLAYERS_ADD
	        // 
	        this.ID_MENUITEM_TREECTX_SELECTLAYERS_ADD.Enabled = ((bool)(resources.GetObject("ID_MENUITEM_TREECTX_SELECTLAYERS_ADD.Enabled")));
	        this.ID_MENUITEM_TREECTX_SELECTLAYERS_ADD.Index = 0;
	        this.ID_MENUITEM_TREECTX_SELECTLAYERS_ADD.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("ID_MENUITEM_TREECTX_SELECTLAYERS_ADD.Shortcut")));
	        this.ID_MENUITEM_TREECTX_SELECTLAYERS_ADD.ShowShortcut = ((bool)(resources.GetObject("ID_MENUITEM_TREECTX_SELECTLAYERS_ADD.ShowShortcut")));
	        this.ID_MENUITEM_TREECTX_SELECTLAYERS_ADD.Text = resources.GetString("ID_MENUITEM_TREECTX_SELECTLAYERS_ADD.Text");
	        this.ID_MENUITEM_TREECTX_SELECTLAYERS_ADD.Visible = ((bool)(resources.GetObject("ID_MENUITEM_TREECTX_SELECTLAYERS_ADD.Visible")));
	        this.ID_MENUITEM_TREECTX_SELECTLAYERS_ADD.Click += new System.EventHandler(this.ID_MENUITEM_TREECTX_SELECTLAYERS_ADD_Click);
	        // 
	        // ID_MENUITEM_TREECTX_SELECTLAYERS_REPLACE
	        // 
	        this.ID_MENUITEM_TREECTX_SELECTLAYERS_REPLACE.Enabled = ((bool)(resources.GetObject("ID_MENUITEM_TREECTX_SELECTLAYERS_REPLACE.Enabled")));
	        this.ID_MENUITEM_TREECTX_SELECTLAYERS_REPLACE.Index = 1;
	        this.ID_MENUITEM_TREECTX_SELECTLAYERS_REPLACE.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("ID_MENUITEM_TREECTX_SELECTLAYERS_REPLACE.Shortcut")));
	        this.ID_MENUITEM_TREECTX_SELECTLAYERS_REPLACE.ShowShortcut = ((bool)(resources.GetObject("ID_MENUITEM_TREECTX_SELECTLAYERS_REPLACE.ShowShortcut")));
	        this.ID_MENUITEM_TREECTX_SELECTLAYERS_REPLACE.Text = resources.GetString("ID_MENUITEM_TREECTX_SELECTLAYERS_REPLACE.Text");
	        this.ID_MENUITEM_TREECTX_SELECTLAYERS_REPLACE.Visible = ((bool)(resources.GetObject("ID_MENUITEM_TREECTX_SELECTLAYERS_REPLACE.Visible")));
	        this.ID_MENUITEM_TREECTX_SELECTLAYERS_REPLACE.Click += new System.EventHandler(this.ID_MENUITEM_TREECTX_SELECTLAYERS_REPLACE_Click);
	        // 
	        // menuItem10
	        // 
	        this.menuItem10.Enabled = ((bool)(resources.GetObject("menuItem10.Enabled")));
	        this.menuItem10.Index = -1;
	        this.menuItem10.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItem10.Shortcut")));
	        this.menuItem10.ShowShortcut = ((bool)(resources.GetObject("menuItem10.ShowShortcut")));
	        this.menuItem10.Text = resources.GetString("menuItem10.Text");
	        this.menuItem10.Visible = ((bool)(resources.GetObject("menuItem10.Visible")));
	        // 
	        // statusBar_
	        // 
	        this.statusBar_.AccessibleDescription = resources.GetString("statusBar_.AccessibleDescription");
	        this.statusBar_.AccessibleName = resources.GetString("statusBar_.AccessibleName");
	        this.statusBar_.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("statusBar_.Anchor")));
	        this.statusBar_.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("statusBar_.BackgroundImage")));
	        this.statusBar_.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("statusBar_.Dock")));
	        this.statusBar_.Enabled = ((bool)(resources.GetObject("statusBar_.Enabled")));
	        this.statusBar_.Font = ((System.Drawing.Font)(resources.GetObject("statusBar_.Font")));
	        this.statusBar_.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("statusBar_.ImeMode")));
	        this.statusBar_.Location = ((System.Drawing.Point)(resources.GetObject("statusBar_.Location")));
	        this.statusBar_.Name = "statusBar_";
	        this.statusBar_.Panels.AddRange(new System.Windows.Forms.StatusBarPanel[] {
	                                                                                      this.statusBarPanelCurrent_});
	        this.statusBar_.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("statusBar_.RightToLeft")));
	        this.statusBar_.ShowPanels = true;
	        this.statusBar_.Size = ((System.Drawing.Size)(resources.GetObject("statusBar_.Size")));
	        this.statusBar_.SizingGrip = false;
	        this.statusBar_.TabIndex = ((int)(resources.GetObject("statusBar_.TabIndex")));
	        this.statusBar_.Text = resources.GetString("statusBar_.Text");
	        this.statusBar_.Visible = ((bool)(resources.GetObject("statusBar_.Visible")));
	        // 
	        // statusBarPanelCurrent_
	        // 
	        this.statusBarPanelCurrent_.Alignment = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("statusBarPanelCurrent_.Alignment")));
	        this.statusBarPanelCurrent_.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Spring;
	        this.statusBarPanelCurrent_.Icon = ((System.Drawing.Icon)(resources.GetObject("statusBarPanelCurrent_.Icon")));
	        this.statusBarPanelCurrent_.MinWidth = ((int)(resources.GetObject("statusBarPanelCurrent_.MinWidth")));
	        this.statusBarPanelCurrent_.Text = resources.GetString("statusBarPanelCurrent_.Text");
	        this.statusBarPanelCurrent_.ToolTipText = resources.GetString("statusBarPanelCurrent_.ToolTipText");
	        this.statusBarPanelCurrent_.Width = ((int)(resources.GetObject("statusBarPanelCurrent_.Width")));
	        // 
	        // btnOK_
	        // 
	        this.btnOK_.AccessibleDescription = resources.GetString("btnOK_.AccessibleDescription");
	        this.btnOK_.AccessibleName = resources.GetString("btnOK_.AccessibleName");
	        this.btnOK_.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("btnOK_.Anchor")));
	        this.btnOK_.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnOK_.BackgroundImage")));
	        this.btnOK_.DialogResult = System.Windows.Forms.DialogResult.OK;
	        this.btnOK_.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("btnOK_.Dock")));
	        this.btnOK_.Enabled = ((bool)(resources.GetObject("btnOK_.Enabled")));
	        this.btnOK_.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("btnOK_.FlatStyle")));
	        this.btnOK_.Font = ((System.Drawing.Font)(resources.GetObject("btnOK_.Font")));
	        this.btnOK_.Image = ((System.Drawing.Image)(resources.GetObject("btnOK_.Image")));
	        this.btnOK_.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnOK_.ImageAlign")));
	        this.btnOK_.ImageIndex = ((int)(resources.GetObject("btnOK_.ImageIndex")));
	        this.btnOK_.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("btnOK_.ImeMode")));
	        this.btnOK_.Location = ((System.Drawing.Point)(resources.GetObject("btnOK_.Location")));
	        this.btnOK_.Name = "btnOK_";
	        this.btnOK_.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("btnOK_.RightToLeft")));
	        this.btnOK_.Size = ((System.Drawing.Size)(resources.GetObject("btnOK_.Size")));
	        this.btnOK_.TabIndex = ((int)(resources.GetObject("btnOK_.TabIndex")));
	        this.btnOK_.Text = resources.GetString("btnOK_.Text");
	        this.btnOK_.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnOK_.TextAlign")));
	        this.btnOK_.Visible = ((bool)(resources.GetObject("btnOK_.Visible")));
	        this.btnOK_.Click += new System.EventHandler(this.btnOK__Click);
	        // 
	        // btnCancel_
	        // 
	        this.btnCancel_.AccessibleDescription = resources.GetString("btnCancel_.AccessibleDescription");
	        this.btnCancel_.AccessibleName = resources.GetString("btnCancel_.AccessibleName");
	        this.btnCancel_.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("btnCancel_.Anchor")));
	        this.btnCancel_.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnCancel_.BackgroundImage")));
	        this.btnCancel_.CausesValidation = false;
	        this.btnCancel_.DialogResult = System.Windows.Forms.DialogResult.Cancel;
	        this.btnCancel_.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("btnCancel_.Dock")));
	        this.btnCancel_.Enabled = ((bool)(resources.GetObject("btnCancel_.Enabled")));
	        this.btnCancel_.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("btnCancel_.FlatStyle")));
	        this.btnCancel_.Font = ((System.Drawing.Font)(resources.GetObject("btnCancel_.Font")));
	        this.btnCancel_.Image = ((System.Drawing.Image)(resources.GetObject("btnCancel_.Image")));
	        this.btnCancel_.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnCancel_.ImageAlign")));
	        this.btnCancel_.ImageIndex = ((int)(resources.GetObject("btnCancel_.ImageIndex")));
	        this.btnCancel_.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("btnCancel_.ImeMode")));
	        this.btnCancel_.Location = ((System.Drawing.Point)(resources.GetObject("btnCancel_.Location")));
	        this.btnCancel_.Name = "btnCancel_";
	        this.btnCancel_.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("btnCancel_.RightToLeft")));
	        this.btnCancel_.Size = ((System.Drawing.Size)(resources.GetObject("btnCancel_.Size")));
	        this.btnCancel_.TabIndex = ((int)(resources.GetObject("btnCancel_.TabIndex")));
	        this.btnCancel_.Text = resources.GetString("btnCancel_.Text");
	        this.btnCancel_.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnCancel_.TextAlign")));
	        this.btnCancel_.Visible = ((bool)(resources.GetObject("btnCancel_.Visible")));
	        // 
	        // btnApply_
	        // 
	        this.btnApply_.AccessibleDescription = resources.GetString("btnApply_.AccessibleDescription");
	        this.btnApply_.AccessibleName = resources.GetString("btnApply_.AccessibleName");
	        this.btnApply_.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("btnApply_.Anchor")));
	        this.btnApply_.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnApply_.BackgroundImage")));
	        this.btnApply_.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("btnApply_.Dock")));
	        this.btnApply_.Enabled = ((bool)(resources.GetObject("btnApply_.Enabled")));
	        this.btnApply_.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("btnApply_.FlatStyle")));
	        this.btnApply_.Font = ((System.Drawing.Font)(resources.GetObject("btnApply_.Font")));
	        this.btnApply_.Image = ((System.Drawing.Image)(resources.GetObject("btnApply_.Image")));
	        this.btnApply_.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnApply_.ImageAlign")));
	        this.btnApply_.ImageIndex = ((int)(resources.GetObject("btnApply_.ImageIndex")));
	        this.btnApply_.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("btnApply_.ImeMode")));
	        this.btnApply_.Location = ((System.Drawing.Point)(resources.GetObject("btnApply_.Location")));
	        this.btnApply_.Name = "btnApply_";
	        this.btnApply_.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("btnApply_.RightToLeft")));
	        this.btnApply_.Size = ((System.Drawing.Size)(resources.GetObject("btnApply_.Size")));
	        this.btnApply_.TabIndex = ((int)(resources.GetObject("btnApply_.TabIndex")));
	        this.btnApply_.Text = resources.GetString("btnApply_.Text");
	        this.btnApply_.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnApply_.TextAlign")));
	        this.btnApply_.Visible = ((bool)(resources.GetObject("btnApply_.Visible")));
	        this.btnApply_.Click += new System.EventHandler(this.btnApply__Click);
	        // 
	        // tbTree_
	        // 
	        this.tbTree_.AccessibleDescription = resources.GetString("tbTree_.AccessibleDescription");
	        this.tbTree_.AccessibleName = resources.GetString("tbTree_.AccessibleName");
	        this.tbTree_.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("tbTree_.Anchor")));
	        this.tbTree_.Appearance = ((System.Windows.Forms.ToolBarAppearance)(resources.GetObject("tbTree_.Appearance")));
	        this.tbTree_.AutoSize = ((bool)(resources.GetObject("tbTree_.AutoSize")));
	        this.tbTree_.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("tbTree_.BackgroundImage")));
	        this.tbTree_.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
	                                                                                   this.tbbtnNewFilter_,
	                                                                                   this.tbbtnNewGroup_,
	                                                                                   this.separator1_,
	                                                                                   this.tbbtnLayerStates_});
	        this.tbTree_.ButtonSize = ((System.Drawing.Size)(resources.GetObject("tbTree_.ButtonSize")));
	        this.tbTree_.Divider = false;
	        this.tbTree_.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("tbTree_.Dock")));
	        this.tbTree_.DropDownArrows = ((bool)(resources.GetObject("tbTree_.DropDownArrows")));
	        this.tbTree_.Enabled = ((bool)(resources.GetObject("tbTree_.Enabled")));
	        this.tbTree_.Font = ((System.Drawing.Font)(resources.GetObject("tbTree_.Font")));
	        this.tbTree_.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("tbTree_.ImeMode")));
	        this.tbTree_.Location = ((System.Drawing.Point)(resources.GetObject("tbTree_.Location")));
	        this.tbTree_.Name = "tbTree_";
	        this.tbTree_.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("tbTree_.RightToLeft")));
	        this.tbTree_.ShowToolTips = ((bool)(resources.GetObject("tbTree_.ShowToolTips")));
	        this.tbTree_.Size = ((System.Drawing.Size)(resources.GetObject("tbTree_.Size")));
	        this.tbTree_.TabIndex = ((int)(resources.GetObject("tbTree_.TabIndex")));
	        this.tbTree_.TextAlign = ((System.Windows.Forms.ToolBarTextAlign)(resources.GetObject("tbTree_.TextAlign")));
	        this.tbTree_.Visible = ((bool)(resources.GetObject("tbTree_.Visible")));
	        this.tbTree_.Wrappable = ((bool)(resources.GetObject("tbTree_.Wrappable")));
	        this.tbTree_.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.OnToolbarButtonClick);
	        // 
	        // tbbtnNewFilter_
	        // 
	        this.tbbtnNewFilter_.Enabled = ((bool)(resources.GetObject("tbbtnNewFilter_.Enabled")));
	        this.tbbtnNewFilter_.ImageIndex = ((int)(resources.GetObject("tbbtnNewFilter_.ImageIndex")));
	        this.tbbtnNewFilter_.Tag = this.ID_MENUITEM_TREECTX_NEWFILTER;
	        this.tbbtnNewFilter_.Text = resources.GetString("tbbtnNewFilter_.Text");
	        this.tbbtnNewFilter_.ToolTipText = resources.GetString("tbbtnNewFilter_.ToolTipText");
	        this.tbbtnNewFilter_.Visible = ((bool)(resources.GetObject("tbbtnNewFilter_.Visible")));
	        // 
	        // tbbtnNewGroup_
	        // 
	        this.tbbtnNewGroup_.Enabled = ((bool)(resources.GetObject("tbbtnNewGroup_.Enabled")));
	        this.tbbtnNewGroup_.ImageIndex = ((int)(resources.GetObject("tbbtnNewGroup_.ImageIndex")));
	        this.tbbtnNewGroup_.Tag = this.ID_MENUITEM_TREECTX_NEWGROUP;
	        this.tbbtnNewGroup_.Text = resources.GetString("tbbtnNewGroup_.Text");
	        this.tbbtnNewGroup_.ToolTipText = resources.GetString("tbbtnNewGroup_.ToolTipText");
	        this.tbbtnNewGroup_.Visible = ((bool)(resources.GetObject("tbbtnNewGroup_.Visible")));
	        // 
	        // separator1_
	        // 
	        this.separator1_.Enabled = ((bool)(resources.GetObject("separator1_.Enabled")));
	        this.separator1_.ImageIndex = ((int)(resources.GetObject("separator1_.ImageIndex")));
	        this.separator1_.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
	        this.separator1_.Text = resources.GetString("separator1_.Text");
	        this.separator1_.ToolTipText = resources.GetString("separator1_.ToolTipText");
	        this.separator1_.Visible = ((bool)(resources.GetObject("separator1_.Visible")));
	        // 
	        // tbbtnLayerStates_
	        // 
	        this.tbbtnLayerStates_.Enabled = ((bool)(resources.GetObject("tbbtnLayerStates_.Enabled")));
	        this.tbbtnLayerStates_.ImageIndex = ((int)(resources.GetObject("tbbtnLayerStates_.ImageIndex")));
	        this.tbbtnLayerStates_.Tag = this.ID_MENUITEM_LISTCTX_RESTORELAYERSTATE;
	        this.tbbtnLayerStates_.Text = resources.GetString("tbbtnLayerStates_.Text");
	        this.tbbtnLayerStates_.ToolTipText = resources.GetString("tbbtnLayerStates_.ToolTipText");
	        this.tbbtnLayerStates_.Visible = ((bool)(resources.GetObject("tbbtnLayerStates_.Visible")));
	        // 
	        // tbList_
	        // 
	        this.tbList_.AccessibleDescription = resources.GetString("tbList_.AccessibleDescription");
	        this.tbList_.AccessibleName = resources.GetString("tbList_.AccessibleName");
	        this.tbList_.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("tbList_.Anchor")));
	        this.tbList_.Appearance = ((System.Windows.Forms.ToolBarAppearance)(resources.GetObject("tbList_.Appearance")));
	        this.tbList_.AutoSize = ((bool)(resources.GetObject("tbList_.AutoSize")));
	        this.tbList_.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("tbList_.BackgroundImage")));
	        this.tbList_.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
	                                                                                   this.tbbtnNewLayer_,
	                                                                                   this.tbbtnNewLayerFrozenInAllVP_,
	                                                                                   this.tbbtnDeleteLayer_,
	                                                                                   this.tbbtnCurrentLayer_});
	        this.tbList_.ButtonSize = ((System.Drawing.Size)(resources.GetObject("tbList_.ButtonSize")));
	        this.tbList_.Divider = false;
	        this.tbList_.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("tbList_.Dock")));
	        this.tbList_.DropDownArrows = ((bool)(resources.GetObject("tbList_.DropDownArrows")));
	        this.tbList_.Enabled = ((bool)(resources.GetObject("tbList_.Enabled")));
	        this.tbList_.Font = ((System.Drawing.Font)(resources.GetObject("tbList_.Font")));
	        this.tbList_.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("tbList_.ImeMode")));
	        this.tbList_.Location = ((System.Drawing.Point)(resources.GetObject("tbList_.Location")));
	        this.tbList_.Name = "tbList_";
	        this.tbList_.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("tbList_.RightToLeft")));
	        this.tbList_.ShowToolTips = ((bool)(resources.GetObject("tbList_.ShowToolTips")));
	        this.tbList_.Size = ((System.Drawing.Size)(resources.GetObject("tbList_.Size")));
	        this.tbList_.TabIndex = ((int)(resources.GetObject("tbList_.TabIndex")));
	        this.tbList_.TextAlign = ((System.Windows.Forms.ToolBarTextAlign)(resources.GetObject("tbList_.TextAlign")));
	        this.tbList_.Visible = ((bool)(resources.GetObject("tbList_.Visible")));
	        this.tbList_.Wrappable = ((bool)(resources.GetObject("tbList_.Wrappable")));
	        this.tbList_.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.OnToolbarButtonClick);
	        // 
	        // tbbtnNewLayer_
	        // 
	        this.tbbtnNewLayer_.Enabled = ((bool)(resources.GetObject("tbbtnNewLayer_.Enabled")));
	        this.tbbtnNewLayer_.ImageIndex = ((int)(resources.GetObject("tbbtnNewLayer_.ImageIndex")));
	        this.tbbtnNewLayer_.Tag = this.ID_MENUITEM_LISTCTX_NEWLAYER;
	        this.tbbtnNewLayer_.Text = resources.GetString("tbbtnNewLayer_.Text");
	        this.tbbtnNewLayer_.ToolTipText = resources.GetString("tbbtnNewLayer_.ToolTipText");
	        this.tbbtnNewLayer_.Visible = ((bool)(resources.GetObject("tbbtnNewLayer_.Visible")));
	        // 
	        // tbbtnNewLayerFrozenInAllVP_
	        // 
	        this.tbbtnNewLayerFrozenInAllVP_.Enabled = ((bool)(resources.GetObject("tbbtnNewLayerFrozenInAllVP_.Enabled")));
	        this.tbbtnNewLayerFrozenInAllVP_.ImageIndex = ((int)(resources.GetObject("tbbtnNewLayerFrozenInAllVP_.ImageIndex")));
	        this.tbbtnNewLayerFrozenInAllVP_.Tag = this.ID_MENUITEM_LISTCTX_NEWLAYERFROZENINALLVP;
	        this.tbbtnNewLayerFrozenInAllVP_.Text = resources.GetString("tbbtnNewLayerFrozenInAllVP_.Text");
	        this.tbbtnNewLayerFrozenInAllVP_.ToolTipText = resources.GetString("tbbtnNewLayerFrozenInAllVP_.ToolTipText");
	        this.tbbtnNewLayerFrozenInAllVP_.Visible = ((bool)(resources.GetObject("tbbtnNewLayerFrozenInAllVP_.Visible")));
	        // 
	        // tbbtnDeleteLayer_
	        // 
	        this.tbbtnDeleteLayer_.Enabled = ((bool)(resources.GetObject("tbbtnDeleteLayer_.Enabled")));
	        this.tbbtnDeleteLayer_.ImageIndex = ((int)(resources.GetObject("tbbtnDeleteLayer_.ImageIndex")));
	        this.tbbtnDeleteLayer_.Tag = this.ID_MENUITEM_LISTCTX_DELETELAYER;
	        this.tbbtnDeleteLayer_.Text = resources.GetString("tbbtnDeleteLayer_.Text");
	        this.tbbtnDeleteLayer_.ToolTipText = resources.GetString("tbbtnDeleteLayer_.ToolTipText");
	        this.tbbtnDeleteLayer_.Visible = ((bool)(resources.GetObject("tbbtnDeleteLayer_.Visible")));
	        // 
	        // tbbtnCurrentLayer_
	        // 
	        this.tbbtnCurrentLayer_.Enabled = ((bool)(resources.GetObject("tbbtnCurrentLayer_.Enabled")));
	        this.tbbtnCurrentLayer_.ImageIndex = ((int)(resources.GetObject("tbbtnCurrentLayer_.ImageIndex")));
	        this.tbbtnCurrentLayer_.Tag = this.ID_MENUITEM_LISTCTX_MAKECURRENT;
	        this.tbbtnCurrentLayer_.Text = resources.GetString("tbbtnCurrentLayer_.Text");
	        this.tbbtnCurrentLayer_.ToolTipText = resources.GetString("tbbtnCurrentLayer_.ToolTipText");
	        this.tbbtnCurrentLayer_.Visible = ((bool)(resources.GetObject("tbbtnCurrentLayer_.Visible")));
	        // 
	        // imageList1_
	        // 
	        this.imageList1_.ColorDepth = System.Windows.Forms.ColorDepth.Depth24Bit;
	        this.imageList1_.ImageSize = ((System.Drawing.Size)(resources.GetObject("imageList1_.ImageSize")));
	        this.imageList1_.TransparentColor = System.Drawing.Color.Fuchsia;
	        // 
	        // statusBarOverall_
	        // 
	        this.statusBarOverall_.AccessibleDescription = resources.GetString("statusBarOverall_.AccessibleDescription");
	        this.statusBarOverall_.AccessibleName = resources.GetString("statusBarOverall_.AccessibleName");
	        this.statusBarOverall_.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("statusBarOverall_.Anchor")));
	        this.statusBarOverall_.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("statusBarOverall_.BackgroundImage")));
	        this.statusBarOverall_.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("statusBarOverall_.Dock")));
	        this.statusBarOverall_.Enabled = ((bool)(resources.GetObject("statusBarOverall_.Enabled")));
	        this.statusBarOverall_.Font = ((System.Drawing.Font)(resources.GetObject("statusBarOverall_.Font")));
	        this.statusBarOverall_.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("statusBarOverall_.ImeMode")));
	        this.statusBarOverall_.Location = ((System.Drawing.Point)(resources.GetObject("statusBarOverall_.Location")));
	        this.statusBarOverall_.Name = "statusBarOverall_";
	        this.statusBarOverall_.Panels.AddRange(new System.Windows.Forms.StatusBarPanel[] {
	                                                                                             this.statusBarPanelOverall_});
	        this.statusBarOverall_.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("statusBarOverall_.RightToLeft")));
	        this.statusBarOverall_.ShowPanels = true;
	        this.statusBarOverall_.Size = ((System.Drawing.Size)(resources.GetObject("statusBarOverall_.Size")));
	        this.statusBarOverall_.SizingGrip = false;
	        this.statusBarOverall_.TabIndex = ((int)(resources.GetObject("statusBarOverall_.TabIndex")));
	        this.statusBarOverall_.Text = resources.GetString("statusBarOverall_.Text");
	        this.statusBarOverall_.Visible = ((bool)(resources.GetObject("statusBarOverall_.Visible")));
	        // 
	        // statusBarPanelOverall_
	        // 
	        this.statusBarPanelOverall_.Alignment = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("statusBarPanelOverall_.Alignment")));
	        this.statusBarPanelOverall_.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Spring;
	        this.statusBarPanelOverall_.Icon = ((System.Drawing.Icon)(resources.GetObject("statusBarPanelOverall_.Icon")));
	        this.statusBarPanelOverall_.MinWidth = ((int)(resources.GetObject("statusBarPanelOverall_.MinWidth")));
	        this.statusBarPanelOverall_.Text = resources.GetString("statusBarPanelOverall_.Text");
	        this.statusBarPanelOverall_.ToolTipText = resources.GetString("statusBarPanelOverall_.ToolTipText");
	        this.statusBarPanelOverall_.Width = ((int)(resources.GetObject("statusBarPanelOverall_.Width")));
	        // 
	        // btnHelp_
	        // 
	        this.btnHelp_.AccessibleDescription = resources.GetString("btnHelp_.AccessibleDescription");
	        this.btnHelp_.AccessibleName = resources.GetString("btnHelp_.AccessibleName");
	        this.btnHelp_.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("btnHelp_.Anchor")));
	        this.btnHelp_.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnHelp_.BackgroundImage")));
	        this.btnHelp_.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("btnHelp_.Dock")));
	        this.btnHelp_.Enabled = ((bool)(resources.GetObject("btnHelp_.Enabled")));
	        this.btnHelp_.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("btnHelp_.FlatStyle")));
	        this.btnHelp_.Font = ((System.Drawing.Font)(resources.GetObject("btnHelp_.Font")));
	        this.btnHelp_.Image = ((System.Drawing.Image)(resources.GetObject("btnHelp_.Image")));
	        this.btnHelp_.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnHelp_.ImageAlign")));
	        this.btnHelp_.ImageIndex = ((int)(resources.GetObject("btnHelp_.ImageIndex")));
	        this.btnHelp_.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("btnHelp_.ImeMode")));
	        this.btnHelp_.Location = ((System.Drawing.Point)(resources.GetObject("btnHelp_.Location")));
	        this.btnHelp_.Name = "btnHelp_";
	        this.btnHelp_.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("btnHelp_.RightToLeft")));
	        this.btnHelp_.Size = ((System.Drawing.Size)(resources.GetObject("btnHelp_.Size")));
	        this.btnHelp_.TabIndex = ((int)(resources.GetObject("btnHelp_.TabIndex")));
	        this.btnHelp_.Text = resources.GetString("btnHelp_.Text");
	        this.btnHelp_.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnHelp_.TextAlign")));
	        this.btnHelp_.Visible = ((bool)(resources.GetObject("btnHelp_.Visible")));
	        this.btnHelp_.Click += new System.EventHandler(this.btnHelp__Click);
	        // 
	        // checkBoxInvert_
	        // 
	        this.checkBoxInvert_.AccessibleDescription = resources.GetString("checkBoxInvert_.AccessibleDescription");
	        this.checkBoxInvert_.AccessibleName = resources.GetString("checkBoxInvert_.AccessibleName");
	        this.checkBoxInvert_.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("checkBoxInvert_.Anchor")));
	        this.checkBoxInvert_.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("checkBoxInvert_.Appearance")));
	        this.checkBoxInvert_.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("checkBoxInvert_.BackgroundImage")));
	        this.checkBoxInvert_.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkBoxInvert_.CheckAlign")));
	        this.checkBoxInvert_.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("checkBoxInvert_.Dock")));
	        this.checkBoxInvert_.Enabled = ((bool)(resources.GetObject("checkBoxInvert_.Enabled")));
	        this.checkBoxInvert_.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("checkBoxInvert_.FlatStyle")));
	        this.checkBoxInvert_.Font = ((System.Drawing.Font)(resources.GetObject("checkBoxInvert_.Font")));
	        this.checkBoxInvert_.Image = ((System.Drawing.Image)(resources.GetObject("checkBoxInvert_.Image")));
	        this.checkBoxInvert_.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkBoxInvert_.ImageAlign")));
	        this.checkBoxInvert_.ImageIndex = ((int)(resources.GetObject("checkBoxInvert_.ImageIndex")));
	        this.checkBoxInvert_.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("checkBoxInvert_.ImeMode")));
	        this.checkBoxInvert_.Location = ((System.Drawing.Point)(resources.GetObject("checkBoxInvert_.Location")));
	        this.checkBoxInvert_.Name = "checkBoxInvert_";
	        this.checkBoxInvert_.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("checkBoxInvert_.RightToLeft")));
	        this.checkBoxInvert_.Size = ((System.Drawing.Size)(resources.GetObject("checkBoxInvert_.Size")));
	        this.checkBoxInvert_.TabIndex = ((int)(resources.GetObject("checkBoxInvert_.TabIndex")));
	        this.checkBoxInvert_.Text = resources.GetString("checkBoxInvert_.Text");
	        this.checkBoxInvert_.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkBoxInvert_.TextAlign")));
	        this.checkBoxInvert_.Visible = ((bool)(resources.GetObject("checkBoxInvert_.Visible")));
	        this.checkBoxInvert_.CheckedChanged += new System.EventHandler(this.checkBoxInvert__CheckedChanged);
	        // 
	        // settings_
	        // 
	        this.settings_.AccessibleDescription = resources.GetString("settings_.AccessibleDescription");
	        this.settings_.AccessibleName = resources.GetString("settings_.AccessibleName");
	        this.settings_.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("settings_.Anchor")));
	        this.settings_.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("settings_.BackgroundImage")));
	        this.settings_.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("settings_.Dock")));
	        this.settings_.Enabled = ((bool)(resources.GetObject("settings_.Enabled")));
	        this.settings_.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("settings_.FlatStyle")));
	        this.settings_.Font = ((System.Drawing.Font)(resources.GetObject("settings_.Font")));
	        this.settings_.Image = ((System.Drawing.Image)(resources.GetObject("settings_.Image")));
	        this.settings_.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("settings_.ImageAlign")));
	        this.settings_.ImageIndex = ((int)(resources.GetObject("settings_.ImageIndex")));
	        this.settings_.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("settings_.ImeMode")));
	        this.settings_.Location = ((System.Drawing.Point)(resources.GetObject("settings_.Location")));
	        this.settings_.Name = "settings_";
	        this.settings_.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("settings_.RightToLeft")));
	        this.settings_.Size = ((System.Drawing.Size)(resources.GetObject("settings_.Size")));
	        this.settings_.TabIndex = ((int)(resources.GetObject("settings_.TabIndex")));
	        this.settings_.Text = resources.GetString("settings_.Text");
	        this.settings_.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("settings_.TextAlign")));
	        this.settings_.Visible = ((bool)(resources.GetObject("settings_.Visible")));
	        this.settings_.Click += new System.EventHandler(this.settings__Click);
	        // 
	        // imageList2_
	        // 
	        this.imageList2_.ColorDepth = System.Windows.Forms.ColorDepth.Depth24Bit;
	        this.imageList2_.ImageSize = ((System.Drawing.Size)(resources.GetObject("imageList2_.ImageSize")));
	        this.imageList2_.TransparentColor = System.Drawing.Color.Fuchsia;
	        // 
	        // cmGridHeader_
	        // 
	        this.cmGridHeader_.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
	                                                                                      this.ID_LISTHEADERCTX_STATUS,
	                                                                                      this.ID_LISTHEADERCTX_NAME,
	                                                                                      this.ID_LISTHEADERCTX_ON,
	                                                                                      this.ID_LISTHEADERCTX_FREEZE,
	                                                                                      this.ID_LISTHEADERCTX_LOCK,
	                                                                                      this.ID_LISTHEADERCTX_COLOR,
	                                                                                      this.ID_LISTHEADERCTX_LINETYPE,
	                                                                                      this.ID_LISTHEADERCTX_LINEWEIGHT,
	                                                                                      this.ID_LISTHEADERCTX_PLOTSTYLE,
	                                                                                      this.ID_LISTHEADERCTX_PLOT,
	                                                                                      this.ID_LISTHEADERCTX_NEWVPFREEZE,
	                                                                                      this.ID_LISTHEADERCTX_CURRENTVPFREEZE,
	                                                                                      this.ID_LISTHEADERCTX_VPCOLOR,
	                                                                                      this.ID_LISTHEADERCTX_VPLINETYPE,
	                                                                                      this.ID_LISTHEADERCTX_VPLINEWEIGHT,
	                                                                                      this.ID_LISTHEADERCTX_VPPLOTSTYLE,
	                                                                                      this.ID_LISTHEADERCTX_DESCRIPTION,
	                                                                                      this.menuItem21,
	                                                                                      this.ID_LISTHEADERCTX_CUSTOMIZE,
	                                                                                      this.menuItem18,
	                                                                                      this.ID_LISTHEADERCTX_MAXIMIZEALLCOLUMNS,
	                                                                                      this.ID_LISTHEADERCTX_MAXIMIZECOLUMN,
	                                                                                      this.menuItem19,
	                                                                                      this.ID_LISTHEADERCTX_RESETCOLUMNSETTINGS});
	        this.cmGridHeader_.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("cmGridHeader_.RightToLeft")));
	        // 
	        // ID_LISTHEADERCTX_STATUS
	        // 
	        this.ID_LISTHEADERCTX_STATUS.Index = 0;
	        this.ID_LISTHEADERCTX_STATUS.Text = resources.GetString("ID_LISTHEADERCTX_STATUS.Text");
	        this.ID_LISTHEADERCTX_STATUS.Click += new System.EventHandler(this.ID_LISTHEADERCTX_STATUS_Click);
	        this.ID_LISTHEADERCTX_STATUS.Update += new Autodesk.AutoCAD.LayerManager.UpdateUIHandler(this.ID_LISTHEADERCTX_STATUS_Update);
	        // 
	        // ID_LISTHEADERCTX_NAME
	        // 
	        this.ID_LISTHEADERCTX_NAME.Index = 1;
	        this.ID_LISTHEADERCTX_NAME.Text = resources.GetString("ID_LISTHEADERCTX_NAME.Text");
	        this.ID_LISTHEADERCTX_NAME.Enabled = false;
	        this.ID_LISTHEADERCTX_NAME.Checked = true;
	        // 
	        // ID_LISTHEADERCTX_ON
	        // 
	        this.ID_LISTHEADERCTX_ON.Index = 2;
	        this.ID_LISTHEADERCTX_ON.Text = resources.GetString("ID_LISTHEADERCTX_ON.Text");
	        this.ID_LISTHEADERCTX_ON.Click += new System.EventHandler(this.ID_LISTHEADERCTX_ON_Click);
	        this.ID_LISTHEADERCTX_ON.Update += new Autodesk.AutoCAD.LayerManager.UpdateUIHandler(this.ID_LISTHEADERCTX_ON_Update);
	        // 
	        // ID_LISTHEADERCTX_FREEZE
	        // 
	        this.ID_LISTHEADERCTX_FREEZE.Index = 3;
	        this.ID_LISTHEADERCTX_FREEZE.Text = resources.GetString("ID_LISTHEADERCTX_FREEZE.Text");
	        this.ID_LISTHEADERCTX_FREEZE.Click += new System.EventHandler(this.ID_LISTHEADERCTX_FREEZE_Click);
	        this.ID_LISTHEADERCTX_FREEZE.Update += new Autodesk.AutoCAD.LayerManager.UpdateUIHandler(this.ID_LISTHEADERCTX_FREEZE_Update);
	        // 
	        // ID_LISTHEADERCTX_LOCK
	        // 
	        this.ID_LISTHEADERCTX_LOCK.Index = 4;
	        this.ID_LISTHEADERCTX_LOCK.Text = resources.GetString("ID_LISTHEADERCTX_LOCK.Text");
	        this.ID_LISTHEADERCTX_LOCK.Click += new System.EventHandler(this.ID_LISTHEADERCTX_LOCK_Click);
	        this.ID_LISTHEADERCTX_LOCK.Update += new Autodesk.AutoCAD.LayerManager.UpdateUIHandler(this.ID_LISTHEADERCTX_LOCK_Update);
	        // 
	        // ID_LISTHEADERCTX_COLOR
	        // 
	        this.ID_LISTHEADERCTX_COLOR.Index = 5;
	        this.ID_LISTHEADERCTX_COLOR.Text = resources.GetString("ID_LISTHEADERCTX_COLOR.Text");
	        this.ID_LISTHEADERCTX_COLOR.Click += new System.EventHandler(this.ID_LISTHEADERCTX_COLOR_Click);
	        this.ID_LISTHEADERCTX_COLOR.Update += new Autodesk.AutoCAD.LayerManager.UpdateUIHandler(this.ID_LISTHEADERCTX_COLOR_Update);
	        // 
	        // ID_LISTHEADERCTX_LINETYPE
	        // 
	        this.ID_LISTHEADERCTX_LINETYPE.Index = 6;
	        this.ID_LISTHEADERCTX_LINETYPE.Text = resources.GetString("ID_LISTHEADERCTX_LINETYPE.Text");
	        this.ID_LISTHEADERCTX_LINETYPE.Click += new System.EventHandler(this.ID_LISTHEADERCTX_LINETYPE_Click);
	        this.ID_LISTHEADERCTX_LINETYPE.Update += new Autodesk.AutoCAD.LayerManager.UpdateUIHandler(this.ID_LISTHEADERCTX_LINETYPE_Update);
	        // 
	        // ID_LISTHEADERCTX_LINEWEIGHT
	        // 
	        this.ID_LISTHEADERCTX_LINEWEIGHT.Index = 7;
	        this.ID_LISTHEADERCTX_LINEWEIGHT.Text = resources.GetString("ID_LISTHEADERCTX_LINEWEIGHT.Text");
	        this.ID_LISTHEADERCTX_LINEWEIGHT.Click += new System.EventHandler(this.ID_LISTHEADERCTX_LINEWEIGHT_Click);
	        this.ID_LISTHEADERCTX_LINEWEIGHT.Update += new Autodesk.AutoCAD.LayerManager.UpdateUIHandler(this.ID_LISTHEADERCTX_LINEWEIGHT_Update);
	        // 
	        // ID_LISTHEADERCTX_PLOTSTYLE
	        // 
	        this.ID_LISTHEADERCTX_PLOTSTYLE.Index = 8;
	        this.ID_LISTHEADERCTX_PLOTSTYLE.Text = resources.GetString("ID_LISTHEADERCTX_PLOTSTYLE.Text");
	        this.ID_LISTHEADERCTX_PLOTSTYLE.Click += new System.EventHandler(this.ID_LISTHEADERCTX_PLOTSTYLE_Click);
	        this.ID_LISTHEADERCTX_PLOTSTYLE.Update += new Autodesk.AutoCAD.LayerManager.UpdateUIHandler(this.ID_LISTHEADERCTX_PLOTSTYLE_Update);
	        // 
	        // ID_LISTHEADERCTX_PLOT
	        // 
	        this.ID_LISTHEADERCTX_PLOT.Index = 9;
	        this.ID_LISTHEADERCTX_PLOT.Text = resources.GetString("ID_LISTHEADERCTX_PLOT.Text");
	        this.ID_LISTHEADERCTX_PLOT.Click += new System.EventHandler(this.ID_LISTHEADERCTX_PLOT_Click);
	        this.ID_LISTHEADERCTX_PLOT.Update += new Autodesk.AutoCAD.LayerManager.UpdateUIHandler(this.ID_LISTHEADERCTX_PLOT_Update);
	        // 
	        // ID_LISTHEADERCTX_NEWVPFREEZE
	        // 
	        this.ID_LISTHEADERCTX_NEWVPFREEZE.Index = 10;
	        this.ID_LISTHEADERCTX_NEWVPFREEZE.Text = resources.GetString("ID_LISTHEADERCTX_NEWVPFREEZE.Text");
	        this.ID_LISTHEADERCTX_NEWVPFREEZE.Click += new System.EventHandler(this.ID_LISTHEADERCTX_NEWVPFREEZE_Click);
	        this.ID_LISTHEADERCTX_NEWVPFREEZE.Update += new Autodesk.AutoCAD.LayerManager.UpdateUIHandler(this.ID_LISTHEADERCTX_NEWVPFREEZE_Update);
	        // 
	        // ID_LISTHEADERCTX_CURRENTVPFREEZE
	        // 
	        this.ID_LISTHEADERCTX_CURRENTVPFREEZE.Index = 11;
	        this.ID_LISTHEADERCTX_CURRENTVPFREEZE.Text = resources.GetString("ID_LISTHEADERCTX_CURRENTVPFREEZE.Text");
	        this.ID_LISTHEADERCTX_CURRENTVPFREEZE.Click += new System.EventHandler(this.ID_LISTHEADERCTX_CURRENTVPFREEZE_Click);
	        this.ID_LISTHEADERCTX_CURRENTVPFREEZE.Update += new Autodesk.AutoCAD.LayerManager.UpdateUIHandler(this.ID_LISTHEADERCTX_CURRENTVPFREEZE_Update);
	        // 
	        // ID_LISTHEADERCTX_VPCOLOR
	        // 
	        this.ID_LISTHEADERCTX_VPCOLOR.Index = 12;
	        this.ID_LISTHEADERCTX_VPCOLOR.Text = resources.GetString("ID_LISTHEADERCTX_VPCOLOR.Text");
	        this.ID_LISTHEADERCTX_VPCOLOR.Click += new System.EventHandler(this.ID_LISTHEADERCTX_VPCOLOR_Click);
	        this.ID_LISTHEADERCTX_VPCOLOR.Update += new Autodesk.AutoCAD.LayerManager.UpdateUIHandler(this.ID_LISTHEADERCTX_VPCOLOR_Update);
	        // 
	        // ID_LISTHEADERCTX_VPLINETYPE
	        // 
	        this.ID_LISTHEADERCTX_VPLINETYPE.Index = 13;
	        this.ID_LISTHEADERCTX_VPLINETYPE.Text = resources.GetString("ID_LISTHEADERCTX_VPLINETYPE.Text");
	        this.ID_LISTHEADERCTX_VPLINETYPE.Click += new System.EventHandler(this.ID_LISTHEADERCTX_VPLINETYPE_Click);
	        this.ID_LISTHEADERCTX_VPLINETYPE.Update += new Autodesk.AutoCAD.LayerManager.UpdateUIHandler(this.ID_LISTHEADERCTX_VPLINETYPE_Update);
	        // 
	        // ID_LISTHEADERCTX_VPLINEWEIGHT
	        // 
	        this.ID_LISTHEADERCTX_VPLINEWEIGHT.Index = 14;
	        this.ID_LISTHEADERCTX_VPLINEWEIGHT.Text = resources.GetString("ID_LISTHEADERCTX_VPLINEWEIGHT.Text");
	        this.ID_LISTHEADERCTX_VPLINEWEIGHT.Click += new System.EventHandler(this.ID_LISTHEADERCTX_VPLINEWEIGHT_Click);
	        this.ID_LISTHEADERCTX_VPLINEWEIGHT.Update += new Autodesk.AutoCAD.LayerManager.UpdateUIHandler(this.ID_LISTHEADERCTX_VPLINEWEIGHT_Update);
	        // 
	        // ID_LISTHEADERCTX_VPPLOTSTYLE
	        // 
	        this.ID_LISTHEADERCTX_VPPLOTSTYLE.Index = 15;
	        this.ID_LISTHEADERCTX_VPPLOTSTYLE.Text = resources.GetString("ID_LISTHEADERCTX_VPPLOTSTYLE.Text");
	        this.ID_LISTHEADERCTX_VPPLOTSTYLE.Click += new System.EventHandler(this.ID_LISTHEADERCTX_VPPLOTSTYLE_Click);
	        this.ID_LISTHEADERCTX_VPPLOTSTYLE.Update += new Autodesk.AutoCAD.LayerManager.UpdateUIHandler(this.ID_LISTHEADERCTX_VPPLOTSTYLE_Update);
	        // 
	        // ID_LISTHEADERCTX_DESCRIPTION
	        // 
	        this.ID_LISTHEADERCTX_DESCRIPTION.Index = 16;
	        this.ID_LISTHEADERCTX_DESCRIPTION.Text = resources.GetString("ID_LISTHEADERCTX_DESCRIPTION.Text");
	        this.ID_LISTHEADERCTX_DESCRIPTION.Click += new System.EventHandler(this.ID_LISTHEADERCTX_DESCRIPTION_Click);
	        this.ID_LISTHEADERCTX_DESCRIPTION.Update += new Autodesk.AutoCAD.LayerManager.UpdateUIHandler(this.ID_LISTHEADERCTX_DESCRIPTION_Update);
	        // 
	        // menuItem21
	        // 
	        this.menuItem21.Index = 17;
	        this.menuItem21.Text = resources.GetString("menuItem21.Text");
	        // 
	        // ID_LISTHEADERCTX_CUSTOMIZE
	        // 
	        this.ID_LISTHEADERCTX_CUSTOMIZE.Index = 18;
	        this.ID_LISTHEADERCTX_CUSTOMIZE.Text = resources.GetString("ID_LISTHEADERCTX_CUSTOMIZE.Text");
	        this.ID_LISTHEADERCTX_CUSTOMIZE.Click += new System.EventHandler(this.ID_LISTHEADERCTX_CUSTOMIZE_Click);
	        // 
	        // menuItem18
	        // 
	        this.menuItem18.Index = 19;
	        this.menuItem18.Text = resources.GetString("menuItem18.Text");
	        // 
	        // ID_LISTHEADERCTX_MAXIMIZEALLCOLUMNS
	        // 
	        this.ID_LISTHEADERCTX_MAXIMIZEALLCOLUMNS.Enabled = ((bool)(resources.GetObject("ID_LISTHEADERCTX_MAXIMIZEALLCOLUMNS.Enabled")));
	        this.ID_LISTHEADERCTX_MAXIMIZEALLCOLUMNS.Index = 20;
	        this.ID_LISTHEADERCTX_MAXIMIZEALLCOLUMNS.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("ID_LISTHEADERCTX_MAXIMIZEALLCOLUMNS.Shortcut")));
	        this.ID_LISTHEADERCTX_MAXIMIZEALLCOLUMNS.ShowShortcut = ((bool)(resources.GetObject("ID_LISTHEADERCTX_MAXIMIZEALLCOLUMNS.ShowShortcut")));
	        this.ID_LISTHEADERCTX_MAXIMIZEALLCOLUMNS.Text = resources.GetString("ID_LISTHEADERCTX_MAXIMIZEALLCOLUMNS.Text");
	        this.ID_LISTHEADERCTX_MAXIMIZEALLCOLUMNS.Visible = ((bool)(resources.GetObject("ID_LISTHEADERCTX_MAXIMIZEALLCOLUMNS.Visible")));
	        this.ID_LISTHEADERCTX_MAXIMIZEALLCOLUMNS.Click += new System.EventHandler(this.ID_LISTHEADERCTX_MAXIMIZEALLCOLUMNS_Click);
	        // 
	        // ID_LISTHEADERCTX_MAXIMIZECOLUMN
	        // 
	        this.ID_LISTHEADERCTX_MAXIMIZECOLUMN.Enabled = ((bool)(resources.GetObject("ID_LISTHEADERCTX_MAXIMIZECOLUMN.Enabled")));
	        this.ID_LISTHEADERCTX_MAXIMIZECOLUMN.Index = 21;
	        this.ID_LISTHEADERCTX_MAXIMIZECOLUMN.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("ID_LISTHEADERCTX_MAXIMIZECOLUMN.Shortcut")));
	        this.ID_LISTHEADERCTX_MAXIMIZECOLUMN.ShowShortcut = ((bool)(resources.GetObject("ID_LISTHEADERCTX_MAXIMIZECOLUMN.ShowShortcut")));
	        this.ID_LISTHEADERCTX_MAXIMIZECOLUMN.Text = resources.GetString("ID_LISTHEADERCTX_MAXIMIZECOLUMN.Text");
	        this.ID_LISTHEADERCTX_MAXIMIZECOLUMN.Visible = ((bool)(resources.GetObject("ID_LISTHEADERCTX_MAXIMIZECOLUMN.Visible")));
	        this.ID_LISTHEADERCTX_MAXIMIZECOLUMN.Click += new System.EventHandler(this.ID_LISTHEADERCTX_MAXIMIZECOLUMN_Click);
	        // 
	        // menuItem19
	        // 
	        this.menuItem19.Index = 22;
	        this.menuItem19.Text = resources.GetString("menuItem19.Text");
	        // 
	        // ID_LISTHEADERCTX_RESETCOLUMNSETTINGS
	        // 
	        this.ID_LISTHEADERCTX_RESETCOLUMNSETTINGS.Index = 23;
	        this.ID_LISTHEADERCTX_RESETCOLUMNSETTINGS.Text = resources.GetString("ID_LISTHEADERCTX_RESETCOLUMNSETTINGS.Text");
	        this.ID_LISTHEADERCTX_RESETCOLUMNSETTINGS.Click += new System.EventHandler(this.ID_LISTHEADERCTX_RESETCOLUMNSETTINGS_Click);
	        // 
	        // checkBoxLayerUsage_
	        // 
	        this.checkBoxLayerUsage_.AccessibleDescription = resources.GetString("checkBoxLayerUsage_.AccessibleDescription");
	        this.checkBoxLayerUsage_.AccessibleName = resources.GetString("checkBoxLayerUsage_.AccessibleName");
	        this.checkBoxLayerUsage_.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("checkBoxLayerUsage_.Anchor")));
	        this.checkBoxLayerUsage_.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("checkBoxLayerUsage_.Appearance")));
	        this.checkBoxLayerUsage_.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("checkBoxLayerUsage_.BackgroundImage")));
	        this.checkBoxLayerUsage_.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkBoxLayerUsage_.CheckAlign")));
	        this.checkBoxLayerUsage_.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("checkBoxLayerUsage_.Dock")));
	        this.checkBoxLayerUsage_.Enabled = ((bool)(resources.GetObject("checkBoxLayerUsage_.Enabled")));
	        this.checkBoxLayerUsage_.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("checkBoxLayerUsage_.FlatStyle")));
	        this.checkBoxLayerUsage_.Font = ((System.Drawing.Font)(resources.GetObject("checkBoxLayerUsage_.Font")));
	        this.checkBoxLayerUsage_.Image = ((System.Drawing.Image)(resources.GetObject("checkBoxLayerUsage_.Image")));
	        this.checkBoxLayerUsage_.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkBoxLayerUsage_.ImageAlign")));
	        this.checkBoxLayerUsage_.ImageIndex = ((int)(resources.GetObject("checkBoxLayerUsage_.ImageIndex")));
	        this.checkBoxLayerUsage_.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("checkBoxLayerUsage_.ImeMode")));
	        this.checkBoxLayerUsage_.Location = ((System.Drawing.Point)(resources.GetObject("checkBoxLayerUsage_.Location")));
	        this.checkBoxLayerUsage_.Name = "checkBoxLayerUsage_";
	        this.checkBoxLayerUsage_.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("checkBoxLayerUsage_.RightToLeft")));
	        this.checkBoxLayerUsage_.Size = ((System.Drawing.Size)(resources.GetObject("checkBoxLayerUsage_.Size")));
	        this.checkBoxLayerUsage_.TabIndex = ((int)(resources.GetObject("checkBoxLayerUsage_.TabIndex")));
	        this.checkBoxLayerUsage_.Text = resources.GetString("checkBoxLayerUsage_.Text");
	        this.checkBoxLayerUsage_.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkBoxLayerUsage_.TextAlign")));
	        this.checkBoxLayerUsage_.Visible = ((bool)(resources.GetObject("checkBoxLayerUsage_.Visible")));
	        this.checkBoxLayerUsage_.CheckedChanged += new System.EventHandler(this.checkBoxLayerUsage__CheckedChanged);
	        // 
	        // MainForm
	        // 
	        this.AcceptButton = this.btnOK_;
	        this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
	        this.AccessibleName = resources.GetString("$this.AccessibleName");
	        this.AutoScaleBaseSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScaleBaseSize")));
	        this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
	        this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
	        this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
	        this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
	        this.CancelButton = this.btnCancel_;
	        this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
	        this.Controls.Add(this.checkBoxLayerUsage_);
	        this.Controls.Add(this.settings_);
	        this.Controls.Add(this.checkBoxInvert_);
	        this.Controls.Add(this.statusBarOverall_);
	        this.Controls.Add(this.tbList_);
	        this.Controls.Add(this.btnOK_);
	        this.Controls.Add(this.panel_);
	        this.Controls.Add(this.btnCancel_);
	        this.Controls.Add(this.btnApply_);
	        this.Controls.Add(this.btnHelp_);
	        this.Controls.Add(this.statusBar_);
	        this.Controls.Add(this.tbTree_);
	        this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
	        this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
	        this.HelpButton = true;
	        this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
	        this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
	        this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
	        this.MaximizeBox = false;
	        this.MaximumSize = ((System.Drawing.Size)(resources.GetObject("$this.MaximumSize")));
	        this.MinimizeBox = false;
	        this.MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
	        this.Name = "MainForm";
	        this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
	        this.ShowInTaskbar = false;
	        this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
	        this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
	        this.Text = resources.GetString("$this.Text");
	        this.panel_.ResumeLayout(false);
	        ((System.ComponentModel.ISupportInitialize)(this.gridLayers_)).EndInit();
	        this.panelFilter_.ResumeLayout(false);
	        ((System.ComponentModel.ISupportInitialize)(this.statusBarPanelCurrent_)).EndInit();
	        ((System.ComponentModel.ISupportInitialize)(this.statusBarPanelOverall_)).EndInit();
	        this.ResumeLayout(false);

	    }
	    #endregion
	}
}
