/*
 * Hooks the installer's after-install and after-uninstall events, which the constructor
 * subscribes. After install, a text file in the install folder is opened. After uninstall, a
 * browser page is opened and the current user's startup Run entry is removed, with all errors
 * swallowed so none leave that handler.
 */
using System.ComponentModel;
using System.Configuration.Install;
using System.Diagnostics;
using System.IO;
using Microsoft.Win32;

namespace CustomInstall
{
    [RunInstaller(true)]
    public class HyInstaller : Installer
    {
        private IContainer components;

        public HyInstaller()
        {
            InitializeComponent();

            this.AfterInstall += new InstallEventHandler(HyInstaller_AfterInstall);
            this.AfterUninstall += new InstallEventHandler(HyInstaller_AfterUninstall);
        }

        private void HyInstaller_AfterInstall(object sender, InstallEventArgs e)
        {
            // Relies on a "targetdir" parameter being passed in; if it is absent, Path.Combine
            // receives null and throws.
            string whatsNewPath = Path.Combine(this.Context.Parameters["targetdir"], "whatsnew.txt");
            if(File.Exists(whatsNewPath))
            {
                Process.Start(whatsNewPath);
            }
        }

        private void HyInstaller_AfterUninstall(object sender, InstallEventArgs e)
        {
            RegistryKey key = null;

            try
            {
                Process.Start("iexplore.exe", "http://www.vendor.example/main/userfeedback?type=UninstallHooyou");
                
                // Opened writable because DeleteValue below modifies the key.
                key = Registry.CurrentUser.OpenSubKey("SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Run", true);

                if (key != null)
                {
                    // Passing false makes a missing value a no-op instead of an exception.
                    key.DeleteValue("HooYou", false);
                }
            }
            catch
            { }
            finally
            {
                // Runs even when the browser launch or deletion throws, so the registry handle is
                // always released.
                if (key != null)
                {
                    key.Close();
                }
            }
        }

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
            components = new Container();
        }
    }
}
