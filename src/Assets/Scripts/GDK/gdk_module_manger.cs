using System;
using System.Collections.Generic;

namespace Assets.Scripts.GDK
{
    /// <summary>
    /// 模块管理器
    /// Module&lt;T&gt;() makes the module of type T on first request and hands back that same
    /// instance afterwards, so modules keep their state between calls.
    /// </summary>
    public class gdk_module_manger
    {
        private static gdk_module_manger _instance;
        private Dictionary<Type, object> modules = new Dictionary<Type, object>();

        public static gdk_module_manger Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new gdk_module_manger();
                }
                return _instance;
            }
        }

        public T Module<T>()
        {
            object module;
            if (!modules.TryGetValue(typeof(T), out module))
            {
                module = Activator.CreateInstance(typeof(T));
                modules[typeof(T)] = module;
            }
            return (T)module;
        }
    }
}
