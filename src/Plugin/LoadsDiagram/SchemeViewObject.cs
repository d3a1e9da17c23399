/*
 * Builds the drawable outline of one scheme object by finding its external operation in the
 * document through the object's base part ID. A shaft gets its outline from ShaftStepContours. A
 * wheel gets one closed area per preview profile, made by mirroring the profile across the X axis.
 * If the ID does not resolve to an ExternalOperation, or the type is neither shaft nor wheel,
 * ViewContour stays empty. The constructor does not set the dimension and offset properties.
 */
using TFlex.Gears.Plugin.Shaft;
using TFlex.Gears.Plugin.Wheel;
using System.Collections.Generic;
using System.Linq;
using OxyPlot;
using TFlex.Model;
using TFlex.Model.Model3D;

namespace TFlex.Gears.Plugin.LoadsDiagram
{
    internal class SchemeViewObject
    {
        public double HorizontalDimension { get; set; }
        public double VerticalDimension { get; set; }
        public double HorizontalOffset { get; set; }
        public double VerticalOffset { get; set; }
        public LoadDiagramSchemeObject SchemeDataObject { get; set; } = new LoadDiagramSchemeObject();
        public List<ConnectionViewObject> ConnectionViewObjects { get; set; } = new List<ConnectionViewObject>();
        public List<ShaftStepAreaPoints> ViewContour = new List<ShaftStepAreaPoints>();
        /// <summary>
        /// Uses the detail-square colour for both fill and outline, so the square has no
        /// contrasting border.
        /// </summary>
        public ShaftStepAreaPoints DetailSquare { get; set; } = new ShaftStepAreaPoints(SchemeViewCommonData.DetailSquareColor, SchemeViewCommonData.DetailSquareColor, true, new DataPoint(0, 0));

        public SchemeViewObject(Document document, LoadDiagramSchemeObject schemeDataObject)
        {
            SchemeDataObject = schemeDataObject;
            // A pattern match fails on null, so a missing object leaves the contour empty instead
            // of throwing.
            if (document.GetObjectById(schemeDataObject.MachineryExternalObjectID.BasePartID) is ExternalOperation op)
            {
                if (schemeDataObject.ProxyObjectsType == TFProxyObjectsId.Shaft)
                {
                    if (op?.ConstObject is ProxyObjects.ShaftOperation shaftOperation)
                    {
                        // For a shaft, the contour list is replaced as a whole rather than
                        // appended to.
                        ShaftStepContours contour = new ShaftStepContours(shaftOperation, false, true);
                        ViewContour = contour.Contour;
                    }
                }

                if (schemeDataObject.ProxyObjectsType == TFProxyObjectsId.Wheel)
                {
                    if (op?.ConstObject is ProxyObjects.WheelOperation wheelOperation)
                    {
                        var contour = wheelOperation.Input.PreviewGraphics.Profiles;
                        foreach (var cont in contour)
                        {
                            List<DataPoint> listPoints = new List<DataPoint>();
                            
                            // Example: profile points (0,1), (2,1), (2,3) give (0,1), (2,1),
                            // (2,3), then (2,-3), (2,-1), (0,-1).
                            foreach (var point in cont.Points)
                                listPoints.Add(new DataPoint(point.X, point.Y));
                            
                            // The mirrored points follow the originals in reverse order, so the
                            // list forms one closed loop around the profile.
                            foreach (var point in Enumerable.Reverse(cont.Points))
                                listPoints.Add(new DataPoint(point.X, -point.Y));

                            // Each wheel profile becomes its own area, filled with the wheel
                            // colour and outlined in the line colour.
                            ViewContour.Add(new ShaftStepAreaPoints(SchemeViewCommonData.WheelColor, SchemeViewCommonData.LineColor, listPoints));
                        }
                    }
                }
            }
        }
    }
}
