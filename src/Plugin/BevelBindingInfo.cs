using TFlex.Components.Common;
using TFlex.DOCFlow.DrawingDocument;
using TFlex.DOCFlow.DrawingDocument.Drawing;
using TFlex.DOCFlow.DrawingDocument.Drawing.Annotations;
using TFlex.DOCFlow.DrawingDocument.Drawing.Annotations.Dimentions;
using TFlex.DOCFlow.DrawingDocument.Drawing.Annotations.TextField;
using TFlex.DOCFlow.DrawingDocument.Drawing.Annotations.Texts;
using TFlex.DOCFlow.DrawingDocument.Drawing.Annotations.Views;
using TFlex.DOCFlow.DrawingDocument.Drawing.Fragments;
using TFlex.DOCFlow.DrawingDocument.Sheets;
using TFlex.Gears.Plugin.Properties;
using TFlex.Gears.Report;
using TFlex.Gears.Report.Internal;
using TFlex.Model;
using TFlex.Model.Model2D;
using TFlex.Config;
using TFlex.DOCFlow.DrawingDocument.Drawing.Annotations.Tables;


namespace TFlex.Gears.Plugin
{
    /// <summary>
    /// Holds how one gear is bound to the drawing: the binding type together with the gear offsets
    /// used for that binding.
    /// </summary>
    internal class BevelBindingInfo
    {
        public BevelBindingType BindingType { get; set; }
        /// <summary>
        /// The type is fully qualified, which pins it to the Bevel namespace.
        /// </summary>
        public TFlex.Gears.Plugin.Bevel.GearOffsets GearOffsets { get; set; }
    }
}
