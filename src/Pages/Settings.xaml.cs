/*
 * Collects install options and writes each choice straight into fields of the application's
 * MainWindow: the install path, a desktop-icon flag and a DirectX-and-visuals flag. The page keeps
 * no state of its own, so MainWindow holds what later pages can read.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;


using Microsoft.Win32;



namespace IxmeRio.Pages
{
    /// <summary>
    /// Логика взаимодействия для Settings.xaml
    /// </summary>
    public partial class Settings : Page
    {
        public Settings()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Replaces the frame content with a fresh Install page; the choices made here already sit
        /// in MainWindow fields.
        /// </summary>
        private void rdInstall_Click(object sender, RoutedEventArgs e)
        {
           
            MainWindow mw = System.Windows.Application.Current.MainWindow as MainWindow;
            mw.frameContent.Navigate(new Install());

        }

        private void rdSetPath_Click(object sender, RoutedEventArgs e)
        {
            // Opens a folder picker that starts at the desktop; on cancel, the button and
            // installpath keep their earlier values.
            System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog
            {
                Description = "Выберите директорию по которой будет установлен лаунчер",
                SelectedPath =Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory),
                ShowNewFolderButton = true
            };

            if (folderBrowserDialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                string subfolder="";
                // Joins the picked path and the EvolveLauncher subfolder with one backslash: a
                // drive root such as C:\ gives C:\EvolveLauncher\, while D:\Games gives
                // D:\Games\EvolveLauncher\.
                if (folderBrowserDialog1.SelectedPath.EndsWith(@"\") == true)
                {
                    subfolder = @"EvolveLauncher\";
                }
                else
                {
                    subfolder = @"\EvolveLauncher\";
                }
                btnPath.Content = folderBrowserDialog1.SelectedPath + subfolder;
                MainWindow mw = System.Windows.Application.Current.MainWindow as MainWindow;
                mw.installpath = folderBrowserDialog1.SelectedPath + subfolder;
            }
        }


        /// <summary>
        /// The checked and unchecked handlers keep createdesktopicon in step with the first
        /// checkbox.
        /// </summary>
        private void checkBox_Checked_1(object sender, RoutedEventArgs e)
        {
            MainWindow mw = System.Windows.Application.Current.MainWindow as MainWindow;
            mw.createdesktopicon = true;
        }

        private void checkBox_Unchecked_1(object sender, RoutedEventArgs e)
        {
            MainWindow mw = System.Windows.Application.Current.MainWindow as MainWindow;
            mw.createdesktopicon = false;
        }

        private void checkBox_Indeterminate_1(object sender, RoutedEventArgs e)
        {
            // An indeterminate state is forced back to unchecked, so the flag counts as off.
            checkBox1.IsChecked = false;
            MainWindow mw = System.Windows.Application.Current.MainWindow as MainWindow;
            mw.createdesktopicon = false;
        }


        /// <summary>
        /// The second checkbox drives installdirectxandvisuals in the same way.
        /// </summary>
        private void checkBox_Checked_2(object sender, RoutedEventArgs e)
        {
            MainWindow mw = System.Windows.Application.Current.MainWindow as MainWindow;
            mw.installdirectxandvisuals = true;
        }

        private void checkBox_Unchecked_2(object sender, RoutedEventArgs e)
        {
            MainWindow mw = System.Windows.Application.Current.MainWindow as MainWindow;
            mw.installdirectxandvisuals = false;
        }

        private void checkBox_Indeterminate_2(object sender, RoutedEventArgs e)
        {
            checkBox2.IsChecked = false;
            MainWindow mw = System.Windows.Application.Current.MainWindow as MainWindow;
            mw.installdirectxandvisuals = false;
        }

        
    }
}
