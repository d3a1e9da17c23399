/*
 * Moves one member of a cylindrical gear pair onto an owning shaft step, or back into the
 * assembly, through GearUpdater.UpdateCylindricalGear. Both overrides first replace _assembly,
 * because the callbacks look up the coordinate system in that document. EntityNumber selects the
 * member: 0 is the pinion and 1 is the gear. The take path turns that member into tooth cavities
 * and binds it to the LCS. The back path restores the full prototype and resets the member's
 * parent record.
 */
using TFlex.Gears.Plugin.Shaft;
using TFlex.Gears.Plugin.SplineJoints;
using TFlex.Model;
using TFlex.Model.Model3D;

namespace TFlex.Gears.Plugin.Machinery
{
	internal class CylGearSubcommandInputData : JointGearingInputData
	{
		public CylGearSubcommandInputData(Document assembly, DocumentChangesHandler docHandler, ExternalOperation oper) : base(assembly, docHandler, oper)
		{
		}

		public override void UpdateTakeToOwner(ExternalOperation exOper, Document assembly)
		{
			_assembly = assembly;

			// The gear is updated only when it is taken from the assembly or created as a
			// subcommand.
			if ((Action == OwnerActionWithGear.TakeFromAssembly) || (Action == OwnerActionWithGear.CreateAsSubcommand))
				new GearUpdater().UpdateCylindricalGear(TakeEntityToShaft, exOper, _assembly, DocumentHandler);
		}

		public override void UpdateBackToAssembly(ExternalOperation exOper, Document assembly)
		{
			_assembly = assembly;

			new GearUpdater().UpdateCylindricalGear(BackToAssemblyFromShaft, exOper, _assembly, DocumentHandler);
		}

		/// <summary>
		/// Runs inside UpdateCylindricalGear with the pair passed by reference. The parent
		/// information is fetched first and refreshed last through UpdateParentInfo.
		/// </summary>
		private void TakeEntityToShaft(ref GearPair gear)
		{
			ParentInformation ParentToBuild = GearingAndJointHelper.GetParentInformationToBuild(gear?.Parameters, EntityNumber);
			_assembly.GetObjectById(OwnerObjectId);
			PointsLCS LCS = _assembly.GetObjectById(LCSObjectId) as PointsLCS;

			if (EntityNumber == 0) // Шестерня
			{
				Object3D ReferencePart = gear.PinionObject.Value;
				// LCS binding is skipped when the pinion already has an LCS or an object
				// reference, or when LCSObjectId does not resolve to a PointsLCS.
				if ((gear.PinionLCS.Value == null) && (ReferencePart == null) && (LCS != null))
				{
					gear.PinionObject.SetReference(LCS);
					gear.PinionLCS.SetReference(LCS);
				}
				gear.Parameters.PrototypeMode.SetFirstObjectMode(GearPrototypeMode.ToothCavities);
				// A new subcommand pinion receives ToothType.Gear, the other member's type. A new
				// subcommand gear receives ToothType.Pinion.
				if (Action == OwnerActionWithGear.CreateAsSubcommand)
					gear.Parameters.SetByOriginalMode(ToothType.Gear); 
			}
			else if (EntityNumber == 1) // Колесо
			{
				Object3D referencePart = gear.GearObject.Value;
				if ((gear.GearLCS.Value == null) && (referencePart == null) && (LCS != null))
				{
					gear.GearObject.SetReference(LCS);
					gear.GearLCS.SetReference(LCS);
				}
				gear.Parameters.PrototypeMode.SetSecondObjectMode(GearPrototypeMode.ToothCavities);
				if (Action == OwnerActionWithGear.CreateAsSubcommand)
					gear.Parameters.SetByOriginalMode(ToothType.Pinion);
			}

			UpdateParentInfo(ref ParentToBuild);
		}

		/// <summary>
		/// The number 0 restores the pinion and 1 restores the gear; any other number changes
		/// nothing.
		/// </summary>
		private void BackToAssemblyFromShaft(ref GearPair gear)
		{
			if (EntityNumber == 0)
			{
				gear.Parameters.PrototypeMode.SetFirstObjectMode(GearPrototypeMode.Full);
				gear.Parameters.OnPluginBindingParam.PinionParent.Reset();
			}
			else if (EntityNumber == 1)
			{
				gear.Parameters.PrototypeMode.SetSecondObjectMode(GearPrototypeMode.Full);
				gear.Parameters.OnPluginBindingParam.GearParent.Reset();
			}
		}
	}
}
