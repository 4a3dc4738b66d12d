/*
 * Drives a diagnostic view that pairs the AxleList diagram with Flash animations shown in a left
 * or a right panel. On the first ShowFlash call, four SWF animations embedded in the assembly are
 * copied to randomly named temp files, and the finalizer deletes them. Callers give a zero-based
 * axle index, and it is shifted by one before being passed to AxleList. A move clears the panel's
 * animation and records the target axle and side. When AxleList raises MoveFinished, the handler
 * shows the camera and the Front animation at that target. SetBrand chooses the color query added
 * to each movie path and the camera color in the list.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows;
using System.Windows.Media;
using System.Windows.Controls;
using JOSAM.Utilities;
using System.Windows.Forms.Integration;
using JOSAM.Math;

namespace VectorControls
{
    /// <summary>
    /// Interaction logic for TCDiagnose.xaml
    /// </summary>
    public partial class TCDiagnose : UserControl
    {
        /// <summary>
        /// Selects, in SetBrand, both the brandColors query added to each movie path and the camera
        /// color used by AxleList.
        /// </summary>
        public enum BrandType
        {
            BriviRel,
            JOSAM,
            TruckCam
        };

        /// <summary>
        /// Front and Rear both play the camera_OK animation and differ only in the flags passed to
        /// AxleList; Reference plays the ref_block animation.
        /// </summary>
        public enum StepType
        {
            Front,
            Rear,
            Reference
        };

        /// <summary>
        /// Temp-file paths of the extracted animations; they stay null until the first ShowFlash,
        /// and stay null afterwards for any resource that is not found.
        /// </summary>
        private string refBlockFileLeft;
        private string refBlockFileRight;
        private string camera_OK_Left;
        private string camera_OK_Right;

        /// <summary>
        /// Copied into AxleList.RightSteer only inside Add, so a change made through SetRightSteer
        /// is handed on at the next Add.
        /// </summary>
        private bool RightSteer = false;
        /// <summary>
        /// Appended to every movie path; it stays empty until SetBrand is called, so movies loaded
        /// before that get no color query.
        /// </summary>
        private string brandColorsQuery = "";

        /// <summary>
        /// One player instance is shared by both panels; ShowFlash moves it into whichever panel it
        /// targets.
        /// </summary>
        private FlashPlayer flashplayer = new FlashPlayer();
        /// <summary>
        /// True until ShowFlash has extracted the animation files; the finalizer deletes files only
        /// once this is false.
        /// </summary>
        private bool FirstTime = true;

        /// <summary>
        /// Target axle and side, recorded by the show and move methods and read back when AxleList
        /// reports MoveFinished.
        /// </summary>
        private int CurrentAxleIndex = 0;
        private bool LeftSide = false;

        public TCDiagnose()
        {
            InitializeComponent();

            SizeChanged += new SizeChangedEventHandler(TCDiagnose_SizeChanged);
            AxleList.MoveFinished += new EventHandler(AxleList_MoveFinished);

        }

        /// <summary>
        /// Squeezes both scale panels horizontally by 1.1 × height / width, capped at 1, about each
        /// panel's center. For example, 600 high and 1000 wide gives 0.66, while 1000 high and 800
        /// wide gives 1.375, which is clamped to 1.
        /// </summary>
        private void TCDiagnose_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            double scaleFactor = (this.ActualHeight / this.ActualWidth) * 1.1;
            if (scaleFactor > 1.0) scaleFactor = 1.0;
            ScaleTransform st = new ScaleTransform(scaleFactor, 1, FrontScales.ActualWidth / 2, FrontScales.ActualHeight / 2);
            FrontScales.RenderTransform = st;

            ScaleTransform st1 = new ScaleTransform(scaleFactor, 1, RearScales.ActualWidth / 2, RearScales.ActualHeight / 2);
            RearScales.RenderTransform = st1;
        }

        /// <summary>
        /// Removes the extracted temp files when the garbage collector finalizes the object, at a
        /// time it chooses. Any exception is swallowed, and deletes after the failing one are
        /// skipped.
        /// </summary>
        ~TCDiagnose()
        {
            if (!FirstTime)
            {
                try
                {
                    System.IO.File.Delete(refBlockFileLeft);
                    System.IO.File.Delete(refBlockFileRight);
                    System.IO.File.Delete(camera_OK_Left);
                    System.IO.File.Delete(camera_OK_Right);
                }
                catch
                {
                }
            }
        }

        public void SetRightSteer(bool right)
        {
            RightSteer = right;
        }

        /// <summary>
        /// The query is read each time a movie loads, so a brand applies to later ShowFlash calls;
        /// for example, JOSAM makes the path end in ?brandColors=RR.
        /// </summary>
        public void SetBrand(BrandType brand)
        {
            switch (brand)
            {
                case BrandType.JOSAM:
                    brandColorsQuery = "?brandColors=RR";
                    AxleList.ColorCamera = camAxleList.BrandColor.RED;
                    break;
                case BrandType.BriviRel:
                    brandColorsQuery = "?brandColors=SS";
                    AxleList.ColorCamera = camAxleList.BrandColor.SILVER;
                    break;
                case BrandType.TruckCam:
                    brandColorsQuery = "?brandColors=BB";
                    AxleList.ColorCamera = camAxleList.BrandColor.BLUE;
                    break;
                // Reached only for an integer cast to BrandType outside the three named values; it
                // clears the query and falls back to red.
                default:
                    brandColorsQuery = "";
                    AxleList.ColorCamera = camAxleList.BrandColor.RED;
                    break;
            }
        }

        /// <summary>
        /// Detaches the shared player from one panel; the player object itself is kept for the next
        /// ShowFlash.
        /// </summary>
        public void HideFlash(bool left)
        {
            if (left)
                LeftPanel.Child = null;
            else
                RightPanel.Child = null;
        }

        public void ShowFlash(StepType step, bool left)
        {
            string camera;

            // The four embedded animations are written to disk once, because the player is given a
            // file path to load.
            if (FirstTime)
            {
                Stream stream;
                BufferedStream bufferedStream;
                byte[] buffer;
                // GetManifestResourceStream returns null when no resource has this name, which
                // skips the block and leaves the path null.
                stream = Assembly.GetExecutingAssembly().GetManifestResourceStream("VectorAxleList.SWF.ref_block_right.swf");
                if (stream != null)
                {
                    bufferedStream = new BufferedStream(stream);
                    // A random file name in the temp folder, with .swf appended, keeps this
                    // instance's copies apart from other files there.
                    refBlockFileRight = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".swf");
                    buffer = new byte[bufferedStream.Length];
                    // The whole resource is read into one buffer sized from its length and then
                    // written out in one call.
                    bufferedStream.Read(buffer, 0, (int)bufferedStream.Length);
                    File.WriteAllBytes(refBlockFileRight, buffer);
                    // Disposing the BufferedStream also closes the underlying resource stream.
                    bufferedStream.Dispose();
                }

                stream = Assembly.GetExecutingAssembly().GetManifestResourceStream("VectorAxleList.SWF.ref_block_left.swf");
                if (stream != null)
                {
                    bufferedStream = new BufferedStream(stream);
                    refBlockFileLeft = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".swf");
                    buffer = new byte[bufferedStream.Length];
                    bufferedStream.Read(buffer, 0, (int)bufferedStream.Length);
                    File.WriteAllBytes(refBlockFileLeft, buffer);
                    bufferedStream.Dispose();
                }

                stream = Assembly.GetExecutingAssembly().GetManifestResourceStream("VectorAxleList.SWF.camera_OK_left.swf");
                if (stream != null)
                {
                    bufferedStream = new BufferedStream(stream);
                    camera_OK_Left = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".swf");
                    buffer = new byte[bufferedStream.Length];
                    bufferedStream.Read(buffer, 0, (int)bufferedStream.Length);
                    File.WriteAllBytes(camera_OK_Left, buffer);
                    bufferedStream.Dispose();
                }

                stream = Assembly.GetExecutingAssembly().GetManifestResourceStream("VectorAxleList.SWF.camera_OK_right.swf");
                if (stream != null)
                {
                    bufferedStream = new BufferedStream(stream);
                    camera_OK_Right = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".swf");
                    buffer = new byte[bufferedStream.Length];
                    bufferedStream.Read(buffer, 0, (int)bufferedStream.Length);
                    File.WriteAllBytes(camera_OK_Right, buffer);
                    bufferedStream.Dispose();
                }
                // Set even if some resources were missing, so extraction is never retried.
                FirstTime = false;
            }

            // Stays empty for a step value outside the enum, in which case only the query string
            // is passed to LoadMovie.
            camera = "";
            if (left)
            {

                switch (step)
                {
                    case StepType.Front:
                        camera = camera_OK_Left;
                        break;
                    case StepType.Rear:
                        camera = camera_OK_Left;
                        break;
                    case StepType.Reference:
                        camera = refBlockFileLeft;
                        break;
                }

                // The shared player is placed in this panel before loading, with a path such as a
                // temp .swf file followed by ?brandColors=BB for TruckCam.
                LeftPanel.Child = flashplayer;
                flashplayer.LoadMovie(camera + brandColorsQuery);
            }
            else
            {


                switch (step)
                {
                    case StepType.Front:
                        camera = camera_OK_Right;
                        break;
                    case StepType.Rear:
                        camera = camera_OK_Right;
                        break;
                    case StepType.Reference:
                        camera = refBlockFileRight;
                        break;
                }

                RightPanel.Child = flashplayer;
                flashplayer.LoadMovie(camera + brandColorsQuery);
            }
        }

        /// <summary>
        /// Adds one axle, then recomputes the panel scaling with the same formula as the
        /// SizeChanged handler.
        /// </summary>
        public void Add(Axle.EnumAxleType type, bool driven)
        {
            AxleList.RightSteer = RightSteer;
            AxleList.Add(type, driven, 1);
            // Forces a layout pass so the ActualWidth and ActualHeight read below reflect the
            // added axle.
            UpdateLayout();

            double scaleFactor = (this.ActualHeight / this.ActualWidth) * 1.1;
            if (scaleFactor > 1.0) scaleFactor = 1.0;
            ScaleTransform st = new ScaleTransform(scaleFactor, 1, FrontScales.ActualWidth / 2, FrontScales.ActualHeight / 2);
            FrontScales.RenderTransform = st;

            ScaleTransform st1 = new ScaleTransform(scaleFactor, 1, RearScales.ActualWidth / 2, RearScales.ActualHeight / 2);
            RearScales.RenderTransform = st1;
        }

        public void ClearAxles()
        {
            AxleList.Clear();
        }

        /// <summary>
        /// Shows the left camera at a zero-based axle index; AxleList takes the index plus one, so
        /// axle 0 is passed as 1.
        /// </summary>
        public void ShowLeftCamera(int AxleIndex, StepType step)
        {
            CurrentAxleIndex = AxleIndex;
            LeftSide = true;

            // Front passes true, true; Rear passes false, true; Reference passes false, false as
            // AxleList's two flags, while ShowFlash plays the matching animation in the left
            // panel.
            switch (step)
            {
                case StepType.Front:
                    ShowFlash(StepType.Front, true);
                    AxleList.ShowLeftCamera(AxleIndex + 1, true, true);
                    break;
                case StepType.Rear:
                    ShowFlash(StepType.Rear, true);
                    AxleList.ShowLeftCamera(AxleIndex + 1, false, true);
                    break;
                case StepType.Reference:
                    ShowFlash(StepType.Reference, true);
                    AxleList.ShowLeftCamera(AxleIndex + 1, false, false);
                    break;
            }
        }

        /// <summary>
        /// Same as ShowLeftCamera, but for the right panel and the right camera in the list.
        /// </summary>
        public void ShowRightCamera(int AxleIndex, StepType step)
        {
            CurrentAxleIndex = AxleIndex;
            LeftSide = false;

            switch (step)
            {
                case StepType.Front:
                    ShowFlash(StepType.Front, false);
                    AxleList.ShowRightCamera(AxleIndex + 1, true, true);
                    break;
                case StepType.Rear:
                    ShowFlash(StepType.Rear, false);
                    AxleList.ShowRightCamera(AxleIndex + 1, false, true);
                    break;
                case StepType.Reference:
                    ShowFlash(StepType.Reference, false);
                    AxleList.ShowRightCamera(AxleIndex + 1, false, false);
                    break;
            }
        }

        /// <summary>
        /// Clears the left animation panel, then hides the camera in the list.
        /// </summary>
        public void HideLeftCamera()
        {
            HideFlash(true);

            AxleList.HideLeftCamera();
        }

        public void HideRightCamera()
        {
            HideFlash(false);

            AxleList.HideRightCamera();
        }

        /// <summary>
        /// Starts a camera move: the animation is cleared now, the target is recorded, and
        /// AxleList_MoveFinished brings the camera and animation back once the list reports the
        /// move done. Both flags passed to AxleList are false.
        /// </summary>
        public void MoveLeftCamera(int fromAxleIndex, int toAxleIndex, StepType step)
        {
            HideFlash(true);

            CurrentAxleIndex = toAxleIndex;
            LeftSide = true;

            AxleList.MoveLeftCamera (fromAxleIndex + 1, toAxleIndex + 1, false, false);
        }

        public void MoveRightCamera(int fromAxleIndex, int toAxleIndex, StepType step)
        {
            HideFlash(false);

            CurrentAxleIndex = toAxleIndex;
            LeftSide = false;

            AxleList.MoveRightCamera (fromAxleIndex + 1, toAxleIndex + 1, false, false);
        }

        /// <summary>
        /// Restores the view after a move from the recorded side and axle, using the Front
        /// animation and true, true flags whatever step began the move.
        /// </summary>
        private void AxleList_MoveFinished(object sender, EventArgs e)
        {
            if (LeftSide)
            {
                AxleList.ShowLeftCamera(CurrentAxleIndex + 1, true, true);
                ShowFlash(StepType.Front, true);
            }
            else
            {
                AxleList.ShowRightCamera(CurrentAxleIndex + 1, true, true);
                ShowFlash(StepType.Front, false);
            }
        }

    }
}
