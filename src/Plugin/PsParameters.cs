using System;

namespace TFlex.Gears.Plugin
{
    /// <summary>
    /// Fixed ids of product structure parameter fields. Structures already saved refer to these
    /// values, so they must not change.
    /// </summary>
    internal class PsParameters
    {
        #region Keys

        /// <summary>
        /// Name of the gearing.
        /// </summary>
        public static readonly Guid GearingName = Guid.Parse("4cce9f53-3d40-4034-8bb2-f0711bbd3c00");

        /// <summary>
        /// Тип зацепления.
        /// </summary>
        public static readonly Guid GearType = Guid.Parse("4eb5b9db-c216-4f4f-9e60-fc7d198b23f7");

        /// <summary>
        /// Полное имя передачи
        /// </summary>
        public static readonly Guid FullName = Guid.Parse("b60552c4-eee0-458a-acf3-469330316bc1");

        /// <summary>
        /// Имя параметра.
        /// </summary>
        public static readonly Guid ParameterName = Guid.Parse("df6655db-90ee-4b11-b7f3-e5dc439c0791");

        /// <summary>
        /// Символ параметра.
        /// </summary>
        public static readonly Guid ParameterSymbol = Guid.Parse("d94e8669-c3a3-4715-8b22-b2f6692b329e");

        /// <summary>
        /// Значение параметра1.
        /// </summary>
        public static readonly Guid ParameterValue = Guid.Parse("863343ba-7b45-4eb5-bb97-20e8e9460d1e");

        /// <summary>
        /// Значение параметра2.
        /// </summary>
        public static readonly Guid ParameterSecondValue = Guid.Parse("c11be123-ad0f-4e29-b7f7-8debff1a650e");

        /// <summary>
        /// Является параметром, имеющим конкретное значение.
        /// </summary>
        public static readonly Guid IsRequired = Guid.Parse("086a4cf0-bb29-4ad6-a1d7-75a4d68cac55");

        /// <summary>
        /// Это управляющий параметр для расчета.
        /// </summary>
        public static readonly Guid IsControlParameter = Guid.Parse("bf50bc57-3ce2-45b7-b2c9-dea815ef8eed");
        /// <summary>
        /// Это справочный параметр, который меняет расчет.
        /// </summary>
        public static readonly Guid IsReferenceParameter = Guid.Parse("d618a2f1-7b26-4d47-8770-76055c95a290");

        /// <summary>
        /// Выводить ли в отчет параметр.
        /// </summary>
        public static readonly Guid IncludeInReport = Guid.Parse("c55dfd45-138a-40a9-b96a-6b0e661de771");

        #endregion
    }
}
