/*
 * Decides whether an object the user picks during a command may be selected, based on the
 * command's filter state, whether object binding is on, and the gear type. Select first asks the
 * filter state, checking composite bodies as solid bodies. It then accepts group picks or single
 * objects by their type and, for faces, by their geometry, and writes the verdict to e.Result.
 */
using System.Linq;
using TFlex.Command;
using TFlex.Gears.GeneralUtils;
using TFlex.Model;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;

namespace TFlex.Gears.Plugin
{
    internal class Selector
    {
        private readonly BaseMachineryCommand.SelectionFilterState _selectionFilterState;
        private readonly FilterOwner _filterOwner;
        private readonly bool _objectBinding;
        private readonly Type _type;
        private readonly bool _isGear;

        public Selector(BaseMachineryCommand.SelectionFilterState selectionFilterState, FilterOwner filterOwner, bool objectBinding, Type type, bool isGear = false)
        {
            _selectionFilterState = selectionFilterState;
            _filterOwner = filterOwner;
            _objectBinding = objectBinding;
            _type = type;
            _isGear = isGear;
        }
        /// <summary>
        /// Событие происходит в тот момент когда должен выбраться или измениться выбранный пользователем объетк.
        /// </summary>
        /// <param name="e">Объект с данными о событии</param>
        public void Select(SelectEventArgs e)
        {
            bool result = false;
            // The rack-and-gear case blocks parts, composite-body faces and archive objects, so
            // only surfaces stay selectable.
            bool internalGear = _type == Type.Rack && _isGear;
            // A refusal by the filter ends the check here with e.Result set to false.
            if(!_selectionFilterState.CanSelect(_filterOwner, e.GroupType == ObjectType.CompositeBody ? ObjectType.SolidBody3D : e.GroupType))
            {
                e.Result = false;
                return;
            }
            if(e.Mode == SelectEventArgs.SelectMode.Group && !internalGear) // для групповых выборов
            {
                if(_objectBinding && (e.GroupType == ObjectType.Part || e.GroupType == ObjectType.CompositeBody || e.GroupType == ObjectType.Surface || e.GroupType == ObjectType.ArchiveObject))
                {
                    result = true;
                }
            }
            // Group-mode surfaces are accepted even in the rack-and-gear case, which the check
            // above excludes.
            if(e.Mode == SelectEventArgs.SelectMode.Group && _objectBinding && e.GroupType == ObjectType.Surface) // для беговой дорожки
            {
                result = true;
            }
            // Single picks need a non-null object and object binding, and any object not matched
            // below stays rejected.
            if(e.Mode == SelectEventArgs.SelectMode.Single && e.Object is object && _objectBinding)
            {
                if(e.Object.GroupType == ObjectType.Part && !internalGear)
                {
                    result = true;
                }
                if(e.Object.GroupType == ObjectType.CompositeBody)
                {
                    if(e.Object is TopolReference body && body.Topol is ModelFace face && !internalGear)
                    {
                        if(face.Surface is PlaneSurface)
                        {
                            // A planar face qualifies only if at least one of its edges is a
                            // circle, so a face bounded only by straight edges is rejected.
                            result = face.Edges.OfType<ModelEdge>().Any(edge => edge?.Geometry?.Curve is ModelCircleCurve);
                        }
                        else
                        {
                            if(face.Surface is CylinderSurface && !internalGear)
                            {
                                result = true;
                            }
                        }
                    }
                }

                if(e.Object.GroupType == ObjectType.Surface)
                {
                    result = true;
                }

                if(e.Object.GroupType == ObjectType.ArchiveObject && !internalGear)
                {
                    // Archive objects are accepted only when TFlexUtils reports them as detail
                    // objects.
                    result = TFlexUtils.IsDetailObject(e.Object);
                }
            }

            e.Result = result;
        }
    }
}
