/*
 * Extends the model Binding with the bearing side that owns it and that owner's index; copying
 * goes base state first, then these two values, and Update defers to the base class.
 */
using TFlex.Model;

using TFlex.Gears.Plugin.Connector.RollingBearing;
using TFlex.Gears.Plugin.Wheel;

namespace TFlex.Gears.Plugin.RollingBearing
{
 public class RollingBearingBinding : Binding
 {
  public RollingBearingBindingSide Owner { get; set; }
  
  public int OwnerIndex { get; set; }
  
  public RollingBearingBinding() { }

  public RollingBearingBinding(RollingBearingBinding binding) 
  {
   base.Assign( binding );
   Owner = binding.Owner;
   OwnerIndex = binding.OwnerIndex;
  }

  /// <summary>
  /// A null source leaves this binding unchanged, while the copy constructor needs a non-null
  /// source.
  /// </summary>
  public void Assign( RollingBearingBinding other )
  {
   if( other == null )
    return;
   base.Assign( other );
   Owner = other.Owner;
   OwnerIndex = other.OwnerIndex;
  }

  public override bool Update( Document document )
  {
   return base.Update( document );
  }

 }
}
