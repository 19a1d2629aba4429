/*
 * Starts a program when an installation is committed, building its command line from installer
 * context parameters. Commit formats each parameter whose key begins with arg through GetParam,
 * joins them, and passes the result to the program named by cmd.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Diagnostics;
using System.Text;

namespace Amazon.WebServices.MechanicalTurk.DotNetSDK.Setup.CustomActions
{
    [RunInstaller(true)]
    public class ProcessAction : System.Configuration.Install.Installer
    {
        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }

        public ProcessAction()
        {
            InitializeComponent();
        }

        /// <summary>
        /// A missing or empty value yields an empty string, so that key adds nothing; otherwise "
        /// C:\My Files " becomes "C:\My Files" in quotes plus one trailing space.
        /// </summary>
        private string GetParam(string key)
        {
            string param = string.Empty;
            if (!string.IsNullOrEmpty(this.Context.Parameters[key]))
            {
                param = this.Context.Parameters[key].Trim();
                if (param.IndexOf(' ') != -1) param = string.Format("\"{0}\"", param);
                param += " ";
            }

            return param;
        }

        public override void Commit(IDictionary savedState)
        {
            // The base commit runs first, so if it throws, the program is never started.
            base.Commit(savedState);

            StringBuilder args = new StringBuilder();
            foreach (string key in this.Context.Parameters.Keys)
            {
                if (key.StartsWith("arg"))
                {
                    args.Append(GetParam(key));
                }
            }

            {
                // The program named by cmd is started with the arg values as its arguments.
                // Trimming drops the separator after the last item, and every backslash is
                // doubled, so C:\a\b becomes C:\\a\\b.
                string exec = args.ToString().Trim().Replace("\\", "\\\\");

                // Commit does not wait for the started process.
                Process.Start(this.Context.Parameters["cmd"].Trim(), exec);
            }
        }
    }
}
