/*
 * Builds preview lines that show a cylindrical gear, bevel gear or worm connected to a shaft step.
 * These are boundary lines where the gear body begins and ends, tooth hatching for cylindrical
 * gears, and dash-dot pitch lines. The constructor creates one GearingNodeCreator per side of the
 * step, both sharing the step's modification and proxy operation. It then runs Calculate once,
 * which reads the node coordinates from those creators, so they must exist first. All output goes
 * into ProxyIllustration, which stays empty when the step has no connected proxy operation.
 */
using OxyPlot;
using OxyPlot.Series;
using System.Collections.Generic;
using TFlex.Gears.GeneralUtils;
using TFlex.Gears.Plugin.Machinery;
using TFlex.Model;

namespace TFlex.Gears.Plugin.Shaft
{

    internal class GearingOnShaftPreview
    {
        internal List<LineSeries> ProxyIllustration { get; } = new List<LineSeries>();

        internal ShaftStepInput _sourceStep;

        /// <summary>
        /// This style is used for boundary and hatching lines, while AxisStyle and AxisColor style
        /// the pitch lines.
        /// </summary>
        internal OxyColor LineColor = OxyColors.Black;
        internal LineStyle LineStyle;
        internal LineStyle AxisStyle = LineStyle.DashDot;
        internal OxyColor AxisColor = OxyColors.Red;
        Document _doc;
        GearingNodeCreator _nodeCreatorStart;
        GearingNodeCreator _nodeCreatorEnd;
        public GearingOnShaftPreview(ShaftStepInput sourceStep, bool hasInternal, Document doc)
        {
            _doc = doc;
            _sourceStep = sourceStep;
            var stepMod = _sourceStep.Modification;

            var proxieOperation = _sourceStep.Modification.ConnectedProxyOperation;

            // The two creators differ only in the side they are built for, and each supplies the
            // axial coordinate of its side of the gear body.
            _nodeCreatorStart = new GearingNodeCreator(Machinery.GearingAndJointHelper.SideOfConnected.Start, stepMod.EntityNumber, _doc, _sourceStep, proxieOperation);
            _nodeCreatorEnd = new GearingNodeCreator(Machinery.GearingAndJointHelper.SideOfConnected.End, stepMod.EntityNumber, _doc, _sourceStep, proxieOperation);

            Calculate(hasInternal);
        }

