using System;
using System.Windows.Forms;
using GaldeNix.ImportManager.Studio.BusinessLogic;

namespace GaldeNix.ImportManager.Studio
{
    static class Program
    {
        /// <summary>
        /// With -ScheduledTask:&lt;tag&gt; the task in ScheduledTasks\&lt;tag&gt; runs unattended and
        /// the program ends; otherwise the splash runs its checks and, when it closes with OK, the
        /// main window opens.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            CommandLineParser parser = new CommandLineParser(string.Join(" ", args));

            if (parser.HasSwitch("ScheduledTask"))
            {
                new CommandlineRunner().Run(parser.SwitchValue("ScheduledTask"));
                return;
            }

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            Splash splash = new Splash();
            if (splash.ShowDialog() == DialogResult.OK)
            {
                Application.Run(new MainForm());
            }
        }
    }
}
