/*
 * Moves one member of a bevel gear pair between the assembly and an owning shaft when that member
 * is handled as a subcommand. Each update method stores the given assembly in _assembly and then
 * passes a callback to GearUpdater.UpdateBevelGear, together with the operation and
 * DocumentHandler. The callback uses EntityNumber to choose the half of the pair: 0 is the pinion
 * and 1 is the wheel. Taking a half to the shaft switches its prototype to tooth cavities and
 * binds it to the coordinate system found by LCSObjectId. Going back restores the full prototype
 * and resets the parent link.
 */
using TFlex.Gears.Plugin.Shaft;
using TFlex.Gears.Plugin.SplineJoints;
using TFlex.Model;
using TFlex.Model.Model3D;

namespace TFlex.Gears.Plugin.Machinery
{
	internal class BevelSubcommandInputData : JointGearingInputData
	{
		public BevelSubcommandInputData(Document assembly, DocumentChangesHandler docHandler, ExternalOperation oper) : base(assembly, docHandler, oper)
		{
		}

		public override void UpdateTakeToOwner(ExternalOperation exOper, Document assembly)
		{
			_assembly = assembly;

			// Only assembly takeover and subcommand creation move the gear onto the shaft; any
			// other action leaves the pair untouched.
			if ((Action == OwnerActionWithGear.TakeFromAssembly) || (Action == OwnerActionWithGear.CreateAsSubcommand))
				new GearUpdater().UpdateBevelGear(TakeEntityToShaft, exOper, _assembly, DocumentHandler);
		}

		public override void UpdateBackToAssembly(ExternalOperation exOper, Document assembly)
		{
			_assembly = assembly;

			new GearUpdater().UpdateBevelGear(BackToAssemblyFromShaft, exOper, _assembly, DocumentHandler);
		}

		/// <summary>
		/// ParentToBuild is read before any change and handed to UpdateParentInfo at the end. An
		/// EntityNumber other than 0 or 1 skips both branches and only does that parent update.
		/// </summary>
		internal void TakeEntityToShaft(ref BevelGearPair bevel)
		{
			ParentInformation ParentToBuild = GearingAndJointHelper.GetParentInformationToBuild(bevel?.Parameters, EntityNumber);
			PointsLCS LCS = _assembly.GetObjectById(LCSObjectId) as PointsLCS;

			if (EntityNumber == 0) // Шестерня
			{
				Object3D ReferencePart = bevel.PinionBindingObject.Value;
				// The pinion is bound only when it has neither a binding LCS nor a binding object,
				// so an existing binding is kept; if no LCS is found, it stays unbound.
				if ((bevel.PinionBindingLCS.Value == null) && (ReferencePart == null) && (LCS != null))
				{
					bevel.PinionBindingLCS.SetReference(LCS);
					bevel.PinionBindingObject.SetReference(LCS);
				}
				bevel.Parameters.PrototypeMode.SetFirstObjectMode(GearPrototypeMode.ToothCavities);
				// For a newly created pinion, the opposite tooth type, Wheel, is passed as the
				// original mode.
				if (Action == OwnerActionWithGear.CreateAsSubcommand)
					bevel.Parameters.SetByOriginalMode(BevelToothType.Wheel);
			}
			else if (EntityNumber == 1) // Колесо
			{
				Object3D referencePart = bevel.WheelBindingObject.Value;
				if ((bevel.WheelBindingLCS.Value == null) && (referencePart == null) && (LCS != null))
				{
					bevel.WheelBindingObject.SetReference(LCS);
					bevel.WheelBindingLCS.SetReference(LCS);
				}
				bevel.Parameters.PrototypeMode.SetSecondObjectMode(GearPrototypeMode.ToothCavities);
				if (Action == OwnerActionWithGear.CreateAsSubcommand)
					bevel.Parameters.SetByOriginalMode(BevelToothType.Pinion);
			}

			UpdateParentInfo(ref ParentToBuild);
		}

		/// <summary>
		/// Does the reverse of TakeEntityToShaft for the same EntityNumber. The chosen half goes
		/// back to the full prototype and its parent record in OnPluginBindingParam is reset.
		/// </summary>
		private void BackToAssemblyFromShaft(ref BevelGearPair bevel)
		{
			if (EntityNumber == 0)
			{
				bevel.Parameters.PrototypeMode.SetFirstObjectMode(GearPrototypeMode.Full);
				bevel.Parameters.OnPluginBindingParam.PinionParent.Reset();
			}
			else if (EntityNumber == 1)
			{
				bevel.Parameters.PrototypeMode.SetSecondObjectMode(GearPrototypeMode.Full);
				bevel.Parameters.OnPluginBindingParam.GearParent.Reset();
			}
		}
	}
}
