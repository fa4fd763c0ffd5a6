using RenlaLin.Forms;
using RenlaLin.Properties;
using RenlaLin.Socket;
using System.Threading.Tasks;
using System.Windows;

namespace RenlaLin
{
    /// <summary>
    /// Opens MainWindow for a saved session and LoginWindow otherwise, and swaps the two on login
    /// and logout.
    /// </summary>
    public partial class App : Application
    {
        private async void Application_Startup(object sender, StartupEventArgs e)
        {
            if (Settings.Default.authorized)
            {
                showWindow(new Forms.MainWindow());
                await SocketIOHelper.getInstance().connect();
            }
            else
            {
                showWindow(new LoginWindow());
            }
        }

        /// <summary>
        /// The new window is shown before the old one closes, so the application never runs out of
        /// windows.
        /// </summary>
        private void showWindow(Window window)
        {
            Window previousWindow = MainWindow;
            MainWindow = window;
            window.Show();
            if (previousWindow != null)
            {
                previousWindow.Close();
            }
        }

        public async Task onLogin()
        {
            showWindow(new Forms.MainWindow());
            await SocketIOHelper.getInstance().reconnect();
        }

        public async Task onLogout()
        {
            await SocketIOHelper.getInstance().disconnect();
            showWindow(new LoginWindow());
        }
    }
}
