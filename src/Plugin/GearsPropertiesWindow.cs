/*
 * Builds the gears properties window by creating one PropertiesWindowControls from the given
 * loader and document. It then appends thirteen of that object's groups to the window in a fixed
 * sequence. RedrawPreview and UpdateGearPairFromControls forward to the same Controls object, so
 * they depend on the constructor having run.
 */
using TFlex.Command;
using TFlex.Model;

namespace TFlex.Gears.Plugin
{
	/// <summary>
	/// Окно для свойств черчения.
	/// </summary>
	internal class GearsPropertiesWindow : PropertiesWindow
	{
        public PropertiesWindowControls PropertiesControls { get; private set; }

		/// <summary>
		/// Создаёт окно для свойств черчения.
		/// </summary>
		public GearsPropertiesWindow(StandardValuesLoader standardValuesLoader, Document document ) : base()
		{
            // PropertiesControls is set only here, through its private setter. Every appended
            // group and both forwarding methods therefore share this one instance.
            PropertiesControls = new PropertiesWindowControls( standardValuesLoader, document );

            AppendBaseForm( PropertiesControls.MainGroup );
            AppendBaseForm( PropertiesControls.MainGearParametersGroup );
            AppendBaseForm( PropertiesControls.NominalGeneralParametersGroup );
            AppendBaseForm( PropertiesControls.BindingGroup );
            AppendBaseForm( PropertiesControls.StandartizedParametersGroup );
            AppendBaseForm( PropertiesControls.ToolGroup );
            AppendBaseForm( PropertiesControls.ResultMessageGroup );
            AppendBaseForm( PropertiesControls.CorrectionParametersGroup );
            AppendBaseForm( PropertiesControls.PrecisionAnalysisGroup );
            AppendBaseForm( PropertiesControls.GearingAnalysisGroup );

            AppendBaseForm( PropertiesControls.OperatingCharacteristicsGroup );
            AppendBaseForm( PropertiesControls.StrengthTabsGroup );
            AppendBaseForm( PropertiesControls.PrecisionParametersGroup );
		}

        internal void RedrawPreview()
        {
            PropertiesControls.Controls.GearingPreviewControl.Redraw();
        }

        /// <summary>
        /// Writes the current control values into the given gear pair by delegating to the shared
        /// controls.
        /// </summary>
        internal void UpdateGearPairFromControls(GearPair gearPair)
        {
            PropertiesControls.Controls.UpdateGearPairFromControls( gearPair );
        }
    }
}
