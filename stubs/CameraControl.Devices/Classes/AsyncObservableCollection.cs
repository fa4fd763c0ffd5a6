// Stand-in for the collection of the CameraControl.Devices library that lists connected cameras;
// the stand-in device manager fills it once, so a plain observable collection does.
using System.Collections.ObjectModel;

namespace CameraControl.Devices.Classes
{
    public class AsyncObservableCollection<T> : ObservableCollection<T>
    {
    }
}
