// Stand-in for the host CAD program's entities (Autodesk.AutoCAD.DatabaseServices): only the members the parts call.
using System;
using System.Collections.Generic;
using Autodesk.AutoCAD.Colors;
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public enum LineWeight
    {
        ByLineWeightDefault = -3,
        ByBlock = -2,
        ByLayer = -1,
        LineWeight000 = 0,
        LineWeight005 = 5,
        LineWeight009 = 9,
        LineWeight013 = 13,
        LineWeight015 = 15,
        LineWeight018 = 18,
        LineWeight020 = 20,
        LineWeight025 = 25,
        LineWeight030 = 30,
        LineWeight035 = 35,
        LineWeight040 = 40,
        LineWeight050 = 50,
        LineWeight053 = 53,
        LineWeight060 = 60,
        LineWeight070 = 70,
        LineWeight080 = 80,
        LineWeight090 = 90,
        LineWeight100 = 100,
        LineWeight106 = 106,
        LineWeight120 = 120,
        LineWeight140 = 140,
        LineWeight158 = 158,
        LineWeight200 = 200,
        LineWeight211 = 211,
    }

    public abstract partial class Entity : DBObject
    {
        internal ObjectId layerId;
        internal ObjectId linetypeId;
        private Color color = Color.FromColorIndex(ColorMethod.ByLayer, 256);
        private LineWeight lineWeight = LineWeight.ByLayer;

        protected Entity()
        {
            Database working = HostApplicationServices.WorkingDatabase;
            if (working == null) return;
            layerId = working.Clayer;
            linetypeId = working.Celtype;
        }

        public ObjectId LayerId { get => layerId; set => layerId = value; }
        public string Layer
        {
            get => layerId.IsValid ? ((LayerTableRecord)layerId.Target).Name : "";
            set => LayerId = ((LayerTable)Database.LayerTableId.Target)[value];
        }
        public ObjectId LinetypeId { get => linetypeId; set => linetypeId = value; }
        public Color Color { get => color; set => color = value; }
        public LineWeight LineWeight { get => lineWeight; set => lineWeight = value; }

        /// <summary>The box that holds the entity; each kind of entity works out its own.</summary>
        public virtual Extents3d GeometricExtents => throw new Runtime.Exception(Runtime.ErrorStatus.NotApplicable, GetType().Name + " has no extents");

        internal static Extents3d Around(IEnumerable<Point3d> points)
        {
            Extents3d? box = null;
            foreach (Point3d p in points)
            {
                Extents3d one = new Extents3d(p, p);
                if (box == null) box = one;
                else { Extents3d grown = box.Value; grown.AddExtents(one); box = grown; }
            }
            return box ?? throw new Runtime.Exception(Runtime.ErrorStatus.InvalidInput, "no points");
        }
    }

    public sealed partial class Line : Entity
    {
        public Point3d StartPoint { get; set; }
        public Point3d EndPoint { get; set; }
        public override Extents3d GeometricExtents => Around(new[] { StartPoint, EndPoint });
    }

    public sealed partial class Circle : Entity
    {
        public Point3d Center { get; set; }
        public double Radius { get; set; }
        public override Extents3d GeometricExtents => new Extents3d(
            new Point3d(Center.X - Radius, Center.Y - Radius, Center.Z), new Point3d(Center.X + Radius, Center.Y + Radius, Center.Z));
    }

    /// <summary>A lightweight polyline of straight segments.</summary>
    public sealed partial class Polyline : Entity
    {
        private readonly List<Point2d> vertices = new List<Point2d>();

        public bool Closed { get; set; }

        /// <summary>
        /// Bulge and widths are ignored here, so every segment is straight and GeometricExtents
        /// covers only the vertices; the host's Polyline keeps them, and its arc segments can reach
        /// beyond the vertices.
        /// </summary>
        public void AddVertexAt(int index, Point2d point, double bulge, double startWidth, double endWidth)
        {
            vertices.Insert(index, point);
        }

        public override Extents3d GeometricExtents => Around(vertices.ConvertAll(v => new Point3d(v.X, v.Y, 0)));
    }

    /// <summary>A paper space window onto model space: its centre and size on paper, and the model area it shows.</summary>
    public sealed partial class Viewport : Entity
    {
        public Point3d CenterPoint { get; set; }
        public double Width { get; set; }
        public double Height { get; set; }
        public Point2d ViewCenter { get; set; }
        public double ViewHeight { get; set; }
        public override Extents3d GeometricExtents => new Extents3d(
            new Point3d(CenterPoint.X - Width / 2, CenterPoint.Y - Height / 2, 0), new Point3d(CenterPoint.X + Width / 2, CenterPoint.Y + Height / 2, 0));
    }
}
