/*
 * Collects a login and password and calls the shared login helper. On success it saves the
 * returned client id and token ids in application settings, then tells the application that login
 * happened. Empty fields are rejected with a message box before any request is sent. The loader
 * element is shown while the request runs and is hidden once it ends, whatever the outcome.
 */
using RenlaLin.Brirotra;
using RenlaLin.Brirotra.Models;
using RenlaLin.Properties;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;

namespace RenlaLin.Forms
{
    /// <summary>
    /// Interaktionslogik für LoginWindow.xaml
    /// </summary>
    public partial class LoginWindow : Window
    {
        public bool isLoading { get; set; }

        public LoginWindow()
        {
            InitializeComponent();
            bnLogin.Click += BnLogin_Click;
        }

        private void BnLogin_Click(object sender, RoutedEventArgs e)
        {
            var brirotraHelper = Brirotra.BrirotraHelper.getInstance();

            var login = tbLogin.Text;
            if (login.Length == 0)
            {
                MessageBox.Show("Укажите логин", "Ошибка", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                return;
            }

            var password = tbPassword.Password;
            if (password.Length == 0)
            {
                MessageBox.Show("Укажите пароль", "Ошибка", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                return;
            }

            uiLoader.Visibility = Visibility.Visible;
            // The ContinueWith callback runs on a thread-pool thread, so all UI and settings work
            // below is sent back through the application dispatcher.
            brirotraHelper.tenantClientLogin(login, password).ContinueWith(t =>
            {
                App application = (App)Application.Current;
                application.Dispatcher.Invoke(async () =>
                {
                    uiLoader.Visibility = Visibility.Hidden;
                    if (t.IsFaulted)
                    {
                        // The exception thrown by the helper arrives wrapped in the task's
                        // AggregateException, so the inner exception holds the server's message or
                        // the fallback message.
                        MessageBox.Show(t.Exception.InnerException.Message, "Ошибка", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                    } else if (t.IsCompleted)
                    {
                        TenantClientLoginResponse tenantClientLoginResponse = t.Result;
                        // A null result, which the helper returns when the reply had no content,
                        // leaves settings unchanged and skips onLogin.
                        if (tenantClientLoginResponse != null)
                        {
                            Settings.Default.tenantClientId = tenantClientLoginResponse.tenantClientId;

                            OrmAccessToken tenantAccessToken = tenantClientLoginResponse.tenantAccessToken;
                            if (tenantAccessToken != null)
                            {
                                Settings.Default.tenantAccessTokenId = tenantAccessToken.id;
                            }

                            OrmAccessToken masterAccessToken = tenantClientLoginResponse.masterAccessToken;
                            if (masterAccessToken != null)
                            {
                                Settings.Default.masterAccessTokenId = masterAccessToken.id;
                            }

                            // The authorized flag is written in the same save as the id fields,
                            // and it is set even when a token object is missing and its id was not
                            // written.
                            Settings.Default.authorized = true;
                            Settings.Default.Save();

                            await application.onLogin();
                        }
                    }
                });
            });
        }

        private void Hyperlink_RequestNavigate(object sender, RequestNavigateEventArgs e)
        {
            // Starts a process for the link's absolute URI and marks the event handled so the
            // window does not navigate by itself.
            System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo(e.Uri.AbsoluteUri));
            e.Handled = true;
        }
    }
}
