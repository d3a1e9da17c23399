/*
 * Pairs the pinion's and the gear's element bindings so that callers can measure the distance
 * between the shafts. It also turns topology-based bindings into local coordinate systems and
 * records which side was converted.
 */
using TFlex.Model;

namespace TFlex.Gears.Plugin
{
	class ElementsBindings
	{
		#region Fields
		private readonly GearElementBinding _pinion;
		private readonly GearElementBinding _gear;
		#endregion

		#region Properties

		public bool IsPinionLcsByTopol { get; private set; }

		public bool IsGearLcsByTopol { get; private set; }
		
		#endregion

		#region Constructors
		public ElementsBindings(GearPair gearPair, bool editMode = true)
		{
			_pinion = new GearElementBinding(gearPair.PinionObject, gearPair.PinionLCS, editMode);
			_gear = new GearElementBinding(gearPair.GearObject, gearPair.GearLCS, editMode);
		}
		#endregion

		#region Public

		public bool TryGetDistanceBetweenShafts(out double offset)
		{
			// Returns false with offset 0 when no measurer exists for the pair or when measuring
			// fails.
			IDistanceMeasurer measurer = GearElementBinding.GetDistanceMeasurer(_pinion, _gear);
			if (measurer != null && measurer.TryGetDistance(out double value))
			{
				offset = value;
				return true;
			}
			offset = 0;
			return false;
		}

		#endregion

		#region Internal

		internal void ConvertTopolBindingsToLcs(Document document)
		{
			BindingInfo topolInfo = null;
			if (_pinion.CanCreateLCS)
			{
				// The pinion's result feeds the gear's CreateLCS; if the pinion cannot create one,
				// the gear gets null.
				topolInfo = _pinion.CreateLCS(document, null);
				IsPinionLcsByTopol = true;
			}

			if (_gear.CanCreateLCS)
			{
				_gear.CreateLCS(document, topolInfo);
				IsGearLcsByTopol = true;
			}
		}
		#endregion
	}
}
