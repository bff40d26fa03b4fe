namespace Autodesk.AutoCAD.LayerTools
{
   using Autodesk.AutoCAD.Runtime;

   /// <summary>
   /// The part's commands as the host runs them; each run gets a fresh SetByLayerCommand, which
   /// holds the per-run counters.
   /// </summary>
   public class LayerToolsCommands
   {
      [CommandMethod("SETBYLAYER")]
      public static void SetByLayer()
      {
         new SetByLayerCommand().SetBylayer();
      }
   }
}
