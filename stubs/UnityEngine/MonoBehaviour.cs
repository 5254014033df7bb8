// Stand-in for the Unity engine's scripting layer: MonoBehaviour, coroutines, message lookup by
// name, and the serializer's filling and copying of a script's fields.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        internal bool m_awake;
        internal bool m_running;
        internal bool m_started;

        // Runs to the first yield at once, then resumes once a frame.
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            Coroutine coroutine = new Coroutine(this, routine);
            coroutine.Step();
            Coroutine.s_running.Add(coroutine);
            return coroutine;
        }

        public void StopCoroutine(Coroutine routine) { routine.m_done = true; }
    }

    public sealed class Coroutine
    {
        internal static readonly List<Coroutine> s_running = new List<Coroutine>();
        readonly MonoBehaviour m_owner;
        readonly IEnumerator m_routine;
        readonly int m_startFrame = EngineHost.s_frame;
        internal bool m_done;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            m_owner = owner;
            m_routine = routine;
        }

        internal void Step()
        {
            try
            {
                m_done = !m_routine.MoveNext();
            }
            catch (Exception e)
            {
                m_done = true;
                Debug.LogError(e);
            }
        }

        /// <summary>
        /// A yielded Coroutine is not waited for here, so the caller resumes on the next frame; in
        /// Unity it resumes only once that coroutine has ended.
        /// </summary>
        bool Waiting
        {
            get
            {
                object current = m_routine.Current;
                return (current is AsyncOperation op && !op.isDone) || (current is CustomYieldInstruction wait && wait.keepWaiting);
            }
        }

        // A coroutine stops with its object's deactivation; one started this frame waits a frame.
        internal static void ResumeAll()
        {
            foreach (Coroutine c in s_running.ToArray())
            {
                if (!c.m_owner || !c.m_owner.m_running) c.m_done = true;
                if (!c.m_done && c.m_startFrame != EngineHost.s_frame && !c.Waiting) c.Step();
            }
            s_running.RemoveAll(c => c.m_done);
        }
    }

    // Messages are found by name whatever their access, the most derived first.
    static class Messages
    {
        static readonly Dictionary<(Type, string, int), MethodInfo> s_methods = new Dictionary<(Type, string, int), MethodInfo>();

        internal static void Send(MonoBehaviour target, string message, params object[] args)
        {
            MethodInfo method;
            if (!s_methods.TryGetValue((target.GetType(), message, args.Length), out method))
            {
                for (Type t = target.GetType(); method == null && t != typeof(MonoBehaviour); t = t.BaseType)
                {
                    method = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(m => m.Name == message && m.GetParameters().Length == args.Length);
                }
                s_methods[(target.GetType(), message, args.Length)] = method;
            }
            try
            {
                method?.Invoke(target, args);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogError(e.InnerException);
            }
        }
    }

    // The serializer's part: the fields it keeps are the public ones and those marked SerializeField.
    static class Serialization
    {
        static IEnumerable<FieldInfo> Fields(Type type)
        {
            for (Type t = type; t != null && t != typeof(Object) && t != typeof(object); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    // A public field marked NonSerialized is still kept here, unlike Unity's
                    // serializer, which skips it.
                    if ((f.IsPublic || f.IsDefined(typeof(SerializeField), false)) && !f.IsInitOnly) yield return f;
                }
            }
        }

        static bool IsList(Type t) { return t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>); }

        static bool IsSerializableClass(Type t)
        {
            return t.IsClass && !t.IsAbstract && !typeof(Object).IsAssignableFrom(t) && t.Assembly != typeof(object).Assembly
                && t.IsDefined(typeof(SerializableAttribute), false) && t.GetConstructor(Type.EmptyTypes) != null;
        }

        // A new object's strings, lists and serializable classes are never null.
        internal static void Fill(object target)
        {
            foreach (FieldInfo f in Fields(target.GetType()))
            {
                if (f.GetValue(target) != null) continue;
                if (f.FieldType == typeof(string)) f.SetValue(target, "");
                else if (IsList(f.FieldType)) f.SetValue(target, Activator.CreateInstance(f.FieldType));
                else if (IsSerializableClass(f.FieldType))
                {
                    object value = Activator.CreateInstance(f.FieldType);
                    Fill(value);
                    f.SetValue(target, value);
                }
            }
        }

        internal static void Copy(object from, object to, Dictionary<Object, Object> map)
        {
            foreach (FieldInfo f in Fields(from.GetType()))
            {
                f.SetValue(to, CopyValue(f.GetValue(from), map));
            }
        }

        static object CopyValue(object value, Dictionary<Object, Object> map)
        {
            if (value is Object obj) return map.TryGetValue(obj, out Object mapped) ? mapped : obj;
            if (value != null && IsList(value.GetType()))
            {
                IList copy = (IList)Activator.CreateInstance(value.GetType());
                foreach (object item in (IList)value) copy.Add(CopyValue(item, map));
                return copy;
            }
            if (value != null && IsSerializableClass(value.GetType()))
            {
                object copy = Activator.CreateInstance(value.GetType());
                Copy(value, copy, map);
                return copy;
            }
            // Arrays and any other values fall through to here and are shared by reference, so a
            // copy made by Instantiate points at the original's array; Unity gives the copy its
            // own array.
            return value;
        }
    }
}
