
/*
 * A drop-down of torque positions shown by description, starting with InTowardsPinion selected.
 */
namespace TFlex.Gears.Plugin
{
	internal class TorquePositionVariantsSelectControl : EnumSelectControl<TorquePositionVariants>
	{

		#region .ctor

		public TorquePositionVariantsSelectControl()
			: base(val => val.GetDescription())
		{
			SelectedEnum = TorquePositionVariants.InTowardsPinion;
		}

        #endregion

    }
}
