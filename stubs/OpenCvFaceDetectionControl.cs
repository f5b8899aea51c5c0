// Stand-in for the native face-detection ActiveX control, which can't be had here. It carries
// the control's CLSID and implements its dispatch interface, and does the detection with OpenCV.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using FaceDetectionControlLib;
using OpenCvSharp;

namespace FaceDetectionControlStub
{
    [Guid("E79E2820-CCD3-41F9-AD61-E749F935341D"), ClassInterface(ClassInterfaceType.None)]
    public class OpenCvFaceDetectionControl : _DFaceDetectionControl
    {
        private CascadeClassifier frontalFaceCascade;
        private CascadeClassifier profileFaceCascade;
        private double scaleFactor;
        private int minNeighbors;
        private Size minSize;
        private Size maxSize;
        private string saveResults = "";
        private readonly List<Rect> blackList = new List<Rect>();
        private List<Rect> detectedRects = new List<Rect>();

        public OpenCvFaceDetectionControl()
        {
            SetDefaults();
        }

        public string LicenseKey { get; set; } = "";
        public bool EnableFrontalFace { get; set; }
        public bool EnableProfileFace { get; set; }
        public bool EnableTiltedFrontalFace { get; set; }
        public bool EnableTiltedProfileFace { get; set; }
        public bool EnableEqualizeHistogram { get; set; }

        public void AboutBox()
        {
            MessageBox.Show("Face detection control, using OpenCV " + Cv2.GetVersionString(), "About");
        }

        /// <summary>
        /// Runs each enabled pass, keeps one rectangle per face and drops the faces whose centre
        /// lies in a blacklisted region. Returns -1, with no rectangles, when the image can't be
        /// read or an enabled pass has no cascade.
        /// </summary>
        public int CountFaces(string imageFile)
        {
            detectedRects = new List<Rect>();
            using (Mat image = Cv2.ImRead(imageFile))
            using (Mat gray = new Mat())
            {
                if (image.Empty() || EnableFrontalFace && frontalFaceCascade == null || EnableProfileFace && profileFaceCascade == null)
                    return -1;
                Cv2.CvtColor(image, gray, ColorConversionCodes.BGR2GRAY);
                if (EnableEqualizeHistogram)
                    Cv2.EqualizeHist(gray, gray);
                var faces = new List<Rect>();
                if (EnableFrontalFace)
                    Detect(frontalFaceCascade, gray, EnableTiltedFrontalFace, false, faces);
                if (EnableProfileFace)
                    Detect(profileFaceCascade, gray, EnableTiltedProfileFace, true, faces);
                detectedRects = faces.Where(face => !blackList.Any(region => region.Contains(Centre(face)))).ToList();
                if (saveResults != "")
                {
                    foreach (Rect face in detectedRects)
                        Cv2.Rectangle(image, face, Scalar.Red, 2);
                    Cv2.ImWrite(saveResults, image);
                }
            }
            return detectedRects.Count;
        }

        /// <summary>
        /// One pass: the cascade on the image, turned by +30° and -30° when tilted, and on the
        /// mirror image of each when mirrored. Faces are mapped back to the image as it is, and a
        /// face that overlaps one already found by more than half the smaller box is left out.
        /// </summary>
        private void Detect(CascadeClassifier cascade, Mat gray, bool tilted, bool mirrored, List<Rect> faces)
        {
            var centre = new Point2f(gray.Width / 2f, gray.Height / 2f);
            foreach (double angle in tilted ? new[] { 0.0, 30.0, -30.0 } : new[] { 0.0 })
            using (Mat rotation = Cv2.GetRotationMatrix2D(centre, angle, 1))
            using (Mat turned = new Mat())
            using (Mat mirror = new Mat())
            {
                Cv2.WarpAffine(gray, turned, rotation, gray.Size());
                var found = cascade.DetectMultiScale(turned, scaleFactor, minNeighbors, 0, minSize, maxSize).ToList();
                if (mirrored)
                {
                    Cv2.Flip(turned, mirror, FlipMode.Y);
                    found.AddRange(cascade.DetectMultiScale(mirror, scaleFactor, minNeighbors, 0, minSize, maxSize)
                        .Select(face => new Rect(gray.Width - face.Right, face.Y, face.Width, face.Height)));
                }
                foreach (Rect face in found.Select(face => TurnBack(face, centre, angle)))
                {
                    if (!faces.Any(kept => Area(kept.Intersect(face)) * 2 > Math.Min(Area(kept), Area(face))))
                        faces.Add(face);
                }
            }
        }

