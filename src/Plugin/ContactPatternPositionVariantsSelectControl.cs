
/*
 * A drop-down of contact pattern positions that shows each value by its description and starts
 * with InTowardsMidBearingSpan selected.
 */
namespace TFlex.Gears.Plugin
{
	internal class ContactPatternPositionVariantsSelectControl : EnumSelectControl<ContactPatternPositionVariants>
	{

		#region .ctor

		public ContactPatternPositionVariantsSelectControl()
			: base((ContactPatternPositionVariants val) => val.GetDescription())
		{
			SelectedEnum = ContactPatternPositionVariants.InTowardsMidBearingSpan;
		}

        #endregion

    }
}
