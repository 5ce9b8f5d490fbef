/*
 * Checks AssemblyResolver's global cache and resolve handler, and TypeHelpers.SearchTypeInDomain.
 * Each resolver test writes a new assembly under a temporary folder, points the cache at that
 * folder, installs the handler and then loads by name. The cache is static state, so each of these
 * tests sets it back to an empty list in finally.
 */
using System;
using System.IO;
using System.Reflection;
using System.Reflection.Emit;
using NetResUtil;
using Xunit;

public class NetResUtilTests
{
    // Builds a one-type assembly file in another domain, so this domain has not loaded it.
    static void MakeAssembly(string dir, string name)
    {
        // The helper domain shares this domain's base directory so it can load this test assembly
        // and run Generate.
        AppDomainSetup setup = new AppDomainSetup { ApplicationBase = AppDomain.CurrentDomain.BaseDirectory };
        AppDomain domain = AppDomain.CreateDomain("gen", null, setup);
        try
        {
            // Generate takes no parameters, so the folder and the name travel through the helper
            // domain's data slots.
            domain.SetData("dir", dir);
            domain.SetData("name", name);
            domain.DoCallBack(Generate);
        }
        finally
        {
            AppDomain.Unload(domain);
        }
    }

    static void Generate()
    {
        AppDomain domain = AppDomain.CurrentDomain;
        string name = (string)domain.GetData("name");
        AssemblyBuilder assembly = domain.DefineDynamicAssembly(new AssemblyName(name), AssemblyBuilderAccess.Save, (string)domain.GetData("dir"));
        assembly.DefineDynamicModule(name, name + ".dll").DefineType(name + ".Marker", TypeAttributes.Public).CreateType();
        assembly.Save(name + ".dll");
    }

    [Fact]
    public void HandlerBindsANameFromTheGlobalCache()
    {
        string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
        string name = "Gen" + Guid.NewGuid().ToString("N");
        Directory.CreateDirectory(Path.Combine(dir, "sub"));
        try
        {
            MakeAssembly(Path.Combine(dir, "sub"), name);
            // The file lies in a subfolder of the cache root, so the cache search goes below the
            // folders it is given.
            AssemblyResolver.InitGlobalCache(new[] { dir });
            AssemblyResolver.InstallHandler();

            // The generated assembly has no culture, so asking for de binds nothing, while a
            // version the file lacks does not block binding.
            Assert.ThrowsAny<IOException>(() => Assembly.Load(name + ", Culture=de"));
            Assembly loaded = Assembly.Load(name + ", Version=9.9.9.9");
            Assert.Equal(name, loaded.GetName().Name);
            Assert.Equal(loaded.GetType(name + ".Marker"), TypeHelpers.SearchTypeInDomain(name + ".Marker"));
        }
        finally
        {
            AssemblyResolver.InitGlobalCache(new string[0]);
        }
    }

    [Fact]
    public void DefaultGlobalCacheLeavesOutTheCurrentDirectoryWithoutAWindowsFolder()
    {
        string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
        string name = "Gen" + Guid.NewGuid().ToString("N");
        string current = Environment.CurrentDirectory;
        Directory.CreateDirectory(Path.Combine(dir, "assembly"));
        try
        {
            MakeAssembly(Path.Combine(dir, "assembly"), name);
            Environment.CurrentDirectory = dir;
            // null asks for the default cache; with the file under assembly in the current
            // directory and no Windows folder, the load still fails.
            AssemblyResolver.InitGlobalCache(null);
            AssemblyResolver.InstallHandler();
            Assert.ThrowsAny<IOException>(() => Assembly.Load(name));
        }
        finally
        {
            Environment.CurrentDirectory = current;
            AssemblyResolver.InitGlobalCache(new string[0]);
        }
    }

    [Fact]
    public void SearchTypeInDomainFindsLoadedTypesByFullName()
    {
        Assert.Equal(typeof(FactAttribute), TypeHelpers.SearchTypeInDomain("Xunit.FactAttribute"));
        Assert.Equal(typeof(FactAttribute), TypeHelpers.SearchTypeInDomain(typeof(FactAttribute).AssemblyQualifiedName));
        Assert.Null(TypeHelpers.SearchTypeInDomain("Xunit.NoSuchType"));
        // A type name without its namespace is not matched.
        Assert.Null(TypeHelpers.SearchTypeInDomain("FactAttribute"));
    }
}
