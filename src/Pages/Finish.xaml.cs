/*
 * Final wizard page: when created it deletes the current user's Software\Evolve registry key,
 * ignoring any failure. If the desktop-icon option is on, it also saves a desktop shortcut to
 * updater.exe in the install folder. Closing the page applies the remaining MainWindow options in
 * order: it removes the downloaded archive, starts the package installers, launches the game and
 * then closes the window. The two checkboxes keep startafterinstall and deletetempfiles in step
 * with their state, and the indeterminate state counts as unchecked.
 */
using System.IO;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Win32;

namespace IxmeRio.Pages
{
    /// <summary>
    /// Логика взаимодействия для Finish.xaml
    /// </summary>
    public partial class Finish : Page
    {
        public Finish()
        {
            InitializeComponent();
            // DeleteSubKey throws when the key is missing or still has subkeys, and the empty
            // catch lets the page open either way.
            try
            {
                Registry.CurrentUser.DeleteSubKey(@"Software\Evolve");
            }
            catch
            {
                // ignored
            }

            var mainWindow = Application.Current.MainWindow as MainWindow;
            if (mainWindow.createdesktopicon)
            {
                // SpecialFolders.Item takes its key as an object passed by ref, so the folder name
                // has to be a boxed string variable.
                object desktop = "Desktop";
                var wsh = new IWshRuntimeLibrary.WshShell();
                string path = (string)wsh.SpecialFolders.Item(ref desktop) + "\\BelteDor.lnk";

                var shortcut = (IWshRuntimeLibrary.IWshShortcut)wsh.CreateShortcut(path);
                // Both the working directory and the target come from installpath, so the shortcut
                // opens updater.exe with the install folder as its current directory.
                shortcut.WorkingDirectory = mainWindow.installpath;
                shortcut.TargetPath = mainWindow.installpath + "updater.exe";
                shortcut.Save();
            }
        }

        private void rdClose_Click(object sender, RoutedEventArgs e)
        {
            var mainWindow = Application.Current.MainWindow as MainWindow;
            // The archive left behind by Install is removed only if temp-file deletion is still
            // selected.
            if (File.Exists(mainWindow.installpath + "launcher.zip") && mainWindow.deletetempfiles)
            {
                File.Delete(mainWindow.installpath + "launcher.zip");
            }
            if (mainWindow.installdirectxandvisuals)
            {
               // The three installers are started without waiting for any of them to finish, so
               // they may run alongside each other and alongside the game launched below.
               System.Diagnostics.Process.Start(mainWindow.installpath + @"packages\DirectX\DXSETUP.exe");
               System.Diagnostics.Process.Start(mainWindow.installpath + @"packages\dotnet452.exe");
               System.Diagnostics.Process.Start(mainWindow.installpath + @"packages\VisualPack.exe");
            }
            if (mainWindow.startafterinstall)
            {
                System.Diagnostics.Process.Start(mainWindow.installpath + @"BelteDor.exe");
            }
            // Closing the main window ends the wizard, while the processes started above run on as
            // separate processes.
            mainWindow.Close();
        }

        private void checkBox_Checked_1(object sender, RoutedEventArgs e)
        {
            var mainWindow = Application.Current.MainWindow as MainWindow;
            mainWindow.startafterinstall = true;
        }

        private void checkBox_Unchecked_1(object sender, RoutedEventArgs e)
        {
            var mainWindow = Application.Current.MainWindow as MainWindow;
            mainWindow.startafterinstall = false;
        }

        /// <summary>
        /// Forcing IsChecked to false also raises Unchecked, which sets the same flag, so after a
        /// three-state click both the box and startafterinstall read as off.
        /// </summary>
        private void checkBox_Indeterminate_1(object sender, RoutedEventArgs e)
        {
            checkBox1.IsChecked = false;
            var mainWindow = Application.Current.MainWindow as MainWindow;
            mainWindow.startafterinstall = false;
        }

        private void checkBox_Checked_2(object sender, RoutedEventArgs e)
        {
            var mainWindow = Application.Current.MainWindow as MainWindow;
            mainWindow.deletetempfiles = true;

        }
        private void checkBox_Unchecked_2(object sender, RoutedEventArgs e)
        {
            var mainWindow = Application.Current.MainWindow as MainWindow;
            mainWindow.deletetempfiles = false;

        }
        private void checkBox_Indeterminate_2(object sender, RoutedEventArgs e)
        {
            // Same as the first box: the indeterminate state falls back to unchecked and
            // deletetempfiles ends up false.
            checkBox2.IsChecked = false;
            var mainWindow = Application.Current.MainWindow as MainWindow;
            mainWindow.deletetempfiles = false;
        }
    }
}
