/*
 * Exposes the key's rotation angle as a property named "AngleOfRotation" on key joint proxies,
 * with a default of 0 degrees. GetFrom and SetTo pick the assembly parameter set matching the
 * joint's current key type and copy value, unit and linked variable in their direction. Both
 * return false for objects that are not a KeyJoint; SetTo also returns false when no real value is
 * supplied. IsAvailable limits the property to KeyJoint objects.
 */
using TFlex.Gears.Plugin.Key;
using TFlex.Model;
using TFlex.Model.PropertyManagement;
using TFlex.Model.Units;
using Gears = TFlex.Gears;
using Model = TFlex.Model;

namespace TFlex.Gears.Plugin.ProxyObjects
{
	/// <summary>
    /// Угол поворота шпонки - параметр AngleOfKeyRotation сборки шпонки.
    /// </summary>
	internal class AngleOfRotationProperty : ProxyDescriptor
	{
        /// <inheritdoc />
        public override PropertyValue DefaultValue => 
			new PropertyValue( new TFlex.Model.Parameter( 0d, StandardUnits.Angle.Deg ) );

		/// <inheritdoc />
		public override string DisplayName => TFlex.Gears.Plugin.Properties.Resources.IDS_KeyJoint_Parallel_Assembly_KeyRotation;

		/// <inheritdoc />
		public override string SystemName => "AngleOfRotation";

		/// <inheritdoc />
		public override bool GetFrom( ProxyObject proxyObject, PropertyValue objectProperty )
		{
			if(proxyObject is KeyJoint jointObj)
			{
				DoubleUnitParameter param = null;
				// The Parallel case shares its body with default, so any key type not listed reads
				// the parallel key's angle.
				switch(jointObj.Input.CommonParameters.KeyType)
				{
					case Key.KeyType.Parallel:
					default:
						param = jointObj.Input.ParallelKey.Assembly.AngleOfKeyRotation;
					break;
					case Key.KeyType.Woodruff:
						param = jointObj.Input.Woodruff.Assembly.AngleOfKeyRotation;
					break;
					case Key.KeyType.Taper:
						param = jointObj.Input.Taper.Assembly.AngleOfKeyRotation;
					break;
					case Key.KeyType.Tangential:
						param = jointObj.Input.Tangential.Assembly.AngleOfKeyRotation;
					break;
					case Key.KeyType.Cylindrical:
						param = jointObj.Input.Cylindrical.Assembly.AngleOfKeyRotation;
					break;
				} 
				// When the parameter has no variable holder, the copied parameter's Variable is
				// left null.
				objectProperty.SetRealValue( new TFlex.Model.Parameter( param.Value, param.Unit )
				{
					Variable = param.VariableHolder?.Value
				} );
				return true;
			}

			return false;
		}

		/// <inheritdoc />
		public override bool IsAvailable( ProxyObject proxyObject )
		{
			if(proxyObject is KeyJoint)
				return true;

			return false;
		}

		/// <inheritdoc />
		public override bool SetTo( ProxyObject proxyObject, PropertyValue objectProperty )
		{
			if( proxyObject is KeyJoint jointObj )
			{
				// A null real value leaves the joint untouched and ends in false.
				TFlex.Model.Parameter param = objectProperty.GetRealValue();
				if( param != null )
				{
					// As in GetFrom, unlisted key types write to the parallel key's angle.
					switch(jointObj.Input.CommonParameters.KeyType)
					{
						case Key.KeyType.Parallel:
						default:
							jointObj.Input.ParallelKey.Assembly.AngleOfKeyRotation.Set( param.Value, param.Variable, param.Unit );
							break;
						case Key.KeyType.Woodruff:
							jointObj.Input.Woodruff.Assembly.AngleOfKeyRotation.Set( param.Value, param.Variable, param.Unit );
							break;
						case Key.KeyType.Taper:
							jointObj.Input.Taper.Assembly.AngleOfKeyRotation.Set( param.Value, param.Variable, param.Unit );
							break;
						case Key.KeyType.Tangential:
							jointObj.Input.Tangential.Assembly.AngleOfKeyRotation.Set( param.Value, param.Variable, param.Unit );
							break;
						case Key.KeyType.Cylindrical:
							jointObj.Input.Cylindrical.Assembly.AngleOfKeyRotation.Set( param.Value, param.Variable, param.Unit );
							break;
					}
					return true;
				}
			}

			return false;
		}
	}
}
