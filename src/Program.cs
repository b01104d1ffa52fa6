/*
 * Decides whether to run the DPInst driver installer that sits beside this program, and how much
 * of it to show. The first command-line argument, lowercased, picks the mode: -s, /s, -q, /q or
 * uilevel:2 run DPInst hidden and wait here, -qs, /qs or any other uilevel value hand the run to
 * Form1, and anything else runs DPInst with its own wizard. FtdiVersion is asked first, and a
 * non-null answer skips installation. DPInst's exit code is then tested bit by bit for failure and
 * pending restart, with German or English texts chosen from the UI culture.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;

/*
 * 
 * Little helper project to Setup/Upgrade correct FTDI VCP driver, mostly wrapper around FTDI installer
 * Also Checks that no lower driver is already installed 
 *  
 */

namespace InstFtdi2
{
    static class Program
    {

        /// <summary>
        /// Der Haupteinstiegspunkt für die Anwendung.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // Any UI language other than German, including an unrecognised one, gets the English
            // texts.
            bool isEng = CultureInfo.CurrentUICulture.TwoLetterISOLanguageName.ToLowerInvariant() != "de";
            // Only the first argument counts, and lowercasing lets /S and /s, or UILevel and
            // uilevel, match alike.
            string strArgument = (args.Length > 0) ? args[0].ToLowerInvariant() : "";
            FileVersionInfo fvInfo = FtdiVersion.GetInstalledVersionIfNewer(Application.StartupPath);
            if (fvInfo != null)
            { // Nothing to do already installed, show only on user request
                // Silent switches suppress the notice entirely, while running with no argument
                // shows the info dialog.
                if (strArgument != "-qs" && strArgument != "/qs" && strArgument != "-s" && strArgument != "/s" && strArgument != "-q" && strArgument != "/q")
                {
                    // Any uilevel value, not only uilevel:2, also ends quietly here.
                    if (strArgument.Contains("uilevel")) return;
                    using (frmInfo winInfo = new frmInfo(isEng ? "This or a newer version is already installed" : "Diese oder eine neuere Version ist bereits installiert"))
                    {
                        winInfo.ShowDialog();
                    }
                }
            }
            else
            {
                // Taken from this program's own folder, whatever the working directory, and chosen
                // by the bitness of Windows, not of this process, which runs as x86.
                string fName = System.IO.Path.Combine(Application.StartupPath, Environment.Is64BitOperatingSystem ? "dpinst-amd64.exe" : "dpinst-x86.exe");
                try
                {
                    long exitCode = 0;
                    // This test must come before the general uilevel test below, since "uilevel:2"
                    // also contains "uilevel" and would otherwise fall into the Form1 path.
                    if (strArgument == "-s" || strArgument == "/s" || strArgument == "-q" || strArgument == "/q" || strArgument.Contains("uilevel:2"))
                    {
                        Process p = Process.Start(fName, "/SE /SW");
                        p.WaitForExit();
                        exitCode = (uint)p.ExitCode;
                        // ExitCode is taken as unsigned, DPInst's DWORD, so a failing code such
                        // as 0x80000002 prints as 80000002.
                        if ((exitCode & 0x80000000) > 0)
                        {
                            using (frmError winError = new frmError((isEng ? "Cannot install FTDI Driver\nErrorcode: " : "Der FTDI-Treiber konnte nicht installiert werden\nFehlercode: ") + exitCode.ToString("X")))
                            {
                                winError.ShowDialog();
                                // The error returns before the restart check, so a code with both
                                // the 0x80000000 and 0x40000000 bits set shows only the error.
                                return;
                            }

                        }
                        // The 0x40000000 bit asks for a restart, so a code such as 0x40000001
                        // shows the restart warning after an otherwise successful run.
                        if ((exitCode & 0x40000000) > 0)
                        {
                            using (frmWarning winWarning = new frmWarning(isEng ? "FTDI Driver sucessfully installed,\n\nYou must restart the computer for these changes." : "Der FTDI-Treiber wurde erfolgreich installiert\n\nSie müssen den Computer neu starten,\ndamit diese Änderungen übernommen werden."))
                            {
                                winWarning.ShowDialog();
                            }
                        }
                    }
                    else
                    {
                        if (strArgument == "-qs" || strArgument == "/qs" || strArgument.Contains("uilevel"))
                        {
                            // Form1 gets the installer path and the same switches, and it owns the
                            // message loop through Application.Run until it closes. Its ExitCode
                            // is read afterwards and goes through the same two bit tests as the
                            // hidden path.
                            using (Form1 frm = new Form1(fName, "/SE /SW"))
                            {
                                Application.Run(frm);
                                exitCode = frm.ExitCode;
                                if ((exitCode & 0x80000000) > 0)
                                {
                                    using (frmError winError = new frmError((isEng ? "Cannot install FTDI Driver\nErrorcode: " : "Der FTDI-Treiber konnte nicht installiert werden\nFehlercode: ") + exitCode.ToString("X")))
                                    {
                                        winError.ShowDialog();
                                        return;
                                    }
                                }
                                if ((exitCode & 0x40000000) > 0)
                                {
                                    using (frmWarning winWarning = new frmWarning(isEng ? "FTDI Driver sucessfully installed,\n\nYou must restart the computer for these changes." : "Der FTDI-Treiber wurde erfolgreich installiert\n\nSie müssen den Computer neu starten,\ndamit diese Änderungen übernommen werden."))
                                    {
                                        winWarning.ShowDialog();
                                    }
                                }
                            }
                        }
                        else
                        {
                            // Without a recognised switch, DPInst runs with its own wizard, and no
                            // dialog follows here whatever it returns.
                            Process p = Process.Start(fName);
                            p.WaitForExit();
                            exitCode = p.ExitCode;
                        }
                    }

                }
                catch (Win32Exception win32err)
                {
                    // 1223 is the Win32 code for a cancelled operation, as when the elevation
                    // prompt is declined, so that case closes without a message. Under uilevel:2
                    // no error is shown at all.
                    if (win32err.NativeErrorCode != 1223 && !strArgument.Contains("uilevel:2"))
                    {
                        using (frmError winError = new frmError(win32err.Message))
                        {
                            winError.ShowDialog();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Other exceptions show their message unless uilevel:2 asks for no UI.
                    if (!strArgument.Contains("uilevel:2"))
                    {
                        using (frmError winError = new frmError(ex.Message))
                        {
                            winError.ShowDialog();
                        }
                    }
                }
            }
        }
    }
}
