using System;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Reads one typed value out of a parameter table (Dictionary&lt;string, object&gt;, Hashtable or
/// any IDictionary), such as the arguments handed to a scene or menu, or a record parsed from
/// JSON. A missing table, a missing key or a null value gives the default; numbers are converted
/// to the asked numeric type (JSON gives long and double), enums are taken from their number or
/// their name, and anything else must already be of the asked type.
/// </summary>
public static class ParamReader
{
	public static T GetValue<T>(object source, string key, T defaultValue)
	{
		IDictionary table = source as IDictionary;
		if (table == null)
		{
			SettingsReader reader = source as SettingsReader;
			table = reader != null ? reader.GetRawSource() as IDictionary : null;
		}
		if (table == null || key == null || !table.Contains(key))
		{
			return defaultValue;
		}
		object value = table[key];
		if (value == null)
		{
			return defaultValue;
		}
		return (T)Convert(value, typeof(T), defaultValue);
	}

	private static object Convert(object value, Type type, object defaultValue)
	{
		if (type.IsInstanceOfType(value))
		{
			return value;
		}
		Type target = Nullable.GetUnderlyingType(type) ?? type;
		try
		{
			if (target.IsEnum)
			{
				string name = value as string;
				if (name != null)
				{
					return Enum.Parse(target, name, true);
				}
				return Enum.ToObject(target, System.Convert.ToInt64(value));
			}
			if (target == typeof(DateTime))
			{
				if (value is string)
				{
					return DateTime.Parse((string)value, System.Globalization.CultureInfo.InvariantCulture);
				}
				return DateTimeOffset.FromUnixTimeSeconds(System.Convert.ToInt64(value)).LocalDateTime;
			}
			if (target == typeof(bool) && value is string)
			{
				string text = (string)value;
				return text == "1" || string.Equals(text, "true", StringComparison.OrdinalIgnoreCase);
			}
			if (value is IConvertible && typeof(IConvertible).IsAssignableFrom(target))
			{
				return System.Convert.ChangeType(value, target, System.Globalization.CultureInfo.InvariantCulture);
			}
		}
		catch (FormatException)
		{
		}
		catch (InvalidCastException)
		{
		}
		catch (OverflowException)
		{
		}
		return defaultValue;
	}

	public static T GetValueOrDefault<T>(object source, string key, T defaultValue)
	{
		return GetValue(source, key, defaultValue);
	}

	public static T GetOptionParam<T>(object source, string key, T defaultValue)
	{
		return GetValue(source, key, defaultValue);
	}

	public static T Lookup<T>(object source, string key, T defaultValue)
	{
		return GetValue(source, key, defaultValue);
	}

	public static T Value<T>(object source, string key, T defaultValue)
	{
		return GetValue(source, key, defaultValue);
	}
}
