using System;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Windows.Interop;
using System.Windows.Threading;

/// <summary>
/// Timer management for the CAdImpToolTip class.
/// Inits and disables the auto show and auto hide timer events
/// </summary>
internal partial class TimerMgr : IDisposable
{
    /// <summary>
    /// Pointer to the owning CAdImpToolTip class
    /// </summary>
    public unsafe CAdImpToolTip* Tip;

    /// <summary>
    /// Initial timer, fires after the initial delay
    /// </summary>
    public System.Windows.Forms.Timer m_pInitialTimer;

    /// <summary>
    /// Check timer, ticks every 50 milliseconds
    /// </summary>
    public System.Windows.Forms.Timer m_pCheckTimer;

    /// <summary>
    /// Tool rectangle relative to the window.
    /// </summary>
    public System.ValueType m_rcToolRelativeToWnd;

    /// <summary>
    /// Content of the tip.
    /// </summary>
    public Object m_content;

    /// <summary>
    /// Constructor initializes and creates the two timer objects.
    /// </summary>
    /// <param name="pTip">Owning tool tip</param>
    public unsafe TimerMgr(CAdImpToolTip* pTip)
    {
        // A null tip leaves both timers null, which is why DisableAllTimer checks each before
        // stopping it.
        if (pTip != null)
        {
            Tip = pTip;

            m_pInitialTimer = new System.Windows.Forms.Timer();
            // The initial delay comes from a shared module value, so changing it affects every
            // tip.
            m_pInitialTimer.Interval = (int)Module1.defaultInitialDelay;
            m_pInitialTimer.Tick += new EventHandler(this.OnInitialTick);

            m_pCheckTimer = new System.Windows.Forms.Timer();
            // Fifty milliseconds keeps visibility checks frequent while the tip is shown.
            m_pCheckTimer.Interval = 50;
            m_pCheckTimer.Tick += new EventHandler(this.OnCheckTick);
        }
    }

    /// <summary>
    /// Stops both timers
    /// </summary>
    private void KillInitialTimer()
    {
        DisableAllTimer();
    }

    /// <summary>
    /// Stopping leaves the timers and their handlers in place, so a later Start reuses them.
    /// </summary>
    public virtual void DisableAllTimer()
    {
        if (m_pCheckTimer != null)
            m_pCheckTimer.Stop();
        if (m_pInitialTimer != null)
            m_pInitialTimer.Stop();
    }

    protected virtual void Dispose(bool disposing)
    {
        // Timers are managed objects, so they are only touched when disposing explicitly, not from
        // finalization.
        if (disposing)
        {
            DisableAllTimer();
        }
    }

    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }
}
