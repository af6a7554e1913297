using System;

namespace Utils
{
    /// <summary>
    /// Converts between the save file's "a|b|c" strings and typed arrays.
    /// </summary>
    public static class ConvertTool
    {
        // An empty string is no list at all, so callers can test the result against null.
        public static T[] StringToAnyTypeArray<T>(string str, char separator)
        {
            if (string.IsNullOrEmpty(str))
            {
                return null;
            }
            string[] parts = str.Split(separator);
            T[] result = new T[parts.Length];
            for (int i = 0; i < parts.Length; i++)
            {
                result[i] = (T)Convert.ChangeType(parts[i], typeof(T), System.Globalization.CultureInfo.InvariantCulture);
            }
            return result;
        }

        public static string AnyTypeArrayToString<T>(T[] array, string separator)
        {
            if (array == null)
            {
                return string.Empty;
            }
            return string.Join(separator, array);
        }

        // A null array gives a one-item array.
        public static T[] AnyTypeArrayAddItem<T>(T[] array, T item)
        {
            if (array == null)
            {
                return new T[] { item };
            }
            T[] result = new T[array.Length + 1];
            array.CopyTo(result, 0);
            result[array.Length] = item;
            return result;
        }
    }
}