        void Calculate(bool hasInternal)
        {
            var proxieOperation = _sourceStep.Modification.ConnectedProxyOperation;
            // Without a connected proxy operation nothing is drawn.
            if (proxieOperation is null)
                return;

            var objType = proxieOperation.TypeID;
            var modification = _sourceStep.Modification;
            var start = _sourceStep.Body.StartCoordinate;
            var end = _sourceStep.Body.EndCoordinate;
            var mode = _sourceStep.Modification.RelationByBindingAlongAxis;

            double dia1 = 0;
            double dia2 = 0;

            // Both ends are shifted by the same GearingBindingCoordinate, so the distance between
            // them equals the distance between the two node coordinates.
            double localXStart = _nodeCreatorStart.GetCoordinate() + modification.GearingBindingCoordinate;
            double localXEnd = _nodeCreatorEnd.GetCoordinate() + modification.GearingBindingCoordinate;

            // Type-specific drawing runs only for a nonzero proxy object id; otherwise dia1 stays
            // 0 and only the boundary checks after the switch apply.
            if (modification.ConnectedProxyObjectId != 0)
                switch (objType)
                {
                    case (int)TFProxyObjectsId.Gearing:
                        {
                            // A reversed gear moves back by its entity length in millimetres, with
                            // both ends moving together.
                            localXStart = modification.Reversed ? localXStart - modification.EntityLength.In_mm() : localXStart;
                            localXEnd = modification.Reversed ? localXEnd - modification.EntityLength.In_mm() : localXEnd;

                            var gr = proxieOperation.ConstObject as GearPair;
                            dia1 = _sourceStep.Body.GetDiameterAtAnyLength(localXStart, true);
                            dia2 = _sourceStep.Body.GetDiameterAtAnyLength(localXEnd, true);

                            AngleType leanType = gr.Parameters.AngleType;
                            DoubleUnitParameter param = gr.Parameters.ToothLeaningAngle;
                            bool hasChevron = gr.Parameters.ChevronInput.HasChevron;

                            // The pinion pitch diameter is used for entity 0 and the gear pitch
                            // diameter otherwise; it sets the height of the pitch lines.
                            var margin = modification.EntityNumber == 0
                                ? _sourceStep.Modification.CylidricalGearCalculator.Diameters.PinionPitchDiameter
                                : _sourceStep.Modification.CylidricalGearCalculator.Diameters.GearPitchDiameter;
                            // Teeth count as leaned only when the lean angle is nonzero and the
                            // angle type is not None.
                            var hasLean = !Utils.DoublesAreEqual((double)param, 0) && leanType != AngleType.None;

                            // A boundary line spans the full diameter dia1, or runs only to the
                            // axis when hasInternal is set. The end line also uses dia1, which is
                            // taken at the start position.
                            if (!Utils.DoublesAreEqual(start, localXStart))
                            {
                                var p1 = new DataPoint(localXStart, dia1 / 2);
                                var p2 = !hasInternal ? new DataPoint(localXStart, -dia1 / 2) : new DataPoint(localXStart, 0);
                                var line = new LineSeries() { LineStyle = this.LineStyle };
                                line.Color = this.LineColor;
                                line.Points.AddRange(new List<DataPoint> { p1, p2 });
                                ProxyIllustration.Add(line);
                            }

                            if (!Utils.DoublesAreEqual(end, localXEnd))
                            {
                                var p1 = new DataPoint(localXEnd, dia1 / 2);
                                var p2 = !hasInternal ? new DataPoint(localXEnd, -dia1 / 2) : new DataPoint(localXEnd, 0);
                                var line = new LineSeries() { LineStyle = this.LineStyle };
                                line.Color = this.LineColor;
                                line.Points.AddRange(new List<DataPoint> { p1, p2 });
                                ProxyIllustration.Add(line);
                            }

                            // Hatching is three lines stepped down by dia1/10. For dia1 = 40 the
                            // step is 4, start_ is 14 and, with lean, end_ is 6.4, so the lines
                            // run from y 14 to 6.4, from 10 to 2.4 and from 6 to -1.6. Without
                            // lean, end_ equals start_ and the lines are horizontal at 14, 10 and
                            // 6.
                            double angleTopY = 3;
                            double lenOfAgleLine = dia1 / 10;
                            double start_ = 3.5 * lenOfAgleLine;
                            double end_ = hasLean ? 1.6 * lenOfAgleLine : 1.8 * lenOfAgleLine;
                            if (!hasLean)
                                end_ = start_;
                            // Any angle type other than Left takes the non-left branch of each
                            // pattern below.
                            bool isLeft = leanType == AngleType.Left;
                            double positonOfDots = 3.5 * lenOfAgleLine;
                            // Chevron teeth are drawn as three-point V shapes whose middle point
                            // sits halfway between the ends. With a left lean the middle is the
                            // high point: for dia1 = 40 the first V runs through y 4, 14, 4.
                            // Otherwise it is inverted, running through 14, 4, 14.
                            if (hasChevron)
                            {

                                for (int i = 0; i < angleTopY; i++)
                                {
                                    var line = new LineSeries() { LineStyle = this.LineStyle, Color = this.LineColor };
                                    DataPoint p1 = isLeft ? new DataPoint(localXStart, lenOfAgleLine - (lenOfAgleLine * (i)))
                                                      : new DataPoint(localXStart, positonOfDots - (lenOfAgleLine * (i)));

                                    DataPoint p2 = isLeft ? new DataPoint(localXStart + (localXEnd - localXStart) / 2, positonOfDots - (lenOfAgleLine * (i)))
                                        : new DataPoint(localXStart + (localXEnd - localXStart) / 2, lenOfAgleLine - (lenOfAgleLine * (i)));

                                    DataPoint p3 = isLeft ? new DataPoint(localXEnd, lenOfAgleLine - (lenOfAgleLine * (i)))
                                                   : new DataPoint(localXEnd, positonOfDots - (lenOfAgleLine * (i)));
                                    line.Points.AddRange(new List<DataPoint> { p1, p2, p3 });
                                    ProxyIllustration.Add(line);
                                }
                            }
                            else
                            {
                                for (int i = 0; i < angleTopY; i++)
                                {
                                    var line = new LineSeries() { LineStyle = this.LineStyle, Color = this.LineColor };
                                    // With a left lean each line is high at the end side and low
                                    // at the start side; otherwise it is high at the start side.
                                    DataPoint p1 = isLeft ? new DataPoint(localXEnd, start_ - (lenOfAgleLine * (i)))
                                                      : new DataPoint(localXStart, start_ - (lenOfAgleLine * (i)));
                                    DataPoint p2 = isLeft ? new DataPoint(localXStart, end_ - (lenOfAgleLine * (i)))
                                                      : new DataPoint(localXEnd, end_ - (lenOfAgleLine * (i)));

                                    line.Points.AddRange(new List<DataPoint> { p1, p2 });
                                    ProxyIllustration.Add(line);
                                }
                            }

                            // Pitch lines lie at plus and minus half the pitch diameter and reach
                            // 5 units past each end of the gear.
                            var axisLine = new LineSeries() { LineStyle = this.AxisStyle, Color = this.AxisColor };
                            var axisStart = new DataPoint(localXStart - 5, margin / 2);
                            var axisEnd = new DataPoint(localXEnd + 5, margin / 2);
                            axisLine.Points.AddRange(new List<DataPoint> { axisStart, axisEnd });
                            ProxyIllustration.Add(axisLine);

                            var axisLine1 = new LineSeries() { LineStyle = this.AxisStyle, Color = this.AxisColor };
                            var axisStart1 = new DataPoint(localXStart - 5, -margin / 2);
                            var axisEnd1 = new DataPoint(localXEnd + 5, -margin / 2);
                            axisLine1.Points.AddRange(new List<DataPoint> { axisStart1, axisEnd1 });
                            ProxyIllustration.Add(axisLine1);
                            break;
                        }
                    case (int)TFProxyObjectsId.BevelGearing:
                        {
                            // Bevel pitch lines run across the whole step from half of one pitch
                            // diameter to half of the other. The outer diameter is at the start
                            // and the inner at the end, or the reverse when reversed. Because the
                            // step's own edges are used, the boundary checks after the switch find
                            // no offset.
                            dia1 = !modification.Reversed ? modification.BevelContour.OuterPitchDiameter : modification.BevelContour.InnerPitchDiameter;
                            dia2 = modification.Reversed ? modification.BevelContour.OuterPitchDiameter : modification.BevelContour.InnerPitchDiameter;
                            localXStart = start;
                            localXEnd = end;

                            var axisLine = new LineSeries() { LineStyle = this.AxisStyle, Color = this.AxisColor };
                            var axisStart = new DataPoint(localXStart, dia1 / 2);
                            var axisEnd = new DataPoint(localXEnd, dia2 / 2);
                            axisLine.Points.AddRange(new List<DataPoint> { axisStart, axisEnd });
                            ProxyIllustration.Add(axisLine);

                            var axisLine1 = new LineSeries() { LineStyle = this.AxisStyle, Color = this.AxisColor };
                            var axisStart1 = new DataPoint(localXStart, -dia1 / 2);
                            var axisEnd1 = new DataPoint(localXEnd, -dia2 / 2);
                            axisLine1.Points.AddRange(new List<DataPoint> { axisStart1, axisEnd1 });
                            ProxyIllustration.Add(axisLine1);
                            break;
                        }
                    case (int)TFProxyObjectsId.WormGearing:
                        {
                            // Worm pitch lines are horizontal at plus and minus half the worm
                            // pitch diameter and span exactly the two node coordinates.
                            var wContour = modification.WormContour;
                            var margin = wContour.PitchDiameter;

                            // The diameter at the start position serves both ends of the boundary
                            // lines below.
                            dia1 = _sourceStep.Body.GetDiameterAtAnyLength(localXStart, true);
                            dia2 = dia1;

                            var axisLine = new LineSeries() { LineStyle = this.AxisStyle, Color = this.AxisColor };
                            var axisStart = new DataPoint(localXStart, margin / 2);
                            var axisEnd = new DataPoint(localXEnd, margin / 2);
                            axisLine.Points.AddRange(new List<DataPoint> { axisStart, axisEnd });
                            ProxyIllustration.Add(axisLine);

                            var axisLine1 = new LineSeries() { LineStyle = this.AxisStyle, Color = this.AxisColor };
                            var axisStart1 = new DataPoint(localXStart, -margin / 2);
                            var axisEnd1 = new DataPoint(localXEnd, -margin / 2);
                            axisLine1.Points.AddRange(new List<DataPoint> { axisStart1, axisEnd1 });
                            ProxyIllustration.Add(axisLine1);
                            break;
                        }
                }

            // This check runs for every type: a line is drawn when the gear start lies off the
            // step start, with the same shape as in the cylindrical case.
            if (!Utils.DoublesAreEqual(start, localXStart))
            {
                var p1 = new DataPoint(localXStart, dia1 / 2);
                var p2 = !hasInternal ? new DataPoint(localXStart, -dia1 / 2) : new DataPoint(localXStart, 0);
                var line = new LineSeries() { LineStyle = this.LineStyle };
                line.Color = this.LineColor;
                line.Points.AddRange(new List<DataPoint> { p1, p2 });
                ProxyIllustration.Add(line);
            }

            // The end line is sized with dia1 as well, not dia2.
            if (!Utils.DoublesAreEqual(end, localXEnd))
            {
                var p1 = new DataPoint(localXEnd, dia1 / 2);
                var p2 = !hasInternal ? new DataPoint(localXEnd, -dia1 / 2) : new DataPoint(localXEnd, 0);
                var line = new LineSeries() { LineStyle = this.LineStyle };
                line.Color = this.LineColor;
                line.Points.AddRange(new List<DataPoint> { p1, p2 });
                ProxyIllustration.Add(line);
            }

        }
    }
}
