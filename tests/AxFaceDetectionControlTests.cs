using System.Windows.Forms;
using AxFaceDetectionControlLib;
using Xunit;

namespace FaceDetectionControlTests
{
    public class AxFaceDetectionControlTests
    {
        [Fact]
        public void MembersThrowWhenNoControlIsAttached()
        {
            var control = new AxFaceDetectionControl();
            Assert.Throws<AxHost.InvalidActiveXStateException>(() => control.CountFaces("face.png"));
            Assert.Throws<AxHost.InvalidActiveXStateException>(() => control.LicenseKey);
        }
    }
}
