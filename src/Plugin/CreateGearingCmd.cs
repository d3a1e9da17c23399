using System;
using System.Collections.Generic;

using TFlex.Drawing;
using TFlex.Model;
using TFlex.Model.Model2D;
using TFlex.Gears.Plugin.ProxyObjects;
using System.Linq;

namespace TFlex.Gears.Plugin
{
    // ReSharper disable RedundantNameQualifier
    using Math = System.Math;
    
    /// <summary>
    /// Представляет команду вычисления и построения зацепления зубчатой пары в двухмерном и трехмерном варианте. 
    /// </summary>
    class CreateGearingCmd
    {
        /// <summary>
        /// Поворачивает в пространстве элементы зубчатой передачи так, чтобы они находились в требуемой взаимной координации
        /// </summary>
        /// <param name="ratio"> Передаточное отношение </param>
        /// <param name="gearingInfo"> Угол поворота шестерни и координаты конечной точки зацепления </param>
        /// <param name="document"> Документ, внутри которого выполняется построение  </param>
        /// <param name="gearPair"> Описание зубчатой пары </param>
        internal static void RotateFragments(double ratio, GearingInfo gearingInfo, Document document, GearPair gearPair)
        {
            // All rotations and the contact-point move fall inside one change block, so they form
            // a single undoable step named by this resource.
            document.BeginChanges(Properties.Resources.IDS_NextIntersectionActionName);

            RotateToAngle(ratio, gearingInfo.PinionRotation, gearPair);
            UpdateContactPoint(gearPair.ContactPoint, gearingInfo.ContactPoint, gearPair.Parameters.Module);
            // A light regenerate that skips projections and links, so repeated stepping stays
            // fast. The geometry must be updated before EndChanges commits.
            document.Regenerate(new RegenerateOptions { Projections = false, Full = false, UpdateAllLinks = false });
            
            document.EndChanges();
        }

        /// <summary>
        /// обновляет координаты точки контакта
        /// </summary>
        /// <param name="holder"> Точка контакта </param>
        /// <param name="contactPoint"> Координаты </param>
        private static void UpdateContactPoint(ReferenceHolder<CircleOutline> holder, Drawing.Point contactPoint, double module)
        {
            // A contact point at exactly (0, 0) is treated as "no contact" and hides the marker. A
            // real contact at the origin would therefore be hidden too.
            CircleOutline outline = holder.Value;

            if (outline != null && (contactPoint.X != 0 || contactPoint.Y != 0))
            {
                // This cast assumes the centre node is a free node. Any other node type makes node
                // null, and the assignment below then throws.
                FreeNode node = outline.CenterNode as FreeNode;

                node.X = contactPoint.X;
                node.Y = contactPoint.Y;
                // The marker radius scales with the module so it stays visible at any gear size.
                // For example, a module of 2 gives a radius of 0.2.
                outline.Radius = 0.1 * module;

                // Hiding is reached even when outline is null, so TFlexUtils receives null in that
                // case.
                TFlexUtils.ShowModelObject(outline);
            }
            else
                TFlexUtils.HideModelObject(outline);
        }

        /// <summary>
        /// Turns the gear by the pinion angle divided by the ratio. For example, a pinion angle of
        /// 30° with a ratio of 2 turns the gear 15°. External pairs turn the gear the opposite way;
        /// internal pairs turn both the same way.
        /// </summary>
        private static void RotateToAngle( double ratio, double pinionAngle, GearPair gearPair)
        {
            double gearAngle = pinionAngle / ratio;

            if (gearPair.Parameters.Type == GeneralUtils.Type.External)
                gearAngle *= -1;

            TFlex.Model.Model2D.Fragment pinion = gearPair.Pinion2D.GetValue() as TFlex.Model.Model2D.Fragment;
            TFlex.Model.Model2D.Fragment gear = gearPair.Gear2D.GetValue() as TFlex.Model.Model2D.Fragment;

            // If either fragment cannot be resolved, nothing is rotated, so the two gears never
            // end up out of step.
            if (pinion != null && gear != null)
            {
                pinion.Angle = ClampAngle(pinionAngle);
                gear.Angle = ClampAngle(gearAngle);
            }
        }

        /// <summary>
        /// Возвращает слой по имени
        /// </summary>
        /// <param name="document"> Документ, внутри которого выполняется построение  </param>
        /// <param name="name"> Название слоя </param>
        internal static Layer GetLayerByName(Document document, string name)
        {
            // Exact, case-sensitive name match. The first layer with that name is returned, or
            // null if none matches.
            foreach (Layer layer in document.GetLayers())
            {
                if (layer.Name.Equals(name))
                    return layer;
            }

            return null;
        }

