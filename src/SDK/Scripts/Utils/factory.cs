/*
 * Creates objects by reflection, from a generic type argument or from a type-name string. The
 * name-based overloads log failures and return null rather than throw.
 */
using UnityEngine;
using System;
using System.Security;
using System.Reflection;

namespace SDK.Scripts.Utils
{
    public static class Factory
    {
        /// <summary>
        /// T needs a public parameterless constructor; failures here are not caught.
        /// </summary>
        static public T Create<T>()
        {
            return Activator.CreateInstance<T>();
        }

        static public T Create<T>(string typeName) where T : class
        {
            return Create<T>(typeName, null);
        }

        //通过名称创建类实例
        static public T Create<T>(string typeName, System.Object[] args) where T : class
        {
            //实例化返回类型
            T t = null;

            // GetType with throwOnError true throws TypeLoadException for an unknown name, which
            // the first catch logs. A name without assembly qualification resolves only in the
            // calling assembly or the core library. A constructor mismatch or a failed cast to T
            // lands in the second catch, and null is returned.
            try
            {
                //加载类型
                t = (T)Activator.CreateInstance(Type.GetType(typeName, true), args);
                return t;
            }
            catch (TypeLoadException e)
            {
                Debuger.LogError("load type error " + typeName + " ==> " + e.Message);
            }
            catch (Exception e)
            {
                Debuger.LogError("type error " + e.Message);
            }

            return t;
        }

        /// <summary>
        /// Searches every loaded assembly for the first type whose direct base is T and whose short
        /// name equals typeName. Assemblies whose types cannot be listed are skipped, and null is
        /// returned when nothing matches.
        /// </summary>
        static private T _Create<T>(string typeName) where T : class
        {
            T t = null;
            Assembly[] assemblies = AppDomain.CurrentDomain.GetAssemblies();  //获取当前应用程序域的程序集(dll).AppDomain程序域
            foreach (Assembly assembly in assemblies)  //遍历所有已加载的程序集（dll）
            {
                try
                {
                    Type[] types = assembly.GetTypes(); //获取程序集(dll)中的数据类型
                    foreach (Type t1 in types)   //遍历程序集中的所有数据类型
                    {
                        if (t1.BaseType == typeof(T))
                        {
                            if (t1.Name == typeName)
                            {
                                t = Activator.CreateInstance(t1) as T;
                                return t;
                            }
                        }
                    }
                }
                catch
                {

                }
            }
            return t;
        }
    }
}
