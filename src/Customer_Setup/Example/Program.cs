// Example host: stands in for InstallUtil.exe / the MSI custom action on Windows.
// Mono's installutil sets no Context, passes no /targetdir and raises no events,
// so this sets the context and raises the event the way Mono's installutil calls it.
using System.Collections;
using System.Configuration.Install;
using System.Reflection;
using CustomInstall;

class Program
{
    static void Main(string[] args)
    {
        bool u = args[0] == "/u";
        var installer = new HyInstaller { Context = new InstallContext() };
        // The last argument is always the target directory, even after "/u".
        installer.Context.Parameters["targetdir"] = args[args.Length - 1];
        // These hooks are protected, so reflection reaches them non-publicly, passing an empty
        // saved-state Hashtable.
        typeof(Installer).GetMethod(u ? "OnAfterUninstall" : "OnAfterInstall", BindingFlags.Instance | BindingFlags.NonPublic)
            .Invoke(installer, new object[] { new Hashtable() });
    }
}
