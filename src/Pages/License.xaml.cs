/*
 * Shows the license page; its one handler swaps the main window's frame content for a new Settings
 * page.
 */
using System.Windows;
using System.Windows.Controls;


using Microsoft.Win32;



namespace IxmeRio.Pages
{
    /// <summary>
    /// Логика взаимодействия для License.xaml
    /// </summary>
    public partial class License : Page
    {
        public License()
        {
            InitializeComponent();
        }

        private void rdSettings_Click(object sender, RoutedEventArgs e)
        {
            // Assumes the application's main window is a MainWindow; otherwise the cast gives
            // null.
            MainWindow mw = System.Windows.Application.Current.MainWindow as MainWindow;
            mw.frameContent.Navigate(new Settings());
        }

    }
}
