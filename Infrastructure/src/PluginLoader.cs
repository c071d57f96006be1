/*
 * Scans a directory tree for libraries and creates instances of the public types that implement a
 * requested interface. Every matching type is built with its parameterless constructor and
 * collected into one list. A library that fails to load or build is logged and skipped, while a
 * failure reaching the directory itself is logged and rethrown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Reflection;
using System.Windows;
using Microsoft.Practices.Prism.Logging;

namespace Infrastructure
{
    public abstract class BasePluginLoader
    {
        public virtual IEnumerable<T> LoadPlugin<T>(string pluginDirectoryName, ILoggerFacade logger) where T : class
        {
            List<T> plugins = new List<T>();  
            try
            {
                // The interface is matched by this simple name only, so its namespace plays no
                // part.
                string typeName = typeof(T).Name;

                logger.Log(string.Format("Locating plugins of type {0} in directory {1}", typeName, pluginDirectoryName), Category.Info, Priority.Low);
                DirectoryInfo dir = new DirectoryInfo(pluginDirectoryName);
                // The search also covers every subdirectory, so a library nested at any depth is
                // included.
                foreach (FileInfo fi in dir.GetFiles("*.dll", SearchOption.AllDirectories))
                {
                    try
                    {
                        Assembly asm = Assembly.LoadFile(fi.FullName);
                        Type[] types = asm.GetExportedTypes();
                        for (int i = 0; i < types.Length; i++)
                        {
                            Type t = types[i];
                            // Only the simple interface name is compared, not the namespace.
                            // Abstract classes and interfaces are passed over. CreateInstance needs
                            // a public parameterless constructor. If it throws, the rest of that
                            // library is skipped, but instances already added from it stay in the list.
                            plugins.AddRange(from iface in t.GetInterfaces()
                                .Where(x => x.Name == typeName && !t.IsAbstract) select (Activator.CreateInstance(t) as T));
                        }
                    }
                    catch (Exception ex)
                    {
                        logger.Log("Unable to load assembly  " + fi.FullName + " Message: " + ex.Message, Category.Exception, Priority.High);
                        
                    }
                }
            }
            catch (Exception ex)
            {
                logger.Log("LoadPlugin:  " + ex.Message, Category.Exception, Priority.High);
                // The exception is rethrown, so the caller gets no partial list.
                throw;
            }
            // Reached only when the directory scan finished, even if some libraries were skipped.
            logger.Log(string.Format("{0} plugins found", plugins.Count), Category.Info, Priority.Low);
            return plugins;
        }


    }

    public class PluginLoader : BasePluginLoader
    {
    }
}
