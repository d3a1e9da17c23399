/*
 * Creates and removes the two length parameters this modification keeps in its owner step. Also
 * maps joint parent data to a part type and returns the modification to an unconnected state.
 */
using TFlex.Gears.GeneralUtils;
using TFlex.Gears.Plugin.Machinery;
using TFlex.Gears.Plugin.Spline;
using TFlex.Model.Units;
using static TFlex.Gears.Plugin.Shaft.ShaftStepModificationInput;

namespace TFlex.Gears.Plugin.Shaft
{
	public partial class ShaftStepModificationInput : IParametersHandle
	{
		public void CreateParameters()
		{
			// New parameters start at EntityLength 10 mm and GeometryBeginOffset 0 mm; with no
			// owner step nothing is added.
			DictionarySerializible<ShaftParameterKey, RealParameter>.DictionaryElement item = ShaftInputParameters.CreateParameter(10.0, StandardUnits.Length.Millimeter, ShaftGeometryParameters.EntityLength, _ownerStep);
			DictionarySerializible<ShaftParameterKey, RealParameter>.DictionaryElement item2 = ShaftInputParameters.CreateParameter(0.0, StandardUnits.Length.Millimeter, ShaftGeometryParameters.GeometryBeginOffset, _ownerStep);
			_ownerStep?.Parameters.AddNew(item, item2);
		}

		public void RemoveParameters()
		{
			ShaftGeometryParameters[] types = AllParameterTypes();
			_ownerStep?.Parameters?.RemoveByTypes(_ownerStep, types);
		}

		public void TerminateParameters()
		{
			RemoveParameters();
		}

		public void InitializeParameters()
		{
			CreateParameters();
		}

		public virtual ShaftGeometryParameters[] AllParameterTypes()
		{
			return new ShaftGeometryParameters[2]
			{
				ShaftGeometryParameters.EntityLength,
				ShaftGeometryParameters.GeometryBeginOffset
			};
		}

		/// <summary>
		/// Joint types other than the four listed leave SelectedProxyType as it was, while
		/// EntityNumber is always copied.
		/// </summary>
		public void SetExternalData(SplineJoints.ParentInformation extData)
		{
			EntityNumber = extData.EntityNumber;
			if (extData.JointObjectType == 100)
			{
				SelectedProxyType = ShaftStepModification.Spline;
			}
			else if (extData.JointObjectType == 101)
			{
				SelectedProxyType = ShaftStepModification.Key;
			}
			else if (extData.JointObjectType == 130)
			{
				SelectedProxyType = ShaftStepModification.Fit;
			}
			else if (extData.JointObjectType == 1)
			{
				SelectedProxyType = ShaftStepModification.CylinderGear;
			}
		}

		public bool IsEmpty()
		{
			// Counts as empty when no part type is chosen or no proxy id is connected.
			if (SelectedProxyType == ShaftStepModification.None || ConnectedProxyObjectId == 0)
			{
				return true;
			}
			return false;
		}

		public void UpdateReferences(ShaftStepInput ownerStep)
		{
			_ownerStep = ownerStep;
		}

		internal void Reset()
		{
			Reversed = false;
			EntityNumber = 0;
			ConnectedProxyObjectId = 0uL;
			IsMainBindingSource = false;
			BevelContour = null;
			_connectionParentInformation = null;
			// ResetLoad replaces the load object with a new instance rather than clearing the
			// existing one.
			ResetLoad();
			GeometryBeginOffset.Value = 0.0;
			OtherSideOffset.Value = 0.0;
		}

		internal void ResetLoad()
		{
			OwnerLoad = new ComplexLoadInput_Gearing();
		}
	}
}
