/*
 * Describes the finish of one wheel profile corner, rounded or chamfered, and checks its values. A
 * chamfer is held either as a length plus an angle or as two leg lengths, and the SetFacet methods
 * derive the legs from the length and angle. WheelFacetEdgesPack keeps an ordered list of these
 * edges. It turns a step address and side into positions in a profile point list by counting the
 * extra points each earlier edge adds. WheelElementConnectedDisksOrSpokes pairs a step address
 * with disk and spoke counts.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TFlex.Gears.Plugin.Wheel;

namespace TFlex.Gears.Plugin.Connector.Wheel
{
    /// <summary>
    /// The copy constructor and Assign take every property from the source edge.
    /// </summary>
    internal class WheelFacetEdge
    {
        public FacetEdgeType EdgeType { get; set; }
        public FacetParametersType ParametersType { get; set; }
        public FacetEdgeSide FacetEdgeSide { get; set; }
        public StepAddress StepAddress { get; set; }
        public bool IsFacetReversed { get; set; }
        public bool AreUniversalParametersUsed { get; set; }
        public double FacetEdgeValue { get; set; }
        public double FacetEdgeAngle { get; set; }
        public double Facet1EdgeValue { get; set; }
        public double Facet2EdgeValue { get; set; }
        public double RadiusValue { get; set; }

        public WheelFacetEdge() { }
        public WheelFacetEdge(WheelFacetEdge other)
        {
            Assign(other);
        }

        public void Assign(WheelFacetEdge other)
        {
            EdgeType = other.EdgeType;
            ParametersType = other.ParametersType;
            FacetEdgeSide = other.FacetEdgeSide;
            StepAddress = other.StepAddress;
            IsFacetReversed = other.IsFacetReversed;
            FacetEdgeValue = other.FacetEdgeValue;
            FacetEdgeAngle = other.FacetEdgeAngle;
            Facet1EdgeValue = other.Facet1EdgeValue;
            Facet2EdgeValue = other.Facet2EdgeValue;
            RadiusValue = other.RadiusValue;
            AreUniversalParametersUsed = other.AreUniversalParametersUsed;
        }

        /// <summary>
        /// Copies only the shape of the other edge; StepAddress and FacetEdgeSide keep their
        /// current values, so the edge stays at its place in the profile.
        /// </summary>
        public void SetParameters(WheelFacetEdge other)
        {
            EdgeType = other.EdgeType;
            ParametersType = other.ParametersType;
            IsFacetReversed = other.IsFacetReversed;
            FacetEdgeValue = other.FacetEdgeValue;
            FacetEdgeAngle = other.FacetEdgeAngle;
            Facet1EdgeValue = other.Facet1EdgeValue;
            Facet2EdgeValue = other.Facet2EdgeValue;

            IsFacetReversed = other.IsFacetReversed;
            RadiusValue = other.RadiusValue;
            AreUniversalParametersUsed = other.AreUniversalParametersUsed;
        }

        /// <summary>
        /// Sets a symmetric 45-degree chamfer whose length and both legs equal facet, in
        /// length-angle mode. Placement, reversal and the universal-parameter flag are left
        /// untouched.
        /// </summary>
        public void SetBooleanConnectionParameters(FacetEdgeType type, double facet, double radius)
        {
            FacetEdgeValue = facet;
            FacetEdgeAngle = 45;
            Facet1EdgeValue = facet;
            Facet2EdgeValue = facet;
            RadiusValue = radius;
            EdgeType = type;
            ParametersType = FacetParametersType.LengthAngle;
        }


        /// <summary>
        /// Leg 1 is FacetEdgeValue times the tangent of the angle in degrees; angles outside the
        /// open range 0..90 give 0, which keeps away from the tangent's pole. For example, value 2
        /// at 60 degrees gives about 3.46, and at 45 degrees gives 2.
        /// </summary>
        public void SetFacet1EdgeValue()
        {
            if (FacetEdgeAngle <= 0 || FacetEdgeAngle >= 90)
            {
                Facet1EdgeValue = 0;
                return;
            }
            Facet1EdgeValue = FacetEdgeValue * Math.Tan(Utilities.ToRadians(FacetEdgeAngle));
        }

        /// <summary>
        /// Leg 2 divides by the tangent instead, so value 2 at 60 degrees gives about 1.15; the
        /// same bound avoids dividing by tan 0.
        /// </summary>
        public void SetFacet2EdgeValue()
        {
            if (FacetEdgeAngle <= 0 || FacetEdgeAngle >= 90)
            {
                Facet2EdgeValue = 0;
                return;
            }
            Facet2EdgeValue = FacetEdgeValue / Math.Tan(Utilities.ToRadians(FacetEdgeAngle));
        }

        /// <summary>
        /// In length-angle mode the angle must lie in 0..80 inclusive, narrower than the range the
        /// SetFacet methods accept; other edge types always pass.
        /// </summary>
        public bool IsAllowable()
        {
            switch (EdgeType)
            {
                case FacetEdgeType.Rounded:
                    return RadiusValue >= 0;
                case FacetEdgeType.Chamfered:
                    switch (ParametersType)
                    {
                        case FacetParametersType.LengthAngle:
                            return (FacetEdgeValue >= 0) && (FacetEdgeAngle >= 0 && FacetEdgeAngle <= 80);
                        default:
                            return Facet1EdgeValue >= 0 && Facet2EdgeValue >= 0;
                    }
                default:
                    return true;
            }
        }
    }


    internal class WheelFacetEdgesPack
    {
        public List<WheelFacetEdge> WheelFacetEdges { get; set; } = new List<WheelFacetEdge>();


        /// <summary>
        /// Appends without clearing what the pack already holds, and adds the same edge objects
        /// rather than copies.
        /// </summary>
        public void SetFacets(List<WheelFacetEdge> wheelFacetEdges, bool reverse = false)
        {
            if(reverse == true)
            {
                for (int i = wheelFacetEdges.Count() - 1; i >= 0; i--)
                {
                    WheelFacetEdges.Add(wheelFacetEdges.ElementAt(i));
                }                
            }
            else
            {
                for (int i = 0; i < wheelFacetEdges.Count(); i++)
                {
                    WheelFacetEdges.Add(wheelFacetEdges.ElementAt(i));
                }
            }
        }

        /// <summary>
        /// Возвращает индекс точки (вглубь колеса) в списке первичных точек профиля
        /// Элементы, для которых указано необходимое расположение фаски, должны присутствовать
        /// В конструкцию обязательно должны входить ступица/обод и диск/спица
        /// </summary>
        public int GetStartPointIndex(StepAddress stepAddress, FacetEdgeSide facetEdgeSide)
        {
            // Only inner edges (1 to Count-2) are walked. Each earlier edge adds 1 point, a
            // chamfer 2 and a rounding 3. For example, a chamfer at 1 and a rounding at 2, with
            // the match at 3, give 5. With no match, the total over all inner edges is returned.
            int pointIndex = 0;
            for (int i = 1; i < WheelFacetEdges.Count - 1; i++)
            {
                if (WheelFacetEdges.ElementAt(i).StepAddress.CompareTo(stepAddress) == 0 && WheelFacetEdges.ElementAt(i).FacetEdgeSide == facetEdgeSide)
                {
                    return pointIndex;
                }

                if (WheelFacetEdges.ElementAt(i).EdgeType == FacetEdgeType.Chamfered)
                { 
                    pointIndex += 1;
                }
                else if (WheelFacetEdges.ElementAt(i).EdgeType == FacetEdgeType.Rounded)
                {
                    pointIndex += 2;
                }

                pointIndex += 1;
            }
            return pointIndex;
        }

        /// <summary>
        /// Возвращает количество точек (вглубь колеса) в списке первичных точек профиля
        /// Элементы с индексами <= входному должны быть в конструкции
        /// </summary>
        public int AddConnectedElementsPoints(StepAddress stepAddress, FacetEdgeSide facetEdgeSide, List<int> points)
        {
            // Odd positions add the next entry of points and even positions advance k, so points
            // holds one count per odd position. For example, points {3, 4, 5} with the match at
            // position 3 gives 3 + 4 = 7.
            int numberOfPoints = 0;
            int k = 0;
            for (int i = 1; i < WheelFacetEdges.Count - 1; i++)
            {
                if (i % 2 != 0)
                    numberOfPoints += points[k];
                else
                    k++;
                if (WheelFacetEdges.ElementAt(i).StepAddress.CompareTo(stepAddress) == 0 && WheelFacetEdges.ElementAt(i).FacetEdgeSide == facetEdgeSide)
                {
                    return numberOfPoints;
                }
            }
            return numberOfPoints;
        }
    }

    internal class WheelElementConnectedDisksOrSpokes
    {
        public StepAddress StepAddress { get; set; }
        public int NumberOfConnectedDisks { get; set; }
        public int NumberOfConnectedSpokes { get; set; }
    }
}
