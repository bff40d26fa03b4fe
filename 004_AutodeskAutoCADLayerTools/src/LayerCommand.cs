namespace Autodesk.AutoCAD.LayerTools
{
   using Autodesk.AutoCAD.EditorInput;
   using Autodesk.AutoCAD.DatabaseServices;

   /// <summary>
   /// The following enumeration defines a set of AutoCAD commands that
   /// operate on sets of Layers. Each value of the enumeration is merely
   /// the string that the command name will be defined with.
   /// </summary>
   public enum LayerCommand
   {
      LAYISO = 1,
      LAYOFF,
      LAYON,
      LAYCUR,
      LAYFRZ,
      LAYTHW,
      LAYLCK,
      LAYULK,
      LAYVPI,
      LAYMCH,
      LAYDEL,
      LAYMRG,
      COPYTOLAYER,
      LAYUNISO
   }
}
