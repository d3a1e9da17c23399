/*
 * Turns a module chosen from one of four standard-specific enumerations into its numeric value,
 * exposed through Module. Each constructor overload takes one enum type and runs a switch that
 * sets Module to the number for that member. The tables differ per standard, so a number can be
 * reachable from some enums and not from others. Module has a private setter, so it is fixed once
 * construction finishes, and any enum value without a case leaves it at the default 0.
 */
namespace TFlex.Gears.Plugin.Spline
{
    /// <summary>
    /// Callers pick the overload that matches the enum they hold and then read Module; the class
    /// keeps no other state.
    /// </summary>
    class EnumModulesToDouble
    {
        /// <summary>
        /// Reads as 0 whenever the constructor's switch found no matching case, which lets callers
        /// spot an unsupported value.
        /// </summary>
        public double Module { get; private set; }
        /// <summary>
        /// OST overload has eight values from 0.5 to 3.0; for example, ModuleOst086.M125 gives
        /// 1.25.
        /// </summary>
        public EnumModulesToDouble(ModuleOst086 ost)
        {
            switch (ost)
            {
                case ModuleOst086.M050: Module = 0.5; break;
                case ModuleOst086.M080: Module = 0.8; break;
                case ModuleOst086.M100: Module = 1.0; break;
                case ModuleOst086.M125: Module = 1.25; break;
                case ModuleOst086.M150: Module = 1.5; break;
                case ModuleOst086.M200: Module = 2.0; break;
                case ModuleOst086.M250: Module = 2.5; break;
                case ModuleOst086.M300: Module = 3.0; break;
                // Reached for any value that is not listed, including an integer cast to the enum,
                // and leaves Module at 0.
                default:
                    break;
            }
        }
        /// <summary>
        /// DIN 5480 overload has sixteen values from 0.5 to 10.0, adding 0.6, 0.75, 1.75 and sizes
        /// above 3.0 that the OST table lacks.
        /// </summary>
        public EnumModulesToDouble(ModuleDIN5480 din)
        {
            switch (din)
            {
                case ModuleDIN5480.M050: Module = 0.5; break;
                case ModuleDIN5480.M060: Module = 0.6; break;
                case ModuleDIN5480.M075: Module = 0.75; break;
                case ModuleDIN5480.M080: Module = 0.8; break;
                case ModuleDIN5480.M100: Module = 1.0; break;
                case ModuleDIN5480.M125: Module = 1.25; break;
                case ModuleDIN5480.M150: Module = 1.5; break;
                case ModuleDIN5480.M175: Module = 1.75; break;
                case ModuleDIN5480.M200: Module = 2.0; break;
                case ModuleDIN5480.M250: Module = 2.5; break;
                case ModuleDIN5480.M300: Module = 3.0; break;
                case ModuleDIN5480.M400: Module = 4.0; break;
                case ModuleDIN5480.M500: Module = 5.0; break;
                case ModuleDIN5480.M600: Module = 6.0; break;
                case ModuleDIN5480.M800: Module = 8.0; break;
                case ModuleDIN5480.M1000: Module = 10.0; break;
                default:
                    break;
            }
        }
        /// <summary>
        /// ISO 4156 overload has fifteen values from 0.25 to 10.0; it is the only table with 0.25,
        /// and it has no 0.6 or 0.8.
        /// </summary>
        public EnumModulesToDouble(ModuleIso4156 iso)
        {
            switch (iso)
            {
                case ModuleIso4156.M025: Module = 0.25; break;
                case ModuleIso4156.M050: Module = 0.5; break;
                case ModuleIso4156.M075: Module = 0.75; break;
                case ModuleIso4156.M100: Module = 1.0; break;
                case ModuleIso4156.M125: Module = 1.25; break;
                case ModuleIso4156.M150: Module = 1.5; break;
                case ModuleIso4156.M175: Module = 1.75; break;
                case ModuleIso4156.M200: Module = 2.0; break;
                case ModuleIso4156.M250: Module = 2.5; break;
                case ModuleIso4156.M300: Module = 3.0; break;
                case ModuleIso4156.M400: Module = 4.0; break;
                case ModuleIso4156.M500: Module = 5.0; break;
                case ModuleIso4156.M600: Module = 6.0; break;
                case ModuleIso4156.M800: Module = 8.0; break;
                case ModuleIso4156.M1000: Module = 10.0; break;
                default: break;
            }
        }
        /// <summary>
        /// GOST 6033 overload has fifteen values from 0.5 to 10.0; it is the only table here with
        /// 3.5, and it has no 0.75 or 1.75.
        /// </summary>
        public EnumModulesToDouble(ModuleGOST6033 gost)
        {
            switch (gost)
            {
                case ModuleGOST6033.M050: Module = 0.5; break;
                case ModuleGOST6033.M060: Module = 0.6; break;
                case ModuleGOST6033.M080: Module = 0.8; break;
                case ModuleGOST6033.M100: Module = 1.0; break;
                case ModuleGOST6033.M125: Module = 1.25; break;
                case ModuleGOST6033.M150: Module = 1.5; break;
                case ModuleGOST6033.M200: Module = 2.0; break;
                case ModuleGOST6033.M250: Module = 2.5; break;
                case ModuleGOST6033.M300: Module = 3.0; break;
                case ModuleGOST6033.M350: Module = 3.5; break;
                case ModuleGOST6033.M400: Module = 4.0; break;
                case ModuleGOST6033.M500: Module = 5.0; break;
                case ModuleGOST6033.M600: Module = 6.0; break;
                case ModuleGOST6033.M800: Module = 8.0; break;
                case ModuleGOST6033.M1000: Module = 10.0; break;
                default:
                    break;
            }

        }
    }
}
