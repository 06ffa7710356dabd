/*
 * Hosts the installer wizard: the window opens its frame on the License page, fades itself in once
 * loaded, and fades its main grid in two seconds later. Its public fields hold the user's choices
 * and the install path, which the pages read and change through Application.Current.MainWindow.
 */
using System;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media.Animation;
using IxmeRio.Pages;

namespace IxmeRio
{
    public partial class MainWindow : Window
    {
        /// <summary>
        /// A single 0-to-1 opacity animation lasting 800 ms, used first for the window fade and
        /// again for the delayed grid fade.
        /// </summary>
        private readonly DoubleAnimation _fadeInAnimation;

        public bool createdesktopicon = true;
        public bool installdirectxandvisuals = true;
        public bool startafterinstall = true;
        public bool deletetempfiles = true;
        /// <summary>
        /// Pages build file paths by appending names straight onto this string, so it must end with
        /// a backslash.
        /// </summary>
        public string installpath = @"C:\Games\BelteDor\";

        public MainWindow()
        {
            InitializeComponent();
            frameContent.Navigate(new License());
            _fadeInAnimation = new DoubleAnimation();
            _fadeInAnimation.From = 0;
            _fadeInAnimation.To = 1;
            _fadeInAnimation.AutoReverse = false;
            _fadeInAnimation.Duration = new Duration(TimeSpan.FromMilliseconds(800));
        }

        private void Border_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            DragMove();
        }

        private void MainWindow_OnLoaded(object sender, RoutedEventArgs e)
        {
            BeginAnimation(OpacityProperty, _fadeInAnimation);
            HideSplashScreen();
        }

        public async void HideSplashScreen()
        {
            // The awaited delay keeps the UI thread free, so the grid stays transparent for two
            // seconds and then fades in.
            await Task.Delay(2000);
            MainWindowGrid.BeginAnimation(OpacityProperty, _fadeInAnimation);
        }
    }
}
