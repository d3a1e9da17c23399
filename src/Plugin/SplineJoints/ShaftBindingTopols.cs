/*
 * Holds the shaft or hub faces a spline joint binds to as live references. These can be turned
 * into stored identifiers, reduced to a single owning operation, or deleted from the document.
 * TopolRefsFragmentUnload uses such a set to get a fragment for one side: it first deletes the
 * reference objects through Flush, then either reuses a Fragment3D owner or saves the owner
 * operation as a part through DetailCreator. ShaftBindingTopols carries faces that have already
 * been resolved.
 */
namespace TFlex.Gears.Plugin.SplineJoints

{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using TFlex.Model;
    using TFlex.Model.Model3D;
    using TFlex.Model.Model3D.Geometry;

    class ShaftBindingTopolRefs
    {
        internal TopolReference End { get; set; }
        internal TopolReference Cylinder { get; set; }
        internal TopolReference Cone { get; set; }
        internal Key.TypeOfConnectedSurface ConnectedSurface { get; set; }

        /// <summary>
        /// The pair that is checked depends on the surface type: Cylinder checks End and Cylinder,
        /// and any other value checks End and Cone. So a set with only Cone filled is empty under
        /// the Cylinder type.
        /// </summary>
        public bool IsEmpty ()
        {
            switch (ConnectedSurface)
            {
                case Key.TypeOfConnectedSurface.Cylinder:
                    return End == null && Cylinder == null;

                default:
                    return End == null && Cone == null;
            }
        }

        /// <summary>
        /// A missing or disposed reference leaves the matching identifier unset.
        /// </summary>
        public ShaftBindingTopolIdentifiers GetIds ()
        {
            var ids = new ShaftBindingTopolIdentifiers ();
            if (End != null && !End.IsDisposed)
            {
                ids.End = End.Topol.Identify;
            }

            if (Cylinder != null && !Cylinder.IsDisposed)
            {
                ids.Cylinder = Cylinder.Topol.Identify;
            }

            if (Cone != null && !Cone.IsDisposed)
            {
                ids.Cone = Cone.Topol.Identify;
            }

            return ids;
        }

        /// <summary>
        /// Each live reference maps to its owner's top operation, or to the owner itself when it
        /// has none. A result comes back only when these reduce to exactly one distinct operation.
        /// For example, End and Cylinder on the same operation give that operation; two different
        /// operations, or no live references, give null.
        /// </summary>
        public Operation GetTopolOwner ()
        {
            var operations =
                new[] { End, Cylinder, Cone }.Select(it =>
                    {
                        if (it == null || it.IsDisposed)
                        {
                            return null;
                        }

                        var operation = it.Owner as Operation;
                        return operation?.TopOperation ?? operation;
                    }).Where(it => it != null).Distinct().ToList();

            if (operations.Count != 1)
            {

                return null;
            }

            return operations.FirstOrDefault();
        }

        /// <summary>
        /// The document is taken from the owner, or else from the first live reference. With a
        /// non-fragment owner, every topology reference in the document whose parents are all that
        /// owner is deleted; with no owner, only the held references are deleted. The fields are
        /// cleared in every case, including a Fragment3D owner where nothing is deleted.
        /// </summary>
        internal void Flush (Operation owner)
        {
            var doc = owner?.Document;
            if (doc == null && End != null && !End.IsDisposed)
            {
                doc = End.Document;
            }

            if (doc == null && Cylinder != null && !Cylinder.IsDisposed)
            {
                doc = Cylinder.Document;
            }

            if (doc == null && Cone != null && !Cone.IsDisposed)
            {
                doc = Cone.Document;
            }

            if (doc != null && !(owner is Fragment3D))
            {
                IEnumerable<TopolReference> topolReferences;
                if (owner != null)
                {
                    topolReferences = doc
                        .GetObjects()
                        .OfType<TopolReference> ()
                        .Where(topolRef => topolRef.Parents.All(parent => parent.Object == owner));
                }
                else
                {
                    topolReferences = new[] { End, Cylinder, Cone }.Where(
                        it => it != null);
                }
                doc.DeleteObjects(new ObjectArray(topolReferences),
                    new DeleteOptions(true));
            }

            End = null;
            Cylinder = null;
            Cone = null;
        }
    }

    class TopolRefsFragmentUnload
    {
        internal bool ErrorUnloading { get; private set; }
        private readonly ShaftBindingTopolRefs _shaftTopolRefs;

        internal TopolRefsFragmentUnload(ShaftBindingTopolRefs shaftTopolRefs)
        {
            _shaftTopolRefs = shaftTopolRefs;
        }

        /// <summary>
        /// Returns false and leaves the references untouched when the set is empty. Otherwise the
        /// references are flushed before unloading, and success means a fragment came back.
        /// </summary>
        internal bool TryUnload(out Fragment3D unloaded, int keywayEntity,
            Operation owner)
        {
            unloaded = null;
            ErrorUnloading = false;
            if (_shaftTopolRefs.IsEmpty ())
            {
                return false;
            }

            _shaftTopolRefs.Flush(owner);
            unloaded = UnloadOper(keywayEntity, owner);
            return unloaded != null;
        }

        /// <summary>
        /// A Fragment3D owner is returned as it is, with no part saved, so the prefix is unused in
        /// that case.
        /// </summary>
        static Fragment3D UnloadOper(int keywayEntity, Operation operation)
        {
            string prefix = SelectNamePrefix(keywayEntity);
            if (operation is Fragment3D fragment)
            {
                return fragment;
            }

            return new DetailCreator(operation).UnloadOperationToPart(prefix);
        }

        private static string SelectNamePrefix(int entityNumber)
        {
            // 0 selects the shaft prefix and any other number selects the hub prefix.
            return entityNumber == 0
                ? Properties.Resources.IDS_KeyJoint_FragmentPrefix_Shaft
                : Properties.Resources.IDS_KeyJoint_FragmentPrefix_Hub;
        }
    }

    class ShaftBindingTopols
    {
        internal ModelFace EndFace { get; set; }
        internal ModelFace CylinderFace { get; set; }
        internal ModelFace ConeFace { get; set; }
    }
}
