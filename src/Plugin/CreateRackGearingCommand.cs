/*
 * Gear command that, after the base reload, presets the pair's dialog data for a rack:
 * center-distance model, defined shift, 25 and 40 teeth, zero second-object offset.
 */
using TFlex.Gears.GeneralUtils;
using System;
using System.Windows;

namespace TFlex.Gears.Plugin
{
	internal class CreateRackGearingCommand : CreateGearCommand
	{
		public override int ID { get { return 110; } }

		public CreateRackGearingCommand(LorroRex gearsPlugin, TFlex.Model.Document document) : base(gearsPlugin, document) { }


		protected override void ReloadGearPair()
		{
			base.ReloadGearPair();
			// Runs after the base reload so these rack values land on the reloaded parameters.
			SetParameters(this.GearPair.Parameters);
		}


		private void SetParameters(DialogData data)
		{
			data.Type = TFlex.Gears.GeneralUtils.Type.Rack;
			data.Model = Model.CenterDistance;
			data.ShiftModel = ShiftModel.Defined;
			data.PinionTeethNumber.Set(25);
			data.GearTeethNumber.Set(40);
			data.OffsetSecondObj.Set(0d);
		}

	}
}
