/*
 * A process-wide key-value store for handing objects from one part of the game to another.
 * SetValue writes a value, and TakeValue reads it once and then removes it.
 */
using System.Collections.Generic;

public static class SessionStore
{
    /// <summary>
    /// Replaces the value of an existing key rather than calling Add on a key that is already
    /// present.
    /// </summary>
    public static void SetValue(string key, object value)
    {
        if (sValues.ContainsKey(key))
        {
            sValues[key] = value;
        }
        else
        {
            sValues.Add(key, value);
        }
    }

    public static T TakeValue<T>(string key, T defaultValue = default(T))
    {
        // Reads through ParamReader with defaultValue as the fallback, then removes the key so a
        // later TakeValue no longer finds it.
        T result = ParamReader.GetValue<T>(sValues, key, defaultValue);
        if(sValues.ContainsKey(key))
        {
            sValues.Remove(key);
        }
        return result;
    }

    static Dictionary<string, object> sValues = new Dictionary<string, object>();
}
