using System.Collections;
using System.Configuration.Install;
using Amazon.WebServices.MechanicalTurk.DotNetSDK.Setup.CustomActions;

namespace InstallerExample
{
    /// <summary>
    /// Does the Windows Installer's part for the ProcessAction custom action: creates the action,
    /// hands it an InstallContext built from this program's parameters, and calls Install then
    /// Commit. Parameters are given as cmd=... arg1=..., since Mono's InstallContext keeps a leading
    /// '/' in a key.
    /// </summary>
    static class Program
    {
        static void Main(string[] args)
        {
            var action = new ProcessAction { Context = new InstallContext(null, args) };
            var savedState = new Hashtable();
            action.Install(savedState);
            action.Commit(savedState);
        }
    }
}
