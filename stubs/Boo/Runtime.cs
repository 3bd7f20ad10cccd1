// Stand-in for the Boo language runtime (Boo.Lang and Boo.Lang.Runtime), which no package registry
// serves: only the members the game scripts call, doing their work through reflection.
using System;
using System.Collections;
using System.Linq;
using System.Reflection;

namespace Boo.Lang
{
    // Base of the compiled coroutines: MoveNext switches on _state and calls Yield.
    public abstract class AbstractGeneratorEnumerator : IEnumerator
    {
        protected int _state;
        protected object _current;

        public object Current => _current;

        public abstract bool MoveNext();

        public void Reset() => throw new NotSupportedException();

        protected bool Yield(int state, object value)
        {
            _state = state;
            _current = value;
            return true;
        }
    }
}

namespace Boo.Lang.Runtime
{
    public static class RuntimeServices
    {
        const BindingFlags Flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.FlattenHierarchy;

        static bool IsNumber(object o) => o is int || o is float || o is double || o is long || o is short || o is byte || o is decimal;
        static bool IsReal(object o) => o is float || o is double || o is decimal;

        public static object InvokeBinaryOperator(string operatorName, object lhs, object rhs)
        {
            if (operatorName == "op_Addition" && (lhs is string || rhs is string)) return string.Concat(lhs, rhs);
            if (!IsNumber(lhs) || !IsNumber(rhs))
                throw new InvalidOperationException(operatorName + " is not defined for " + lhs?.GetType() + " and " + rhs?.GetType());
            double a = System.Convert.ToDouble(lhs), b = System.Convert.ToDouble(rhs);
            double r;
            switch (operatorName)
            {
                case "op_Addition": r = a + b; break;
                case "op_Subtraction": r = a - b; break;
                case "op_Multiply": r = a * b; break;
                case "op_Division":
                    if (!IsReal(lhs) && !IsReal(rhs)) return System.Convert.ToInt32(lhs) / System.Convert.ToInt32(rhs);
                    r = a / b; break;
                case "op_LessThan": return a < b;
                case "op_LessThanOrEqual": return a <= b;
                case "op_GreaterThan": return a > b;
                case "op_GreaterThanOrEqual": return a >= b;
                // Any other operator name, such as op_Modulus, throws here, unlike the Boo
                // runtime, which also handles further arithmetic operators on numbers.
                default: throw new NotSupportedException(operatorName);
            }
            // An int meeting a float gives a float.
            if (lhs is double || rhs is double) return r;
            if (IsReal(lhs) || IsReal(rhs)) return (float)r;
            return (int)r;
        }

        public static string op_Addition(string lhs, string rhs) => lhs + rhs;
        public static string op_Addition(string lhs, object rhs) => lhs + rhs;
        public static string op_Addition(object lhs, string rhs) => lhs + rhs;

        internal static object Convert(object value, Type to)
        {
            if (value == null || to.IsInstanceOfType(value)) return value;
            if (to.IsEnum) return Enum.ToObject(to, value);
            return System.Convert.ChangeType(value, to);
        }

        static object Unwrap(Func<object> call)
        {
            try { return call(); }
            catch (TargetInvocationException e) { System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw(); throw; }
        }

        // A property or field by name.
        public static object GetProperty(object target, string name)
        {
            if (target == null) throw new NullReferenceException("GetProperty " + name + " on null");
            var t = target.GetType();
            var p = t.GetProperty(name, Flags);
            if (p != null) return Unwrap(() => p.GetValue(target));
            var f = t.GetField(name, Flags) ?? throw new MissingMemberException(t.Name, name);
            return f.GetValue(target);
        }

        // Works inside a boxed struct too: the box itself is changed.
        public static object SetProperty(object target, string name, object value)
        {
            if (target == null) throw new NullReferenceException("SetProperty " + name + " on null");
            var t = target.GetType();
            var p = t.GetProperty(name, Flags);
            if (p != null) Unwrap(() => { p.SetValue(target, Convert(value, p.PropertyType)); return null; });
            else
            {
                var f = t.GetField(name, Flags) ?? throw new MissingMemberException(t.Name, name);
                f.SetValue(target, Convert(value, f.FieldType));
            }
            return value;
        }

        // An index; the name "" is the object's own indexer.
        public static object GetSlice(object target, string name, object[] args)
        {
            var o = name == "" ? target : GetProperty(target, name);
            if (o is IList list) return list[System.Convert.ToInt32(args[0])];
            return Invoke(o, "get_Item", args);
        }

        static int Score(ParameterInfo[] ps, object[] args)
        {
            if (ps.Length != args.Length) return -1;
            var score = 0;
            for (var i = 0; i < ps.Length; i++)
            {
                var pt = ps[i].ParameterType;
                if (args[i] == null) { if (pt.IsValueType) return -1; score += 1; }
                else if (args[i].GetType() == pt) score += 3;
                else if (pt.IsInstanceOfType(args[i])) score += 2;
                else if (args[i] is IConvertible && (pt.IsPrimitive || pt == typeof(string))) score += 0;
                else return -1;
            }
            return score;
        }

        // Calls the overload that best fits the arguments' runtime types.
        internal static object InvokeMember(Type type, object target, string name, object[] args)
        {
            var flags = target == null ? BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic : Flags;
            var best = type.GetMethods(flags).Where(m => m.Name == name)
                .Select(m => (m, s: Score(m.GetParameters(), args))).Where(x => x.s >= 0)
                .OrderByDescending(x => x.s).Select(x => x.m).FirstOrDefault()
                ?? throw new MissingMethodException(type.Name, name);
            var ps = best.GetParameters();
            var converted = args.Select((a, i) => Convert(a, ps[i].ParameterType)).ToArray();
            return Unwrap(() => best.Invoke(target, converted));
        }

        public static object Invoke(object target, string name, object[] args)
        {
            if (target == null) throw new NullReferenceException("Invoke " + name + " on null");
            return InvokeMember(target.GetType(), target, name, args);
        }

        public static object InvokeCallable(object target, object[] args) =>
            Unwrap(() => ((Delegate)target).DynamicInvoke(args));

        // Numbers are equal by value; a destroyed engine object equals null.
        public static bool EqualityOperator(object lhs, object rhs)
        {
            if ((lhs is UnityEngine.Object || lhs == null) && (rhs is UnityEngine.Object || rhs == null)) return (UnityEngine.Object)lhs == (UnityEngine.Object)rhs;
            if (lhs == null || rhs == null) return lhs == rhs;
            if (IsNumber(lhs) && IsNumber(rhs)) return System.Convert.ToDouble(lhs) == System.Convert.ToDouble(rhs);
            return lhs.Equals(rhs);
        }

        public static bool ToBool(object value)
        {
            switch (value)
            {
                case null: return false;
                case bool b: return b;
                case UnityEngine.Object o: return o;
                case string s: return s.Length > 0;
                default: return IsNumber(value) ? System.Convert.ToDouble(value) != 0 : true;
            }
        }

        public static float UnboxSingle(object value) => System.Convert.ToSingle(value);
        public static int UnboxInt32(object value) => System.Convert.ToInt32(value);
        public static object Coerce(object value, Type toType) => Convert(value, toType);
    }
}