        /// <summary>
        /// Строит линию контакта, точку контакта и граничные окружности зацепления 
        /// </summary>
        /// <param name="gearData"> Параметры зацепления </param>
        /// <param name="intersection"> Кинематические параметры точки контакта </param>
        /// <param name="document"> Документ, внутри которого выполняется построение  </param>
        /// <param name="gearPair"> Описание зубчатой пары </param>
        internal static void ShowIntersection(GearData gearData, GearingIntersection intersection, Document document, GearPair gearPair)
        {
            document.BeginChanges(Properties.Resources.IDS_NextIntersectionActionName);

            Layer layer = GetLayerByName(document, Constants.GearingElementsLayerName);
            if (layer != null)
                layer.Hidden = false;

            // Uses the ratio of the second gear. This assumes GearModelDatas holds at least two
            // entries, otherwise the index throws.
            RotateToAngle(gearData.GearModelDatas[1].gearData2D.GearRatio, intersection.PinionAngle, gearPair);

            CircleOutline outline = gearPair.IntersectionCircle.GetValue() as CircleOutline;
            if (outline != null)
            {
                TFlexUtils.ShowModelObject(outline);

                Drawing.Point point = intersection.IntersectionPoint;

                // Slightly larger than the contact-point marker (0.15 versus 0.1 of the module),
                // so the intersection circle stays visible around it.
                outline.Radius = 0.15 * gearPair.Parameters.Module;

                FreeNode node = outline.CenterNode as FreeNode;

                node.X = point.X;
                node.Y = point.Y;
            }

            TFlex.Model.Model2D.Area area = gearPair.IntersectionArea.Value;
            if (area != null)
                TFlexUtils.ShowModelObject(area);

            // The moving contact marker is hidden while a fixed intersection is shown, so only one
            // point marker is visible at a time.
            TFlex.Model.Model2D.CircleOutline contactPoint = gearPair.ContactPoint.Value;
            if (contactPoint != null)
                TFlexUtils.HideModelObject(contactPoint);

            document.Regenerate(new RegenerateOptions { Projections = false, Full = false, UpdateAllLinks = false });
            document.EndChanges();
        }

        /// <summary>
        /// Поворачивает двухмерные фрагменты построенного колеса
        /// </summary>
        /// <param name="document"> Документ текущего построения </param>
        /// <param name="gearPair"> Описание зубчатой пары </param>
        /// <param name="reverse"> Флаг, определяющий направление вращения (по часовой стрелке,истина), или против (ложь). </param>
        /// <param name="deltaTime"> Время прошедшее с последнего обновления сцены </param>
        internal static void Rotate2DFragments(Document document, GearPair gearPair, bool reverse, double deltaTime)
        {
            // Recalculates the pair on every frame, so speed or ratio changes made by the user
            // take effect on the next tick.
            CalculatedGearData calculated = new CalculatedGearData(gearPair, new MaterialLoader(document));
            calculated.Recalculate(new CalculationOptions());

            GearData gearData = calculated.GearData;
            List<GearModelData> gearModelDatas = gearData.GearModelDatas;

            // Animates only when the calculation produced exactly the expected number of gear
            // models, and does nothing otherwise.
            if (gearModelDatas != null && gearModelDatas.Count == Constants.gearCount)
            {
                double multiplier = 1.0;
                if (gearPair.Parameters.AnimationSpeed == AnimationSpeed.HalfSpeed)
                    multiplier = 0.5;
                else if (gearPair.Parameters.AnimationSpeed == AnimationSpeed.Double)
                    multiplier = 2.0;

                // Caps the frame time so a long pause does not produce a large jump in angle.
                // LimitNumberDelta is multiplied by 1000 to match deltaTime.
                deltaTime = Math.Min(deltaTime, gearData.PowerCharacteristics.LimitNumberDelta * 1000.0);

                // Turns revolutions per second into degrees per unit of deltaTime. The division by
                // 1000 treats deltaTime as milliseconds. For example, 1 rev/s gives 0.36° per ms.
                double angleSpeed = gearData.PowerCharacteristics.RevolutionSec * 360.0 / 1000.0;

                // The modulo is applied after the multiplication, to the whole product.
                double angleDelta = multiplier * angleSpeed * deltaTime % 360;

                double pinionAngleDelta = gearModelDatas[0].gearData2D.GearRatio * angleDelta;
                // The pinion delta is multiplied by its ratio, while the gear delta is divided by
                // its own ratio, so the two ratios enter in opposite ways.
                double gearAngleDelta   = 1 / gearModelDatas[1].gearData2D.GearRatio * angleDelta;

                if (gearPair.Parameters.Type == GeneralUtils.Type.External)
                    gearAngleDelta *= -1;

                // Both deltas are flipped together, so reversing keeps the pair meshed.
                if (!reverse)
                {
                    pinionAngleDelta *= -1;
                    gearAngleDelta *= -1;
                }

                TFlex.Model.Model2D.Fragment pinion = gearPair.Pinion2D.GetValue() as TFlex.Model.Model2D.Fragment;
                TFlex.Model.Model2D.Fragment gear = gearPair.Gear2D.GetValue() as TFlex.Model.Model2D.Fragment;

                if (pinion != null && gear != null)
                {
                    // Each step adds to the fragment's current angle, so any rounding error
                    // accumulates across frames.
                    pinion.Angle = ClampAngle(pinion.Angle.Value + pinionAngleDelta);
                    gear.Angle = ClampAngle(gear.Angle.Value + gearAngleDelta);

                    document.Regenerate(new RegenerateOptions { Projections = false, Full = false, UpdateAllLinks = false });
                }
            }
        }

        /// <summary>
        /// Normalises an angle to [0, 360). For example, -30 becomes 330, and 725 becomes 5.
        /// </summary>
        private static double ClampAngle(double angle)
        {
            while (angle < 0)
                angle += 360;

            return angle % 360;
        }
    }
}
