/*
 * Adds or removes the shaft or hub part of a spline joint when that part is taken over by a shaft
 * step as a subcommand. The work is done in callbacks passed to
 * JointUpdater.UpdateSplineJointConnector, which receive the joint by reference. EntityNumber 0
 * means the shaft and 1 means the hub. Unlike the fit joint, the take path stores no creation mode
 * in the creation info. SetData also keeps the owner step's left diameter.
 */
using TFlex.Gears.Plugin.ProxyObjects;
using TFlex.Gears.Plugin.Shaft;
using TFlex.Gears.Plugin.SplineJoints;
using TFlex.Model;
using TFlex.Model.Model3D;

namespace TFlex.Gears.Plugin.Machinery
{
	internal class SplineSubcommandInputData : JointGearingInputData
	{
		/// <summary>
		/// Millimetre value of the owner step's left diameter; 0 when there is no step body.
		/// </summary>
		internal double ParentTempDiameter { get; set; }

		public SplineSubcommandInputData(Document assembly, DocumentChangesHandler docHandler, ExternalOperation oper) : base(assembly, docHandler, oper)
		{
		}

		public override void UpdateTakeToOwner(ExternalOperation exOper, Document assembly)
		{
			int typeId = exOper.TypeID;
			_assembly = assembly;
			// Parts are added only for subcommand creation or assembly takeover.
			if ((Action == OwnerActionWithGear.CreateAsSubcommand) || (Action == OwnerActionWithGear.TakeFromAssembly))
			{
				new JointUpdater().UpdateSplineJointConnector(delegate (ref SplineJoint spline)
				{
					SplineCreationInfo info = spline?.Input.SplineCreationInfo;
					ParentInformation ParentToBuild = info.GetParentInformationByEntityNumber(EntityNumber);

					switch (EntityNumber)
					{
						case 0: // Вал
							spline.AddShaftSubPart();
							break;
						case 1: // Втулка
							spline.AddHubSubPart();
							break;
					}

					UpdateParentInfo(ref ParentToBuild);
				}, exOper, assembly, DocumentHandler);
			}
		}

		public override void UpdateBackToAssembly(ExternalOperation exOper, Document assembly)
		{
			// Returns early when exOper is null or its object is not a SplineJoint.
			if (!(exOper?.ConstObject is SplineJoint)) return;

			_assembly = assembly;
			// The part is fixed before the callback runs. Any number other than 0 removes the hub.
			JointPart prt = EntityNumber == 0 ? JointPart.Shaft : JointPart.Hub;

			new JointUpdater().UpdateSplineJointConnector(delegate (ref SplineJoint spline)
			{
				ParentInformation ro = GearingAndJointHelper.GetParentInformationToBuild(spline?.Input, EntityNumber);
				ro?.Reset();

				switch (prt)
				{
					case JointPart.Shaft:
					{
						spline.RemoveShaftPart();
						break;
					}
					case JointPart.Hub:
					{
						spline.RemoveHubPart();
						break;
					}
				}
			}, exOper, assembly, DocumentHandler);
		}

		public override void SetData(ShaftStepModificationInput input, ExternalOperation exOper)
		{
			base.SetData(input, exOper);
			// A missing OwnerStepBody gives 0 through the null-coalescing fallback.
			ParentTempDiameter = input.OwnerStepBody?.DiameterLeft.In_mm() ?? 0;
		}
	}
}
