// Stand-in for the CameraControl.Devices camera library, which no registry here serves: a camera
// is a device, so this holds only the type that CameraHelper and MainWindow use.
namespace CameraControl.Devices
{
    public interface ICameraDevice
    {
    }
}
