/*
 * Loads an assembly from a file path and creates an instance of a named type from it by
 * reflection.
 */
using System;
using System.IO;
using System.Reflection;

namespace GalroTec.Misc
{
    public class LoadObject
    {
        public static object CreateObject(string assemblyFile, string typeName)
        {
            FileInfo file = new FileInfo(assemblyFile);
            GoodValue.Assert(file.Exists);
            // LoadFile needs an absolute path, hence FileInfo.FullName; a relative name is
            // resolved against the current directory.
            Assembly assembly = Assembly.LoadFile(file.FullName);
            // The lowercased name still matches because the search ignores case;
            // Assembly.CreateInstance returns null when no such type exists.
            object result = assembly.CreateInstance(typeName.ToLower(), true);
            return result;
        }

        private static object CreateInstanceInCurrentDomain(string typeName, Assembly assembly)
        {
            // Loads the assembly by its display name into the current domain before creating the
            // type and unwrapping the handle.
            AppDomain.CurrentDomain.Load(assembly.FullName);
            object result = AppDomain.CurrentDomain.CreateInstanceAndUnwrap(
                assembly.FullName, typeName);
            return result;
        }

        private static object CreateInstanceWithActivator(string typeName, Assembly assembly)
        {
            object result = Activator.CreateInstance(
                assembly.FullName, typeName).Unwrap();
            return result;
        }

        public void TestLoadAssembly()
        {
            object logger = CreateObject("GalroTec.dll", "GalroTec.Logger");
        }
    }
}
