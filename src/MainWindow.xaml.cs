using System.Windows;

namespace CustomInstaller
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        public MainWindow()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The exit flags are set before the dialog, since Yes shuts the application down at once.
        /// </summary>
        private void clk_Uninstall(object sender, RoutedEventArgs e)
        {
            App.RunCleanerOnExit = true;
            App.ShouldClearAllUserData = chk_ClearAll.IsChecked == true;
            Opacity = 0.5;
            var box = new CustomMessageBox(false, "Remove Power Browser from this computer?", "Uninstall");
            var window = new Window
            {
                Content = box,
                WindowStyle = WindowStyle.None,
                SizeToContent = SizeToContent.WidthAndHeight,
                Owner = this,
                WindowStartupLocation = WindowStartupLocation.CenterOwner
            };
            box.MyWindow = window;
            window.ShowDialog();
            App.RunCleanerOnExit = box.IsOK;
        }
    }
}
