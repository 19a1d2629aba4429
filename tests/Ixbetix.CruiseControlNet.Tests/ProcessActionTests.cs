using System;
using System.Collections;
using System.Configuration.Install;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using Amazon.WebServices.MechanicalTurk.DotNetSDK.Setup.CustomActions;
using Xunit;

namespace Ixbetix.CruiseControlNet.Tests
{
    public class ProcessActionTests : IDisposable
    {
        // Lower case, since Mono's InstallContext lowers the parameters' values; the space puts one
        // in the command's own path too.
        private readonly string folder = Path.Combine(Path.GetTempPath(), "sidekick " + Guid.NewGuid());

        public ProcessActionTests()
        {
            Directory.CreateDirectory(folder);
            File.WriteAllText(Script, "#!/bin/sh\nfor a in \"$@\"; do echo \"[$a]\"; done > \"" + Output + ".part\"\nmv \"" + Output + ".part\" \"" + Output + "\"\n");
            Process.Start("chmod", "+x \"" + Script + "\"").WaitForExit();
        }

        private string Script
        {
            get { return Path.Combine(folder, "show.sh"); }
        }

        private string Output
        {
            get { return Path.Combine(folder, "arguments.txt"); }
        }

        public void Dispose()
        {
            Directory.Delete(folder, true);
        }

        [Fact]
        public void CommitStartsTheCommandWithTheArgumentsQuotingOneWithASpace()
        {
            Assert.Equal(new[] { "[two words]", "[x]" }, Commit("cmd=" + Script, "arg1=two words", "arg2=x"));
        }

        [Fact]
        public void AnEmptyArgumentAddsNothing()
        {
            Assert.Equal(new[] { "[x]" }, Commit("cmd=" + Script, "arg1=", "arg2=x"));
        }

        /// <summary>
        /// What the Windows Installer does: the action gets an InstallContext with the install
        /// parameters, then Install and Commit are called.
        /// </summary>
        private string[] Commit(params string[] parameters)
        {
            var action = new ProcessAction { Context = new InstallContext(null, parameters) };
            var savedState = new Hashtable();
            action.Install(savedState);
            action.Commit(savedState);

            for (int wait = 0; wait < 100 && !File.Exists(Output); wait++) Thread.Sleep(100);
            // The arg parameters come in the dictionary's order.
            return File.ReadAllLines(Output).OrderBy(line => line).ToArray();
        }
    }
}
