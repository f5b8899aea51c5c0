using System;
using AxFaceDetectionControlLib;
using FaceDetectionControlStub;

namespace FaceDetectionExample
{
    /// <summary>
    /// Counts the faces in the image named by the first argument, prints each rectangle, and
    /// saves the annotated copy to the second argument when one is given.
    /// </summary>
    public static class Program
    {
        private const string Cascades = "/usr/share/opencv4/haarcascades/";

        [STAThread]
        public static int Main(string[] args)
        {
            var control = new AxFaceDetectionControl();
            ActiveXActivation.Activate(control);
            control.SetFrontalFaceCascade(Cascades + "haarcascade_frontalface_default.xml");
            control.SetProfileFaceCascade(Cascades + "haarcascade_profileface.xml");
            if (args.Length > 1)
                control.SetSaveResults(args[1]);
            int faces = control.CountFaces(args[0]);
            Console.WriteLine("{0} face(s) in {1}", faces, args[0]);
            for (short i = 0; i < control.DetectedRectGetCount(); i++)
                Console.WriteLine("face {0}: x {1}, y {2}, {3}x{4}", i, control.DetectedRectGetX(i), control.DetectedRectGetY(i),
                    control.DetectedRectGetWidth(i), control.DetectedRectGetHeight(i));
            return faces < 0 ? 1 : 0;
        }
    }
}
