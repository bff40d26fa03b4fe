/*
 * Module1's free helpers here work on native objects through raw byte offsets. They cover growable
 * arrays (data pointer at offset 4, element count at 8, capacity at 12), archive serialization of
 * those arrays, a conversion-buffer resizer, and window, combo-box, frame, view and sort-dialog
 * handlers. The array accessors check the index against the count and raise
 * AfxThrowInvalidArgException when it is out of range. Serialization stores or loads the element
 * count first, resizing the array on load, and then moves the raw elements in chunks. Frame and
 * view helpers reach child windows through the HWND stored 32 bytes into each CWnd, so the combos
 * at frame offsets 404 and 488 are driven through HWNDs at 436 and 520.
 */
using System.Runtime.InteropServices;

internal partial class Module1
{
    /// <summary>
    /// Returns the address of 8-byte element nIndex, so index 3 lies 24 bytes past the data
    /// pointer. An index below 0, or at or past the count, goes to AfxThrowInvalidArgException, and
    /// null is returned only if that call comes back.
    /// </summary>
    internal static unsafe CSortInfo* SortInfoAt(cn* array, int nIndex)
    {
        if (nIndex >= 0 && nIndex < *(int*)((byte*)array + 8))
        {
            return (CSortInfo*)(*(byte**)((byte*)array + 4) + nIndex * 8);
        }
        AfxThrowInvalidArgException();
        return null;
    }
    /// <summary>
    /// Performs the same bounds-checked lookup as SortInfoAt, with identical layout and failure
    /// behavior.
    /// </summary>
    internal static unsafe CSortInfo* SortInfoElementAt(cn* array, int nIndex)
    {
        if (nIndex >= 0 && nIndex < *(int*)((byte*)array + 8))
        {
            return (CSortInfo*)(*(byte**)((byte*)array + 4) + nIndex * 8);
        }
        AfxThrowInvalidArgException();
        return null;
    }
    /// <summary>
    /// Reads only the count at offset 8 and never touches the buffer, so it also works on an empty
    /// array.
    /// </summary>
    internal static unsafe int IntArrayGetSize(dk* array) => *(int*)((byte*)array + 8);
    /// <summary>
    /// Element addresses use a 4-byte stride from the data pointer. Valid indices run from 0 to
    /// count minus 1, and any other index raises AfxThrowInvalidArgException.
    /// </summary>
    internal static unsafe int* IntArrayGetAt(dk* array, int nIndex)
    {
        if (nIndex >= 0 && nIndex < *(int*)((byte*)array + 8))
        {
            return (int*)(*(byte**)((byte*)array + 4) + nIndex * 4);
        }
        AfxThrowInvalidArgException();
        return null;
    }
    /// <summary>
    /// Bit 0 of the archive's mode word at offset 24 selects the direction. When it is clear, the
    /// current count is stored through byo; when it is set, a count is read through byn and the
    /// array is resized with bhs before the element pass. The count has to come first because
    /// SerializeIntElements takes its length from offset 8.
    /// </summary>
    internal static unsafe void SerializeIntArray(dk* array, CArchive* ar)
    {
        if ((*(int*)((byte*)ar + 24) & 1) == 0)
        {
            byo(ar, (uint)(*(int*)((byte*)array + 8)));
        }
        else
        {
            uint count = byn(ar);
            bhs(array, (int)count, -1);
        }
        SerializeIntElements(ar, *(int**)((byte*)array + 4), *(int*)((byte*)array + 8));
    }
    /// <summary>
    /// Calls bif on each 24-byte element and then releases the buffer through bun, nulls the
    /// pointer, and zeroes both count and capacity. When the buffer is already null, only the two
    /// counts are zeroed.
    /// </summary>
    internal static unsafe void RemoveAllColumnInfos(co* array)
    {
        if (*(byte**)((byte*)array + 4) != null)
        {
            int offset;
            int index = 0;
            // This guard skips the loop when the count is zero, because the do-while would
            // otherwise run once.
            if (0 < *(int*)((byte*)array + 8))
            {
                offset = 0;
                do
                {
                    bif((void*)(*(byte**)((byte*)array + 4) + offset), 0u);
                    index = index + 1;
                    offset = offset + 24;
                } while (index < *(int*)((byte*)array + 8));
            }
            bun(*(void**)((byte*)array + 4));
            *(void**)((byte*)array + 4) = null;
        }
        *(int*)((byte*)array + 12) = 0;
        *(int*)((byte*)array + 8) = 0;
    }
    /// <summary>
    /// Uses the same count-first protocol as SerializeIntArray, resizing with bii on load and
    /// passing the 24-byte elements to SerializeColumnInfoElements.
    /// </summary>
    internal static unsafe void SerializeColumnInfoArray(co* array, CArchive* ar)
    {
        if ((*(int*)((byte*)ar + 24) & 1) == 0)
        {
            byo(ar, (uint)(*(int*)((byte*)array + 8)));
        }
        else
        {
            uint count = byn(ar);
            bii(array, (int)count, -1);
        }
        SerializeColumnInfoElements(ar, *(tagCColumnInfo**)((byte*)array + 4), *(int*)((byte*)array + 8));
    }
    /// <summary>
    /// Uses the count-first protocol, resizing with bhz on load, then hands the word at offset 4
    /// and the count to bzr.
    /// </summary>
    internal static unsafe void SerializeArray(cp* array, CArchive* ar)
    {
        if ((*(int*)((byte*)ar + 24) & 1) == 0)
        {
            byo(ar, (uint)(*(int*)((byte*)array + 8)));
        }
        else
        {
            uint count = byn(ar);
            bhz(array, (int)count, -1);
        }
        bzr(ar, *(int*)((byte*)array + 4), *(int*)((byte*)array + 8));
    }
    /// <summary>
    /// Keeps *ppBuff pointing either at the caller's fixed buffer or at a heap block of nLength
    /// two-byte characters. A heap block is grown with _recalloc while nLength exceeds the fixed
    /// length, or freed in favour of the fixed buffer once it fits. A fixed buffer is replaced by a
    /// new calloc block only when nLength exceeds nFixedBufferLength. For example, with a
    /// 128-character fixed buffer, nLength 300 makes calloc allocate 600 bytes, and a later call
    /// with nLength 100 frees that block and restores the fixed buffer.
    /// </summary>
    internal static unsafe void ReallocConversionBuffer(char** ppBuff, int nLength, char* pszFixedBuffer, int nFixedBufferLength)
    {
        if (ppBuff == null)
        {
            // Each invalid argument raises E_INVALIDARG through ThrowHResult before anything is touched.
            ThrowHResult(-2147024809);
        }
        if (nLength < 0)
        {
            ThrowHResult(-2147024809);
        }
        if (pszFixedBuffer == null)
        {
            ThrowHResult(-2147024809);
        }
        char* current = *ppBuff;
        if (current != pszFixedBuffer)
        {
            if (nLength > nFixedBufferLength)
            {
                char* newBuffer = (char*)_recalloc(current, (uint)nLength, 2u);
                // A null result from _recalloc raises the out-of-memory HRESULT before *ppBuff is
                // updated.
                if (newBuffer == null)
                {
                    ThrowHResult(-2147024882);
                }
                *ppBuff = newBuffer;
            }
            else
            {
                free(current);
                *ppBuff = pszFixedBuffer;
            }
        }
        else if (nLength > nFixedBufferLength)
        {
            *ppBuff = (char*)calloc((uint)nLength, 2u);
        }
        else
        {
            *ppBuff = pszFixedBuffer;
        }
        // This is the only check that catches a failed calloc, since that branch has no test of
        // its own.
        if (*ppBuff == null)
        {
            ThrowHResult(-2147024882);
        }
    }
    /// <summary>
    /// A negative index raises AfxThrowInvalidArgException. An index at or past the count first
    /// grows the array to nIndex+1 through bii, so setting index 5 on a 3-element array leaves 6
    /// elements. The 24-byte element is then filled field by field: the fields at offsets 0 and 4
    /// go through bwt, and the ints at 8, 12 and 20 and the byte at 16 are assigned directly.
    /// </summary>
    internal static unsafe void ColumnInfoArraySetAtGrow(co* array, int nIndex, tagCColumnInfo* newElement)
    {
        if (nIndex < 0)
        {
            AfxThrowInvalidArgException();
        }
        if (nIndex >= *(int*)((byte*)array + 8))
        {
            bii(array, nIndex + 1, -1);
        }
        // The data pointer is read only after any bii call, so the address reflects the buffer as
        // it stands after growth.
        byte* target = *(byte**)((byte*)array + 4) + nIndex * 24;
        byte* source = (byte*)newElement;
        bwt((ATL.v*)target, (ATL.v*)source);
        bwt((ATL.v*)(target + 4), (ATL.v*)(source + 4));
        *(int*)(target + 8) = *(int*)(source + 8);
        *(int*)(target + 12) = *(int*)(source + 12);
        *(target + 16) = *(source + 16);
        *(int*)(target + 20) = *(int*)(source + 20);
    }
    /// <summary>
    /// Moves nCount ints as raw bytes, storing through bym when the archive's bit 0 is clear and
    /// loading through byl when it is set. A null pointer with a nonzero count raises
    /// AfxThrowInvalidArgException, and a zero count does nothing. Each chunk is capped at
    /// 536,870,911 elements so that chunk*4, at most 2,147,483,644, never overflows the uint byte
    /// count. For example, 600,000,000 ints go as 536,870,911 and then 63,129,089.
    /// </summary>
    internal static unsafe void SerializeIntElements(CArchive* ar, int* pElements, int nCount)
    {
        if (nCount != 0 && pElements == null)
        {
            AfxThrowInvalidArgException();
        }
        uint remaining;
        uint chunk;
        int* cursor;
        if ((*(int*)((byte*)ar + 24) & 1) == 0)
        {
            remaining = (uint)nCount;
            cursor = pElements;
            if ((uint)nCount > 0u)
            {
                do
                {
                    if (remaining < 536870911u)
                    {
                        chunk = remaining;
                    }
                    else
                    {
                        chunk = 536870911u;
                    }
                    bym(ar, (void*)cursor, chunk * 4u);
                    remaining = remaining - chunk;
                    cursor = (int*)((byte*)cursor + chunk * 4u);
                }
                while (remaining > 0u);
            }
        }
        else
        {
            remaining = (uint)nCount;
            cursor = pElements;
            if ((uint)nCount > 0u)
            {
                do
                {
                    if (remaining < 536870911u)
                    {
                        chunk = remaining;
                    }
                    else
                    {
                        chunk = 536870911u;
                    }
                    uint bytes = chunk * 4u;
                    // If byl returns fewer bytes than requested, an archive exception with cause 3
                    // is raised and the loop stops, leaving later elements unread.
                    if (byl(ar, (void*)cursor, bytes) != bytes)
                    {
                        AfxThrowArchiveException(3, 0);
                        return;
                    }
                    remaining = remaining - chunk;
                    cursor = (int*)((byte*)cursor + bytes);
                }
                while (remaining > 0u);
            }
        }
    }
    /// <summary>
    /// Performs the same chunked raw transfer for 24-byte elements. The cap of 89,478,485 elements
    /// keeps each chunk at or below 2,147,483,640 bytes, so loading 100,000,000 elements reads
    /// 89,478,485 and then 10,521,515. A short read raises an archive exception with cause 3.
    /// </summary>
    internal static unsafe void SerializeColumnInfoElements(CArchive* ar, tagCColumnInfo* pElements, int nCount)
    {
        if (nCount != 0 && pElements == null)
        {
            AfxThrowInvalidArgException();
        }
        uint remaining;
        uint chunk;
        tagCColumnInfo* cursor;
        if ((*(int*)((byte*)ar + 24) & 1) == 0)
        {
            remaining = (uint)nCount;
            cursor = pElements;
            if ((uint)nCount > 0u)
            {
                do
                {
                    if (remaining < 89478485u)
                    {
                        chunk = remaining;
                    }
                    else
                    {
                        chunk = 89478485u;
                    }
                    uint bytes = chunk * 24u;
                    bym(ar, (void*)cursor, bytes);
                    remaining = remaining - chunk;
                    cursor = (tagCColumnInfo*)((byte*)cursor + bytes);
                }
                while (remaining > 0u);
            }
        }
        else
        {
            remaining = (uint)nCount;
            cursor = pElements;
            if ((uint)nCount > 0u)
            {
                do
                {
                    if (remaining < 89478485u)
                    {
                        chunk = remaining;
                    }
                    else
                    {
                        chunk = 89478485u;
                    }
                    uint bytes = chunk * 24u;
                    if (byl(ar, (void*)cursor, bytes) != bytes)
                    {
                        AfxThrowArchiveException(3, 0);
                        return;
                    }
                    remaining = remaining - chunk;
                    cursor = (tagCColumnInfo*)((byte*)cursor + bytes);
                }
                while (remaining > 0u);
            }
        }
    }
    /// <summary>
    /// Maps the memmove_s result onto MFC exceptions. A result of 0 or STRUNCATE (80) returns
    /// normally, ENOMEM (12) raises a memory exception, and EINVAL (22), ERANGE (34) and any other
    /// code raise an invalid-argument exception.
    /// </summary>
    internal static unsafe void CheckedMemMove(void* _S1, uint _S1max, void* _S2, uint _N)
    {
        switch (memmove_s(_S1, _S1max, _S2, _N))
        {
            case 0:
            case 80:
                return;
            case 12:
                AfxThrowMemoryException();
                AfxThrowInvalidArgException();
                break;
            case 22:
            case 34:
                AfxThrowInvalidArgException();
                break;
        }
        AfxThrowInvalidArgException();
    }
    internal static unsafe int DWordArrayGetSize(CDWordArray* array) => *(int*)((byte*)array + 8);
    /// <summary>
    /// Activates the window whose HWND sits at offset 32 and returns bwv's result for the
    /// previously active HWND that SetActiveWindow reports.
    /// </summary>
    internal static unsafe CWnd* WndSetActiveWindow(CWnd* wnd) => bwv(SetActiveWindow(*(HWND__**)((byte*)wnd + 32)));
    /// <summary>
    /// Empties both halves of the structure by passing 0 and -1 to the DWORD array at offset 0 and
    /// to the string array 20 bytes in.
    /// </summary>
    internal static unsafe void ClearSelObjKeyValues(tagCSelObjKeyValues* values)
    {
        ccc((CDWordArray*)values, 0, -1);
        cca((CStringArray*)((byte*)values + 20), 0, -1);
    }
    /// <summary>
    /// Reads the services pointer through the imported __imp_s_pServices slot; WorkingDatabase then
    /// reads the pointer stored 8 bytes into that object.
    /// </summary>
    internal static unsafe AcDbHostApplicationServices* acdbHostApplicationServices() => *(AcDbHostApplicationServices**)__imp_s_pServices;
    internal static unsafe AcDbDatabase* WorkingDatabase(AcDbHostApplicationServices* services) => *(AcDbDatabase**)((byte*)services + 8);
    /// <summary>
    /// Posts WM_COMMAND with id 26073, the same command ViewSendRowsCommand issues, so the handler
    /// runs later from the message queue rather than inside the grid's mouse event. The sender and
    /// event data are ignored.
    /// </summary>
    internal static unsafe void OnRowsGridCellMouseEvent(CConRowsView* view, object sender, System.Windows.Forms.DataGridViewCellMouseEventArgs e) => PostMessageW(*(HWND__**)((byte*)view + 32), 273u, 26073u, 0);
    /// <summary>
    /// Releases the block named by the holder's first field when that field is non-null, and leaves
    /// the field itself unchanged.
    /// </summary>
    internal static unsafe void FreeBuffer(y* holder)
    {
        void* buffer = *(void**)holder;
        if (buffer != null)
        {
            bun(buffer);
        }
    }
    /// <summary>
    /// Performs the same bounds-checked 4-byte element lookup as IntArrayGetAt.
    /// </summary>
    internal static unsafe int* IntArrayElementAt(dk* array, int nIndex)
    {
        if (nIndex >= 0 && nIndex < *(int*)((byte*)array + 8))
        {
            return (int*)(*(byte**)((byte*)array + 4) + nIndex * 4);
        }
        AfxThrowInvalidArgException();
        return null;
    }
    /// <summary>
    /// Removes nCount ints starting at nIndex by sliding the tail down and then lowering the count,
    /// leaving the capacity and buffer as they were. The checks upper &gt;= nIndex and upper &gt;=
    /// nCount catch an int overflow of nIndex + nCount. For size 10, nIndex 2 and nCount 3, upper
    /// is 5, the 5 trailing ints (20 bytes) move from element 5 to element 2, and the size becomes
    /// 7. Negative or out-of-range arguments raise AfxThrowInvalidArgException.
    /// </summary>
    internal static unsafe void IntArrayRemoveAt(dk* array, int nIndex, int nCount)
    {
        int upper = nIndex + nCount;
        if (nIndex >= 0 && nCount >= 0)
        {
            byte* data;
            uint bytes;
            int moveCount;
            int size = *(int*)((byte*)array + 8);
            if (upper <= size && upper >= nIndex && upper >= nCount)
            {
                moveCount = size - upper;
                // Removing elements at the very end leaves nothing to slide, so the move is
                // skipped.
                if (moveCount != 0)
                {
                    bytes = (uint)(moveCount * 4);
                    data = *(byte**)((byte*)array + 4);
                    CheckedMemMove(data + nIndex * 4, bytes, data + upper * 4, bytes);
                }
                *(int*)((byte*)array + 8) = *(int*)((byte*)array + 8) - nCount;
                return;
            }
        }
        AfxThrowInvalidArgException();
    }
    /// <summary>
    /// The modified flag is an int at offset 72. DocumentSetModifiedFlag stores the given value as
    /// it is, so any nonzero value reads back as modified.
    /// </summary>
    internal static unsafe int DocumentIsModified(CDocument* document) => *(int*)((byte*)document + 72);
    internal static unsafe void DocumentSetModifiedFlag(CDocument* document, int bModified) => *(int*)((byte*)document + 72) = bModified;
    internal static unsafe CRuntimeClass* RowsDocRuntimeClass() => cdu();
    internal static unsafe void RowsDocBaseNotify(CConRowsDoc* document) => cdw((CDocument*)document);
    /// <summary>
    /// Normalizes cdx's result so that any nonzero value becomes 1 and zero stays 0.
    /// </summary>
    internal static unsafe int RowsDocBaseQuery(CConRowsDoc* document)
    {
        int result;
        if (cdx((CDocument*)document) != 0)
        {
            result = 1;
        }
        else
        {
            result = 0;
        }
        return result;
    }
    /// <summary>
    /// Returns a pointer into the document 92 bytes in, so writes through it change the document
    /// itself.
    /// </summary>
    internal static unsafe ATL.v* RowsDocNameField(CConRowsDoc* document) => (ATL.v*)((byte*)document + 92);
    /// <summary>
    /// Sends WM_SETFONT with the handle stored 4 bytes into the CFont, or a null handle when pFont
    /// is null, and passes bRedraw as lParam.
    /// </summary>
    internal static unsafe void WndSetFont(CWnd* wnd, CFont* pFont, int bRedraw)
    {
        void* fontHandle;
        if (pFont == null)
        {
            fontHandle = null;
        }
        else
        {
            fontHandle = *(void**)((byte*)pFont + 4);
        }
        SendMessageW(*(HWND__**)((byte*)wnd + 32), 48u, fontHandle, bRedraw);
    }
    /// <summary>
    /// These three wrappers send CB_GETCURSEL, CB_SETCURSEL and CB_ADDSTRING to the combo's HWND
    /// and return the raw result, in which -1 signals no selection or an error.
    /// </summary>
    internal static unsafe int ComboGetCurSel(CComboBox* combo) => SendMessageW(*(HWND__**)((byte*)combo + 32), 327u, 0u, 0);
    internal static unsafe int ComboSetCurSel(CComboBox* combo, int nSelect) => SendMessageW(*(HWND__**)((byte*)combo + 32), 334u, (uint)nSelect, 0);
    internal static unsafe int ComboAddString(CComboBox* combo, char* lpszString) => SendMessageW(*(HWND__**)((byte*)combo + 32), 323u, 0u, lpszString);
    internal static unsafe AFX_MSGMAP* FrameGetMessageMap(CConRowsFrame* frame) => blc();
    internal static unsafe CObject* FrameCreateObject()
    {
        CConRowsFrame* memory = (CConRowsFrame*)@new(592u);
        bool constructed = false;
        CConRowsFrame* frame;
        try
        {
            // A null allocation returns null without running the constructor. If bld throws, the
            // finally block frees the 592-byte block through CallDelete.
            if (memory != null)
            {
                frame = bld(memory);
            }
            else
            {
                frame = null;
            }
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                ___CxxCallUnwindDelDtor((delegate*<void*, void>)(&CallDelete), (void*)memory);
            }
        }
        return (CObject*)frame;
    }
    internal static unsafe CRuntimeClass* FrameRuntimeClass() => ceo();
    /// <summary>
    /// Selects the first entry in the link-template combo (HWND at offset 436) that begins with
    /// szSelect. CB_GETCOUNT guards against an empty list, and CB_SELECTSTRING with a start of -1
    /// searches from the top. Returns false when the list is empty or nothing matches.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool SelectLinkTemplate(CConRowsFrame* frame, char* szSelect)
    {
        if (SendMessageW(*(HWND__**)((byte*)frame + 436), 326u, 0u, 0) > 0)
        {
            HWND__* combo = *(HWND__**)((byte*)frame + 436);
            if (-1 != SendMessageW(combo, 333u, uint.MaxValue, szSelect))
            {
                return true;
            }
        }
        return false;
    }
    /// <summary>
    /// Does the same as SelectLinkTemplate for the label-template combo, whose HWND sits at offset
    /// 520.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool SelectLabelTemplate(CConRowsFrame* frame, char* szSelect)
    {
        if (SendMessageW(*(HWND__**)((byte*)frame + 520), 326u, 0u, 0) > 0)
        {
            HWND__* combo = *(HWND__**)((byte*)frame + 520);
            if (-1 != SendMessageW(combo, 333u, uint.MaxValue, szSelect))
            {
                return true;
            }
        }
        return false;
    }
    /// <summary>
    /// Reads the link combo's current selection. No selection always gives false, and index 0
    /// counts only when fNewEntryValid is true, so selection 2 gives true while selection 0 gives
    /// fNewEntryValid.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsLinkTemplateSelected(CConRowsFrame* frame, [MarshalAs(UnmanagedType.U1)] bool fNewEntryValid)
    {
        int selection = SendMessageW(*(HWND__**)((byte*)frame + 436), 327u, 0u, 0);
        if (selection != -1)
        {
            if (fNewEntryValid || selection != 0)
            {
                return true;
            }
        }
        return false;
    }
    /// <summary>
    /// Adds strNewTName to the link combo at offset 404 or the label combo at offset 488.
    /// CB_FINDSTRINGEXACT rejects a duplicate name before anything is added, and the method returns
    /// false. With fSelect, the new entry is selected, and a CB_ADDSTRING result of -1 returns
    /// false. Without fSelect, the new entry is selected only when entry 0 is currently selected,
    /// so a selection elsewhere is kept.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool AddTemplateName(CConRowsFrame* frame, [MarshalAs(UnmanagedType.U1)] bool bLinkTemplate, ATL.v* strNewTName, [MarshalAs(UnmanagedType.U1)] bool fSelect)
    {
        CComboBox* combo;
        if (bLinkTemplate)
        {
            combo = (CComboBox*)((byte*)frame + 404);
        }
        else
        {
            combo = (CComboBox*)((byte*)frame + 488);
        }
        int index;
        char* addName;
        char* findName = bwp((ATL.x*)strNewTName);
        if (SendMessageW(*(HWND__**)((byte*)combo + 32), 344u, uint.MaxValue, findName) >= 0)
        {
            return false;
        }
        addName = bwp((ATL.x*)strNewTName);
        index = SendMessageW(*(HWND__**)((byte*)combo + 32), 323u, 0u, addName);
        if (fSelect)
        {
            if (index == -1)
            {
                return false;
            }
            SendMessageW(*(HWND__**)((byte*)combo + 32), 334u, (uint)index, 0);
        }
        else if (SendMessageW(*(HWND__**)((byte*)combo + 32), 327u, 0u, 0) == 0)
        {
            SendMessageW(*(HWND__**)((byte*)combo + 32), 334u, (uint)index, 0);
        }
        return true;
    }
    /// <summary>
    /// Finds strTName exactly and deletes it with CB_DELETESTRING, selecting entry 0 instead if the
    /// deleted entry was the current selection. Returns false when the name is absent or the
    /// deletion fails.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool RemoveTemplateName(CConRowsFrame* frame, [MarshalAs(UnmanagedType.U1)] bool bLinkTemplate, ATL.v* strTName)
    {
        CComboBox* combo;
        if (bLinkTemplate)
        {
            combo = (CComboBox*)((byte*)frame + 404);
        }
        else
        {
            combo = (CComboBox*)((byte*)frame + 488);
        }
        int index;
        bool removed = false;
        int wasSelected;
        char* name = bwp((ATL.x*)strTName);
        index = SendMessageW(*(HWND__**)((byte*)combo + 32), 344u, uint.MaxValue, name);
        if (index >= 0)
        {
            // The selection is read before CB_DELETESTRING, because after deletion the index no
            // longer identifies the removed entry.
            wasSelected = SendMessageW(*(HWND__**)((byte*)combo + 32), 327u, 0u, 0) == index ? 1 : 0;
            if (SendMessageW(*(HWND__**)((byte*)combo + 32), 324u, (uint)index, 0) >= 0)
            {
                if ((byte)wasSelected != 0)
                {
                    SendMessageW(*(HWND__**)((byte*)combo + 32), 334u, 0u, 0);
                }
                removed = true;
            }
        }
        return removed;
    }
    /// <summary>
    /// Renames an entry by deleting the old one and inserting strNewTName at the same index with
    /// CB_INSERTSTRING, so the entry keeps its position. It is reselected if it had been selected.
    /// If the insert fails, the old entry stays deleted and false is returned.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool RenameTemplateName(CConRowsFrame* frame, [MarshalAs(UnmanagedType.U1)] bool bLinkTemplate, ATL.v* strOldTName, ATL.v* strNewTName)
    {
        CComboBox* combo;
        if (bLinkTemplate)
        {
            combo = (CComboBox*)((byte*)frame + 404);
        }
        else
        {
            combo = (CComboBox*)((byte*)frame + 488);
        }
        int index;
        bool renamed = false;
        char* newName;
        int wasSelected;
        char* oldName = bwp((ATL.x*)strOldTName);
        index = SendMessageW(*(HWND__**)((byte*)combo + 32), 344u, uint.MaxValue, oldName);
        if (index >= 0)
        {
            wasSelected = SendMessageW(*(HWND__**)((byte*)combo + 32), 327u, 0u, 0) == index ? 1 : 0;
            if (SendMessageW(*(HWND__**)((byte*)combo + 32), 324u, (uint)index, 0) >= 0)
            {
                newName = bwp((ATL.x*)strNewTName);
                if (SendMessageW(*(HWND__**)((byte*)combo + 32), 330u, (uint)index, newName) >= 0)
                {
                    if ((byte)wasSelected != 0)
                    {
                        SendMessageW(*(HWND__**)((byte*)combo + 32), 334u, (uint)index, 0);
                    }
                    renamed = true;
                }
            }
        }
        return renamed;
    }
    /// <summary>
    /// Returns false when the link combo is empty. Otherwise fNewFlag is written as byte 1 when
    /// entry 0 is selected (0 otherwise), and cea fills strLinkTemplate from the combo object at
    /// offset 404.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool GetLinkTemplate(CConRowsFrame* frame, ATL.v* strLinkTemplate, bool* fNewFlag)
    {
        if (SendMessageW(*(HWND__**)((byte*)frame + 436), 326u, 0u, 0) <= 0)
        {
            return false;
        }
        int isNew = SendMessageW(*(HWND__**)((byte*)frame + 436), 327u, 0u, 0) == 0 ? 1 : 0;
        *(sbyte*)fNewFlag = (sbyte)isNew;
        cea((CWnd*)((byte*)frame + 404), strLinkTemplate);
        return true;
    }
    /// <summary>
    /// This is the label-combo counterpart of GetLinkTemplate, using the combo at offset 488 and
    /// its HWND at offset 520.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool GetLabelTemplate(CConRowsFrame* frame, ATL.v* strLabelTemplate, bool* fNewFlag)
    {
        if (SendMessageW(*(HWND__**)((byte*)frame + 520), 326u, 0u, 0) <= 0)
        {
            return false;
        }
        int isNew = SendMessageW(*(HWND__**)((byte*)frame + 520), 327u, 0u, 0) == 0 ? 1 : 0;
        *(sbyte*)fNewFlag = (sbyte)isNew;
        cea((CWnd*)((byte*)frame + 488), strLabelTemplate);
        return true;
    }
    /// <summary>
    /// Passes button index 0 of the toolbar 220 bytes into the frame to cey and returns its result.
    /// </summary>
    internal static unsafe uint FrameToolBarButtonStyle(CConRowsFrame* frame) => cey((CToolBar*)((byte*)frame + 220), 0);
    /// <summary>
    /// The bytes at offsets 580 and 581 are kept from both being set, and each has a companion
    /// byte, at 582 and 583, that is set to 1 whenever it is written. Toggling 580 on while 581 is
    /// set also clears 581 and marks 583, while toggling 580 off leaves 581 alone. For example,
    /// starting from 580=0 and 581=1 gives 580=1, 581=0, and both 582 and 583 set to 1.
    /// </summary>
    internal static unsafe void FrameToggleFirstFlag(CConRowsFrame* frame)
    {
        int toggled;
        if (*((byte*)frame + 580) == 0)
        {
            toggled = 1;
        }
        else
        {
            toggled = 0;
        }
        bool flag = toggled != 0;
        *(bool*)((byte*)frame + 580) = flag;
        *(sbyte*)((byte*)frame + 582) = 1;
        if (flag && *((byte*)frame + 581) != 0)
        {
            *(sbyte*)((byte*)frame + 581) = 0;
            *(sbyte*)((byte*)frame + 583) = 1;
        }
    }
    /// <summary>
    /// Mirrors FrameToggleFirstFlag: it toggles 581 and marks 583, and when 581 turns on while 580
    /// is set, it clears 580 and marks 582.
    /// </summary>
    internal static unsafe void FrameToggleSecondFlag(CConRowsFrame* frame)
    {
        int toggled;
        if (*((byte*)frame + 581) == 0)
        {
            toggled = 1;
        }
        else
        {
            toggled = 0;
        }
        bool flag = toggled != 0;
        *(bool*)((byte*)frame + 581) = flag;
        *(sbyte*)((byte*)frame + 583) = 1;
        if (*((byte*)frame + 580) != 0 && flag)
        {
            *(sbyte*)((byte*)frame + 580) = 0;
            *(sbyte*)((byte*)frame + 582) = 1;
        }
    }
    /// <summary>
    /// Makes the same state change as FrameToggleFirstFlag, computed through a byte, so the two
    /// methods leave identical results.
    /// </summary>
    internal static unsafe void FrameFlipFirstFlag(CConRowsFrame* frame)
    {
        byte flag = (byte)(*((byte*)frame + 580) == 0 ? 1 : 0);
        *((byte*)frame + 580) = flag;
        *(sbyte*)((byte*)frame + 582) = 1;
        if (flag != 0 && *((byte*)frame + 581) != 0)
        {
            *(sbyte*)((byte*)frame + 581) = 0;
            *(sbyte*)((byte*)frame + 583) = 1;
        }
    }
    /// <summary>
    /// Makes the same state change as FrameToggleSecondFlag.
    /// </summary>
    internal static unsafe void FrameFlipSecondFlag(CConRowsFrame* frame)
    {
        byte flag = (byte)(*((byte*)frame + 581) == 0 ? 1 : 0);
        *((byte*)frame + 581) = flag;
        *(sbyte*)((byte*)frame + 583) = 1;
        if (*((byte*)frame + 580) != 0 && flag != 0)
        {
            *(sbyte*)((byte*)frame + 580) = 0;
            *(sbyte*)((byte*)frame + 582) = 1;
        }
    }
    /// <summary>
    /// Ignores the value argument and calls RowsFrameRefresh on every call.
    /// </summary>
    internal static unsafe void FrameForwardToHandler(CConRowsFrame* frame, int value) => RowsFrameRefresh(frame);
    /// <summary>
    /// Returns 1 regardless of its arguments and changes nothing.
    /// </summary>
    internal static unsafe int FrameOnCustomMessage(CConRowsFrame* frame, uint wParam, int lParam) => 1;
    internal static unsafe void FrameOnEmptyCommand(CConRowsFrame* frame)
    {
    }

    /// <summary>
    /// Enables or disables both template combos through bwz, then calls blv with the inverted flag,
    /// so disabling the combos passes true to blv.
    /// </summary>
    internal static unsafe void FrameEnableTemplates(CConRowsFrame* frame, [MarshalAs(UnmanagedType.U1)] bool fEnable)
    {
        bwz((CWnd*)((byte*)frame + 404), fEnable ? 1 : 0);
        bwz((CWnd*)((byte*)frame + 488), fEnable ? 1 : 0);
        byte disabled = (byte)(!fEnable ? 1 : 0);
        blv(frame, disabled != 0, true);
    }

    /// <summary>
    /// Before ces runs the base handling, ORs 8 into dwExStyle at offset 44 and sets cx at offset
    /// 20 to 400 and cy at offset 16 to 310. This fixes the initial size at 400 by 310 whatever the
    /// caller asked for. The offsets match the CREATESTRUCTW layout with 4-byte pointers.
    /// </summary>
    internal static unsafe int FramePreCreateWindow(CConRowsFrame* frame, tagCREATESTRUCTW* cs)
    {
        *(int*)((byte*)cs + 44) = *(int*)((byte*)cs + 44) | 8;
        *(int*)((byte*)cs + 20) = 400;
        *(int*)((byte*)cs + 16) = 310;
        return ces((CFrameWnd*)frame, cs);
    }

    /// <summary>
    /// Passes the value at offset 212 to azi only when it is nonzero; the base handler ceu runs
    /// afterwards in every case.
    /// </summary>
    internal static unsafe void FrameOnDestroy(CConRowsFrame* frame)
    {
        uint handle = (uint)(*(int*)((byte*)frame + 212));
        if (handle != 0u)
        {
            azi(handle);
        }

        ceu((CFrameWnd*)frame);
    }

    /// <summary>
    /// The byte at offset 272 is held at 1 while the command is dispatched and reset to 0
    /// afterwards. Command 19104 is sent only when bre(view, true) returns true, and because
    /// SendMessageW runs the handler before returning, the handler sees the byte set.
    /// </summary>
    internal static unsafe void ViewSendRefreshCommand(CConRowsView* view)
    {
        *(sbyte*)((byte*)view + 272) = 1;
        if (bre(view, true))
        {
            SendMessageW(*(HWND__**)((byte*)view + 32), 273u, 19104u, 0);
        }

        *(sbyte*)((byte*)view + 272) = 0;
    }

    /// <summary>
    /// With fSync, the command is sent and handled before the byte at 272 is cleared. Without it,
    /// the command is posted, so its handler runs after the byte is back to 0.
    /// </summary>
    internal static unsafe void ViewSendRowsCommand(CConRowsView* view, [MarshalAs(UnmanagedType.U1)] bool fSync)
    {
        *(sbyte*)((byte*)view + 272) = 1;
        if (bre(view, true))
        {
            if (fSync)
            {
                SendMessageW(*(HWND__**)((byte*)view + 32), 273u, 26073u, 0);
            }
            else
            {
                PostMessageW(*(HWND__**)((byte*)view + 32), 273u, 26073u, 0);
            }
        }

        *(sbyte*)((byte*)view + 272) = 0;
    }

    /// <summary>
    /// Follows the same guarded pattern as ViewSendRefreshCommand, issuing command 26074.
    /// </summary>
    internal static unsafe void ViewSendColumnsCommand(CConRowsView* view)
    {
        *(sbyte*)((byte*)view + 272) = 1;
        if (bre(view, true))
        {
            SendMessageW(*(HWND__**)((byte*)view + 32), 273u, 26074u, 0);
        }

        *(sbyte*)((byte*)view + 272) = 0;
    }

    /// <summary>
    /// Selection runs only when bre(view, true) succeeds; otherwise false is returned and
    /// nActualRowsSelected is left untouched.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ViewSelectRows(CConRowsView* view, CConDataView.eSelectType eType, char* szRange, int* nActualRowsSelected, int nFindExact, int nFindAll)
    {
        bool selected = false;
        if (bre(view, true))
        {
            selected = ViewSelectRowsCore(view, eType, szRange, nActualRowsSelected, nFindExact, nFindAll);
        }

        return selected;
    }

    /// <summary>
    /// Records the current row and column through bph and bpg before bps runs, then chooses a
    /// target row from eType. With no current row, Next and Previous fall back to First. All, Range
    /// and Find return their own results. For First, Last, Next and Previous, bpn must accept the
    /// computed row; bpu then selects it as a one-row range, and bpe places it in the remembered
    /// column, or bpi handles the row when there was no column. For example, with current row 4,
    /// Next targets row 5; if bpn rejects 5, false is returned and the count stays 0.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ViewSelectRowsCore(CConRowsView* view, CConDataView.eSelectType eType, char* szRange, int* nActualRowsSelected, int nFindExact, int nFindAll)
    {
        int row;
        bool result = true;
        row = -1;
        int currentRow = bph(view);
        int currentColumn = bpg(view);
        *nActualRowsSelected = 0;
        bps(view);
        if (currentRow == -1)
        {
            if (eType == CConDataView.eSelectType.Next || eType == CConDataView.eSelectType.Previous)
            {
                eType = CConDataView.eSelectType.First;
            }
        }

        switch (eType)
        {
            case CConDataView.eSelectType.All:
                bpv(view);
                *nActualRowsSelected = bpm(view);
                return result;
            case CConDataView.eSelectType.First:
                row = 0;
                break;
            case CConDataView.eSelectType.Last:
                row = bpk(view);
                break;
            case CConDataView.eSelectType.Next:
                row = currentRow + 1;
                break;
            case CConDataView.eSelectType.Previous:
                row = currentRow - 1;
                break;
            // Range calls bnj before bnl, whereas Find goes straight to bnl with the same
            // arguments.
            case CConDataView.eSelectType.Range:
                bnj(view, szRange, nActualRowsSelected);
                result = bnl(view, szRange, nActualRowsSelected, nFindExact, nFindAll);
                return result;
            case CConDataView.eSelectType.Find:
                result = bnl(view, szRange, nActualRowsSelected, nFindExact, nFindAll);
                return result;
            // Any unlisted selection type fails without touching the view further.
            default:
                result = false;
                return result;
        }

        if (bpn(view, row))
        {
            *nActualRowsSelected = 1;
            bpu(view, row, row, true);
            if (currentColumn != -1)
            {
                bpe(view, row, currentColumn);
            }
            else
            {
                bpi(view, row);
            }
        }
        else
        {
            result = false;
        }

        return result;
    }

    /// <summary>
    /// Returns bng's result only when bre(view, true) succeeds, and false otherwise.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ViewSelectColumn(CConRowsView* view, char* szColumn)
    {
        bool selected = false;
        if (bre(view, true))
        {
            selected = bng(view, szColumn);
        }

        return selected;
    }

    /// <summary>
    /// This method and SortDlgRuntimeClass both return cfd().
    /// </summary>
    internal static unsafe CRuntimeClass* DialogRuntimeClass() => cfd();

    /// <summary>
    /// Returns -1 when cfn reports -1. Otherwise it calls cdz with 0, 262144 and 0 and returns 0 so
    /// creation continues.
    /// </summary>
    internal static unsafe int SortDlgOnCreate(CColumnSortDlg* dialog, tagCREATESTRUCTW* lpCreateStruct)
    {
        if (cfn((CWnd*)dialog) == -1)
        {
            return -1;
        }

        cdz((CWnd*)dialog, 0u, 262144u, 0u);
        return 0;
    }

    internal static unsafe void SortDlgDoDataExchange(CColumnSortDlg* dialog, CDataExchange* pDX) => cfh((CAcUiDialog*)dialog, pDX);
    /// <summary>
    /// Passes the dialog's own array at offset 228, together with the caller's sortInfo, to bho.
    /// </summary>
    internal static unsafe void SortDlgSetSortInfo(CColumnSortDlg* dialog, cn* sortInfo) => bho((cn*)((byte*)dialog + 228), sortInfo);
    internal static unsafe AFX_MSGMAP* SortDlgGetMessageMap(CColumnSortDlg* dialog) => bnx();
    /// <summary>
    /// Maps a level id from 26192 to 26196 to a case k from 0 to 4, and enables or disables that
    /// level's control along with three companions with ids 26177+3k to 26179+3k. For nID 26194, k
    /// is 2, so 26194, 26183, 26184 and 26185 change. Any other id falls outside the switch and
    /// does nothing.
    /// </summary>
    internal static unsafe void SortDlgEnableLevel(CColumnSortDlg* dialog, uint nID, int bEnable)
    {
        switch ((int)nID - 26192)
        {
            case 0:
                bwz(cfi((CWnd*)dialog, 26192), bEnable);
                bwz(cfi((CWnd*)dialog, 26178), bEnable);
                bwz(cfi((CWnd*)dialog, 26177), bEnable);
                bwz(cfi((CWnd*)dialog, 26179), bEnable);
                break;
            case 1:
                bwz(cfi((CWnd*)dialog, 26193), bEnable);
                bwz(cfi((CWnd*)dialog, 26180), bEnable);
                bwz(cfi((CWnd*)dialog, 26181), bEnable);
                bwz(cfi((CWnd*)dialog, 26182), bEnable);
                break;
            case 2:
                bwz(cfi((CWnd*)dialog, 26194), bEnable);
                bwz(cfi((CWnd*)dialog, 26183), bEnable);
                bwz(cfi((CWnd*)dialog, 26184), bEnable);
                bwz(cfi((CWnd*)dialog, 26185), bEnable);
                break;
            case 3:
                bwz(cfi((CWnd*)dialog, 26195), bEnable);
                bwz(cfi((CWnd*)dialog, 26186), bEnable);
                bwz(cfi((CWnd*)dialog, 26187), bEnable);
                bwz(cfi((CWnd*)dialog, 26188), bEnable);
                break;
            case 4:
                bwz(cfi((CWnd*)dialog, 26196), bEnable);
                bwz(cfi((CWnd*)dialog, 26189), bEnable);
                bwz(cfi((CWnd*)dialog, 26190), bEnable);
                bwz(cfi((CWnd*)dialog, 26191), bEnable);
                break;
        }
    }

    /// <summary>
    /// Clears the dialog's array at offset 228 by freeing its buffer through bun and zeroing the
    /// count and capacity. It then calls boc for each of the five level ids, in order from 26192 to
    /// 26196, and finally cfg, so the array is empty when the boc calls run.
    /// </summary>
    internal static unsafe void SortDlgOnInitLevels(CColumnSortDlg* dialog)
    {
        void* sortData = *(void**)((byte*)dialog + 228 + 4);
        if (sortData != null)
        {
            bun(sortData);
            *(void**)((byte*)dialog + 228 + 4) = null;
        }

        *(int*)((byte*)dialog + 228 + 12) = 0;
        *(int*)((byte*)dialog + 228 + 8) = 0;
        boc(dialog, 26192u);
        boc(dialog, 26193u);
        boc(dialog, 26194u);
        boc(dialog, 26195u);
        boc(dialog, 26196u);
        cfg((CAcUiDialog*)dialog);
    }

    /// <summary>
    /// Each level-change handler passes its own level id, 26192 through 26196, to boa.
    /// </summary>
    internal static unsafe void SortDlgOnLevel1Changed(CColumnSortDlg* dialog) => boa(dialog, 26192u);
    internal static unsafe void SortDlgOnLevel2Changed(CColumnSortDlg* dialog) => boa(dialog, 26193u);
    internal static unsafe void SortDlgOnLevel3Changed(CColumnSortDlg* dialog) => boa(dialog, 26194u);
    internal static unsafe void SortDlgOnLevel4Changed(CColumnSortDlg* dialog) => boa(dialog, 26195u);
    internal static unsafe void SortDlgOnLevel5Changed(CColumnSortDlg* dialog) => boa(dialog, 26196u);

    /// <summary>
    /// Runs cff and returns 1; SortDlgRefresh also runs cff but returns nothing.
    /// </summary>
    internal static unsafe int SortDlgOnCustomMessage(CColumnSortDlg* dialog, uint wParam, int lParam)
    {
        cff((CAcUiDialog*)dialog);
        return 1;
    }

    internal static unsafe void SortDlgRefresh(CColumnSortDlg* dialog) => cff((CAcUiDialog*)dialog);
    internal static unsafe CRuntimeClass* SortDlgRuntimeClass() => cfd();
}
