/*
 * Creates, updates or removes the hole operation for one bore of a key joint, keyed by an index.
 * NewInstance picks an editor by the bore's runtime type, and Run drives EditHole. EditHole finds
 * the hole and a coordinate node through index-based attributes and moves the node to the bore
 * centre. It then finds the matching face, adds one hole there and lets the subclass set its
 * parameters. Objects queued in ObjectsToDelete and _objectsToDispose during the edit are deleted
 * and disposed in Run's finally block.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Path = System.IO.Path;

using TFlex;
using TFlex.Model;
using TFlex.Gears.Plugin.Key;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;

namespace TFlex.Gears.Plugin.KeyJoints
{
    class HoleEditor
    {
        /// <summary>
        /// Bore data for the hole. It is null for editors made by NewInstance's default case, and
        /// running such an editor removes any existing hole.
        /// </summary>
        protected readonly Bore _input;
        readonly int _index;
        private const string HoleAttribFormat = "TFGearPlugin_KeyJoint_Hole{0}";
        readonly Operation _topOperation;
        
        /// <summary>
        /// Objects queued for deletion during an edit, including a hole whose edit failed; Run
        /// deletes the ones still live after the edit ends.
        /// </summary>
        protected readonly List<ModelObject> ObjectsToDelete = new List<ModelObject>();
        readonly string _holeAttrib;
        /// <summary>
        /// Solid and bodies enumerated by GetFaceForHole; Run disposes them after the edit, while
        /// faces that do not match are disposed at once.
        /// </summary>
        readonly List<IDisposable> _objectsToDispose = new List<IDisposable>();
        protected Document Document { get; }

        /// <summary>
        /// Attribute that tags the coordinate node for this bore index; the node is only looked up
        /// here, never created.
        /// </summary>
        string HoleNodeAttrib => string.Format("TFGearPlugin_KeyPrototype_BoreCenterPoint{0}", _index);
        
        protected virtual string HoleFragmentName => "";

        protected HoleEditor(Bore input, int index, Operation topOperation, Document doc)
        {
            _input = input;
            _index = index;
            _topOperation = topOperation;
            _holeAttrib = string.Format(HoleAttribFormat, _index);
            Document = doc;
        }

        /// <summary>
        /// Chooses the editor by the bore's runtime type. Any other bore, or null, gets a base
        /// editor with null input, so running it removes the existing hole for this index.
        /// </summary>
        public static HoleEditor NewInstance(Bore input, int index, Operation topOperation, Document doc)
        {
            switch (input)
            {
                case PlainBore plainBore:
                    return new PlainHoleEditor(plainBore, index, topOperation, doc);
                case ThreadedBore threadedBore:
                    return new ThreadedHoleEditor(threadedBore, index, topOperation, doc);
                default:
                    return new HoleEditor(null, index, topOperation, doc);
            }
        }

        /// <summary>
        /// Returns true without touching the document when bore creation is turned off. Otherwise
        /// it returns EditHole's result, or false if EditHole throws. The finally block runs on
        /// every path past the setting check, deleting queued objects that are still live and
        /// disposing the enumerated geometry.
        /// </summary>
        public bool Run()
        {
            if (!CommonSettings.CreateBoresInKeys) 
                return true;
            try
            {
                return EditHole();
            }
            catch (Exception)
            {
                // ignored
            }
            finally
            {
                //BUG TFD2018-4402 на стадии выполнения макроса не применяются изменения
                // поэтому удаляем вручную
                var toDelete = ObjectsToDelete.Where(it => it != null && !it.IsDisposed).ToList();
                Document.DeleteObjects(new ObjectArray(toDelete), new DeleteOptions(true)
                {
                    Exclude = true
                });
                foreach (var disposable in _objectsToDispose)
                {
                    disposable?.Dispose();
                }
            }
            return false;
        }

        internal Hole GetHoleOperation()
        {
            return Document.GetObjectByAttribute<Hole>(_holeAttrib);
        }

        private bool EditHole()
        {
            if (Document == null)
                return false;
            var holeOper = GetHoleOperation();
            // With no input or no top operation the edit means removal. An existing hole is
            // deleted directly, with Exclude set only when the hole is not its own top operation,
            // and the result counts as success.
            if (_input == null || _topOperation == null || Document == null)
            {
                if (holeOper != null)
                {
                    var top = holeOper.TopOperation;

                    Document.DeleteObjects(new ObjectArray(holeOper), new DeleteOptions(true)
                    {
                        Exclude = top != holeOper
                    });
                }
                return true;
            }
            // If the hole fragment file cannot be found, the existing hole is queued for deletion
            // and the call still succeeds.
            string holeFragmentPath = Application.FindPathName(HoleFragmentName);
            if (string.IsNullOrEmpty(holeFragmentPath))
            {
                if (holeOper != null)
                    ObjectsToDelete.Add(holeOper);
                return true;
            }
            bool wasRollback = false;

            // Failure path shared by the later steps: queues the hole for deletion by Run and
            // undoes the rollback if one was made.
            void Cleanup()
            {
                ObjectsToDelete.Add(holeOper);
                if (wasRollback)
                {
                    holeOper.CancelRollback();
                }
            }

            // A new hole is tagged with the index attribute, so the next run finds and edits it
            // instead of creating another.
            if (holeOper == null)
            {
                holeOper = new Hole(holeFragmentPath, Document);
                holeOper.GetAttributes().SetTextAttribute(_holeAttrib, "1");
            }
            else
            {
                // An existing hole is rolled back to its parents, emptied from the last index
                // down, and pointed at the current fragment file, so it ends up holding only the
                // hole added below.
                wasRollback = holeOper.RollbackToParents();
                for (int i = holeOper.HoleCount - 1; i >= 0; i--)
                {
                    if (!holeOper.DeleteHole(i))
                    {
                        Cleanup();
                        return false;
                    }
                }
                holeOper.FileName = holeFragmentPath;
            }
            // The hole's position comes from the tagged coordinate node, which is set to the bore
            // centre; a missing node fails the edit.
            var node3D = GetHoleNode();
            if (!EditNode3D(node3D))
            {
                Cleanup();
                return false;
            }
            // Changes are applied after the node moves and again before the hole is added.
            Document.ApplyChanges();
            var face = GetFaceForHole();
            if (face == null)
            {
                Cleanup();
                return false;
            }
            Document.ApplyChanges();
            // The hole is added on the found face at the node, then the subclass sets its
            // parameters. Any failure here leaves the hole queued for deletion.
            if (!holeOper.AddHole(face, node3D))
            {
                Cleanup();
                return false;
            }
            if (!SetHoleOperParams(holeOper))
            {
                Cleanup();
                return false;
            }

            if (wasRollback)
            {
                holeOper.CancelRollback();
            }
            return true;
        }

        protected virtual bool SetHoleOperParams(Hole holeOper)
        {
            return true;
        }

        /// <summary>
        /// Returns the first face of the top operation's bodies that RangePoint maps the scaled
        /// centre onto itself and whose direction is colinear with the snap normal, or null. The
        /// centre is scaled by 0.001 here, while EditNode3D writes unscaled coordinates.
        /// </summary>
        private ModelFace GetFaceForHole()
        {
            Point3D boreCenterPoint = _input.BoreCenterPoint * 0.001;
            ModelSolid solid = _topOperation.Geometry.Solid;
            _objectsToDispose.Add(solid);
            foreach (ModelBody body in solid.OfType<ModelBody>())
            {
                _objectsToDispose.Add(body);
                foreach (ModelFace face in body.Faces.OfType<ModelFace>())
                {
                    var ptr = face.RangePoint(boreCenterPoint);
                    if (ptr == boreCenterPoint)
                    {
                        var norm = face.Geometry.Direction;
                        if (norm?.Colinear(_input.BoreSnapFaceNormalDirection) == true)
                        {
                            return face;
                        }
                    }
                    face.Dispose();
                }
            }
            return null;
        }

        protected CoordinateNode3D GetHoleNode()
        {
            return Document.GetObjectByAttribute<CoordinateNode3D>(HoleNodeAttrib);
        }

        /// <summary>
        /// Writes the bore centre into the node's X, Y and Z as new parameters; returns false only
        /// when the node is null.
        /// </summary>
        private bool EditNode3D(CoordinateNode3D node3D)
        {
            if (node3D == null)
                return false;
            node3D.X = new Parameter(_input.BoreCenterPoint.X);
            node3D.Y = new Parameter(_input.BoreCenterPoint.Y);
            node3D.Z = new Parameter(_input.BoreCenterPoint.Z);
            return true;
        }
    }

    class PlainHoleEditor : HoleEditor
    {
        protected override string HoleFragmentName => "<Hole Features>Hole for fasteners.grb";

        PlainBore BoreInput => _input as PlainBore;

        public PlainHoleEditor(PlainBore input, int index, Operation topOperation, Document doc) : base(input, index, topOperation, doc)
        {
        }

        /// <summary>
        /// Fills hole 0, the single hole EditHole just added, from the plain bore. BoreFormIndex
        /// picks the form from the through or the blind type table, according to IsBoreBlind. For
        /// example, index 3 with a two-entry table returns false, and EditHole then queues the hole
        /// for deletion.
        /// </summary>
        protected override bool SetHoleOperParams(Hole holeOper)
        {
            if (!base.SetHoleOperParams(holeOper))
                return false;
            bool isThroughtHole = !BoreInput.IsBoreBlind;
            var ph = new PlainHoleParameters(holeOper, 0)
            {
                Diameter = BoreInput.BoreDiameter,
                IsThrought = isThroughtHole,
                Length = BoreInput.BoreLength,
                HeadLength = BoreInput.BoreBoltHeadHoleLength,
                HeadDiameter = BoreInput.BoreBoltHeadHoleDiameter,
                IsReversed = BoreInput.IsBoreReversed,
                Facet = BoreInput.BoreFacetValue
            };
            holeOper.End = BoreInput.IsBoreBlind ? Hole.EndType.Blind : Hole.EndType.Throught;
            var index = BoreInput.BoreFormIndex;
            if (isThroughtHole)
            {
                if (index < 0 || index >= PlainHoleParameters.ThroughtHoleTypes.Length) return false;
                ph.ThroughtHoleType = PlainHoleParameters.ThroughtHoleTypes[index];
            }
            else
            {
                if (index < 0 || index >= PlainHoleParameters.BlindHoleTypes.Length) return false;
                ph.BlindHoleType = PlainHoleParameters.BlindHoleTypes[index];
            }
            return true;
        }   
    }

    class ThreadedHoleEditor : HoleEditor
    {
        protected override string HoleFragmentName => "<Hole Features>Threaded hole.grb";


        ThreadedBore BoreInput => _input as ThreadedBore;

        public ThreadedHoleEditor(Bore input, int index, Operation topOperation, Document doc) : base(input, index, topOperation, doc)
        {
        }
        /// <summary>
        /// Same flow as the plain editor, but for a threaded hole. The facet follows the automatic
        /// setting and the countersink angle is fixed at 120 instead of being taken from the bore.
        /// </summary>
        protected override bool SetHoleOperParams(Hole holeOper)
        {
            if (!base.SetHoleOperParams(holeOper))
                return false;
            bool isThroughtHole = !BoreInput.IsBoreBlind;
            var ph = new ThreadedHoleParameters(holeOper, 0)
            {
                Diameter = BoreInput.BoreDiameter,
                Length = BoreInput.BoreLength,
                IsThrought = isThroughtHole,
                ThreadLength = BoreInput.BoreThreadLength,
                HeadDiameter = BoreInput.BoreBoltHeadHoleDiameter,
                HeadLength = BoreInput.BoreBoltHeadHoleLength,
                IsReversed = BoreInput.IsBoreReversed,
                IsThreadCutThrought = BoreInput.IsBoreThreadCutThrough,
                IsFacetAutoByGost = true,
                CounterSinkAngle = 120
            };
            holeOper.End = BoreInput.IsBoreBlind ? Hole.EndType.Blind : Hole.EndType.Throught;
            var index = BoreInput.BoreFormIndex;
            if (isThroughtHole)
            {
                if (index < 0 || index >= ThreadedHoleParameters.ThroughtHoleTypes.Length) return false;
                ph.ThroughtHoleType = ThreadedHoleParameters.ThroughtHoleTypes[index];
            }
            else
            {
                if (index < 0 || index >= ThreadedHoleParameters.BlindHoleTypes.Length) return false;
                ph.BlindHoleType = ThreadedHoleParameters.BlindHoleTypes[index];
            }
            return true;
        }
    }
}
