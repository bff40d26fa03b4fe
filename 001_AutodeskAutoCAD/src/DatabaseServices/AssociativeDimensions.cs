/*
 * Gives managed names to the native dimension-association enums named in each Wrapper attribute:
 * the rotated-dimension kind, the point slot a reference occupies, and a bit mask of which point
 * references are set. Point-type values repeat across dimension kinds, so a number only has
 * meaning alongside the dimension it belongs to.
 */
using System;
using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.Geometry;
using Grx = Autodesk.AutoCAD.GraphicsInterface;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Windows;
using AcAp = Autodesk.AutoCAD.ApplicationServices.Application;
using Core = Autodesk.AutoCAD.Internal.Utils;
using Autodesk.AutoCAD.ApplicationServices;
using Db = Autodesk.AutoCAD.DatabaseServices;

#region Dimension stuff
namespace Autodesk.AutoCAD.DatabaseServices
{
    // Wrapper for AcDbDimAssoc::RotatedDimType enum
    [Wrapper("AcDbDimAssoc::RotatedDimType")]
    public enum DimensionAssociationRotatedDimType
    {
        Unknown = 0,
        Parallel = 1,
        Perpendicular = 2,
    }

    // Wrapper for AcDbDimAssoc::PointType enum
    [Wrapper("AcDbDimAssoc::PointType")]
    public enum DimensionAssociationPointType
    {
        // Linear, ordinate, and rotated dimension points
        DefiningPoint = 1,
        OriginPoint = 0,

        // Angular dimension points
        VertexPoint = 2,
        /// <summary>
        /// Shares 2 with VertexPoint and OverrideCenterPoint, so converting 2 back to a name cannot
        /// tell them apart.
        /// </summary>
        AngLineStart = 2,
        AngLineEnd = 3,

        // Arc Dim points 
        CenterPoint = 1,
        ChordPoint = 0,
        LeaderPoint = 0,
        FarChordPoint = 1,
        OverrideCenterPoint = 2,
        JogPoint = 3,

        // 3 Point angular dimension points
        Xline1Point = 0,
        Xline2Point = 1,
        Xline1Start = 0,
        Xline1End = 1,
        Xline2Start = 2,
        Xline2End = 3,
    }

    // Wrapper for AcDbDimAssoc::AssocFlags enum
    [Wrapper("AcDbDimAssoc::AssocFlags")]
    [FlagsAttribute]
    public enum DimensionAssociationFlags
    {
        /// <summary>
        /// Each flag is a separate bit, so FirstPointRef | ThirdPointRef gives 5.
        /// </summary>
        FirstPointRef = 1,
        SecondPointRef = 2,
        ThirdPointRef = 4,
        FourthPointRef = 8
    }
}
#endregion
