/*
 * Gives fixed answers for the Ase object families: class ids, kind-of checks, and members that
 * always return false, null or zero. It also wraps data-view, rows-frame and reactor calls. The
 * query info shared by every data view manager is created lazily in SharedQueryInfo on first use.
 * Most data-view operations call azs first and reach m_pQueryDb or m_pRowsFrame only when it
 * passes. Reactor callbacks hand drawing and object pointers to the manager through baj, bak or
 * bal. A few MFC and Win32 helpers turn HRESULT and memcpy_s error codes into MFC exceptions.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Microsoft.VisualC.MFC;

/// <summary>
/// Support for MFC extensions
/// </summary>
internal unsafe partial class Module1
{
    /// <summary>
    /// Picks the MFC exception type from the HRESULT. 0x8007000E (E_OUTOFMEMORY) becomes a memory
    /// exception. Any other value, success codes included, is passed to AfxThrowOleException, so
    /// call this only once hr is known to be a failure.
    /// </summary>
    internal static void ThrowHResult(int hr)
    {
        // AfxThrowMemoryException throws, so the OLE call below is never reached for this code.
        if (hr == unchecked((int)0x8007000E))
            AfxThrowMemoryException();
        AfxThrowOleException(hr);
    }

    internal static void CallDelete(void* p)
    {
        delete(p);
    }

    /// <summary>
    /// Clears m_id to null and returns the same pointer so the call can be used as an expression.
    /// No other field of the object id is written.
    /// </summary>
    internal static AcDbObjectId* ConstructObjectId(AcDbObjectId* e)
    {
        e->m_id = null;
        return e;
    }

    internal static void PackNoOp(CAsePack* e)
    {
    }

    internal static CAseObj* AseObjReturnNull(CAseObj* e)
    {
        return null;
    }

    internal static EAsiBoolean AseObjReturnTrue(CAseObj* e, CAseObj* f)
    {
        return EAsiBoolean.kTrue;
    }

    /// <summary>
    /// Compares by pointer identity, not by content. The same pointer, two nulls included, gives
    /// cmpEqual, and any two distinct pointers give cmpBad. No less-than or greater-than result is
    /// ever produced.
    /// </summary>
    internal static EAseCmp AseObjCompare(CAseObj* e, CAseObj* f)
    {
        return (f != e ? EAseCmp.cmpBad : EAseCmp.cmpEqual);
    }

    /// <summary>
    /// Like the other ClassId helpers, this returns a constant and never dereferences e, so the
    /// answer does not depend on the object's state.
    /// </summary>
    internal static EAseClassId DbRowClassId(CAseDbRow* e)
    {
        return EAseClassId.kDbRow;
    }

    internal static EAseClassId DbSessionClassId(CAseDbSession* e)
    {
        return EAseClassId.kDbSession;
    }

    internal static EAseClassId DbStmClassId(CAseDbStm* e)
    {
        return EAseClassId.kDbStmt;
    }

    internal static EAseClassId DbCsrClassId(CAseDbCsr* e)
    {
        return EAseClassId.kDbCsr;
    }

    internal static EAseClassId DbSysClassId(CAseDbSys* e)
    {
        return EAseClassId.kDbSys;
    }

    /// <summary>
    /// The DRecord helpers below ignore their inputs and report kFalse or null, so callers must
    /// read that as "no value" rather than as an error.
    /// </summary>
    internal static EAsiBoolean DRecordReturnFalse(CAseDRecord* e)
    {
        return EAsiBoolean.kFalse;
    }

    internal static EAsiBoolean DRecordResBufReturnFalse(CAseDRecord* e, CAseResBuf* f, AcDbObject* o)
    {
        return EAsiBoolean.kFalse;
    }

    internal static CAseResBuf* DRecordReturnNullResBuf(CAseDRecord* e)
    {
        return null;
    }

    internal static CAsePath* DRecordReturnNullPath(CAseDRecord* e)
    {
        return null;
    }

    internal static CAsePack* DRecordReturnNullPack(CAseDRecord* e)
    {
        return null;
    }

    internal static CAseStringPack* DRecordReturnNullStringPack(CAseDRecord* e)
    {
        return null;
    }

    internal static CAseList* DRecordReturnNullList(CAseDRecord* e)
    {
        return null;
    }

    internal static char* DRecordReturnNullString(CAseDRecord* e)
    {
        return null;
    }

    /// <summary>
    /// Writes through f, not e, so f must point at a valid object id. The returned pointer is f
    /// itself.
    /// </summary>
    internal static AcDbObjectId* DRecordClearObjectId(CAseDRecord* e, AcDbObjectId* f)
    {
        f->m_id = null;
        return f;
    }

    /// <summary>
    /// Has the same body as DRecordClearObjectId, so either one leaves f-&gt;m_id null.
    /// </summary>
    internal static AcDbObjectId* DRecordClearObjectIdAlt(CAseDRecord* e, AcDbObjectId* f)
    {
        f->m_id = null;
        return f;
    }

    /// <summary>
    /// These overloads differ only in the type of the second argument, and each returns kFalse
    /// without reading it.
    /// </summary>
    internal static EAsiBoolean DRecordValueReturnFalse(CAseDRecord* e, int f)
    {
        return EAsiBoolean.kFalse;
    }

    internal static EAsiBoolean DRecordValueReturnFalse(CAseDRecord* e, CAsePath* f)
    {
        return EAsiBoolean.kFalse;
    }

    internal static EAsiBoolean DRecordValueReturnFalse(CAseDRecord* e, CAsePack* f)
    {
        return EAsiBoolean.kFalse;
    }

    internal static EAsiBoolean DRecordValueReturnFalse(CAseDRecord* e, CAseList* f)
    {
        return EAsiBoolean.kFalse;
    }

    internal static EAsiBoolean DRecordValueReturnFalse(CAseDRecord* e, char* f)
    {
        return EAsiBoolean.kFalse;
    }

    internal static EAsiBoolean DRecordObjectIdReturnFalse(CAseDRecord* e, AcDbObjectId f)
    {
        return EAsiBoolean.kFalse;
    }

    internal static EAsiBoolean DRecordObjectIdReturnFalseAlt(CAseDRecord* e, AcDbObjectId f)
    {
        return EAsiBoolean.kFalse;
    }

    internal static EAsiBoolean DDictPipeReturnFalse(CAseDDictPipe* e, AcDbObject* pRec)
    {
        return EAsiBoolean.kFalse;
    }

    internal static EAsiBoolean DMLPNDictPipeReturnFalse(CAseDMLPNDictPipe* e, AcDbObject* pRec)
    {
        return EAsiBoolean.kFalse;
    }

    internal static EAsiBoolean DBlockPipeReturnFalse(CAseDBlockPipe* e, AcDbObject* pRec)
    {
        return EAsiBoolean.kFalse;
    }

    internal static EAseClassId DEntityClassId(CAseDEntity* e)
    {
        return EAseClassId.kDEntity;
    }

    /// <summary>
    /// Matches only its own id and does not accept kDTable or any other parent id.
    /// </summary>
    internal static EAsiBoolean DEntityIsKindOf(CAseDEntity* e, EAseClassId id)
    {
        return id == EAseClassId.kDEntity ? EAsiBoolean.kTrue : EAsiBoolean.kFalse;
    }

    internal static EAseClassId DEntSelClassId(CAseDEntSel* e)
    {
        return EAseClassId.kDEntSel;
    }

    internal static EAsiBoolean DEntSelIsKindOf(CAseDEntSel* e, EAseClassId id)
    {
        return id == EAseClassId.kDEntSel ? EAsiBoolean.kTrue : EAsiBoolean.kFalse;
    }

    internal static EAseClassId DTableClassId(CAseDTable* e)
    {
        return EAseClassId.kDTable;
    }

    internal static EAsiBoolean DTableIsKindOf(CAseDTable* e, EAseClassId id)
    {
        return id == EAseClassId.kDTable ? EAsiBoolean.kTrue : EAsiBoolean.kFalse;
    }

    internal static EAseClassId DLPNTableClassId(CAseDLPNTable* e)
    {
        return EAseClassId.kDLPNTable;
    }

    /// <summary>
    /// A table kind accepts its own id or the shared kDTable. For example, kDTable gives kTrue,
    /// while kDEntity or kDQueryTable gives kFalse.
    /// </summary>
    internal static EAsiBoolean DLPNTableIsKindOf(CAseDLPNTable* e, EAseClassId id)
    {
        return id == EAseClassId.kDLPNTable || id == EAseClassId.kDTable ? EAsiBoolean.kTrue : EAsiBoolean.kFalse;
    }

    internal static EAseClassId DMLPNTableClassId(CAseDMLPNTable* e)
    {
        return EAseClassId.kDMLPNTable;
    }

    internal static EAsiBoolean DMLPNTableIsKindOf(CAseDMLPNTable* e, EAseClassId id)
    {
        return id == EAseClassId.kDMLPNTable || id == EAseClassId.kDTable ? EAsiBoolean.kTrue : EAsiBoolean.kFalse;
    }

    internal static EAseClassId DLDEFTableClassId(CAseDLDEFTable* e)
    {
        return EAseClassId.kDLDEFTable;
    }

    internal static EAsiBoolean DLDEFTableIsKindOf(CAseDLDEFTable* e, EAseClassId id)
    {
        return id == EAseClassId.kDLDEFTable || id == EAseClassId.kDTable ? EAsiBoolean.kTrue : EAsiBoolean.kFalse;
    }

    internal static EAseClassId DLDGTableClassId(CAseDLDGTable* e)
    {
        return EAseClassId.kDLDGTable;
    }

    internal static EAsiBoolean DLDGTableIsKindOf(CAseDLDGTable* e, EAseClassId id)
    {
        return id == EAseClassId.kDLDGTable || id == EAseClassId.kDTable ? EAsiBoolean.kTrue : EAsiBoolean.kFalse;
    }

    internal static EAseClassId DLabelTableClassId(CAseDLabelTable* e)
    {
        return EAseClassId.kDLabelTable;
    }

    internal static EAsiBoolean DLabelTableIsKindOf(CAseDLabelTable* e, EAseClassId id)
    {
        return id == EAseClassId.kDLabelTable || id == EAseClassId.kDTable ? EAsiBoolean.kTrue : EAsiBoolean.kFalse;
    }

    internal static EAseClassId DATableTableClassId(CAseDATableTable* e)
    {
        return EAseClassId.kDATableTable;
    }

    internal static EAsiBoolean DATableTableIsKindOf(CAseDATableTable* e, EAseClassId id)
    {
        return id == EAseClassId.kDATableTable || id == EAseClassId.kDTable ? EAsiBoolean.kTrue : EAsiBoolean.kFalse;
    }

    internal static EAseClassId DQueryTableClassId(CAseDQueryTable* e)
    {
        return EAseClassId.kDQueryTable;
    }

    internal static EAsiBoolean DQueryTableIsKindOf(CAseDQueryTable* e, EAseClassId id)
    {
        return id == EAseClassId.kDQueryTable || id == EAseClassId.kDTable ? EAsiBoolean.kTrue : EAsiBoolean.kFalse;
    }

    internal static void LMemoryNoOp(CAseLMemory* e)
    {
    }

    internal static void LLinkSelNoOp(CAseLLinkSel* e)
    {
    }

    internal static void LLinkNoOp(CAseLLink* e)
    {
    }

    internal static EAseClassId LMemoryClassId(CAseLMemory* e)
    {
        return EAseClassId.kLMemory;
    }

    internal static EAsiBoolean LMemoryIsKindOf(CAseLMemory* e, EAseClassId id)
    {
        return id == EAseClassId.kLMemory ? EAsiBoolean.kTrue : EAsiBoolean.kFalse;
    }

    internal static EAseClassId LKeyClassId(CAseLKey* e)
    {
        return EAseClassId.kLKey;
    }

    /// <summary>
    /// For any id other than kLKey, the answer comes from btr, with e reinterpreted as a CAseLPack
    /// pointer.
    /// </summary>
    internal static EAsiBoolean LKeyIsKindOf(CAseLKey* e, EAseClassId id)
    {
        return id == EAseClassId.kLKey ? EAsiBoolean.kTrue : btr((CAseLPack*)e, id);
    }

    internal static EAseClassId LTableClassId(CAseLTable* e)
    {
        return EAseClassId.kLTable;
    }

    /// <summary>
    /// For ids other than kLTable, the answer is delegated to bui, with e reinterpreted as a
    /// CAsePath pointer.
    /// </summary>
    internal static EAsiBoolean LTableIsKindOf(CAseLTable* e, EAseClassId id)
    {
        return id == EAseClassId.kLTable
            ? EAsiBoolean.kTrue : bui((CAsePath*)e, id);
    }

    internal static EAseClassId LSysClassId(CAseLSys* e)
    {
        return EAseClassId.kLSys;
    }

    /// <summary>
    /// Accepts kLSys and kLMemory and rejects every other id, with no further fallback.
    /// </summary>
    internal static EAsiBoolean LSysIsKindOf(CAseLSys* e, EAseClassId id)
    {
        return id == EAseClassId.kLSys || id == EAseClassId.kLMemory ? EAsiBoolean.kTrue : EAsiBoolean.kFalse;
    }

    internal static EAsiBoolean LLinkSelIsKindOf(CAseLLinkSel* e, EAseClassId id)
    {
        return id == EAseClassId.kLLinkSel ? EAsiBoolean.kTrue : EAsiBoolean.kFalse;
    }

    internal static EAseClassId LLinkSelClassId(CAseLLinkSel* e)
    {
        return EAseClassId.kLLinkSel;
    }

    /// <summary>
    /// Returns 0 for either value of the flag.
    /// </summary>
    internal static uint LLinkSelReturnZero(CAseLLinkSel* e, EAsiBoolean f)
    {
        return 0;
    }

    internal static EAsiBoolean LLinkSelDepthReturnFalse(CAseLLinkSel* e, uint depth)
    {
        return EAsiBoolean.kFalse;
    }

    internal static EAsiBoolean LLinkSelModeReturnFalse(CAseLLinkSel* e, EAsiBoolean mode)
    {
        return EAsiBoolean.kFalse;
    }

    internal static EAsiBoolean LLinkSelReturnFalse(CAseLLinkSel* e)
    {
        return EAsiBoolean.kFalse;
    }

    internal static EAseClassId LLinkClassId(CAseLLink* e)
    {
        return EAseClassId.kLLink;
    }

    internal static EAsiBoolean LLinkIsKindOf(CAseLLink* e, EAseClassId id)
    {
        return id == EAseClassId.kLLink ? EAsiBoolean.kTrue : EAsiBoolean.kFalse;
    }

    /// <summary>
    /// Accepts its own id or kLLinkSel, which lets a container pass checks meant for a link
    /// selection.
    /// </summary>
    internal static EAsiBoolean LSContainerIsKindOf(CAseLSContainer* e, EAseClassId id)
    {
        return id == EAseClassId.kLSContainer || id == EAseClassId.kLLinkSel ? EAsiBoolean.kTrue : EAsiBoolean.kFalse;
    }

    internal static EAseClassId LSContainerClassId(CAseLSContainer* e)
    {
        return EAseClassId.kLSContainer;
    }

    /// <summary>
    /// Only kTrue selects m_nTrueKeys. kFalse and any other enum value read m_nFalseKeys. The field
    /// is cast to uint, so a negative count would come back as a large unsigned value.
    /// </summary>
    internal static uint LSContainerKeyCount(CAseLSContainer* e, EAsiBoolean f)
    {
        return (uint)(f != EAsiBoolean.kTrue ? e->m_nFalseKeys : e->m_nTrueKeys);
    }

    /// <summary>
    /// Returns the stored flag as it is, without checking that it holds kTrue or kFalse.
    /// </summary>
    internal static EAsiBoolean LSContainerGetTrueArgOrFalseArg(CAseLSContainer* e)
    {
        return e->m_eTrueArgOrFalseArg;
    }

    internal static EAseClassId CRefClassId(CAseCRef* e)
    {
        return EAseClassId.kCRef;
    }

    internal static EAseClassId CEnvClassId(CAseCEnv* e)
    {
        return EAseClassId.kCEnv;
    }

    internal static EAseClassId CCatClassId(CAseCCat* e)
    {
        return EAseClassId.kCCat;
    }

    internal static EAseClassId CSchemaClassId(CAseCSchema* e)
    {
        return EAseClassId.kCSchema;
    }

    internal static EAseClassId CTableClassId(CAseCTable* e)
    {
        return EAseClassId.kCTable;
    }

    internal static EAseClassId CSysClassId(CAseCSys* e)
    {
        return EAseClassId.kCSys;
    }

    internal static EAseClassId CSynchEntryClassId(CAseCSynchEntry* e)
    {
        return EAseClassId.kCSynchEntry;
    }

    internal static EAseClassId CSynchClassId(CAseCSynch* e)
    {
        return EAseClassId.kCSynch;
    }

    /// <summary>
    /// A null pView is replaced by xb before azi is called, so azi always gets a non-null view
    /// whenever xb is non-null.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool axz(CConDataViewManager* e, CConDataView* pView)
    {
        return azi(pView != null ? pView : xb);
    }

    /// <summary>
    /// Returns the one query info shared by all managers; e is never read. The first successful
    /// call creates it, and later calls return the same pointer.
    /// </summary>
    internal static CConQueryInfo* DataViewManagerGetQueryInfo(CConDataViewManager* e)
    {
        if (SharedQueryInfo == null)
        {
            // Lazily creates the shared query info held in SharedQueryInfo. If bvp throws, sv stays false and
            // the finally block frees the 48-byte block, so a failed construction leaks nothing.
            // If @new returns null, SharedQueryInfo stays null, this call returns null, and the next call tries
            // again.
            CConQueryInfo* p = (CConQueryInfo*)@new(48u);
            bool sv = false;
            try
            {
                // bvp runs only on a non-null allocation, and its return value, not p, is what
                // gets stored.
                SharedQueryInfo = p != null ? bvp(p) : null;
                sv = true;
            }
            finally
            {
                if (!sv)
                    delete(p);
            }
        }
        return SharedQueryInfo;
    }

    /// <summary>
    /// e is not read. The shared query info is created on demand, then bvr is given it along with
    /// the caller's pQueryInfo.
    /// </summary>
    internal static void ayb(CConDataViewManager* e, CConQueryInfo* pQueryInfo)
    {
        if (SharedQueryInfo == null)
        {
            // The same lazy creation as in DataViewManagerGetQueryInfo runs before pQueryInfo is passed to bvr, so bvr
            // receives SharedQueryInfo only once it has been created or allocation has failed.
            CConQueryInfo* p = (CConQueryInfo*)@new(48u);
            bool sv = false;
            try
            {
                SharedQueryInfo = p != null ? bvp(p) : null;
                sv = true;
            }
            finally
            {
                if (!sv)
                    delete(p);
            }
        }
        // If the allocation failed, SharedQueryInfo is still null here and bvr gets null as its
        // first argument.
        bvr(SharedQueryInfo, pQueryInfo);
    }

    internal static void ObjectSerialize(CObject* e, CArchive* ar)
    {
    }

    internal static void ObjectNoOp(CObject* e)
    {
    }

    internal static void ObjectDump(CObject* e, CDumpContext* dc)
    {
    }

    /// <summary>
    /// Reads the current application from the module state, so the result depends on which module
    /// state is active when this is called.
    /// </summary>
    internal static CWinApp* AfxGetApp()
    {
        return AfxGetModuleState()->m_pCurrentWinApp;
    }

    internal static void WindowDoDataExchange(CWnd* e, CDataExchange* pDX)
    {
    }

    /// <summary>
    /// Acts on the raw window handle, so m_hWnd must already refer to a created window.
    /// </summary>
    internal static void DisableWindowHandle(CWnd* e)
    {
        EnableWindow(e->m_hWnd, FALSE);
    }

    internal static void EnableWindowHandle(CWnd* e)
    {
        EnableWindow(e->m_hWnd, TRUE);
    }

    /// <summary>
    /// Calls byg with the current application and returns e unchanged; no field of the wait cursor
    /// is written here.
    /// </summary>
    internal static CWaitCursor* ConstructWaitCursor(CWaitCursor* e)
    {
        byg(AfxGetModuleState()->m_pCurrentWinApp);
        return e;
    }

    internal static AcDbDatabase* DataViewGetDatabase(CConDataView* e)
    {
        return e->m_pDatabase;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool RowsFrameIsRowsAutoHidden(CConRowsFrame* e)
    {
        // Reports auto-hidden only when both flags are nonzero. For example, m_fRowsHidden=1 and
        // m_fRowsHidable=0 gives false.
        return (e->m_fRowsHidden != 0 && e->m_fRowsHidable != 0 ? 1 : 0) != 0;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool RowsFrameIsGridVisible(CConRowsFrame* e)
    {
        // The grid counts as visible exactly when m_fGridHidden is zero.
        return (e->m_fGridHidden == 0 ? 1 : 0) != 0;
    }

    /// <summary>
    /// Resolves m_hHandle as a GCHandle whose target is a CWinFormsEventsHelper and reads its
    /// m_pControl. If the handle's target or the control is null, AfxThrowInvalidArgException is
    /// raised instead of returning null.
    /// </summary>
    internal static Control ControlSiteGetControl(CWinFormsControlSite* e)
    {
        Control c = ((CWinFormsEventsHelper)((GCHandle)new IntPtr((void*)e->m_hHandle)).Target).m_pControl;
        if (((GCHandle)new IntPtr((void*)e->m_hHandle)).Target == null || c == null)
            AfxThrowInvalidArgException();
        return c;
    }

    internal static ConDataGrid.ConDataGridView RowsViewGetGridView(CConRowsView* e)
    {
        // A null site gives a null view. So does a site whose control is null, because
        // GetGridViewControl is skipped in that case.
        ConDataGrid.ConDataGridControl c = (ConDataGrid.ConDataGridControl)(e->m_pSite != null ? ControlSiteGetControl(e->m_pSite) : null);
        ConDataGrid.ConDataGridView v = c != null ? c.GetGridViewControl() : null;
        return v;
    }

    internal static void DataViewEditorReactorNoOp(CDataViewEditorReactor* e)
    {
    }

    internal static void DataViewDocManReactorNoOp(CDataViewDocManReactor* e)
    {
    }

    internal static void DataViewLongTransactionReactorNoOp(CDataViewLongTransactionReactor* e)
    {
    }

    /// <summary>
    /// Ignores e and returns aza(), so every data view shares one message map.
    /// </summary>
    internal static AFX_MSGMAP* DataViewGetMessageMap(CConDataView* e)
    {
        return aza();
    }

    internal static CRuntimeClass* azb()
    {
        return bxo();
    }

    /// <summary>
    /// Shrinks the rectangle by 6 pixels on each side, then places the rows frame by left/top and
    /// width/height. For example, (0,0,200,100) becomes (6,6,194,94), giving x=6, y=6, width 188,
    /// height 88. bFloating and flags are not read.
    /// </summary>
    internal static void DataViewPlaceRowsFrame(CConDataView* e, CRect* lpRect, int bFloating, int flags)
    {
        InflateRect((tagRECT*)lpRect, -6, -6);
        int b = ((tagRECT*)lpRect)->left;
        int t = ((tagRECT*)lpRect)->top;
        // SWP_NOZORDER moves and sizes the rows frame without changing its z-order.
        bwy((CConRowsFrame*)e->m_pRowsFrame, 0, b, t,
            ((tagRECT*)lpRect)->right - b, ((tagRECT*)lpRect)->bottom - t,
            SWP_NOZORDER);
    }

    /// <summary>
    /// Sets the title on the view itself first. The parent and grandparent windows get the same
    /// title only when the owning frame passes the bxt check against bxs() and m_fIsPaletteOpen is
    /// FALSE.
    /// </summary>
    internal static void DataViewSetTitle(CConDataView* e, CString* strTitle)
    {
        bwx((CWnd*)e, bwp((CSimpleString*)strTitle));
        CFrameWnd* p = bww((CWnd*)e);
        if (p != null && bxt((CObject*)p, bxs()) != FALSE && e->m_fIsPaletteOpen == FALSE)
        {
            CWnd* f = bwv(GetParent(e->m_hWnd));
            bwx(f, bwp((CSimpleString*)strTitle));
            // The grandparent is optional, but the parent found above is used without a null test.
            CWnd* f2 = bwv(GetParent(f->m_hWnd));
            if (f2 != null)
                bwx(f2, bwp((CSimpleString*)strTitle));
        }
    }

    /// <summary>
    /// A null view is a no-op. Otherwise the view, as a control bar, is passed to bya with the
    /// AutoCAD main frame.
    /// </summary>
    internal static void azk(CConDataView* e)
    {
        if (e != null)
            bya((CFrameWnd*)acedGetAcadFrame(), (CControlBar*)e, TRUE, FALSE);
    }

    internal static int azl(CConDataView* e, uint f, int o)
    {
        // While the palette is closed, the update is only marked as pending. Once it is open, the
        // mark is cleared and the bar may dock on any side. The rows frame is refreshed through
        // RowsFrameRefresh in both cases, and the result is always 0.
        if (e->m_fIsPaletteOpen == FALSE)
        {
            if (e->m_bInternalUpdateNeeded == FALSE)
                e->m_bInternalUpdateNeeded = TRUE;
        }
        else
        {
            e->m_bInternalUpdateNeeded = FALSE;
            // Adding CBRS_ALIGN_ANY keeps any alignment bits already set and enables all four
            // sides.
            e->m_dwStyle |= (int)CBRS_ALIGN_ANY;
        }
        CConRowsFrame* p = e->m_pRowsFrame;
        if (p != null)
            RowsFrameRefresh(p);
        return 0;
    }

    internal static void DataViewOnBarStyleChange(CConDataView* e, uint oldStyle, uint newStyle)
    {
        // m_fIsPaletteOpen becomes 1 exactly when newStyle lacks CBRS_FLOATING. oldStyle is not
        // read.
        e->m_fIsPaletteOpen = (byte)(((uint)newStyle & CBRS_FLOATING) == 0 ? 1 : 0);

        // The message is posted rather than sent, so its handler runs after this style-change
        // callback has returned.
        PostMessageW(e->m_hWnd, WM_USER + 17, 0, IntPtr.Zero);
    }

    internal static int DataViewPreTranslateMessage(CConDataView* e, tagMSG* pMsg)
    {
        return bye((CControlBar*)e, pMsg);
    }

    internal static void azr(CConDataView* e)
    {
        byf((CControlBar*)e);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool azt(CConDataView* e, [MarshalAs(UnmanagedType.U1)] bool fSync)
    {
        // This guard pattern repeats below: when azs fails, the call returns false and m_pQueryDb
        // is never touched. Otherwise the query-db call runs and true is returned whatever that
        // call did.
        if (!azs(e))
            return false;
        bnb((CConQueryDb*)e->m_pQueryDb, fSync);
        return true;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool azu(CConDataView* e)
    {
        if (!azs(e))
            return false;
        bnc((CConQueryDb*)e->m_pQueryDb);
        return true;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool azv(CConDataView* e)
    {
        if (!azs(e))
            return false;
        bna((CConQueryDb*)e->m_pQueryDb);
        return true;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool azw(CConDataView* e)
    {
        if (!azs(e))
            return false;
        bdl((CConQueryDb*)e->m_pQueryDb);
        return true;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool azx(CConDataView* e)
    {
        if (!azs(e))
            return false;
        bdg((CConQueryDb*)e->m_pQueryDb);
        return true;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool azy(CConDataView* e)
    {
        if (!azs(e))
            return false;
        bdi((CConQueryDb*)e->m_pQueryDb);
        return true;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool azz(CConDataView* e)
    {
        if (!azs(e))
            return false;
        bgr((CConQueryDb*)e->m_pQueryDb);
        return true;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool bab(CConDataView* e)
    {
        if (!azs(e))
            return false;
        bcj((CConQueryDb*)e->m_pQueryDb);
        return true;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool DataViewSetLinkMode(CConDataView* e, CConDataView.eLinkMode eMode)
    {
        if (!azs(e))
            return false;
        // Any mode other than the three listed changes nothing but still returns true.
        switch (eMode)
        {
            case CConDataView.eLinkMode.None:
                RowsFrameSetLinkNone(e->m_pRowsFrame);
                break;
            case CConDataView.eLinkMode.Sync2D:
                RowsFrameSetLinkSync2D(e->m_pRowsFrame);
                break;
            case CConDataView.eLinkMode.Sync3D:
                RowsFrameSetLinkSync3D(e->m_pRowsFrame);
                break;
        }
        return true;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool bad(CConDataView* e)
    {
        if (!azs(e))
            return false;
        bmm(e->m_pRowsFrame);
        return true;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool bae(CConDataView* e)
    {
        if (!azs(e))
            return false;
        bml(e->m_pRowsFrame);
        return true;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool DataViewGetRowsAutoState(CConDataView* e, bool* fAutoState)
    {
        if (!azs(e))
            return false;
        CConRowsFrame* p = e->m_pRowsFrame;
        *fAutoState = (p->m_fRowsHidden != 0 && p->m_fRowsHidable != 0);
        return true;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool DataViewGetColumnsAutoState(CConDataView* e, bool* fAutoState)
    {
        if (!azs(e))
            return false;
        CConRowsFrame* p = e->m_pRowsFrame;
        *fAutoState = (p->m_fColumnsHidden != 0 && p->m_fColumnsHidable != 0);
        return true;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool DataViewSelectRows(CConDataView* e, CConDataView.eSelectType eType, char* szRange,
        int* nActualRowsSelected, int nFindExact, int nFindAll)
    {
        if (!azs(e))
            return false;
        // Unlike its sibling wrappers, this one returns bnd's own result, so a false value can
        // mean either that azs failed or that the selection failed.
        return bnd((CConQueryDb*)e->m_pQueryDb, eType, szRange, nActualRowsSelected,
            nFindExact, nFindAll);
    }

    internal static void bam(CDataViewLinkTReactor* e, AcDbDatabase* pDwg, CAseObj* pObj)
    {
        baj((CConDataViewManager*)e->m_pDataViewManager, pDwg, pObj);
    }

    /// <summary>
    /// Only kTrue is treated as an erase and sent to bak. kFalse or any other value goes to baj,
    /// just as bam does for a plain change.
    /// </summary>
    internal static void LinkTReactorErased(CDataViewLinkTReactor* e, AcDbDatabase* pDwg, CAseObj* pObj, EAsiBoolean pErasing)
    {
        if (pErasing != EAsiBoolean.kTrue)
        {
            baj((CConDataViewManager*)e->m_pDataViewManager, pDwg, pObj);
        }
        else
        { 
            bak((CConDataViewManager*)e->m_pDataViewManager, pDwg, pObj, EAsiBoolean.kTrue);
        }
    }

    /// <summary>
    /// Forwards both the old and the new object pointers to bal unchanged; this object stores
    /// neither.
    /// </summary>
    internal static void bao(CDataViewLinkTReactor* e, AcDbDatabase* pDwg, CAseObj* pOld, CAseObj* pNew)
    {
        bal((CConDataViewManager*)e->m_pDataViewManager, pDwg, pOld, pNew);
    }

    internal static void bap(CDataViewLabelTReactor* e, AcDbDatabase* pDwg, CAseObj* pObj)
    {
        baj((CConDataViewManager*)e->m_pDataViewManager, pDwg, pObj);
    }

    internal static void LabelTReactorErased(CDataViewLabelTReactor* e, AcDbDatabase* pDwg, CAseObj* pObj, EAsiBoolean pErasing)
    {
        // The same erasing rule as in LinkTReactorErased applies: only kTrue reaches bak.
        if (pErasing != EAsiBoolean.kTrue)
        {
            baj((CConDataViewManager*)e->m_pDataViewManager, pDwg, pObj);
        }
        else
        {
            bak((CConDataViewManager*)e->m_pDataViewManager, pDwg, pObj, EAsiBoolean.kTrue);
        }
    }

    internal static void bar(CDataViewLabelTReactor* e, AcDbDatabase* pDwg, CAseObj* pOld, CAseObj* pNew)
    {
        bal((CConDataViewManager*)e->m_pDataViewManager, pDwg, pOld, pNew);
    }

    /// <summary>
    /// The frame returned by bww is discarded. If any CBRS_ALIGN bit is already set, only bxj runs.
    /// Otherwise all alignment bits are added, stored in m_dwStyle and passed to bxe.
    /// </summary>
    internal static void bay(CConDataView* e)
    {
        bww((CWnd*)e);
        uint st = (uint)e->m_dwStyle;
        if ((CBRS_ALIGN_ANY & st) != 0)
            bxj((CAdUiDockControlBar*)e);
        else
        {
            uint it = st | CBRS_ALIGN_ANY;
            e->m_dwStyle = (int)it;
            bxe((CAdUiDockControlBar*)e, it);
        }
    }

    internal static int DataViewOnHelpInfo(CConDataView* e, tagHELPINFO* pHelpInfo)
    {
        // GetKeyState is negative while a key is down. So this branch takes only plain F1, with
        // Alt, Shift and Ctrl all up. Any other help request returns 0 so that it is handled
        // elsewhere.
        if (GetKeyState(VK_F1) < 0
            && GetKeyState(VK_MENU) >= 0
            && GetKeyState(VK_SHIFT) >= 0
            && GetKeyState(VK_CONTROL) >= 0)
        {
            bbb(e);
            // Returning 1 marks the help request as handled once bbb has run.
            return 1;
        }
        return 0;
    }

    /// <summary>
    /// A missing rows frame yields false, so the caller cannot tell it apart from bln itself
    /// returning false.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool bbc(CConDataView* e, char* szTemplateName)
    {
        CConRowsFrame* p = e->m_pRowsFrame;
        if (p != null)
            return bln(p, szTemplateName);

        return false;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool bbd(CConDataView* e, char* szTemplateName)
    {
        CConRowsFrame* p = e->m_pRowsFrame;
        if (p != null)
            return blo(p, szTemplateName);

        return false;
    }

    /// <summary>
    /// A null query db returns false rather than throwing; otherwise bnf's result is passed
    /// through.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool bbe(CConDataView* e, char* szColumn)
    {
        CConQueryDb* p = e->m_pQueryDb;
        if (p != null)
            return bnf(p, szColumn);

        return false;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool bbf(CConDataView* e, char* szColumns, char* szCollation)
    {
        CConQueryDb* p = e->m_pQueryDb;
        if (p != null)
            return bnh(p, szColumns, szCollation);

        return false;
    }

    /// <summary>
    /// Maps the errno from memcpy_s to MFC exceptions. 0 and STRUNCATE (80) return normally, ENOMEM
    /// (12) raises a memory exception, and EINVAL, ERANGE and any other code raise an
    /// invalid-argument exception.
    /// </summary>
    internal static void CheckedMemCopy(void* _S1, uint _S1max, void* _S2, uint _N)
    {
        switch (memcpy_s(_S1, _S1max, _S2, _N))
        {
            case 0:
            case 80: /* STRUNCATE */
                break;
            case 12: /* ENOMEM */
                AfxThrowMemoryException();
                break;
            case 22: /* EINVAL */
            case 34: /* ERANGE */
            default:
                AfxThrowInvalidArgException();
                break;
        }
    }

    /// <summary>
    /// Null-safe: a null CFont gives a null handle instead of a dereference.
    /// </summary>
    internal static HFONT__* FontGetHandle(CFont* e)
    {
        return e == null ? null : (HFONT__*)e->m_hObject;
    }

    /// <summary>
    /// Returns what CheckMenuItem returns, which is the item's previous check state, or 0xFFFFFFFF
    /// when the item does not exist.
    /// </summary>
    internal static uint MenuCheckItem(CMenu* e, uint nIDCheckItem, uint nCheck)
    {
        return CheckMenuItem(e->m_hMenu, nIDCheckItem, nCheck);
    }
}
