
namespace TFlex.Gears.Plugin.Spline
{
    /// <summary>
    /// Класс представляет значение полученное от пользователя. Если флажок UseValue у параметра
    /// активен - значит Value является результаом ввода пользователя
    /// </summary>
    public class UserInputValue
    {
        /// <summary>
        /// True when the parameter's UseValue flag was set. Value is copied regardless of the flag.
        /// </summary>
        public bool User { get; set; }

        public double Value { get; set; }

        public void Set(DoubleDefaultUnitParameter parameter)
        {
            User = parameter.UseValue;
            Value = parameter.Value;
        }

        /// <summary>
        /// Copies both the flag and the value, so the two objects stay independent.
        /// </summary>
        public void Assign(UserInputValue other)
        {
            User = other.User;
            Value = other.Value;
        }
    }
}
