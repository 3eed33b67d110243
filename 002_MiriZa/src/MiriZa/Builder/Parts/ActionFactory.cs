using System;
using System.Collections.Generic;
using System.Reflection;

using MiriZa.Interface;

namespace MiriZa.Builder.Parts
{
    /// <summary>
    /// Makes plugin panels and remembers each plugin type it made, by full name.
    /// </summary>
    public class ActionFactory
    {
        private static readonly ActionFactory instance = new ActionFactory();

        private readonly Dictionary<string, Type> pluginTypes = new Dictionary<string, Type>();

        private ActionFactory()
        {
        }

        public static ActionFactory Instance
        {
            get { return instance; }
        }

        public IActionPanel GetInstanceOfPlugin(Type type)
        {
            pluginTypes[type.FullName] = type;
            return (IActionPanel)Activator.CreateInstance(type);
        }

        /// <summary>
        /// Loads the plugin assembly and makes a panel of the named type, as for a job file.
        /// </summary>
        public IActionPanel GetInstanceOfPlugin(string typeName, string assemblyPath)
        {
            return GetInstanceOfPlugin(Assembly.LoadFrom(assemblyPath).GetType(typeName, true));
        }

        public string GetAssemblyLocation(string typeName)
        {
            return pluginTypes[typeName].Assembly.Location;
        }
    }
}
