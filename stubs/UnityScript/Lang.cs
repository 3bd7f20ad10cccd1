// Stand-in for the UnityScript language runtime (UnityScript.Lang), which no package registry
// serves: its Array and the reflection helpers the game scripts call.
using System;
using System.Collections;
using System.Collections.Generic;
using Boo.Lang.Runtime;

namespace UnityScript.Lang
{
    public class Array : IEnumerable
    {
        readonly List<object> items;

        public Array(params object[] items) { this.items = new List<object>(items); }

        public int length => items.Count;

        public object this[int index] { get => items[index]; set => items[index] = value; }

        public int Push(object value) { items.Add(value); return items.Count; }

        public object shift()
        {
            var first = items[0];
            items.RemoveAt(0);
            return first;
        }

        public void Clear() => items.Clear();

        public IEnumerator GetEnumerator() => items.GetEnumerator();
    }

    public static class UnityRuntimeServices
    {
        // A method by name on an object, or a static one when the target is a Type.
        public static object Invoke(object target, string name, object[] args, Type scriptBaseType) =>
            target is Type t ? RuntimeServices.InvokeMember(t, null, name, args) : RuntimeServices.Invoke(target, name, args);

        public static object ImplicitCast(object value, Type type) => RuntimeServices.Convert(value, type);

        public abstract class ValueTypeChange
        {
            internal abstract void Apply();
        }

        public class MemberValueTypeChange : ValueTypeChange
        {
            readonly object target, value;
            readonly string member;

            public MemberValueTypeChange(object target, string member, object value)
            {
                this.target = target; this.member = member; this.value = value;
            }

            // A class value is shared already and needs no write-back.
            internal override void Apply()
            {
                if (value != null && value.GetType().IsValueType) RuntimeServices.SetProperty(target, member, value);
            }
        }

        // Writes each changed struct back to its owner's member, in order.
        public static void PropagateValueTypeChanges(ValueTypeChange[] changes)
        {
            foreach (var c in changes) c.Apply();
        }
    }
}
