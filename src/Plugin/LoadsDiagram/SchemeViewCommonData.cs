/*
 * Holds shared colours and layout numbers for drawing the loads-diagram scheme with OxyPlot. Every
 * field is static and not readonly, so a change made anywhere is seen by all code that draws with
 * these values. Shafts and wheels use the same light grey, and outlines and text are both black.
 */
using System.Collections.Generic;
using OxyPlot;

namespace TFlex.Gears.Plugin.LoadsDiagram
{
    internal static class SchemeViewCommonData
    {
        internal static OxyColor ShaftColor = OxyColor.FromRgb(209, 211, 216);
        internal static OxyColor WheelColor = OxyColor.FromRgb(209, 211, 216);
        internal static OxyColor LineColor = OxyColors.Black;
        internal static OxyColor KeyColor = OxyColor.FromRgb(44, 87, 154);
        internal static OxyColor SplineColor = OxyColor.FromRgb(186, 226, 244);
        internal static OxyColor FitColor = OxyColor.FromRgb(0, 153, 204);
        internal static OxyColor GearingColor = OxyColor.FromRgb(56, 206, 87);
        internal static OxyColor BackgroundColor = OxyColors.White;
        /// <summary>
        /// Alpha 50 out of 255 over light grey gives a mostly transparent square, so what lies
        /// beneath stays visible.
        /// </summary>
        internal static OxyColor DetailSquareColor = OxyColor.FromAColor(50, OxyColor.FromRgb(237, 237, 237));
        internal static OxyColor StrengthInvalid = OxyColor.FromRgb(212, 61, 60);
        internal static OxyColor TextColor = OxyColors.Black;

        /// <summary>
        /// A palette of 24 load-line colours: five orange-to-yellow RGB shades, then 19 named
        /// OxyPlot colours.
        /// </summary>
        internal static List<OxyColor> LoadLineColors = new List<OxyColor>()
        {
            OxyColor.FromRgb(255, 133, 0),
            OxyColor.FromRgb(249, 178, 51),
            OxyColor.FromRgb(255, 202, 34),
            OxyColor.FromRgb(247, 240, 116),
            OxyColor.FromRgb(255, 255, 34),
            OxyColors.PapayaWhip,      
            OxyColors.GreenYellow,     
            OxyColors.Indigo,          
            OxyColors.PowderBlue,      
            OxyColors.Silver,          
            OxyColors.Magenta,         
            OxyColors.Orchid,          
            OxyColors.Yellow,          
            OxyColors.HotPink,         
            OxyColors.ForestGreen,     
            OxyColors.Firebrick,       
            OxyColors.DarkViolet,      
            OxyColors.DarkOrchid,      
            OxyColors.BlueViolet,      
            OxyColors.Brown,           
            OxyColors.Coral,           
            OxyColors.Khaki,           
            OxyColors.LightSlateGray,  
            OxyColors.Lime             
        };

        /// <summary>
        /// These are plain numbers with no unit given here; like the colours, they can be
        /// reassigned at run time.
        /// </summary>
        internal static double AxisOffset = 4;
        internal static double VerticalCoeffOfConnectDimension = 0.3;
        internal static double HorizontalCoeffOfConnectDimension = 0.3;
    }
}
