using System;
using System.Globalization;
using System.Windows.Forms;

namespace Autodesk.InfoCenter
{
    /// <summary>
    /// The ICommunicationCenterConnector is for usage by consumers of Info Center. It provides access to 
    /// Info Center functionality such as invoking help, showing dialogs and launching subscription modules.
    /// </summary>
    public interface ICommunicationCenterConnector
    {
        ProductProfile GetProductProfile();
        string GetProductRootkey();
        string GetCurrentProfileKey();
        /// <summary>
        /// Plain EventArgs carry no profile data; handlers must call GetCurrentProfileKey to learn
        /// the new key.
        /// </summary>
        event System.EventHandler<System.EventArgs> CurrentProfileChanged;
        void InvokeHelp(string filename, string topic);
        DialogResult ShowDialog(IWin32Window owner, Form form, bool showModal, bool persistSizeAndPosition);
        CultureInfo CurrentUICulture();
        string GetSubAwareClientInfo();
        /// <summary>
        /// resReqId is a short, which limits identifiers to 16 bits.
        /// </summary>
        void LaunchSubAwareModule(short resReqId, string CourseId, string ModuleId);
    }
}
