using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using Autodesk.Windows;

#pragma warning disable 1591

/// <summary>
/// Dispose never frees m_pImpl.
/// </summary>
internal class MenuBrowserCommandTarget: IMenuBrowserCommandTarget, IDisposable
{
    //Member variable referencing the unmanaged object.
    private unsafe IAdMenuBrowserCommandTarget* m_pImpl;
	
    // Constructor
    public unsafe MenuBrowserCommandTarget()
	{
        // Stays null until Attach is called.
        m_pImpl = null;
	
    }
	
	private unsafe void age(){
	}
	
    /// <summary>
    /// Attaches the m_pImpl object.
    /// </summary>
    public unsafe void Attach  (IAdMenuBrowserCommandTarget* pCmdTarget)
	{
	    // Stores the raw pointer as given and replaces any earlier one without releasing it, so
	    // the native object must outlive this adapter.
	    m_pImpl = pCmdTarget;
	}
	
	
	
    /// <summary>
    /// Implements IDisposible Dispose Pattern.
    /// </summary>
    protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
    }
	
    #region IDisposable Members
	
    /// <summary>
    /// Implements IDisposible Dispose Pattern.
    /// </summary>
    public void Dispose() 
    {
        // Call internal Dispose(Boolean) method.
        Dispose(true);
        // Suppress Finalize.
        System.GC.SuppressFinalize(this);
    }
	
    #endregion
	
}; 
