/*
 * Adds or removes the shaft or hub part of a fit joint when that part is handled as a subcommand
 * of a shaft step. UpdateTakeToOwner gives JointUpdater.UpdateFitJointConnector a callback. That
 * callback adds the part chosen by EntityNumber (0 shaft, 1 hub), records CreationMode in the
 * fit's creation info and refreshes the parent data. UpdateBackToAssembly resets the parent
 * information and removes the same part.
 */
using TFlex.Gears.Plugin.FitJoints;
using TFlex.Gears.Plugin.ProxyObjects;
using TFlex.Gears.Plugin.Shaft;
using TFlex.Gears.Plugin.SplineJoints;
using TFlex.Model;
using TFlex.Model.Model3D;

namespace TFlex.Gears.Plugin.Machinery
{
	internal class FitSubcommandInputData : JointGearingInputData
	{
		/// <summary>
		/// Left diameter of the owner step body in millimetres, or 0 when SetData finds no body.
		/// </summary>
		internal double ParentTempDiameter { get; set; }

		public FitSubcommandInputData(Document assembly, DocumentChangesHandler docHandler, ExternalOperation oper) : base(assembly, docHandler, oper)
		{
		}

		public override void UpdateTakeToOwner(ExternalOperation exOper, Document assembly)
		{
			int typeId = exOper.TypeID;
			_assembly = assembly;
			if ((Action == OwnerActionWithGear.CreateAsSubcommand) || (Action == OwnerActionWithGear.TakeFromAssembly))
			{
				new JointUpdater().UpdateFitJointConnector(delegate (FitJointOperation fit)
				{
					FitCreationInfo info = fit.Input.FitCreationInfo;
					// The parent record is taken before the part is added, and UpdateParentInfo
					// refreshes it after the switch.
					ParentInformation ParentToBuild = info.GetParentInformationByEntityNumber(EntityNumber);
					switch (EntityNumber)
					{
						case 0: // Вал
							fit.AddShaftSubPart();
							info.Shaft = CreationMode;
							break;
						case 1: // Втулка
							fit.AddHubSubPart();
							info.Hub = CreationMode;
							break;
					}

					UpdateParentInfo(ref ParentToBuild);
				}, exOper, assembly, DocumentHandler);
			}
		}

		public override void UpdateBackToAssembly(ExternalOperation exOper, Document assembly)
		{
			// Nothing happens unless the operation's object is a FitJointOperation; this includes
			// the case where exOper is null.
			if (!(exOper?.ConstObject is FitJointOperation)) return;

			// Every EntityNumber other than 0 counts as the hub here. On the take path, numbers
			// other than 0 and 1 add no part.
			JointPart prt = EntityNumber == 0 ? JointPart.Shaft : JointPart.Hub;

			new JointUpdater().UpdateFitJointConnector(delegate (FitJointOperation fit)
			{
				ParentInformation ro = GearingAndJointHelper.GetParentInformationToBuild(fit?.Input, EntityNumber);
				ro?.Reset();

				switch (prt)
				{
					case JointPart.Shaft:
					{
						fit.RemoveShaftPart();
						break;
					}
					case JointPart.Hub:
					{
						fit.RemoveHubPart();
						break;
					}
				}
			}, exOper, assembly, DocumentHandler);
		}

		public override void SetData(ShaftStepModificationInput input, ExternalOperation exOper)
		{
			base.SetData(input, exOper);
			// For example, a step whose left diameter converts to 40 mm stores 40, and a missing
			// step body stores 0.
			ParentTempDiameter = input.OwnerStepBody?.DiameterLeft.In_mm() ?? 0;
		}
	}
}
