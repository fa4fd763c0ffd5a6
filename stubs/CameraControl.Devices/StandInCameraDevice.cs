// Stand-in for a camera of the CameraControl.Devices library: no device is behind it.
using System;

namespace CameraControl.Devices
{
    public class StandInCameraDevice : ICameraDevice
    {
        /// <summary>
        /// The name that MainWindow's combo box shows.
        /// </summary>
        public override String ToString()
        {
            return "Stand-in camera";
        }
    }
}
