/*
 * Decides whether a picked element may be selected, checking it against a list of accepted object
 * types. The base check walks the list in order and returns on the first type whose test gives an
 * answer. Cylinder faces pass, plane faces pass when they have a circular edge, edges pass when
 * their curve is a circle, and an LCS passes when its type equals the picked group. The two
 * derived filters reject every pick.
 */
using System.Collections.Generic;
using System.Linq;
using TFlex.Command;
using TFlex.Model;
using TFlex.Model.Model3D.Geometry;
using TFlex.Model.Model3D;

namespace TFlex.Gears.Plugin
{
    /// <summary>
    /// Базовый класс для классов фильтров выбора выступающих цилиндрических и плоских кольцевых граней.
    /// </summary>
    class GeometricFilterBase
    {
        private List<ObjectType> ObjectTypes { get; set; }

        public GeometricFilterBase(List<ObjectType> objectTypes)
        {
            ObjectTypes = objectTypes;            
        }

        /// <summary>
        /// Проверка выбираемого элемента на возможность его выделения для дальнейшей обработки.
        /// </summary>
        /// <param name="e">Аргументы события выбора элемента.</param>
        /// <returns>Признак окончания обработки выбора элемента.</returns>
        internal virtual bool CanSelectObject(SelectEventArgs e)
        {
            foreach(var objectType in ObjectTypes)
            {
                // && binds tighter than ||, so a type is examined when it equals the picked group,
                // or when it is a face, circular-edge or line-or-arc type and the group is
                // LineArc.
                if (objectType == e.GroupType || 
                    (objectType == ObjectType.PlanarFace ||
                    objectType == ObjectType.CylindricalFace ||
                    objectType == ObjectType.CircularEdge ||
                    objectType == ObjectType.LineOrArc)
                    && e.GroupType == ObjectType.LineArc)
                {
                    switch (objectType)
                    {
                        case ObjectType.PlanarFace:
                        case ObjectType.CylindricalFace:
                            // For a face type the plane result is final: a plane with no circular
                            // edge returns false without trying later list entries, while other
                            // surfaces fall through to the next type.
                            TopolReference face = e.Object as TopolReference;
                            if (face != null && face.Topol is ModelFace)
                            {
                                ModelFace topologyFace = face.Topol as ModelFace;

                                if (topologyFace.Surface is PlaneSurface)
                                {
                                    return topologyFace.Edges.OfType<ModelEdge>().Any(edge => edge.Curve is CircleCurve);
                                }
                                else if (topologyFace.Surface is CylinderSurface)
                                {
                                    return true;
                                }
                            }
                            break;
                        case ObjectType.CircularEdge:
                            var ceFace = e.Object as TopolReference;
                            if (ceFace != null && ceFace.Topol is ModelEdge)
                            {
                                // The edge passes only when its curve is a circle.
                                var modelFace = (ModelEdge)ceFace.Topol;
                                return modelFace.Curve is CircleCurve;
                            }
                            break;
                    }
                    if (objectType == ObjectType.Lcs)
                    {
                        return true;
                    }
                }
            }

            // No list entry accepted the pick; an empty list also ends here.
            return false;
        }
    }

    /// <summary>
    /// Класс, реализующий фильтр выбора выступающих цилиндрических граней.
    /// </summary>
    class CylinderFaceFilter : GeometricFilterBase
    {
        public CylinderFaceFilter(List<ObjectType> objectTypes)
            : base(objectTypes)
        {

        }

        internal override bool CanSelectObject(SelectEventArgs e)
        {
            return false;
        }
    }

    /// <summary>
    /// Класс, реализующий фильтр выбора выступающих плоских кольцевых граней.
    /// </summary>
    class PlanarRoundFaceFilter : GeometricFilterBase
    {
        public PlanarRoundFaceFilter(List<ObjectType> objectTypes)
            : base(objectTypes)
        {
        }

        internal override bool CanSelectObject(SelectEventArgs e)
        {
            return false;
        }
    }
};
