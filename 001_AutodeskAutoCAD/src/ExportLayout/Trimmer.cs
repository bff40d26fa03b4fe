/*
 * Classifies an entity as inside, outside or on a boundary entity, and keeps the answer in private
 * state that the read-only properties expose. CheckContainment resets that state and then sets it
 * from CheckBoundingBoxContainment, so the properties reflect only the most recent call. The
 * Trimmer owns the objects in TrimResultObjects. Dispose disposes each of them, then the
 * collection, after which the property returns null.
 */
using System;
using System.Security;
using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.Geometry;
using Grx = Autodesk.AutoCAD.GraphicsInterface;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Windows;
using AcAp = Autodesk.AutoCAD.ApplicationServices.Application;
using Core = Autodesk.AutoCAD.Internal.Utils;
using Autodesk.AutoCAD.ApplicationServices;
using Db = Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.AutoCAD.ExportLayout
{
    public sealed partial class Trimmer : IDisposable
    {
        #region CTOR / DTOR
        /// <summary>
        /// A new Trimmer reports inside, with HasAccurateResults false, until CheckContainment
        /// runs.
        /// </summary>
        public Trimmer()
        {
            _containment = Containment.InsideBoundary;
            _trimSucceeded = false;
            _trimmedResults = new DBObjectCollection();
        }

        private void CleanUp()
        {
            if (_trimmedResults != null)
            {
                for (int i = 0; i < _trimmedResults.Count; i++)
                {
                    // Items that are not a DBObject are skipped rather than disposed.
                    DBObject ent = _trimmedResults[i] as DBObject;
                    if (ent != null)
                        ent.Dispose();
                    ent = null;
                }
                _trimmedResults.Dispose();
                _trimmedResults = null;
            }
        }

        /// <summary>
        /// Passing false releases nothing; only Dispose(true) frees the result objects.
        /// </summary>
        protected void Dispose(bool bExplicitCleanup)
        {
            if (bExplicitCleanup)
                CleanUp();
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion

        #region Functional(public)
        public void CheckContainment(Entity ent, Entity boundary)
        {
            _trimmedResults.Clear();
            _trimSucceeded = false;
            // Defaults to on-boundary. Only a definite inside or outside answer overrides it, and
            // only those answers set HasAccurateResults.
            _containment = Containment.OnBoundary;

            Containment preciseContainment = Containment.OnBoundary;

            preciseContainment = CheckBoundingBoxContainment(ent, boundary);
            if (preciseContainment == Containment.OutsideBoundary)
            {
                _trimSucceeded = true;
                _containment = Containment.OutsideBoundary;
            }
            else if (preciseContainment == Containment.InsideBoundary)
            {
                _trimSucceeded = true;
                _containment = Containment.InsideBoundary;
            }
        }

        public DBObjectCollection TrimResultObjects { get { return _trimmedResults; } }
        public bool HasAccurateResults { get { return _trimSucceeded; } }
        public bool EntityCompletelyInside { get { return _containment == Containment.InsideBoundary; } }
        /// <summary>
        /// After CheckContainment, this is true exactly when HasAccurateResults is false.
        /// </summary>
        public bool EntityOnBoundary { get { return _containment == Containment.OnBoundary; } }
        public bool EntityCompletelyOutside { get { return _containment == Containment.OutsideBoundary; } }
        #endregion

        #region Members
        private bool _trimSucceeded;
        private Containment _containment;
        private DBObjectCollection _trimmedResults;

        private enum Containment { InsideBoundary = 0, OnBoundary = 1, OutsideBoundary = 2 }
        #endregion
    }
}