        /// <summary>
        /// Moves a face found on the image turned by angle degrees about centre so that its own
        /// centre is turned back; its size stays.
        /// </summary>
        private static Rect TurnBack(Rect face, Point2f centre, double angle)
        {
            double cos = Math.Cos(angle * Math.PI / 180), sin = Math.Sin(angle * Math.PI / 180);
            double dx = face.X + face.Width / 2.0 - centre.X, dy = face.Y + face.Height / 2.0 - centre.Y;
            return new Rect((int)Math.Round(centre.X + cos * dx - sin * dy - face.Width / 2.0),
                (int)Math.Round(centre.Y + sin * dx + cos * dy - face.Height / 2.0), face.Width, face.Height);
        }

        private static int Area(Rect rect)
        {
            return rect.Width * rect.Height;
        }

        private static Point Centre(Rect rect)
        {
            return new Point(rect.X + rect.Width / 2, rect.Y + rect.Height / 2);
        }

        public void SetScaleFactor(double scale)
        {
            scaleFactor = scale;
        }

        public void SetMinNeighbors(int neighbors)
        {
            minNeighbors = neighbors;
        }

        public void SetMinSize(int cx, int cy)
        {
            minSize = new Size(cx, cy);
        }

        public void SetMaxSize(int cx, int cy)
        {
            maxSize = new Size(cx, cy);
        }

        public void SetSaveResults(string imageFile)
        {
            saveResults = imageFile ?? "";
        }

        public void SetFrontalFaceCascade(string cascadeFile)
        {
            frontalFaceCascade = LoadCascade(cascadeFile);
        }

        public void SetProfileFaceCascade(string cascadeFile)
        {
            profileFaceCascade = LoadCascade(cascadeFile);
        }

        private static CascadeClassifier LoadCascade(string cascadeFile)
        {
            var cascade = new CascadeClassifier();
            return File.Exists(cascadeFile) && cascade.Load(cascadeFile) ? cascade : null;
        }

        /// <summary>
        /// Resets the detection options; cascades, blacklist, save path and licence key stay.
        /// </summary>
        public void SetDefaults()
        {
            scaleFactor = 1.1;
            minNeighbors = 3;
            minSize = new Size();
            maxSize = new Size();
            EnableFrontalFace = true;
            EnableEqualizeHistogram = true;
            EnableProfileFace = false;
            EnableTiltedFrontalFace = false;
            EnableTiltedProfileFace = false;
        }

        public void Add2BlackList(short iX, short iY, short iWidth, short iHeight)
        {
            blackList.Add(new Rect(iX, iY, iWidth, iHeight));
        }

        public void ClearBlackList()
        {
            blackList.Clear();
        }

        public short DetectedRectGetCount()
        {
            return (short)detectedRects.Count;
        }

        public short DetectedRectGetX(short iIndex)
        {
            return DetectedRectValue(iIndex, rect => rect.X);
        }

        public short DetectedRectGetY(short iIndex)
        {
            return DetectedRectValue(iIndex, rect => rect.Y);
        }

        public short DetectedRectGetWidth(short iIndex)
        {
            return DetectedRectValue(iIndex, rect => rect.Width);
        }

        public short DetectedRectGetHeight(short iIndex)
        {
            return DetectedRectValue(iIndex, rect => rect.Height);
        }

        /// <summary>
        /// The wrapper leaves the range check to the control: an index outside the detected
        /// rectangles gives -1.
        /// </summary>
        private short DetectedRectValue(short iIndex, Func<Rect, int> value)
        {
            return iIndex >= 0 && iIndex < detectedRects.Count ? (short)value(detectedRects[iIndex]) : (short)-1;
        }
    }
}
