using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;

namespace NetResUtil
{
    /// <summary>
    /// Binds assemblies the runtime cannot find by itself. The global cache indexes the GAC (or
    /// the folders given), the local cache the program folder; both map a simple name to files.
    /// The handler tries the loaded assemblies first, then the local and the global cache.
    /// </summary>
    public static class AssemblyResolver
    {
        private static readonly Dictionary<string, List<string>> GlobalCache = new Dictionary<string, List<string>>(StringComparer.OrdinalIgnoreCase);
        private static readonly Dictionary<string, List<string>> LocalCache = new Dictionary<string, List<string>>(StringComparer.OrdinalIgnoreCase);
        private static bool HandlerInstalled;

        /// <summary>
        /// Null paths mean the machine's global caches: the runtime folder and the GAC folders of
        /// .NET (Windows) or Mono. A path may be a folder (searched with its subfolders) or a file.
        /// </summary>
        public static void InitGlobalCache(string[] paths)
        {
            if (paths == null)
            {
                string runtimeDir = RuntimeEnvironment.GetRuntimeDirectory();
                string windowsDir = Environment.GetFolderPath(Environment.SpecialFolder.Windows);
                paths = new string[]
                {
                    runtimeDir,
                    Path.Combine(Path.GetDirectoryName(runtimeDir.TrimEnd(Path.DirectorySeparatorChar)) ?? runtimeDir, "gac"),
                    windowsDir.Length == 0 ? null : Path.Combine(windowsDir, @"Microsoft.NET\assembly"),
                    windowsDir.Length == 0 ? null : Path.Combine(windowsDir, "assembly"),
                };
            }

            lock (GlobalCache)
            {
                GlobalCache.Clear();
                foreach (string path in paths)
                    AddFiles(GlobalCache, path);
            }
        }

        public static void LoadLocalCache()
        {
            lock (LocalCache)
            {
                LocalCache.Clear();
                AddFiles(LocalCache, AppDomain.CurrentDomain.BaseDirectory);
            }
        }

        public static void InstallHandler()
        {
            lock (LocalCache)
            {
                if (HandlerInstalled)
                    return;
                HandlerInstalled = true;
            }

            AppDomain.CurrentDomain.AssemblyResolve += OnAssemblyResolve;
        }

        private static Assembly OnAssemblyResolve(object sender, ResolveEventArgs args)
        {
            AssemblyName wanted = new AssemblyName(args.Name);
            foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
                if (Matches(assembly.GetName(), wanted))
                    return assembly;

            string path = Find(LocalCache, wanted) ?? Find(GlobalCache, wanted);
            return path == null ? null : Assembly.LoadFrom(path);
        }

        private static void AddFiles(Dictionary<string, List<string>> cache, string path)
        {
            string[] files;
            if (File.Exists(path))
                files = new string[] { path };
            else if (Directory.Exists(path))
                files = Directory.GetFiles(path, "*.*", SearchOption.AllDirectories);
            else
                return;

            foreach (string file in files)
            {
                string ext = Path.GetExtension(file);
                if (!ext.Equals(".dll", StringComparison.OrdinalIgnoreCase) && !ext.Equals(".exe", StringComparison.OrdinalIgnoreCase))
                    continue;
                string name = Path.GetFileNameWithoutExtension(file);
                List<string> list;
                if (!cache.TryGetValue(name, out list))
                    cache.Add(name, list = new List<string>());
                list.Add(file);
            }
        }

        /// <summary>
        /// Returns the file whose full name equals the wanted one, else the first file with the same
        /// simple name, culture and key token (a different version binds, as with a redirect).
        /// </summary>
        private static string Find(Dictionary<string, List<string>> cache, AssemblyName wanted)
        {
            List<string> list;
            string result = null;
            lock (cache)
            {
                if (!cache.TryGetValue(wanted.Name, out list))
                    return null;
                foreach (string file in list)
                {
                    AssemblyName name;
                    try
                    {
                        name = AssemblyName.GetAssemblyName(file);
                    }
                    catch (BadImageFormatException)
                    {
                        continue;
                    }

                    if (!Matches(name, wanted))
                        continue;
                    if (wanted.Version == null || wanted.Version.Equals(name.Version))
                        return file;
                    if (result == null)
                        result = file;
                }
            }

            return result;
        }

        private static bool Matches(AssemblyName name, AssemblyName wanted)
        {
            if (!string.Equals(name.Name, wanted.Name, StringComparison.OrdinalIgnoreCase))
                return false;
            if (wanted.CultureName != null && !string.Equals(name.CultureName ?? "", wanted.CultureName, StringComparison.OrdinalIgnoreCase))
                return false;
            byte[] token = wanted.GetPublicKeyToken();
            if (token == null)
                return true;
            byte[] have = name.GetPublicKeyToken() ?? new byte[0];
            if (have.Length != token.Length)
                return false;
            for (int i = 0; i < token.Length; i++)
                if (have[i] != token[i])
                    return false;
            return true;
        }
    }
}
