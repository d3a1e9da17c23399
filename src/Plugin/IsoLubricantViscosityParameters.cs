namespace TFlex.Gears.Plugin
{
    /// <summary>
    /// Holds the three kinematic viscosity values for one ISO VG grade, read from column
    /// columnNumber of Iso6336_2Table3.
    /// </summary>
    internal class IsoLubricantViscosityParameters
    {

        /// <summary> Метод, определяющий кинематические коэффициенты вязкости выбранного смазочного материала </summary>
        public IsoLubricantViscosityParameters Calculate(IsoDinSwitch isoDinSwitch, ISOLubricantViscosityClass iSOLubricantViscosityClass, //Тип выбранного масла, обозначения StandardValuesLoader
            StandardValuesLoader standardValuesLoader)
        {
            IsoLubricantViscosityParameters lubricantViscosityParameters = new IsoLubricantViscosityParameters();
            // Column 0 is the starting value. Any grade not listed below keeps column 0 and reads
            // whatever that column holds, with no error raised.
            int columnNumber = 0;//Номер столбца в матрице таблицы 3 (Класс кинематического коэффициента вязкости смазочного масла. ISO3448: 1992)
            if (iSOLubricantViscosityClass == ISOLubricantViscosityClass.VG46)
            {
                columnNumber = 1;
            }
            else if (iSOLubricantViscosityClass == ISOLubricantViscosityClass.VG68)
            {
                columnNumber = 2;
            }
            else if (iSOLubricantViscosityClass == ISOLubricantViscosityClass.VG100)
            {
                columnNumber = 3;
            }
            else if (iSOLubricantViscosityClass == ISOLubricantViscosityClass.VG150)
            {
                columnNumber = 4;
            }
            else if (iSOLubricantViscosityClass == ISOLubricantViscosityClass.VG220)
            {
                columnNumber = 5;
            }
            else if (iSOLubricantViscosityClass == ISOLubricantViscosityClass.VG320)
            {
                columnNumber = 6;
            }

            // Rows 0, 1 and 2 give viscosity at 40 °C, at 50 °C and at operating temperature; the
            // column selects the grade. The rows must stay in this order to match the table
            // layout.
            lubricantViscosityParameters.Viscosity40 = standardValuesLoader.Iso6336_2Table3[0, columnNumber];
            lubricantViscosityParameters.Viscosity50 = standardValuesLoader.Iso6336_2Table3[1, columnNumber];
            lubricantViscosityParameters.Viscosityf = standardValuesLoader.Iso6336_2Table3[2, columnNumber];

            // This check has to come after the table read so that the fixed value overrides it. It
            // applies only to VG46 under DIN; every other grade and switch keeps the table value.
            if (iSOLubricantViscosityClass == ISOLubricantViscosityClass.VG46 && isoDinSwitch == IsoDinSwitch.Din)
            {
                lubricantViscosityParameters.Viscosityf = 0.07;//Кинематический коэффициент вязкости смазочного материала (ДИН)
            }
            return lubricantViscosityParameters;
        }

        /// <summary> Кинематический коэффициент вязкости смазочного материала (кВ) при t=40зС </summary>
        public double Viscosity40 { get; set; }

        /// <summary> Кинематический коэффициент вязкости смазочного материала (кВ) при t=50зС </summary>
        public double Viscosity50 { get; set; }

        /// <summary> Кинематический коэффициент вязкости смазочного материала (кВ) при рабочей температуре </summary>
        public double Viscosityf { get; set; }

    }
}
