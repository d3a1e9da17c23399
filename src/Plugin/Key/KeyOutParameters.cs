/*
 * Collects the computed geometry and placement results for a key joint in one mutable set of
 * properties. These cover point lists for sketch planes, radii and extrusion values, up to five
 * bores, and facet edge routes for four corners. They also hold edge blend settings, translations
 * and rotations in several frames, and specification variables. Every list property starts as an
 * empty list, so callers can add items without null checks. The two left-side plane lists are
 * created in the constructor rather than by initializers, with the same effect.
 */
using System.Collections.Generic;

namespace TFlex.Gears.Plugin.Key
{
    class KeyOutParameters
    {
        public double HoriziontalPlaneLeftSideRadius { get; set; }
        public double HoriziontalPlaneRightSideRadius { get; set; }
        public double HoriziontalPlaneExtrusionValue { get; set; }
        public double VerticalPlaneExtrusionValue { get; set; }

        public List<PipePathPoint> HoriziontalPlaneLeftSidePoints { get; set; } = new List<PipePathPoint>();
        public List<PipePathPoint> HoriziontalPlaneRightSidePoints { get; set; } = new List<PipePathPoint>();
        public List<PipePathPoint> VerticalPlanePoints { get; set; } = new List<PipePathPoint>();

        public List<PipePathPoint> LeftSidePlaneLeftSidePoints { get; set; }
        public List<PipePathPoint> LeftSidePlaneRightSidePoints { get; set; }
        public double LeftSidePlaneRadius { get; set; }
        public double LeftSidePlaneExtrusionValue { get; set; }
        public double LeftSidePlaneReverseExtrusionValue { get; set; }

        public List<PipePathPoint> VerticalAdditionalPlaneTopPoints { get; set; } = new List<PipePathPoint>();
        public List<PipePathPoint> VerticalAdditionalPlaneLeftPoints { get; set; } = new List<PipePathPoint>();
        public List<PipePathPoint> VerticalAdditionalPlaneBottomPoints { get; set; } = new List<PipePathPoint>();
        public List<PipePathPoint> VerticalAdditionalPlaneRightPoints { get; set; } = new List<PipePathPoint>();

        public double VerticalAdditionalPlaneLeftRadius { get; set; }
        public double VerticalAdditionalPlaneRightRadius { get; set; }

        public List<PipePathPoint> HubBorePlanePoints { get; set; } = new List<PipePathPoint>();

        /// <summary>
        /// Each slot can hold a PlainBore or a ThreadedBore and stays null until assigned;
        /// IsBoreCreated is a separate flag and is not set by assigning these.
        /// </summary>
        public Bore Bore1 { get; set; }
        public Bore Bore2 { get; set; }
        public Bore Bore3 { get; set; }
        public Bore Bore4 { get; set; }
        public Bore Bore5 { get; set; }

        /// <summary>
        /// Four separate edge lists, one per upper or lower, left or right route, each starting
        /// empty.
        /// </summary>
        public List<FacetEdge> KeyFacetRouteUpperLeftSide { get; set; } = new List<FacetEdge>();
        public List<FacetEdge> KeyFacetRouteUpperRightSide { get; set; } = new List<FacetEdge>();
        public List<FacetEdge> KeyFacetRouteLowerLeftSide { get; set; } = new List<FacetEdge>();
        public List<FacetEdge> KeyFacetRouteLowerRightSide { get; set; } = new List<FacetEdge>();

        /// <summary>
        /// Edge blending defaults to chamfered, with first parameter 1 and second parameter 45,
        /// unless overwritten.
        /// </summary>
        public KeyEdgeType EdgeBlendType { get; set; } = KeyEdgeType.Chamfered;
        public double EdgeBlendFirstParameter { get; set; } = 1;
        public double EdgeBlendSecondParameter { get; set; } = 45;

        public double KeyXAxisTranslation { get; set; }
        public double KeyYAxisTranslation { get; set; }
        public double KeyZAxisTranslation { get; set; }
        public double KeyXAxisRotation { get; set; }
        public double KeyYAxisRotation { get; set; }
        public double KeyZAxisRotation { get; set; }

        /// <summary>
        /// A second, independent set of translations and rotations kept for the native fragment;
        /// nothing in this class links it to the set above.
        /// </summary>
        public double KeyXAxisTranslationForNativeFragment { get; set; }
        public double KeyYAxisTranslationForNativeFragment { get; set; }
        public double KeyZAxisTranslationForNativeFragment { get; set; }
        public double KeyXAxisRotationForNativeFragment { get; set; }
        public double KeyYAxisRotationForNativeFragment { get; set; }
        public double KeyZAxisRotationForNativeFragment { get; set; }

        public double TangentialKeyXOffset { get; set; }
        public double TangentialKeyNeutralHeight { get; set; }
        public double KeywayOffsetFromSideFace { get; set; }
        public double KeywayOffsetFromEndFace { get; set; }
        public double KeywayTangentOffset { get; set; }
        public double KeywayAngleOfRotation { get; set; }
        public double KeywayMinGap { get; set; }
        public double LCSOffset { get; set; }
        public bool IsBoreCreated { get; set; }
        /// <summary>
        /// A third translation set for the central LCS, with no matching rotation values.
        /// </summary>
        public double KeyXAxisTranslationForCentralLCS { get; set; }
        public double KeyYAxisTranslationForCentralLCS { get; set; }
        public double KeyZAxisTranslationForCentralLCS { get; set; }

        /// <summary>
        /// Stays null until assigned, unlike the list properties.
        /// </summary>
        public KeyPrototypeVariables KeyPrototypeVariables { get; set; }
        public bool IsTangentialKeyJoint { get; set; }
        /// <summary>
        /// Starts empty; its length is not tied to any other property here.
        /// </summary>
        public List<double> RotationAngles { get; set; } = new List<double>();
        public double ShaftDiameter { get; set; }

        /// <summary>
        /// Creating the left-side plane lists here gives them the same empty starting state as the
        /// lists with initializers.
        /// </summary>
        public KeyOutParameters()
        {
            LeftSidePlaneLeftSidePoints = new List<PipePathPoint>();
            LeftSidePlaneRightSidePoints = new List<PipePathPoint>();
        }
    }
}
