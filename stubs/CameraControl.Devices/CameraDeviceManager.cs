// Stand-in for the device manager of the CameraControl.Devices library: it looks for no hardware
// and connects one stand-in camera.
using CameraControl.Devices.Classes;

namespace CameraControl.Devices
{
    public class CameraDeviceManager
    {
        public AsyncObservableCollection<ICameraDevice> ConnectedDevices { get; private set; }

        public CameraDeviceManager()
        {
            ConnectedDevices = new AsyncObservableCollection<ICameraDevice>();
        }

        public void ConnectToCamera()
        {
            ConnectedDevices.Add(new StandInCameraDevice());
        }
    }
}
