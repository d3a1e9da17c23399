/*
 * Pinion tab of the ISO operating analysis, which adds pinion shaft inputs (diameter, L and S) to
 * the controls of the shared base group. The base thickness and the three shaft values are loaded
 * from, and written to, the pinion entries of the ISO load parameters. Intermediate results supply
 * their defaults. Toggling a shaft control's lock refreshes availability and then raises the
 * input-changed notification through the shared controls data.
 */
using TFlex.Dialogs;
using TFlex.Gears.Plugin.Properties;

namespace TFlex.Gears.Plugin
{
	internal class PinionOperationalIsoAnalysisGroup : BaseOperationalIsoAnalysisGroup
	{
		private readonly IControlsData _controlsData;

		public NumericInputControl ShaftDiameter { get; private set; }
		public NumericInputControl ShaftParameterL { get; private set; }
        public NumericInputControl ShaftParameterS { get; private set; }


        #region .ctor

        public PinionOperationalIsoAnalysisGroup(StandardValuesLoader loader, IControlsData controlsData)
			: base(controlsData, ToothType.Pinion)
		{
			_controlsData = controlsData;

			Label = Resources.IDS_PinionLabel;

			AddTitle(Resources.IDS_PinionShaftParameters);
			ShaftDiameter = this.AddLockNumericControl(Resources.IDS_ShaftDiameter, "");
			ShaftParameterL = this.AddLockNumericControl(Resources.IDS_ShaftParameterL, "");
			ShaftParameterS = this.AddLockNumericControl(Resources.IDS_ShaftParameterS, "");

			ShaftDiameter.LockedChanged += OnLockedChanged;
			ShaftParameterL.LockedChanged += OnLockedChanged;
			ShaftParameterS.LockedChanged += OnLockedChanged;
		}

		#endregion


		/// <summary>
		/// Shared by all three shaft controls: availability is refreshed first, then the input
		/// change is reported.
		/// </summary>
		private void OnLockedChanged(object sender, LockedChangedEventArgs e)
		{
			_controlsData.UpdateAvailability();
			_controlsData.TriggerInputChanged(null);
		}

		#region Internal methods

		internal void LoadData(IsoOperatingParameters parameters)
		{
			this.LoadData(parameters.Pinion);
			this.BaseThickness.Load(parameters.IsoLoadParameters.ThicknessSR.Pinion);
			this.ShaftDiameter.Load(parameters.IsoLoadParameters.ShaftDiameter.Pinion);
			this.ShaftParameterL.Load(parameters.IsoLoadParameters.ShaftLength.Pinion);
			this.ShaftParameterS.Load(parameters.IsoLoadParameters.ShaftOffset.Pinion);
		}

		#region Intermediate primitive

		internal override void LoadFromIntermediate(GearData gearData)
		{
			base.LoadFromIntermediate(gearData);
            var isoIntermediate = gearData.IsoGeometricParametersForStrengthCal;

			// These defaults always come from pinion intermediate values, and the shaft values
			// come from the ISO shaft parameters block.
			this.BaseThickness.SetDefault(isoIntermediate.ThicknessSRPinion);
            var shaftParameters = isoIntermediate.IsoShaftParameters;
            this.ShaftDiameter.SetDefault(shaftParameters.DiameterDsh);
            this.ShaftParameterL.SetDefault(shaftParameters.LengthL);
            this.ShaftParameterS.SetDefault(shaftParameters.OffsetS);
		}

		#endregion


		internal void LoadDataFromControls(IsoOperatingParameters parameters)
		{
			// The base controls go to the pinion parameters first. Then the thickness and shaft
			// values go to the pinion entries of the ISO load block, mirroring LoadData.
			this.LoadDataFromControls(parameters.Pinion);

			var isoLoad = parameters.IsoLoadParameters;
			isoLoad.ThicknessSR.Pinion.SetValue(BaseThickness);
			isoLoad.ShaftDiameter.Pinion.SetValue(ShaftDiameter);
			isoLoad.ShaftLength.Pinion.SetValue(ShaftParameterL);
			isoLoad.ShaftOffset.Pinion.SetValue(ShaftParameterS);
		}

		internal override void UpdateAvailability()
		{
			base.UpdateAvailability();
			// Events are muted so that checking the up/down buttons fires no change handlers.
			using (ShaftDiameter.SuppressEvents())
			using (ShaftParameterL.SuppressEvents())
			using (ShaftParameterS.SuppressEvents())
			{
				TFlexUtils.CheckUpDownButtons(ShaftDiameter);
				TFlexUtils.CheckUpDownButtons(ShaftParameterL);
				TFlexUtils.CheckUpDownButtons(ShaftParameterS);
			}
		}

        #endregion
    }
}
