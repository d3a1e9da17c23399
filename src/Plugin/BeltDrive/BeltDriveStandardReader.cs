namespace TFlex.Gears.Plugin.BeltDrive
{
    /// <summary>
    /// Copies the groove dimensions of one belt section from a standard table into the parameters
    /// of a V-belt pulley.
    /// </summary>
    internal abstract class BeltDriveStandardReader
    {
        /// <summary>
        /// Parameter codes filled from the table; the groove angle and the outer diameter are not
        /// table values.
        /// </summary>
        private static readonly BeltDriveGeometryParameters[] TableCodes =
        {
            BeltDriveGeometryParameters.VBeltStepBetweenGrooves,
            BeltDriveGeometryParameters.VBeltOffsetFromEndToFirstGroove,
            BeltDriveGeometryParameters.VBeltGrooveWidthOnBaseDiameter,
            BeltDriveGeometryParameters.VBeltGrooveRounding,
            BeltDriveGeometryParameters.HeigthUnderBaseDiameter,
            BeltDriveGeometryParameters.HeigthOverBaseDiameter
        };

        protected readonly VBeltPulleyInput Input;

        /// <summary>
        /// Belt section, as the number of the member of the standard's section enum.
        /// </summary>
        public int Section { get; set; }

        protected BeltDriveStandardReader(VBeltPulleyInput input)
        {
            Input = input;
        }

        /// <summary>
        /// The table row of the current section and belt width type, or null when the table has
        /// none.
        /// </summary>
        protected abstract StandardTableRow FindRow();

        /// <summary>
        /// Writes the row values into the pulley parameters; nothing changes when there is no row.
        /// </summary>
        public void Update()
        {
            var row = FindRow();
            if (row == null)
                return;

            foreach (var code in TableCodes)
                Input.Parameters.GetParameter(code, Input).Assign(row.GetParameter((int)code), false);
        }
    }
}
