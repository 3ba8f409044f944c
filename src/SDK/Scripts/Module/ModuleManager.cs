/*
 * On construction, creates one instance of each class in the loaded assemblies that implements
 * IModule, and Module<T> returns the instance whose runtime type is exactly T.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace SDK.Scripts.Module
{
    public class ModuleManager
    {
        List<IModule> _moduleList = new List<IModule>();
        public ModuleManager()
        {
            var moduleTypes = AppDomain.CurrentDomain.GetAssemblies()
                .SelectMany(a => a.GetTypes().Where(t => t.GetInterfaces().Contains(typeof(IModule))));

            foreach (Type type in moduleTypes)
            {
                // Interfaces that extend IModule also pass the filter above, so IsClass skips
                // them.
                if (type.IsClass == true)
                {
                    IModule module = Activator.CreateInstance(type) as IModule;
                    _moduleList.Add(module);
                }
            }
        }

        public T Module<T>()
        {
            foreach (IModule module in _moduleList)
            {
                // Exact type match: a subclass instance does not satisfy T, and a miss returns
                // default(T), which is null for reference types.
                if (typeof(T) == module.GetType())
                {
                    return (T)module;
                }
            }
            return default(T);
        }
    }
}
