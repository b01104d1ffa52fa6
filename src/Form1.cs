using System;
using System.Diagnostics;
using System.Windows.Forms;

namespace InstFtdi2
{
    /// <summary>
    /// Progress window: starts the installer, shows a marquee bar while it runs and closes
    /// itself once it has exited, keeping its exit code.
    /// </summary>
    public partial class Form1 : Form
    {
        private readonly Process installer;

        public long ExitCode { get; private set; }

        public Form1(string fileName, string arguments)
        {
            InitializeComponent();
            installer = Process.Start(fileName, arguments);
            timerExit.Start();
        }

        private void timerExit_Tick(object sender, EventArgs e)
        {
            if (!installer.HasExited) return;
            timerExit.Stop();
            ExitCode = (uint)installer.ExitCode;
            Close();
        }
    }
}
