using System;
using System.Windows.Forms;

namespace Ixbetix.CruiseControlNet.ConfigurationSidekick
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            // Log4NetLog writes through the log4net settings of the program's config file.
            log4net.Config.XmlConfigurator.Configure();
            Application.EnableVisualStyles();
            Application.Run(new MainForm());
        }
    }
}
