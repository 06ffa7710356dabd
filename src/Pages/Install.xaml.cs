/*
 * Downloads the game archive into the install folder and unpacks it there while showing progress.
 * The constructor makes sure the folder exists and starts an asynchronous WebClient download.
 * Progress events update the bar and labels. The completion event either shows a load-error
 * message or creates the subfolders, extracts each entry that resolves inside the install folder,
 * and moves the wizard to the Finish page. The stop button closes the main window.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Windows;
using System.Windows.Controls;

namespace IxmeRio.Pages
{
    /// <summary>
    /// Логика взаимодействия для Install.xaml
    /// </summary>
    public partial class Install : Page
    {
        public Install()
        {
            InitializeComponent();
            Download();
        }

        private void Download()
        {
            var mainWindow = Application.Current.MainWindow as MainWindow;
            if (!Directory.Exists(mainWindow.installpath))
            {
                Directory.CreateDirectory(mainWindow.installpath);
            }
            
            // Both handlers are attached before DownloadFileAsync starts, so no event is missed,
            // and they are raised through the UI thread's synchronization context, which lets them
            // set controls directly.
            WebClient client = new WebClient();
            client.DownloadProgressChanged +=
                new DownloadProgressChangedEventHandler(DownloadProgressChanged);
            client.DownloadFileCompleted +=
                new System.ComponentModel.AsyncCompletedEventHandler(DownloadFileCompleted);
            
            client.DownloadFileAsync(new Uri("https://launcher-host.example/launcher.zip"),Path.Combine(mainWindow.installpath, "launcher.zip"));
        }

        private void DownloadFileCompleted(object sender, System.ComponentModel.AsyncCompletedEventArgs e)
        {
            var mainWindow = Application.Current.MainWindow as MainWindow;
            
            // A failed or cancelled download leaves no whole archive: stay here, "Отмена" closes.
            if (e.Error != null || e.Cancelled)
            {
                processname.Content = "Ошибка загрузки";
                return;
            }
            
            // ExtractToFile does not create parent folders, so the subfolders that archive files
            // are written into are created here first.
            string localeDirectory =
                Path.Combine(mainWindow.installpath, "locales");
            string packagesDirectory = Path.Combine(mainWindow.installpath, "packages");
            string DirectXDirectory = Path.Combine(mainWindow.installpath, @"packages\DirectX");
            string x64Directory = Path.Combine(mainWindow.installpath, "x64");
            string x86Directory = Path.Combine(mainWindow.installpath, "x86");
            
            if (!Directory.Exists(localeDirectory))
            {
                Directory.CreateDirectory(localeDirectory);
            }
            
            if (!Directory.Exists(packagesDirectory))
            {
                Directory.CreateDirectory(packagesDirectory);
            }
            
            if (!Directory.Exists(DirectXDirectory))
            {
                Directory.CreateDirectory(DirectXDirectory);
            }
            if (!Directory.Exists(x64Directory))
            {
                Directory.CreateDirectory(x64Directory);
            }
            
            if (!Directory.Exists(x86Directory))
            {
                Directory.CreateDirectory(x86Directory);
            }
            
            // The trailing separator makes the prefix test match whole folder names: with base
            // C:\Games\Game\, a resolved C:\Games\GameX\a.dll fails the test, but without the
            // separator it would pass.
            string baseDirectory = Path.GetFullPath(mainWindow.installpath);
            if (!baseDirectory.EndsWith(Path.DirectorySeparatorChar.ToString()))
            {
                baseDirectory += Path.DirectorySeparatorChar;
            }

            using (ZipArchive archive = ZipFile.OpenRead(mainWindow.installpath+"launcher.zip"))
            {
                foreach (ZipArchiveEntry entry in archive.Entries)
                {
                    // Combining with an entry name that holds ".." or a rooted path can resolve
                    // outside the base folder, and such entries fail the check below and are
                    // skipped.
                    string destinationPath = Path.GetFullPath(Path.Combine(baseDirectory, entry.FullName));
                    if (!destinationPath.StartsWith(baseDirectory, StringComparison.OrdinalIgnoreCase))
                    {
                        continue;
                    }

                    // ExtractToFile without the overwrite flag throws if the target exists, so a
                    // copy from an earlier run is deleted first.
                    if (File.Exists(destinationPath))
                    {
                        File.Delete(destinationPath);
                    }

                    entry.ExtractToFile(destinationPath);
                }
            }
            // Navigation happens only after every entry has been written, so Finish sees the
            // extracted files.
            mainWindow.frameContent.Navigate(new Finish());
        }
        
        private  void DownloadProgressChanged(object sender, System.Net.DownloadProgressChangedEventArgs e)
        {
          
            int progress = 0;
            // Any percentage from 99 up is shown as 100, so a report of 99 already shows a full
            // bar and "100%".
            if (e.ProgressPercentage < 99)
            {

                progress = e.ProgressPercentage;
            }
            else
            {
                progress = 100;
            }

            // Sizes use integer division into whole megabytes: a 52,428,800-byte file is 50 MB,
            // and at 40% the label reads 20/50 Мб.
            downloadinfo.Content = ((e.TotalBytesToReceive/1048576) * progress / 100).ToString() + 
                                   "/" + (e.TotalBytesToReceive/1048576).ToString() + " Мб";
            InstallProgressBar.Value = progress;
            downloadpercent.Content = progress.ToString() + "%";
        }

        private void rdStopInstall_Click(object sender, RoutedEventArgs e)
        {
           
            var mainWindow = Application.Current.MainWindow as MainWindow;
            
            mainWindow.Close();
        }
    }
}
