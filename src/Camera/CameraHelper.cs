/*
 * Creates one shared camera device manager on first request and connects it to cameras right then.
 * It exposes the manager's connected devices and a settable selected camera.
 */
using CameraControl.Devices;
using CameraControl.Devices.Classes;

namespace RenlaLin.Camera
{
    /// <summary>
    /// Holds the one device manager and the camera chosen in MainWindow.
    /// </summary>
    public class CameraHelper
    {
        private static CameraHelper instance = null;

        private CameraDeviceManager deviceManager = null;

        public ICameraDevice cameraDevice { get; set; }

        public AsyncObservableCollection<ICameraDevice> ConnectedDevices
        {
            get
            {
                return deviceManager.ConnectedDevices;
            }
        }

        private CameraHelper()
        {
            deviceManager = new CameraDeviceManager();
            // Connecting happens in the private constructor, so only the first getInstance call
            // does it and later calls reuse that manager.
            deviceManager.ConnectToCamera();
        }

        public static CameraHelper getInstance()
        {
            if (instance == null)
            {
                instance = new CameraHelper();
            }

            return instance;
        }
    }
}
