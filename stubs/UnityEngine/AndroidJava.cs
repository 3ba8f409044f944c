// Stand-in of UnityEngine.AndroidJavaClass / AndroidJavaObject: not the real thing. There is no Java:
// a class name is resolved to the .NET type of the same full name in the loaded assemblies (the *.dll
// files of the app's base directory are loaded if it is not found), and calls go to its public members
// by reflection (the platform SDK stand-in provides com.unity3d.player.UnityPlayer).
using System;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
    public class AndroidJavaObject : IDisposable
    {
        internal readonly Type type;
        internal readonly object target;

        internal AndroidJavaObject(Type type, object target)
        {
            this.type = type;
            this.target = target;
        }

        /// <summary>Calls the public method of that name and argument count.</summary>
        public void Call(string methodName, params object[] args) { Invoke(methodName, args); }

        public ReturnType Call<ReturnType>(string methodName, params object[] args)
        {
            return Convert<ReturnType>(Invoke(methodName, args));
        }

        /// <summary>Reads a static field or property.</summary>
        public FieldType GetStatic<FieldType>(string fieldName)
        {
            const BindingFlags flags = BindingFlags.Public | BindingFlags.Static | BindingFlags.FlattenHierarchy;
            FieldInfo f = type.GetField(fieldName, flags);
            if (f != null) return Convert<FieldType>(f.GetValue(null));
            PropertyInfo p = type.GetProperty(fieldName, flags);
            if (p != null) return Convert<FieldType>(p.GetValue(null, null));
            // A missing field, method or class throws a plain Exception in this stub, where Unity
            // throws AndroidJavaException. Unlike Unity, which reads only Java static fields, this
            // stub also reads a static property.
            throw new Exception("AndroidJavaObject: no static field " + fieldName + " in " + type.FullName);
        }

        /// <summary>
        /// Dispose does nothing here. Unity's Dispose releases the Java reference that the object
        /// holds.
        /// </summary>
        public void Dispose() { }

        object Invoke(string methodName, object[] args)
        {
            args = args ?? new object[0];
            BindingFlags flags = BindingFlags.Public | (target == null ? BindingFlags.Static : BindingFlags.Instance | BindingFlags.Static);
            MethodInfo found = null;
            foreach (MethodInfo m in type.GetMethods(flags))
            {
                // The method is chosen by name and argument count. If no overload of that count
                // fits the argument types, the last one found is used, and its arguments are
                // converted with ChangeType. Unity builds a Java signature from the argument types
                // instead.
                if (m.Name != methodName || m.GetParameters().Length != args.Length) continue;
                found = m;
                if (Fits(m.GetParameters(), args)) break;
            }
            if (found == null)
                throw new Exception("AndroidJavaObject: no method " + methodName + "/" + args.Length + " in " + type.FullName);
            ParameterInfo[] ps = found.GetParameters();
            object[] callArgs = new object[args.Length];
            for (int i = 0; i < args.Length; i++)
                callArgs[i] = args[i] == null || ps[i].ParameterType.IsInstanceOfType(args[i])
                    ? args[i] : System.Convert.ChangeType(args[i], ps[i].ParameterType);
            try
            {
                return found.Invoke(found.IsStatic ? null : target, callArgs);
            }
            catch (TargetInvocationException e)
            {
                throw e.InnerException ?? e;
            }
        }

        static bool Fits(ParameterInfo[] ps, object[] args)
        {
            for (int i = 0; i < ps.Length; i++)
                if (args[i] != null && !ps[i].ParameterType.IsInstanceOfType(args[i])) return false;
            return true;
        }

        static T Convert<T>(object value)
        {
            if (value == null) return default(T);
            if (value is T) return (T)value;
            if (typeof(T) == typeof(AndroidJavaObject)) return (T)(object)new AndroidJavaObject(value.GetType(), value);
            return (T)System.Convert.ChangeType(value, typeof(T));
        }

        internal static Type ResolveType(string className)
        {
            Type t = Find(className);
            if (t != null) return t;
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            foreach (string dll in Directory.GetFiles(dir, "*.dll"))
            {
                try { Assembly.LoadFrom(dll); } catch (Exception) { }
            }
            t = Find(className);
            if (t == null) throw new Exception("AndroidJavaClass: class not found: " + className);
            return t;
        }

        static Type Find(string className)
        {
            foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
            {
                Type t = a.GetType(className, false);
                if (t != null) return t;
            }
            return null;
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        /// <summary>The class itself: its static members.</summary>
        public AndroidJavaClass(string className) : base(ResolveType(className), null) { }
    }
}
