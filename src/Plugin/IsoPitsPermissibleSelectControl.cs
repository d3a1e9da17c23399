
/*
 * An enum selector for pit permissibility, with each item labelled by its value's GetDescription
 * text.
 */
namespace TFlex.Gears.Plugin
{
    internal class IsoPitsPermissibleSelectControl : EnumSelectControl<IsoPitsPermissible>
    {
        public IsoPitsPermissibleSelectControl() : base(
            (item)=>item.GetDescription()
            )
        { 
        }
    }
}
