// Starts the module as the game does, from the SubModule.xml built beside its DLL.
using System;
using System.IO;
using System.Reflection;
using System.Xml.Linq;
using TaleWorlds.MountAndBlade;

public static class ModuleLoader
{
    /// <summary>
    /// Loads the DLL named in the first SubModule entry of SubModule.xml in the app's base
    /// directory, creates the named class and runs its protected OnSubModuleLoad by reflection, so
    /// callers get a loaded module.
    /// </summary>
    public static MBSubModuleBase Load()
    {
        string dir = AppContext.BaseDirectory;
        XElement subModule = XElement.Load(Path.Combine(dir, "SubModule.xml")).Element("SubModules").Element("SubModule");
        string Value(string name) => subModule.Element(name).Attribute("value").Value;
        Assembly dll = Assembly.LoadFrom(Path.Combine(dir, Value("DLLName")));
        // Passing true makes a class name missing from the DLL throw rather than give null.
        var instance = (MBSubModuleBase)Activator.CreateInstance(dll.GetType(Value("SubModuleClassType"), true));
        typeof(MBSubModuleBase).GetMethod("OnSubModuleLoad", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(instance, null);
        return instance;
    }
}
