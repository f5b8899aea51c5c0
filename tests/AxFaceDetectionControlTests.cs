/*
 * Runs a face-detection ActiveX wrapper end to end against real images and OpenCV Haar cascade
 * files. Each test gets its own activated wrapper from Control. It then calls CountFaces and
 * checks both the count and the rectangles that call leaves for the DetectedRect getters. Extra
 * images are built with OpenCvSharp and written to temporary PNG files, because the wrapper reads
 * images by path. Size limits, passes, blacklist regions and the save path stay on a wrapper until
 * they are changed or SetDefaults is called.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using AxFaceDetectionControlLib;
using FaceDetectionControlStub;
using OpenCvSharp;
using Xunit;

namespace FaceDetectionControlTests
{
    public class AxFaceDetectionControlTests
    {
        /// <summary>
        /// File names are appended directly to this path, so it must keep its trailing slash.
        /// </summary>
        private const string Cascades = "/usr/share/opencv4/haarcascades/";
        /// <summary>
        /// The test images are expected in a data folder beside the test assembly.
        /// </summary>
        private static readonly string Data = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data");
        private static readonly string Astronaut = Path.Combine(Data, "astronaut.png");
        private static readonly string Camera = Path.Combine(Data, "camera.png");

        /// <summary>
        /// A wrapper activated by the stand-in, with both cascades set, as a program starts it.
        /// </summary>
        private static AxFaceDetectionControl Control()
        {
            var control = new AxFaceDetectionControl();
            // Activation must come before the cascade setters, because an unattached wrapper
            // throws on its members.
            ActiveXActivation.Activate(control);
            control.SetFrontalFaceCascade(Cascades + "haarcascade_frontalface_default.xml");
            control.SetProfileFaceCascade(Cascades + "haarcascade_profileface.xml");
            return control;
        }

        /// <summary>
        /// Returns a unique temporary PNG path holding the image, for members that take a path
        /// rather than a Mat; the file is left in place.
        /// </summary>
        private static string Written(Mat image)
        {
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".png");
            Cv2.ImWrite(file, image);
            return file;
        }

        /// <summary>
        /// The point is truncated to int before the test. A getter answering -1 for a bad index
        /// builds a rectangle with negative size, which contains no point.
        /// </summary>
        private static bool Contains(AxFaceDetectionControl control, short i, Point2d point)
        {
            return new Rect(control.DetectedRectGetX(i), control.DetectedRectGetY(i), control.DetectedRectGetWidth(i),
                control.DetectedRectGetHeight(i)).Contains((int)point.X, (int)point.Y);
        }

        [Fact]
        public void MembersThrowWhenNoControlIsAttached()
        {
            var control = new AxFaceDetectionControl();
            // No activation happens here, so even a property read throws.
            Assert.Throws<AxHost.InvalidActiveXStateException>(() => control.CountFaces("face.png"));
            Assert.Throws<AxHost.InvalidActiveXStateException>(() => control.LicenseKey);
        }

        [Fact]
        public void CountsFacesAndReadsBackTheirRectangles()
        {
            var control = Control();
            Assert.Equal(1, control.CountFaces(Astronaut));
            Assert.Equal(1, control.DetectedRectGetCount());
            Assert.True(Contains(control, 0, new Point2d(225, 113)));
            // Index 1 is past the only rectangle and -1 is below zero, and both reads give -1
            // instead of throwing.
            Assert.Equal(-1, control.DetectedRectGetX(1));
            Assert.Equal(-1, control.DetectedRectGetHeight(-1));

            using (Mat astronaut = Cv2.ImRead(Astronaut))
            using (Mat twice = new Mat())
            {
                // Putting the image beside itself doubles its width, so the one face appears twice
                // and must be counted as two.
                Cv2.HConcat(astronaut, astronaut, twice);
                Assert.Equal(2, control.CountFaces(Written(twice)));
            }
        }

        [Fact]
        public void FailsWithNoRectanglesWhenTheImageOrACascadeIsMissing()
        {
            var control = Control();
            control.CountFaces(Astronaut);
            // A failed read returns -1 and also clears the rectangles from the previous call.
            Assert.Equal(-1, control.CountFaces(Path.Combine(Data, "missing.png")));
            Assert.Equal(0, control.DetectedRectGetCount());

            // A bad profile cascade only causes a failure once the profile pass is enabled.
            control.SetProfileFaceCascade(Path.Combine(Data, "missing.xml"));
            Assert.Equal(1, control.CountFaces(Astronaut));
            control.EnableProfileFace = true;
            Assert.Equal(-1, control.CountFaces(Astronaut));
        }

        [Fact]
        public void SizeLimitsApplyUntilSetDefaults()
        {
            var control = Control();
            // A 200 by 200 minimum excludes the astronaut face until SetDefaults lifts it.
            control.SetMinSize(200, 200);
            Assert.Equal(0, control.CountFaces(Astronaut));
            control.SetDefaults();
            Assert.Equal(1, control.CountFaces(Astronaut));
            control.SetMaxSize(50, 50);
            Assert.Equal(0, control.CountFaces(Astronaut));
        }

        [Fact]
        public void ProfileAndTiltedPassesFindWhatTheFrontalPassMissesAndCountEachFaceOnce()
        {
            var control = Control();
            // Only the profile pass finds the face here. The astronaut still counts 1 with that
            // pass on, so a face found by both passes is counted once.
            Assert.Equal(0, control.CountFaces(Camera));
            control.EnableProfileFace = true;
            Assert.Equal(1, control.CountFaces(Camera));
            Assert.True(Contains(control, 0, new Point2d(220, 150)));
            Assert.Equal(1, control.CountFaces(Astronaut));

            control.SetDefaults();
            using (Mat astronaut = Cv2.ImRead(Astronaut))
            using (Mat rotation = Cv2.GetRotationMatrix2D(new Point2f(astronaut.Width / 2f, astronaut.Height / 2f), 30, 1))
            using (Mat turned = new Mat())
            {
                Cv2.WarpAffine(astronaut, turned, rotation, astronaut.Size());
                string file = Written(turned);
                Assert.Equal(0, control.CountFaces(file));
                control.EnableTiltedFrontalFace = true;
                var face = new Point2d(225, 113);
                // Maps the original face point through the 2x3 affine matrix, x' = m00·x + m01·y +
                // m02 and likewise for y, to get the face position in the rotated image.
                var turnedFace = new Point2d(rotation.At<double>(0, 0) * face.X + rotation.At<double>(0, 1) * face.Y + rotation.At<double>(0, 2),
                    rotation.At<double>(1, 0) * face.X + rotation.At<double>(1, 1) * face.Y + rotation.At<double>(1, 2));
                int count = control.CountFaces(file);
                // This only requires some rectangle to cover the moved face, since the count may
                // include other hits.
                Assert.Contains(Enumerable.Range(0, count), i => Contains(control, (short)i, turnedFace));
            }
        }

        [Fact]
        public void BlacklistedRegionsDropTheirFacesUntilCleared()
        {
            var control = Control();
            // The region spans x 200 to 250 and y 90 to 140, which covers the face point (225,
            // 113).
            control.Add2BlackList(200, 90, 50, 50);
            Assert.Equal(0, control.CountFaces(Astronaut));
            control.ClearBlackList();
            Assert.Equal(1, control.CountFaces(Astronaut));
        }

        [Fact]
        public void AboutBoxShowsADialog()
        {
            var control = Control();
            var shown = new List<string>();
            // AboutBox blocks while its dialog is open. This timer ticks inside the dialog's
            // message loop, records and closes every open form, and so lets the call return.
            // Expecting exactly one title shows that a single form was opened.
            var timer = new Timer { Interval = 200 };
            timer.Tick += (sender, e) =>
            {
                foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                {
                    shown.Add(form.Text);
                    form.Close();
                }
            };
            timer.Start();
            control.AboutBox();
            timer.Stop();
            Assert.Equal(new[] { "About" }, shown);
        }

        [Fact]
        public void SavesAnAnnotatedCopy()
        {
            var control = Control();
            string saved = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".png");
            // The path must be set before CountFaces, which writes the annotated image there.
            control.SetSaveResults(saved);
            control.CountFaces(Astronaut);
            using (Mat input = Cv2.ImRead(Astronaut))
            using (Mat output = Cv2.ImRead(saved))
            using (Mat difference = new Mat())
            {
                Assert.Equal(input.Size(), output.Size());
                Cv2.Absdiff(input, output, difference);
                // Reshape(1) folds the colour channels into one channel so that CountNonZero can
                // count the changed pixels.
                Assert.NotEqual(0, Cv2.CountNonZero(difference.Reshape(1)));
            }
        }
    }
}
