using Autodesk.AutoCAD.Runtime;

[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("Tests")]

namespace Autodesk.InfoCenter
{
    /// <summary>
    /// The host loads the InfoCenter through this: the palette manager puts the toolbar into the
    /// main window.
    /// </summary>
    public class InfoCenterApplication : IExtensionApplication
    {
        public void Initialize()
        {
            PaletteMgr.mManager = new PaletteMgr();
        }

        public void Terminate()
        {
            PaletteMgr.mManager.CleanUp();
            PaletteMgr.mManager = null;
        }
    }
}
