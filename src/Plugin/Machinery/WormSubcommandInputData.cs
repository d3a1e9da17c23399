/*
 * Moves the worm or the worm wheel of a worm pair between the assembly and an owning shaft through
 * GearUpdater.UpdateWormGear. EntityNumber 0 selects the worm and 1 selects the wheel. Both
 * overrides set _assembly before the update so that the callback can resolve LCSObjectId in it.
 * Taking a member to the shaft switches it to tooth cavities and binds it to the LCS. Going back
 * restores the full prototype, resets the parent record and clears its IsDependent flag.
 */
using TFlex.Gears.Plugin.Shaft;
using TFlex.Gears.Plugin.SplineJoints;
using TFlex.Gears.Plugin.Worm;
using TFlex.Model;
using TFlex.Model.Model3D;

namespace TFlex.Gears.Plugin.Machinery
{
	internal class WormSubcommandInputData : JointGearingInputData
	{
		public WormSubcommandInputData(Document assembly, DocumentChangesHandler docHandler, ExternalOperation oper) : base(assembly, docHandler, oper)
		{
		}

		public override void UpdateTakeToOwner(ExternalOperation exOper, Document assembly)
		{
			_assembly = assembly;
			// Only takeover from the assembly or creation as a subcommand triggers the update.
			if ((Action == OwnerActionWithGear.TakeFromAssembly) || (Action == OwnerActionWithGear.CreateAsSubcommand))
				new GearUpdater().UpdateWormGear(TakeEntityToShaft, exOper, _assembly, DocumentHandler);
		}

		public override void UpdateBackToAssembly(ExternalOperation exOper, Document assembly)
		{
			_assembly = assembly;

			new GearUpdater().UpdateWormGear(BackToAssemblyFromShaft, exOper, _assembly, DocumentHandler);
		}

		/// <summary>
		/// The parent information is read from worm.Input before the changes and refreshed by
		/// UpdateParentInfo afterwards.
		/// </summary>
		private void TakeEntityToShaft(ref WormGearPair worm)
		{
			ParentInformation ParentToBuild = GearingAndJointHelper.GetParentInformationToBuild(worm?.Input, EntityNumber);
			if (EntityNumber == 0) // Червяк
			{
				// Unlike the gear pairs, the worm is bound whenever the LCS resolves, and any
				// existing binding is overwritten.
				if (_assembly.GetObjectById(LCSObjectId) is PointsLCS LCS)
				{
					worm.WormBinding.SetReference(LCS);
					worm.WormBindingLCS.SetReference(LCS);
				}
				worm.Input.PrototypeMode.SetFirstObjectMode(GearPrototypeMode.ToothCavities);
				// A new subcommand worm gets the Wheel tooth type as its original mode. A new
				// subcommand wheel gets Worm.
				if (Action == OwnerActionWithGear.CreateAsSubcommand)
					worm.Input.SetByOriginalMode(TFlex.Gears.Worm.WormToothType.Wheel);
			}
			else if (EntityNumber == 1) // Колесо
			{
				if (_assembly.GetObjectById(LCSObjectId) is PointsLCS LCS)
				{
					worm.WheelBinding.SetReference(LCS);
					worm.WheelBindingLCS.SetReference(LCS);
				}
				worm.Input.PrototypeMode.SetSecondObjectMode(GearPrototypeMode.ToothCavities);
				if (Action == OwnerActionWithGear.CreateAsSubcommand)
					worm.Input.SetByOriginalMode(TFlex.Gears.Worm.WormToothType.Worm);
			}

			UpdateParentInfo(ref ParentToBuild);
		}

		/// <summary>
		/// Besides resetting the parent record, this also sets IsDependent to false for the chosen
		/// member.
		/// </summary>
		private void BackToAssemblyFromShaft(ref WormGearPair worm)
		{
			if (EntityNumber == 0)
			{
				worm.Input.PrototypeMode.SetFirstObjectMode(GearPrototypeMode.Full);
				worm.Input.OnPluginBindingParam.PinionParent.Reset();
				worm.Input.OnPluginBindingParam.PinionParent.IsDependent = false;
			}
			else if (EntityNumber == 1)
			{
				worm.Input.PrototypeMode.SetSecondObjectMode(GearPrototypeMode.Full);
				worm.Input.OnPluginBindingParam.GearParent.Reset();
				worm.Input.OnPluginBindingParam.GearParent.IsDependent = false;
			}
		}
	}
}
