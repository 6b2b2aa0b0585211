/*
 * Binds a radio button's checked state to an enum property, where the converter parameter names
 * the enum member that the button stands for.
 */
namespace N14.Browse
{
    using System;
    using System.Windows.Data;

    /// <summary>
    /// RadioButton 列挙型変換クラス
    /// </summary>
    public class EnumBooleanConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            string parameterString = parameter as string;

            if (parameterString == null)
            {
                return System.Windows.DependencyProperty.UnsetValue;
            }

            // Returns true only when the bound value equals the member named by the parameter. An
            // undefined value yields UnsetValue, and Enum.Parse throws if the parameter names no
            // member.
            if (Enum.IsDefined(value.GetType(), value))
            {
                object parameterValue = Enum.Parse(value.GetType(), parameterString);

                return parameterValue.Equals(value);
            }

            return System.Windows.DependencyProperty.UnsetValue;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            string parameterString = parameter as string;
            if (parameterString == null)
            {
                return System.Windows.DependencyProperty.UnsetValue;
            }

            // An unchecked button writes nothing back; a checked one writes the enum value named by
            // the parameter.
            if (!true.Equals(value))
            {
                return Binding.DoNothing;
            }

            return Enum.Parse(targetType, parameterString);
        }
    }
}
