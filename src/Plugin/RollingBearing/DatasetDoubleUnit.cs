namespace TFlex.Gears.Plugin.RollingBearing
{
    /// <summary>
    /// One value of a bearing's table row with the name it is shown under.
    /// </summary>
    internal class DatasetUnit<T>
    {
        internal T Value { get; set; }

        internal string Name { get; set; }

        /// <summary>
        /// True when the user may change the value instead of taking it from the table.
        /// </summary>
        internal bool IsEditable { get; set; }

        internal DatasetUnit(T value, string name, bool isEditable)
        {
            Value = value;
            Name = name;
            IsEditable = isEditable;
        }
    }

    /// <summary>
    /// A size, angle, mass or load of a bearing's table row.
    /// </summary>
    internal class DatasetDoubleUnit : DatasetUnit<double>
    {
        internal DatasetDoubleUnit(double value, string name, bool isEditable) : base(value, name, isEditable)
        {
        }
    }
}
