// Stand-in for HOTween's property plugins: moves one field or property of a target between two values.
using System;
using System.Reflection;
using UnityEngine;

namespace Holoville.HOTween.Core
{
    internal sealed class PropertyTween
    {
        const BindingFlags Flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        readonly object value;
        readonly bool relative;
        readonly Type type;
        readonly Func<object> get;
        readonly Action<object> set;
        float[] from, to;

        PropertyTween(object value, bool relative, Type type, Func<object> get, Action<object> set)
        {
            this.value = value; this.relative = relative; this.type = type; this.get = get; this.set = set;
        }

        /// <summary>Finds the field or property by name (any access, base classes too); null if there is none.</summary>
        public static PropertyTween Bind(object target, string name, object value, bool relative)
        {
            for (Type t = target.GetType(); t != null; t = t.BaseType)
            {
                PropertyInfo p = t.GetProperty(name, Flags);
                if (p != null && p.CanRead && p.CanWrite)
                    return new PropertyTween(value, relative, p.PropertyType, () => p.GetValue(target), v => p.SetValue(target, v));
                FieldInfo f = t.GetField(name, Flags);
                if (f != null)
                    return new PropertyTween(value, relative, f.FieldType, () => f.GetValue(target), v => f.SetValue(target, v));
            }
            Debug.LogWarning("HOTween: " + target.GetType().Name + " has no field or property \"" + name + "\"; it is not tweened.");
            return null;
        }

        /// <summary>Reads the current value: a To tween goes from it to the given value, a From tween
        /// the other way. A Quaternion is tweened in Euler angles, the shorter way round.</summary>
        public void Startup(bool isFrom)
        {
            float[] current = ToFloats(get()), given = ToFloats(value);
            float[] other = new float[current.Length];
            for (int i = 0; i < other.Length; i++)
            {
                float g = i < given.Length ? given[i] : 0f;
                other[i] = relative ? current[i] + g : g;
                if (type == typeof(Quaternion) && !relative) other[i] = current[i] + (((other[i] - current[i]) % 360f + 540f) % 360f - 180f);
            }
            from = isFrom ? other : current;
            to = isFrom ? current : other;
        }

        /// <summary>Sets the value at eased progress k (0 = start, 1 = end).</summary>
        public void Apply(float k)
        {
            float[] v = new float[from.Length];
            for (int i = 0; i < v.Length; i++) v[i] = from[i] + (to[i] - from[i]) * k;
            set(FromFloats(v));
        }

        static float[] ToFloats(object v)
        {
            switch (v)
            {
                case Vector2 a: return new[] { a.x, a.y };
                case Vector3 a: return new[] { a.x, a.y, a.z };
                case Vector4 a: return new[] { a.x, a.y, a.z, a.w };
                case Color a: return new[] { a.r, a.g, a.b, a.a };
                case Rect a: return new[] { a.x, a.y, a.width, a.height };
                case Quaternion a: return ToFloats(a.eulerAngles);
                // A string here goes through Convert.ToSingle, so it is parsed as one number and
                // cannot be tweened as text. This stub differs from HOTween, whose string plugin
                // tweens text.
                case IConvertible c: return new[] { Convert.ToSingle(c) };
                default: throw new ArgumentException("HOTween cannot tween a value of type " + v?.GetType().Name);
            }
        }

        object FromFloats(float[] v)
        {
            if (type == typeof(float)) return v[0];
            if (type == typeof(int)) return (int)Math.Round(v[0]);
            if (type == typeof(double)) return (double)v[0];
            if (type == typeof(Vector2)) return new Vector2(v[0], v[1]);
            if (type == typeof(Vector3)) return new Vector3(v[0], v[1], v[2]);
            if (type == typeof(Vector4)) return new Vector4(v[0], v[1], v[2], v[3]);
            if (type == typeof(Color)) return new Color(v[0], v[1], v[2], v[3]);
            if (type == typeof(Rect)) return new Rect(v[0], v[1], v[2], v[3]);
            if (type == typeof(Quaternion)) return Quaternion.Euler(v[0], v[1], v[2]);
            return Convert.ChangeType(v[0], type);
        }
    }
}
