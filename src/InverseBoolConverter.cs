/*
 * Negates a bool for WPF bindings, the same way in both directions, so one flag can drive its
 * opposite.
 */
using System;
using System.Windows.Data;



namespace BiosSettings
{
	#region Converter InverseBoolConverter
	public class InverseBoolConverter : IValueConverter
	{
		public Object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			// A null or non-bool value counts as true, so the result is false.
			bool result = true;

			if (value is bool)
			{
				result = (bool) value;
			}

			return !result;
		}

		public object ConvertBack(object value, Type targetType,
			  object parameter, System.Globalization.CultureInfo culture)
		{
			bool result = true;

			if (value is bool)
			{
				result = (bool)value;
			}

			return !result;
		}
	}
	#endregion Converter
}
