
/*
 * Reads, writes and converts the values of model input parameters. A value bound to a variable
 * takes priority: LoadValue writes a number only when no variable is bound, and GetValue returns
 * the variable's real value before it looks at the parameter's type. Each In_ converter reads the
 * value through GetValue and converts it from the parameter's unit to one fixed unit, skipping
 * conversion when the units already match. The InputParameter overloads dispatch on the runtime
 * type. ChangeUnit rebuilds a parameter in a new unit.
 */
namespace TFlex.Gears.Plugin
{
	using TFlex.Model.Units;
	using TFlex.Model;
    using System;

    internal static class UnitExtensions
	{

        #region Simple value set and gets

        public static void LoadValue(this InputParameter parameter, double value)
		{
			// While a variable is bound, the given number is ignored and the variable keeps
			// driving the parameter.
			if (parameter?.VariableHolder?.Value == null)
				parameter.SetDouble(value);
		}

		public static double GetValue(this InputParameter self)
		{
			var variable = self?.VariableHolder?.Value;
			if (variable != null)
				return variable.RealValue;

			// Cases are tried in order. A null self, or a type that matches none of the cases,
			// gives 0.0.
			switch (self)
			{
				case DoubleUnitParameter doubleUnitParameter:
					return doubleUnitParameter.Value;
				case RealParameter realParameter:
					return realParameter.Value;
				case DoubleParameter doubleParameter:
					return doubleParameter.Value;
			}
			return 0.0;
		}

		/// <summary>
		/// Any parameter that is neither a DoubleUnitParameter nor a RealParameter, including null,
		/// is reported in millimetres.
		/// </summary>
		public static Unit GetUnit(this InputParameter self)
		{
			switch (self)
			{
				case DoubleUnitParameter du:
					return du.Unit;
				case RealParameter rl:
					return rl.Unit;
			}
			return StandardUnits.Length.Millimeter;
		}

        #endregion

        #region Unit converter

        public static double In_deg (this RealParameter self)
        {
            if(self.Unit == StandardUnits.Angle.Degree)
                return self.GetValue();

            // The value is converted from the parameter's own unit; for example, a radian value of
            // π gives 180.
            return self.Unit.ConvertTo(StandardUnits.Angle.Degree, self.GetValue());
        }

        public static double In_deg(this DoubleUnitParameter self)
        {
            var val = self.GetValue();

            if (self.Unit == StandardUnits.Angle.Degree)
                return val;

            return self.Unit.ConvertTo(StandardUnits.Angle.Degree, val);
        }

        public static double In_Rad(this DoubleUnitParameter self)
        {
            var val = self.GetValue();

            if (self.Unit == StandardUnits.Angle.Radian)
                return val;

            return self.Unit.ConvertTo(StandardUnits.Angle.Radian, val);
        }

        public static double In_Rad(this RealParameter self)
        {
            if (self.Unit == StandardUnits.Angle.Radian)
                return self.GetValue();

            return self.Unit.ConvertTo(StandardUnits.Angle.Radian, self.GetValue());
        }

        public static double In_meter(this DoubleUnitParameter self)
        {
            var val = self.GetValue();

            if (self.Unit == StandardUnits.Length.Meter)
                return val;

            return self.Unit.ConvertTo(StandardUnits.Length.Meter, val);
        }

        public static double In_mm(this DoubleUnitParameter self)
        {
            var val = self.GetValue();

            if (self.Unit == StandardUnits.Length.Millimeter)
                return val;

            return self.Unit.ConvertTo(StandardUnits.Length.Millimeter, val);
        }

        /// <summary>
        /// No unit is consulted, so the raw value is taken as already being in millimetres.
        /// </summary>
        public static double In_mm(this DoubleParameter self)
        {
            return self.GetValue();
        }

        public static double In_mm(this RealParameter self)
        {
            var val = self.GetValue();

            if (self == null) 
                return 0.0;

            if (self.Unit == StandardUnits.Length.Millimeter)
                return val;

            return Unit.Convert(self.Unit, StandardUnits.Length.Millimeter, val);
        }

        /// <summary>
        /// Only DoubleUnitParameter and RealParameter are converted. Any other type, and null,
        /// gives 0.0; In_deg below follows the same rule.
        /// </summary>
        public static double In_mm(this InputParameter self)
        {
            switch (self)
            {
                case DoubleUnitParameter dup:
                    return In_mm (dup);
                case RealParameter rlp:
                    return In_mm (rlp);
            }

            return 0.0;
        }

        public static double In_deg(this InputParameter self)
            
        {
            switch (self)
            {
                case DoubleUnitParameter dup:
                    return dup.In_deg();
                case RealParameter rlp:
                    return rlp.In_deg();
            }

            return 0.0;

        }



        /// <summary>
        /// Keeps the quantity while switching unit: 2 m changed to millimetres is stored as 2000.
        /// The parameter is replaced by a new DoubleUnitParameter whatever its previous type. When
        /// GetUnit falls back to millimetres, millimetres are used as the source unit.
        /// </summary>
        public static void ChangeUnit (this InputParameter self, Unit newUnit)
        {
            double val = self.GetUnit().ConvertTo(newUnit, self.GetValue());
            self.Set(new DoubleUnitParameter(val, newUnit));
        }
        #endregion

        #region Unit converter

        public static double In_Newton(this DoubleUnitParameter self)
        {
            double val = self.GetValue();
            if (self.Unit == StandardUnits.Force.Newton)
                return val;
            return self.Unit.ConvertTo(StandardUnits.Force.Newton, val);

        }

        /// <summary>
        /// Uses the same comparison and conversion as the DoubleUnitParameter overload above,
        /// applied to the default-unit parameter type.
        /// </summary>
        public static double In_Newton(this DoubleDefaultUnitParameter self)
        {
            double val = self.GetValue();
            if (self.Unit == StandardUnits.Force.Newton)
                return val;
            return self.Unit.ConvertTo(StandardUnits.Force.Newton, val);

        }
        #endregion
    }
}
