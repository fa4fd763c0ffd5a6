/*
 * Checks that the shared helper reports exactly one connected camera with the expected name.
 */
using RenlaLin.Camera;
using Xunit;

namespace RenlaLin.Tests
{
    public class CameraHelperTests
    {
        [Fact]
        public void listsTheCameraItsDeviceManagerConnected()
        {
            var camera = Assert.Single(CameraHelper.getInstance().ConnectedDevices);

            Assert.Equal("Stand-in camera", camera.ToString());
        }
    }
}
