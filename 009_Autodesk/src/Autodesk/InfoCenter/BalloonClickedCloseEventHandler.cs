namespace Autodesk.InfoCenter
{
    /// <summary>
    /// This represents the method that handles the clicked or the closed event of an InfoBalloon.
    /// </summary>
    internal delegate void BalloonClickedCloseEventHandler(InfoBalloon bln);
}
