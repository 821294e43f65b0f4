/*
 * A user control that shows a message with Yes and No buttons, or only OK, and closes its hosting
 * window when a choice is made.
 */
using System.Windows;
using System.Windows.Controls;

namespace CustomInstaller
{
    /// <summary>
    /// Interaction logic for CustomMessageBox.xaml
    /// </summary>
    public partial class CustomMessageBox : UserControl
    {
        /// <summary>
        /// Must be assigned before a button is clicked, because both handlers call Close on it.
        /// </summary>
        public Window MyWindow { get; set; }
        public bool IsOK { get; set; }
        public CustomMessageBox(bool isOK = false, string message = "", string title = "Message")
        {
            InitializeComponent();
            if (isOK)
            {
                btnNo.Visibility = Visibility.Collapsed;
                btnYes.Visibility = Visibility.Collapsed;
                btnOk.Visibility = Visibility.Visible;
            }
            // The title is replaced only when a non-empty message is given.
            if (!string.IsNullOrEmpty(message))
            {
                txt_Message.Text = message;
                txt_Title.Text = title;
            }
        }

        private void clk_Yes(object sender, RoutedEventArgs e)
        {
            MyWindow.Close();
            IsOK = true;
            // Choosing Yes ends the whole application.
            Application.Current.Shutdown();
        }
        private void clk_No(object sender, RoutedEventArgs e)
        {
            MyWindow.Close();
            IsOK = false;
            // Choosing No leaves the application running and sets the main window to full opacity.
            System.Windows.Application.Current.MainWindow.Opacity = 1;
        }
    }
}
