/*
 * Hosts the main screen: it exposes the connected cameras and the current camera from the shared
 * camera helper for binding, and it handles logout. Logout clears the stored client and token ids
 * and resets the authorized flag. It saves these settings before letting the application react
 * through its dispatcher.
 */
using CameraControl.Devices;
using CameraControl.Devices.Classes;
using RenlaLin.Properties;
using System;
using System.Windows;
using System.Windows.Controls;

namespace RenlaLin.Forms
{
    /// <summary>
    /// Interaktionslogik für MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        public MainWindow()
        {
            InitializeComponent();
            bnLogout.Click += BnLogout_Click;
        }

        public AsyncObservableCollection<ICameraDevice> AvailableCameras
        {
            get { return Camera.CameraHelper.getInstance().ConnectedDevices; }
        }

        /// <summary>
        /// Reads and writes the camera helper's current device. A null value or an unchanged one is
        /// ignored, so this setter can never clear the selection.
        /// </summary>
        public ICameraDevice SelectedCamera
        {
            get { return Camera.CameraHelper.getInstance().cameraDevice; }
            set
            {
                var cameraHelper = Camera.CameraHelper.getInstance();
                if (cameraHelper.cameraDevice != value && value != null)
                {
                    cameraHelper.cameraDevice = value;
                    OnPropertyChanged("SelectedCamera");
                }
            }
        }


        private void OnPropertyChanged(string v)
        {

        }

        private void BnLogout_Click(object sender, RoutedEventArgs e)
        {
            Settings.Default.tenantClientId = null;
            Settings.Default.tenantAccessTokenId = null;
            Settings.Default.masterAccessTokenId = null;
            Settings.Default.authorized = false;
            Settings.Default.Save();

            App application = (App)Application.Current;
            application.Dispatcher.Invoke(async () =>
            {
                await application.onLogout();
            });
        }
    }
}
