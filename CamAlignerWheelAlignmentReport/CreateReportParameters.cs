/*
 * Turns wheel-alignment frames into a ReportDataset with one AxleData row per measured axle, each
 * row holding formatted before and after values, tolerance symbols, colour strings and images.
 * CreateDataSet splits the input frames into measured and adjusted sets, pairs them by frame
 * number and then by axle number, and fills each row through the Get… helpers. Those helpers rely
 * on the unit and drive-side fields that CreateDataSet sets first. A value of -100000 is treated
 * throughout as "not available": it falls back to another value, prints "---", clears the symbol
 * or gets a black colour. Rows are sorted, added to the table and then flagged for header display;
 * when there is no axle at all, a single placeholder row is added instead.
 */
using JOSAM.Math;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;

namespace CamAlignerWheelAlignmentReport
{
    /// <summary>
    /// The unit fields, drive side and current wheels are instance fields written by CreateDataSet
    /// and read by the helpers, so the helpers only produce the right text after CreateDataSet has
    /// set them for the current call.
    /// </summary>
    class CreateReportParameters
    {
        /// <summary>
        /// Read only in the header loop: when true, the first axle of frame 2 also shows header
        /// info for vehicle types other than Trailer and Articulated.
        /// </summary>
        bool showHeaderInfoForAxleFrameTwo = true;
        /// <summary>
        /// Compared against one fixed plug-in name in GetWheelCriteriaValues and
        /// GetAxleCriteriaValues; on a match those methods leave most measured ("Prev") texts empty
        /// and print adjusted values without tolerance symbols.
        /// </summary>
        private string pluginMeasName = "";
        /// <summary>
        /// Display unit per quantity; these defaults are overwritten by the arguments of every
        /// CreateDataSet call before any row is formatted.
        /// </summary>
        AngleUnit UnitTOE = AngleUnit.MillimetersPerMeter;
        AngleUnit UnitCamber = AngleUnit.MillimetersPerMeter;
        AngleUnit UnitCaster = AngleUnit.MillimetersPerMeter;
        AngleUnit UnitKPI = AngleUnit.MillimetersPerMeter;
        AngleUnit UnitTOEOutOnTurn = AngleUnit.MillimetersPerMeter;
        AngleUnit UnitMaxWheelTurn = AngleUnit.MillimetersPerMeter;

        /// <summary>
        /// Read as a file path for every axle row and for the placeholder row; when no file exists
        /// there, the empty image resource is used instead.
        /// </summary>
        public string WorkshopLogo { get; set; }

        /// <summary>
        /// Wheels of the axle currently being processed, reassigned for each axle: the first wheel
        /// of each side, or a new Wheel when that side has none.
        /// </summary>
        private Wheel measuredLeftWheel;
        private Wheel measuredRightWheel;
        private Wheel adjustedLeftWheel;
        private Wheel adjustedRightWheel;
        /// <summary>
        /// Highest axle number seen in frame 1 and in frame 2, compared after any trailer
        /// renumbering.
        /// </summary>
        private int lastAxleNumberFirstFrame;
        private int lastAxleNumberSecondFrame;
        /// <summary>
        /// Axle count of measured frame 1, used to continue the axle numbering in frame 2 for
        /// trailers and articulated vehicles.
        /// </summary>
        private int numberOfAxlesFirstFrame;
        /// <summary>
        /// Decides which wheel feeds the toe centre point and which twinsteer column holds the
        /// twinsteer value.
        /// </summary>
        private bool rightHandDrive;

        /// <summary>
        /// Controls whether twinsteer play fills the column opposite the twinsteer value or that
        /// column stays empty.
        /// </summary>
        private bool showTwinsteerPlay;

        /// <summary>
        /// Builds the dataset in one pass over the measured frames. The unit arguments choose how
        /// each quantity is printed, referenceAxleOptionEnabled switches parallelism from frame
        /// level to per axle, and referenceTranslation and referenceColor are passed only to the
        /// large axle drawing. The input Frame objects can be changed: missing frame parallelism is
        /// computed and written back into them.
        /// </summary>
        public DataSet CreateDataSet(VehicleTypes vehicleType,
            bool rightHandDrive,
            IEnumerable<Frame> frames,
            AngleUnit toeAngleUnit = AngleUnit.MillimetersPerMeter,
            AngleUnit camberAngleUnit = AngleUnit.MillimetersPerMeter,
            AngleUnit casterAngleUnit = AngleUnit.MillimetersPerMeter,
            AngleUnit kpiAngleUnit = AngleUnit.MillimetersPerMeter,
            AngleUnit tootAngleUnit = AngleUnit.MillimetersPerMeter,
            AngleUnit maxturnAngleUnit = AngleUnit.MillimetersPerMeter,
            bool referenceAxleOptionEnabled = false,
            string referenceTranslation = "Reference",
            uint referenceColor = 0,
            bool showTwinsteerPlay = false)
        {
            this.rightHandDrive = rightHandDrive;
            this.showTwinsteerPlay = showTwinsteerPlay;
           
            ReportDataset reportSource = new ReportDataset();
            // Created before the loop and kept as-is only when no axle exists; each processed axle
            // replaces it with a new row.
            ReportDataset.AxleDataRow row = reportSource.AxleData.NewAxleDataRow();
            // Used for the axle and parallelism drawings, which depend on drive side; the helpers
            // create their own Utilities without that argument.
            Utilities utilities = new Utilities(rightHandDrive);

            #region Unit
            // Stored in fields because FormatParallellism and the Get… helpers read the units from
            // there rather than taking them as parameters.
            UnitTOE = toeAngleUnit;
            UnitCamber = camberAngleUnit;
            UnitCaster = casterAngleUnit;
            UnitKPI = kpiAngleUnit;
            UnitMaxWheelTurn = maxturnAngleUnit;
            UnitTOEOutOnTurn = tootAngleUnit;
            #endregion Unit

            IEnumerable<Frame> measuredFrames = new List<Frame>();
            IEnumerable<Frame> adjustedFrames = new List<Frame>();
            // Deferred queries: Adjustment 0 marks the measured state and 1 the adjusted state,
            // and frames with any other value are ignored. Each foreach over them runs the filter
            // again over frames.
            measuredFrames =
                from measuredFrame in frames
                where measuredFrame.Adjustment == 0
                select measuredFrame;
            adjustedFrames =
                from adjustedFrame in frames
                where adjustedFrame.Adjustment == 1
                select adjustedFrame;

            // Set once any measured axle is processed; it stays false when there are no measured
            // frames or they have no axles, which triggers the placeholder row at the end.
            bool progress = false;
            List<ReportDataset.AxleDataRow> allAxleDataRows = new List<ReportDataset.AxleDataRow>();

            // Done in its own pass so the count is known before any frame-2 axle is renumbered,
            // whatever the order of the frames in the input. If several measured frames have
            // number 1, the count of the last one is kept.
            foreach (Frame frame in measuredFrames)
            {
                if (frame.FrameNumber == 1)
                {
                    numberOfAxlesFirstFrame = frame.Axles.Count();
                }

            }

            #region Loop Measured Frames
            foreach (Frame frame in measuredFrames)
            {
                #region SetVariables
                // Falls back to an empty Frame when no adjusted frame has the same number, so
                // later reads of adjusted values still have an object to read from; when several
                // match, the last one wins.
                Frame adjustedFrame = new Frame();
                foreach (Frame a in adjustedFrames)
                {
                    if (frame.FrameNumber == a.FrameNumber)
                    {
                        adjustedFrame = a;
                    }
                }
                IEnumerable<Axle> measuredAxles = frame.Axles;
                IEnumerable<Axle> adjustedAxles =
                    from adjustedAxle in adjustedFrame.Axles
                    where adjustedFrame.FrameNumber == frame.FrameNumber
                    select adjustedAxle;
                FrameCriteria frameCriteria = frame.FrameCriteria;
                #endregion SetVariables

                #region Frame Parallellism
                // Only tag, primary steering and secondary steering axles count toward
                // parallelism. With fewer than two of them, no parallelism is derived and no
                // parallelism image is drawn.
                int axlesWithParallelism = 0;
                foreach (Axle a in measuredAxles)
                {
                    if (a.AxleType == (int)AxleTypes.TagAxle ||
                        a.AxleType == (int)AxleTypes.PrimarySteering ||
                        a.AxleType == (int)AxleTypes.SecondarySteering)
                    {
                        ++axlesWithParallelism;
                    }
                }

                // Fills in missing adjusted parallelism from out-of-square values, where an
                // adjusted value takes precedence over the measured one for the same axle number.
                // The result is written into the adjusted Frame object itself.
                if (adjustedFrame.Parallelism == -100000 && adjustedAxles.Count() > 1)
                {
                    adjustedFrame.Parallelism = SetAdjustedParallellValue(measuredAxles, adjustedAxles);
                }

                // Measured parallelism is derived only when the frame has none and at least two
                // qualifying axles exist; it can still end up as -100000 if fewer than two of
                // those axles carry an out-of-square value.
                if (frame.Parallelism == -100000 && axlesWithParallelism > 1)
                {
                    frame.Parallelism = SetAdjustedParallellValue(measuredAxles, new List<Axle>()); // the same rule, of the measured values alone
                }
                #endregion Frame Parallellism

                #region Foreach Axles
                // Each measured axle yields exactly one row; adjusted axles with no measured
                // counterpart produce none.
                foreach (Axle measuredAxle in measuredAxles)
                {
                    AxleCriteria axleCriteria = measuredAxle.AxleCriteria;
                    progress = true;
                    #region Set Wheels
                    // Wheels are split by RightWheel, and only the first wheel of each side is
                    // used, so an axle with several wheels per side contributes one per side.
                    IEnumerable<Wheel> measuredLeftWheelEnum =
                        from leftWeel in measuredAxle.Wheels
                        where leftWeel.RightWheel == false
                        select leftWeel;
                    IEnumerable<Wheel> measuredRightWheelEnum =
                        from rightWeel in measuredAxle.Wheels
                        where rightWeel.RightWheel == true
                        select rightWeel;
                    // Count() > 0 guards First(), which throws on an empty sequence.
                    if (measuredLeftWheelEnum.Count() > 0)
                    {
                        measuredLeftWheel = measuredLeftWheelEnum.First();
                    }
                    else
                        measuredLeftWheel = new Wheel();

                    if (measuredRightWheelEnum.Count() > 0)
                    {
                        measuredRightWheel = measuredRightWheelEnum.First();
                    }
                    else
                        measuredRightWheel = new Wheel();
                    // The adjusted axle is matched by axle number within the paired adjusted
                    // frame; a new Axle stands in when none matches, and the last match wins when
                    // several do.
                    Axle adjustedAxle = new Axle();
                    foreach (Axle b in adjustedAxles)
                    {
                        if (b.AxleNumber == measuredAxle.AxleNumber)
                        {
                            adjustedAxle = b;
                        }
                    }
                    IEnumerable<Wheel> adjustedLeftWheelEnum =
                        from leftWeel in adjustedAxle.Wheels
                        where leftWeel.RightWheel == false
                        select leftWeel;
                    if (adjustedLeftWheelEnum.Count() > 0)
                    {
                        adjustedLeftWheel = adjustedLeftWheelEnum.First();
                    }
                    else
                        adjustedLeftWheel = new Wheel();

                    IEnumerable<Wheel> adjustedRightWheelEnum =
                        from rightWeel in adjustedAxle.Wheels
                        where rightWeel.RightWheel == true
                        select rightWeel;
                    if (adjustedRightWheelEnum.Count() > 0)
                    {
                        adjustedRightWheel = adjustedRightWheelEnum.First();
                    }
                    else
                        adjustedRightWheel = new Wheel();
                    #endregion Set Wheels
                    // Tolerances come from the measured wheels only and are applied to both the
                    // measured and the adjusted values of that side.
                    WheelCriteria criteriaLeftWheel = measuredLeftWheel.WheelCriteria;
                    WheelCriteria criteriaRightWheel = measuredRightWheel.WheelCriteria;
                    #region GetAxleSpecificInfo

                    // Each helper fills part of the fresh row and returns it, so the order
                    // matters. GetAxleImages reads row.AxleType, which GetOrderInfoValues sets,
                    // and the reference-axle block below overwrites the parallelism texts that
                    // GetFrameCriteriaValues sets. The left wheel's rim diameter is passed for the
                    // whole axle.
                    row = reportSource.AxleData.NewAxleDataRow();
                    row = GetOrderInfoValues(row, measuredAxle);
                    row = GetAxleCriteriaValues(row, measuredAxle, adjustedAxle, measuredLeftWheel.RimDiameter, axleCriteria);
                    row = GetFrameCriteriaValues(row, frame, adjustedFrame, measuredLeftWheel.RimDiameter, frameCriteria);
                    row = GetWheelCriteriaValues(row, measuredLeftWheel, measuredRightWheel, adjustedLeftWheel, adjustedRightWheel, axleCriteria, criteriaLeftWheel, criteriaRightWheel);
                    row = GetAxleImages(row);
                    #endregion GetAxleSpecificInfo

                    #region ParallellismImage
                    // With the reference option, parallelism is shown per axle instead of per
                    // frame. The reference axle gets blank texts and no image; every other axle
                    // shows its own measured and adjusted Parallellism against the frame limits.
                    if (referenceAxleOptionEnabled)
                    {
                        if (measuredAxle.IsReferenceAxle == true)
                        {
                            row.PrevParallellism = string.Empty;
                            row.Parallellism = string.Empty;
                            // An empty byte array is the "no image" value used throughout this
                            // method.
                            row.ParallelismImg = new byte[0];
                        }
                        else
                        {
                            row.PrevParallellism =
                                SetCriteriaToleranceSymbol(measuredAxle.Parallellism, frameCriteria.MinParallelism, frameCriteria.MaxParallelism) + " " +
                                FormatParallellism(measuredAxle.Parallellism, true, UnitTOE, measuredLeftWheel.RimDiameter);
                            row.Parallellism =
                                SetCriteriaToleranceSymbol(adjustedAxle.Parallellism, frameCriteria.MinParallelism, frameCriteria.MaxParallelism) + " " +
                                FormatParallellism(adjustedAxle.Parallellism, false, UnitTOE, measuredLeftWheel.RimDiameter);
                            if (axlesWithParallelism > 1)
                            {
                                row.ParallelismImg = utilities.GetParallelismImage(measuredAxle, measuredAxles, adjustedAxles, referenceAxleOptionEnabled);
                            }
                            else
                            {
                                row.ParallelismImg = new byte[0];
                            }
                        }
                    }
                    else
                        if (axlesWithParallelism > 1)
                    {
                        row.ParallelismImg = utilities.GetParallelismImage(measuredAxle, measuredAxles, adjustedAxles, false);
                    }
                    else
                        row.ParallelismImg = new byte[0];

                    #endregion ParallellismImage

                    #region AxleImage
                    // Setting Toe and OOS, 
                    double _adjustedLeftToe = 0;
                    // For the large axle drawing, each value prefers the adjusted reading, then
                    // the measured one, then 0. Example: an adjusted left toe of -100000 and a
                    // measured one of 1.5 draws 1.5; if both are -100000 it draws 0.
                    double _adjustedRightToe = 0;
                    double _adjustedAxleOOS = 0;
                    if (adjustedLeftWheel.Toe != -100000)
                    {
                        _adjustedLeftToe = adjustedLeftWheel.Toe;
                    }
                    else if (measuredLeftWheel.Toe != -100000)
                    {
                        _adjustedLeftToe = measuredLeftWheel.Toe;
                    }

                    if (adjustedRightWheel.Toe != -100000)
                    {
                        _adjustedRightToe = adjustedRightWheel.Toe;
                    }
                    else if (measuredRightWheel.Toe != -100000)
                    {
                        _adjustedRightToe = measuredRightWheel.Toe;
                    }

                    if (adjustedAxle.OutOfSquare != -100000)
                    {
                        _adjustedAxleOOS = adjustedAxle.OutOfSquare;
                    }
                    else if (measuredAxle.OutOfSquare != -100000)
                    {
                        _adjustedAxleOOS = measuredAxle.OutOfSquare;
                    }

                    // Drawn at 351 by 200 with the real drive side and the reference flag, unlike
                    // the small fixed-size image made in GetAxleImages.
                    row.AxleImage = utilities.VectorAxle(
                        (AxleTypes)row.AxleType, _adjustedLeftToe, _adjustedRightToe, _adjustedAxleOOS,
                        measuredAxle.Driven, 351, 200, rightHandDrive, measuredAxle.IsReferenceAxle, referenceTranslation, referenceColor);
                    #endregion AxleImage

                    #region CriteriaAndColors
                    // Called after the parallelism block so that the colours follow the same
                    // frame-or-axle choice as the texts.
                    row = GetRowColors(row, measuredAxle, axleCriteria, adjustedAxle, measuredLeftWheel, measuredRightWheel, adjustedLeftWheel, adjustedRightWheel, criteriaLeftWheel, criteriaRightWheel, frame, adjustedFrame, frameCriteria, referenceAxleOptionEnabled);
                    #endregion CriteriaAndColors
                    // For trailers and articulated vehicles, the first and last axles of frames 1
                    // and 2 get front and rear dividers, and frame 2 axles are renumbered to
                    // follow frame 1. The divider checks use the original number, before
                    // renumbering. Example: with 3 axles in frame 1, frame 2 axle 1 gets a front
                    // divider and then becomes axle 4.
                    if (vehicleType == VehicleTypes.Trailer || vehicleType == VehicleTypes.Articulated)
                    {
                        #region Dividor for trailer
                        if (row.AxleNumber == 1)
                        {
                            if (row.FrameNumber == 1 || row.FrameNumber == 2)
                            {
                                row.FrameDividerFront = true;
                            }
                        }
                        if (row.AxleNumber == measuredAxles.Count())                 // if last axle
                        {
                            if (row.FrameNumber == 1 || row.FrameNumber == 2)
                            {
                                row.FrameDividerRear = true;                // make divider
                            }
                        }
                        if (row.FrameNumber == 2) //if second frame
                        {
                            row.AxleNumber = (numberOfAxlesFirstFrame + row.AxleNumber);  //number axles after last axle in first frame
                        }
                        #endregion
                    }
                    // The row is added by reference, so the ShowAxleOffset flag set below still
                    // reaches the stored row.
                    allAxleDataRows.Add(row);
                    #region For show ONLY if is AxlePlay !Not only Aha
                    // The axle offset is shown only when measured axle play exists; an adjusted
                    // value alone does not turn it on.
                    if (measuredAxle.AxlePlay != -100000)
                    {
                        row.ShowAxleOffset = true;
                    }
                    else
                        row.ShowAxleOffset = false;
                    #endregion
                    // Compared after renumbering, so for trailers the frame 2 maximum continues
                    // from frame 1, for example 4 and 5 after three axles.
                    if (frame.FrameNumber == 1 && row.AxleNumber > lastAxleNumberFirstFrame)
                    {
                        lastAxleNumberFirstFrame = row.AxleNumber;
                    }
                    if (frame.FrameNumber == 2 && row.AxleNumber > lastAxleNumberSecondFrame)
                    {
                        lastAxleNumberSecondFrame = row.AxleNumber;
                    }
                }

                #endregion Foreach Axles
            }

            #endregion Loop Measured Frames

            #region Sort and Add datarows to dataset
            // Rows are collected and sorted before insertion, so the table order follows
            // RowCompare rather than the input order.
            RowCompare sortRows = new RowCompare();
            allAxleDataRows.Sort(sortRows);
            foreach (ReportDataset.AxleDataRow r in allAxleDataRows)
            {
                reportSource.AxleData.AddAxleDataRow(r);
            }
            #endregion

            #region Additional axlenumber info and frame divider
            // Runs after the rows are in the table; they are the same objects, so the flags show
            // in the dataset. Header info goes to frame 1 axle 1, and to frame 2 axle 1 only for
            // non-trailer, non-articulated vehicles, where that axle keeps its original number.
            foreach (ReportDataset.AxleDataRow r in allAxleDataRows)
            {
                if (r.FrameNumber == 1 && r.AxleNumber == 1) //IF header info and first axle is measured and first frame
                {
                    r.ShowHeaderInfoForAxle = true;      
                }
                else
                    r.ShowHeaderInfoForAxle = false;
                if(r.FrameNumber == 2 && r.AxleNumber == 1 && vehicleType != VehicleTypes.Trailer && vehicleType != VehicleTypes.Articulated)
                {
                    if(showHeaderInfoForAxleFrameTwo)
                    {
                        r.ShowHeaderInfoForAxle = true;
                    }
                    else
                        r.ShowHeaderInfoForAxle = false;
                }
               
            }
            #endregion

            #region No axle
            // With no axle, the table is emptied and the single row made before the loop is filled
            // with the logo and added, so the report can still print its header.
            if (!progress)
            {
                reportSource.AxleData.Rows.Clear();
                Utilities utilit = new Utilities();
                if (File.Exists(WorkshopLogo))
                    row.WorkshopLogo = utilit.FilePathToArray(WorkshopLogo);
                else
                    row.WorkshopLogo = utilit.ImageAsByteArray(Properties.Resources.Empty);

                row.ShowHeaderInfoForAxle = true; // Say to dataview they need to show header info.
                row.Adjustment = 0;
                reportSource.AxleData.AddAxleDataRow(row);
            }
            #endregion

            return reportSource;
        }
        /// <summary>
        /// Returns the spread of out-of-square values across the tag and steering axles. For each
        /// such measured axle, the adjusted axle with the same number supplies the value when it
        /// has one, otherwise the measured value is used, and an axle with neither is skipped. At
        /// least two values are needed, otherwise the result is -100000. Example: values 1.2, -0.8
        /// and 0.5 give min -0.8 and max 1.2, so GetDifference returns 2.0.
        /// </summary>
        private double SetAdjustedParallellValue(IEnumerable<Axle> measuredAxles, IEnumerable<Axle> adjustedAxles)
        {
            List<double> outOfSquareValues = new List<double>();
            double outOfSquare = -100000;
            double _result = -100000;
            foreach (Axle a in measuredAxles)
            {
                if (a.AxleType == (int)AxleTypes.TagAxle ||
                    a.AxleType == (int)AxleTypes.PrimarySteering ||
                    a.AxleType == (int)AxleTypes.SecondarySteering)
                {
                    outOfSquare = -100000;
                    if (a.OutOfSquare != -100000)
                    {
                        outOfSquare = a.OutOfSquare;
                    }
                    foreach (Axle b in adjustedAxles)
                    {
                        if (a.AxleNumber == b.AxleNumber)
                        {
                            if (b.OutOfSquare != -100000)
                            {
                                outOfSquare = b.OutOfSquare;
                            }
                        }
                    }
                    if (outOfSquare != -100000)
                    {
                        outOfSquareValues.Add(outOfSquare);
                    }
                }
            }
            if (outOfSquareValues.Count > 1)
            {
                _result = GetDifference(outOfSquareValues.Min(), outOfSquareValues.Max());
            }
            return _result;
        }
        /// <summary>
        /// Distance between min and max after each is rounded to one decimal with banker's
        /// rounding, so 0.25 becomes 0.2. Example: -1.24 and 2.36 round to -1.2 and 2.4, and the
        /// first branch gives 1.2 + 2.4 = 3.6. Both negative, -3.0 and -1.0, the second branch
        /// gives |-3.0 - -1.0| = 2.0. When a bound is exactly 0, several branches match but give
        /// the same value.
        /// </summary>
        private double GetDifference(double min, double max)
        {
            // Stays 0 only if no branch matches, which needs min above 0 and max below 0; that
            // cannot happen when min <= max, as SetAdjustedParallellValue passes them.
            double result = 0;
            min = Math.Round(min, 1, MidpointRounding.ToEven);
            max = Math.Round(max, 1, MidpointRounding.ToEven);
            if (min <= 0 && max >= 0)
            {
                result = (Math.Abs(min) + max);
            }
            if (min <= 0 && max <= 0)
            {
                result = (min - max);
            }
            if (min >= 0 && max >= 0)
            {
                result = (max - min);
            }
            return Math.Abs(result);
        }
        #region Format axle data
        /// <summary>
        /// Parallelism in mm/m is printed without a forced plus sign and without space padding,
        /// unlike FormatData; every other unit goes through FormatData. Example: -2.34 prints
        /// "-2.3", or "(-2.3)" with parentheses. Values beyond ±1570 print "---", still wrapped in
        /// parentheses when requested.
        /// </summary>
        private string FormatParallellism(double value, bool showParantheses, AngleUnit unit, double diameter)
        {
            string _result = string.Empty;
            if (unit == AngleUnit.MillimetersPerMeter)
            {
                if (value < (-1570) || value > 1570)
                {
                    _result = "---";
                }
                else
                    _result = string.Format("{0:##0.0}", value);
                if (showParantheses)
                    _result = "(" + _result + ")";
            }
            else
                _result = FormatData(value, showParantheses, unit, diameter);

            return _result;
        }
        /// <summary>
        /// Converts a value stored in mm/m into text in the chosen unit. Values outside ±1570,
        /// including the -100000 marker, print "---". Measured values are wrapped in parentheses
        /// and adjusted ones padded with a space on each side. Example: 1.24 in mm/m gives "+1.2",
        /// then "(+1.2)" or " +1.2 "; zero gives "+0.0", because the first format section covers
        /// zero.
        /// </summary>
        private string FormatData(double value, bool showParantheses, AngleUnit unit, double diameter)
        {
            string _result;
            double degrees = 0;
            if (value < -1570 || value > 1570)
                _result = "---";
            else
            {
                switch (unit)
                {
                    case AngleUnit.InchFractions:
                        // Inch fractions are expressed over a fixed length of one metre.
                        _result = Angle.FromMillimetersPerMeter(value).ToStringInchFractions(Lenght.FromMeter(1));
                        break;
                    case AngleUnit.MillimetersPerMeter:
                        _result = string.Format("{0:+##0.0;-##0.0}", value); // <- Format "+/-" Visa båda tecknen
                        break;
                    case AngleUnit.DegreesMinutes:
                        _result = Angle.FromMillimetersPerMeter(value).ToStringDm();
                        break;
                    case AngleUnit.DegreesDecimal:
                        // Rounded to two decimals and joined with a degree sign; the number uses
                        // the current culture's decimal separator.
                        degrees = Math.Round(Angle.FromMillimetersPerMeter(value).Degrees, 2);
                        _result = degrees + "°";
                        break;
                    case AngleUnit.DegreesFractions:
                        _result = Angle.FromMillimetersPerMeter(value).ToStringDegreesFraction();
                        break;
                    // Any other unit falls back to degrees and minutes.
                    default:
                        _result = Angle.FromMillimetersPerMeter(value).ToStringDm();
                        break;
                }
            }
            if (showParantheses)
                _result = "(" + _result + ")";
            else
                _result = " " + _result + " ";
            return _result;
        }
        #endregion Format AxleData

        #region Add data to row
        /// <summary>
        /// Copies the axle identity onto the row and attaches the workshop logo. File.Exists is
        /// false for a null or empty path, so an unset WorkshopLogo also gets the empty image.
        /// </summary>
        private ReportDataset.AxleDataRow GetOrderInfoValues(ReportDataset.AxleDataRow row, Axle axle)
        {
            Utilities utilities = new Utilities();
            row.AxleId = axle.AxleId;
            row.AxleType = axle.AxleType;
            row.AxleNumber = axle.AxleNumber;

            if (File.Exists(WorkshopLogo))
                row.WorkshopLogo = utilities.FilePathToArray(WorkshopLogo);
            else
                row.WorkshopLogo = utilities.ImageAsByteArray(Properties.Resources.Empty);

            return row;
        }
        /// <summary>
        /// Fills the per-wheel texts as tolerance symbol, a space and the formatted value, with
        /// measured values in the "Prev" fields in parentheses. The parameters here shadow the
        /// wheel fields of the same names. The toe centre point follows the drive side: the right
        /// wheel for right-hand drive, the left wheel otherwise.
        /// </summary>
        private ReportDataset.AxleDataRow GetWheelCriteriaValues(ReportDataset.AxleDataRow row,
            Wheel measuredLeftWheel, Wheel measuredRightWheel, Wheel adjustedLeftWheel, Wheel adjustedRightWheel,
            AxleCriteria axleCriteria, WheelCriteria leftWheelCriteria, WheelCriteria rightWheelCriteria)
        {

            ReportDataset.AxleDataRow r = row;
            // On a match with the fixed plug-in name, the adjusted values print without tolerance
            // symbols, and the measured fields stay empty except the left max-turn value and, for
            // left-hand drive, the toe centre point.
            if (pluginMeasName == "Garrorex")
            {
                if (rightHandDrive)
                {
                    r.PrevToeCenterPoint = "";
                    r.ToeCenterPoint = SetCriteriaToleranceSymbol(adjustedRightWheel.ToeCentrePoint, axleCriteria.MinToeCentrePoint, axleCriteria.MaxToeCentrePoint) + " " + FormatData(adjustedRightWheel.ToeCentrePoint, false, UnitTOE, measuredLeftWheel.RimDiameter);
                }
                else
                {
                    r.PrevToeCenterPoint = SetCriteriaToleranceSymbol(measuredLeftWheel.ToeCentrePoint, axleCriteria.MinToeCentrePoint, axleCriteria.MaxToeCentrePoint) + " " + FormatData(measuredLeftWheel.ToeCentrePoint, true, UnitTOE, measuredLeftWheel.RimDiameter);
                    r.ToeCenterPoint = SetCriteriaToleranceSymbol(adjustedLeftWheel.ToeCentrePoint, axleCriteria.MinToeCentrePoint, axleCriteria.MaxToeCentrePoint) + " " + FormatData(adjustedLeftWheel.ToeCentrePoint, false, UnitTOE, measuredLeftWheel.RimDiameter);
                }

                // Left wheel ToeMaxTurn --------------------------------------------------
                r.PrevToeMaxTurnLeft = FormatData(measuredLeftWheel.ToeMaxTurn, true, UnitMaxWheelTurn, measuredLeftWheel.RimDiameter);
                r.ToeMaxTurnLeft = FormatData(adjustedLeftWheel.ToeMaxTurn, false, UnitMaxWheelTurn, adjustedRightWheel.RimDiameter);

                // Right wheel MaxToeTurn------------------------------------------------
                r.PrevToeMaxTurnRight = "";
                FormatData(measuredRightWheel.ToeMaxTurn, true, UnitMaxWheelTurn, measuredRightWheel.RimDiameter);
                r.ToeMaxTurnRight = FormatData(adjustedRightWheel.ToeMaxTurn, false, UnitMaxWheelTurn, adjustedRightWheel.RimDiameter);
                //Left Toe
                r.PrevToeLeft = "";
                FormatData(measuredLeftWheel.Toe, true, UnitTOE, measuredLeftWheel.RimDiameter);
                r.ToeLeft = FormatData(adjustedLeftWheel.Toe, false, UnitTOE, adjustedLeftWheel.RimDiameter);
                //Right Toe
                r.PrevToeRight = "";
                FormatData(measuredRightWheel.Toe, true, UnitTOE, measuredRightWheel.RimDiameter);
                r.ToeRight = FormatData(adjustedRightWheel.Toe, false, UnitTOE, adjustedRightWheel.RimDiameter);
                //Left Camber
                r.PrevCamberLeft = "";
                FormatData(measuredLeftWheel.Camber, true, UnitCamber, measuredLeftWheel.RimDiameter);
                r.CamberLeft = FormatData(adjustedLeftWheel.Camber, false, UnitCamber, adjustedLeftWheel.RimDiameter);
                // Right Camber
                r.PrevCamberRight = "";
                FormatData(measuredRightWheel.Camber, true, UnitCamber, measuredRightWheel.RimDiameter);
                r.CamberRight = FormatData(adjustedRightWheel.Camber, false, UnitCamber, adjustedRightWheel.RimDiameter);
                //Left caster
                r.PrevCasterLeft = "";
                FormatData(measuredLeftWheel.Caster, true, UnitCaster, measuredLeftWheel.RimDiameter);
                r.CasterLeft = FormatData(adjustedLeftWheel.Caster, false, UnitCaster, adjustedLeftWheel.RimDiameter);
                //Right Caster
                r.PrevCasterRight = "";
                FormatData(measuredRightWheel.Caster, true, UnitCaster, measuredLeftWheel.RimDiameter);
                r.CasterRight = FormatData(adjustedRightWheel.Caster, false, UnitCaster, adjustedRightWheel.RimDiameter);
                //Left KPI
                r.PrevKPILeft = "";
                FormatData(measuredLeftWheel.KPI, true, UnitKPI, measuredLeftWheel.RimDiameter);
                r.KPILeft = FormatData(adjustedLeftWheel.KPI, false, UnitKPI, adjustedLeftWheel.RimDiameter);
                //Right KPI
                r.PrevKPIRight = "";
                FormatData(measuredRightWheel.KPI, true, UnitKPI, measuredLeftWheel.RimDiameter);
                r.KPIRight = FormatData(adjustedRightWheel.KPI, false, UnitKPI, adjustedRightWheel.RimDiameter);
            }
            else
            {
                // Each measured/adjusted pair below is checked against the same limits taken from
                // the measured wheel of that side.
                if (rightHandDrive)
                {
                    r.PrevToeCenterPoint = SetCriteriaToleranceSymbol(measuredRightWheel.ToeCentrePoint, axleCriteria.MinToeCentrePoint, axleCriteria.MaxToeCentrePoint) + " " + FormatData(measuredRightWheel.ToeCentrePoint, true, UnitTOE, measuredLeftWheel.RimDiameter);
                    r.ToeCenterPoint = SetCriteriaToleranceSymbol(adjustedRightWheel.ToeCentrePoint, axleCriteria.MinToeCentrePoint, axleCriteria.MaxToeCentrePoint) + " " + FormatData(adjustedRightWheel.ToeCentrePoint, false, UnitTOE, measuredLeftWheel.RimDiameter);
                }
                else
                {
                    r.PrevToeCenterPoint = SetCriteriaToleranceSymbol(measuredLeftWheel.ToeCentrePoint, axleCriteria.MinToeCentrePoint, axleCriteria.MaxToeCentrePoint) + " " + FormatData(measuredLeftWheel.ToeCentrePoint, true, UnitTOE, measuredLeftWheel.RimDiameter);
                    r.ToeCenterPoint = SetCriteriaToleranceSymbol(adjustedLeftWheel.ToeCentrePoint, axleCriteria.MinToeCentrePoint, axleCriteria.MaxToeCentrePoint) + " " + FormatData(adjustedLeftWheel.ToeCentrePoint, false, UnitTOE, measuredLeftWheel.RimDiameter);
                }

                // Left wheel ToeMaxTurn --------------------------------------------------
                r.PrevToeMaxTurnLeft = SetCriteriaToleranceSymbol(measuredLeftWheel.ToeMaxTurn, leftWheelCriteria.MinMaxTurnLeft, leftWheelCriteria.MaxMaxTurnLeft) + " " + FormatData(measuredLeftWheel.ToeMaxTurn, true, UnitMaxWheelTurn, measuredLeftWheel.RimDiameter);
                r.ToeMaxTurnLeft = SetCriteriaToleranceSymbol(adjustedLeftWheel.ToeMaxTurn, leftWheelCriteria.MinMaxTurnLeft, leftWheelCriteria.MaxMaxTurnLeft) + " " + FormatData(adjustedLeftWheel.ToeMaxTurn, false, UnitMaxWheelTurn, adjustedLeftWheel.RimDiameter);

                // Right wheel MaxToeTurn------------------------------------------------
                r.PrevToeMaxTurnRight = SetCriteriaToleranceSymbol(measuredRightWheel.ToeMaxTurn, rightWheelCriteria.MinMaxTurnRight, rightWheelCriteria.MaxMaxTurnRight) + " " + FormatData(measuredRightWheel.ToeMaxTurn, true, UnitMaxWheelTurn, measuredRightWheel.RimDiameter);
                r.ToeMaxTurnRight = SetCriteriaToleranceSymbol(adjustedRightWheel.ToeMaxTurn, rightWheelCriteria.MinMaxTurnRight, rightWheelCriteria.MaxMaxTurnRight) + " " + FormatData(adjustedRightWheel.ToeMaxTurn, false, UnitMaxWheelTurn, adjustedRightWheel.RimDiameter);

                //Left Toe
                r.PrevToeLeft = SetCriteriaToleranceSymbol(measuredLeftWheel.Toe, leftWheelCriteria.MinToe, leftWheelCriteria.MaxToe) + " " + FormatData(measuredLeftWheel.Toe, true, UnitTOE, measuredLeftWheel.RimDiameter);
                r.ToeLeft = SetCriteriaToleranceSymbol(adjustedLeftWheel.Toe, leftWheelCriteria.MinToe, leftWheelCriteria.MaxToe) + " " + FormatData(adjustedLeftWheel.Toe, false, UnitTOE, adjustedLeftWheel.RimDiameter);

                //Right Toe
                r.PrevToeRight = SetCriteriaToleranceSymbol(measuredRightWheel.Toe, rightWheelCriteria.MinToe, rightWheelCriteria.MaxToe) + " " + FormatData(measuredRightWheel.Toe, true, UnitTOE, measuredRightWheel.RimDiameter);
                r.ToeRight = SetCriteriaToleranceSymbol(adjustedRightWheel.Toe, rightWheelCriteria.MinToe, rightWheelCriteria.MaxToe) + " " + FormatData(adjustedRightWheel.Toe, false, UnitTOE, adjustedRightWheel.RimDiameter);

                //Left Camber
                r.PrevCamberLeft = SetCriteriaToleranceSymbol(measuredLeftWheel.Camber, leftWheelCriteria.MinCamber, leftWheelCriteria.MaxCamber) + " " + FormatData(measuredLeftWheel.Camber, true, UnitCamber, measuredLeftWheel.RimDiameter);
                r.CamberLeft = SetCriteriaToleranceSymbol(adjustedLeftWheel.Camber, leftWheelCriteria.MinCamber, leftWheelCriteria.MaxCamber) + " " + FormatData(adjustedLeftWheel.Camber, false, UnitCamber, adjustedLeftWheel.RimDiameter);

                // Right Camber
                r.PrevCamberRight = SetCriteriaToleranceSymbol(measuredRightWheel.Camber, rightWheelCriteria.MinCamber, rightWheelCriteria.MaxCamber) + " " + FormatData(measuredRightWheel.Camber, true, UnitCamber, measuredRightWheel.RimDiameter);
                r.CamberRight = SetCriteriaToleranceSymbol(adjustedRightWheel.Camber, rightWheelCriteria.MinCamber, rightWheelCriteria.MaxCamber) + " " + FormatData(adjustedRightWheel.Camber, false, UnitCamber, adjustedRightWheel.RimDiameter);

                //Left caster
                r.PrevCasterLeft = SetCriteriaToleranceSymbol(measuredLeftWheel.Caster, leftWheelCriteria.MinCaster, leftWheelCriteria.MaxCaster) + " " + FormatData(measuredLeftWheel.Caster, true, UnitCaster, measuredLeftWheel.RimDiameter);
                r.CasterLeft = SetCriteriaToleranceSymbol(adjustedLeftWheel.Caster, leftWheelCriteria.MinCaster, leftWheelCriteria.MaxCaster) + " " + FormatData(adjustedLeftWheel.Caster, false, UnitCaster, adjustedLeftWheel.RimDiameter);

                //Right caster
                r.PrevCasterRight = SetCriteriaToleranceSymbol(measuredRightWheel.Caster, rightWheelCriteria.MinCaster, rightWheelCriteria.MaxCaster) + " " + FormatData(measuredRightWheel.Caster, true, UnitCaster, measuredLeftWheel.RimDiameter);
                r.CasterRight = SetCriteriaToleranceSymbol(adjustedRightWheel.Caster, rightWheelCriteria.MinCaster, rightWheelCriteria.MaxCaster) + " " + FormatData(adjustedRightWheel.Caster, false, UnitCaster, adjustedRightWheel.RimDiameter);


                //Left KPI
                r.PrevKPILeft = SetCriteriaToleranceSymbol(measuredLeftWheel.KPI, leftWheelCriteria.MinKPI, leftWheelCriteria.MaxKPI) + " " + FormatData(measuredLeftWheel.KPI, true, UnitKPI, measuredLeftWheel.RimDiameter);
                r.KPILeft = SetCriteriaToleranceSymbol(adjustedLeftWheel.KPI, leftWheelCriteria.MinKPI, leftWheelCriteria.MaxKPI) + " " + FormatData(adjustedLeftWheel.KPI, false, UnitKPI, adjustedLeftWheel.RimDiameter);

                //Right KPI
                r.PrevKPIRight = SetCriteriaToleranceSymbol(measuredRightWheel.KPI, rightWheelCriteria.MinKPI, rightWheelCriteria.MaxKPI) + " " + FormatData(measuredRightWheel.KPI, true, UnitKPI, measuredLeftWheel.RimDiameter);
                r.KPIRight = SetCriteriaToleranceSymbol(adjustedRightWheel.KPI, rightWheelCriteria.MinKPI, rightWheelCriteria.MaxKPI) + " " + FormatData(adjustedRightWheel.KPI, false, UnitKPI, adjustedRightWheel.RimDiameter);
            }
            return r;
        }
        /// <summary>
        /// Axle-level texts: the "Prev" fields hold the measured axle and the others the adjusted
        /// axle, both checked against the same AxleCriteria limits.
        /// </summary>
        private ReportDataset.AxleDataRow GetAxleCriteriaValues(ReportDataset.AxleDataRow row, Axle measuredAxle, Axle adjustedAxle, double wheelDiameter, AxleCriteria axleCriteria)
        {
            ReportDataset.AxleDataRow r = row;

            // On a match with the fixed plug-in name, out-of-square is blank in both columns,
            // twinsteer play goes into the right column whatever the drive side, and only adjusted
            // values print, without tolerance symbols.
            if (pluginMeasName == "Garrorex")
            {
                r.PrevTotalToe = "";
                r.TotalToe = FormatData(adjustedAxle.TotalToe, false, UnitTOE, wheelDiameter);

                r.PrevOutOfSquare = "";
                r.OutOfSquare = "";

                r.PrevTwinsteerLeft = "";
                // In this branch twinsteer is always printed in mm/m, ignoring the toe unit.
                r.TwinsteerLeft = FormatData(adjustedAxle.TwinSteer, false, AngleUnit.MillimetersPerMeter, wheelDiameter);

                r.PrevTwinsteerRight = "";
                r.TwinsteerRight = FormatData(adjustedAxle.TwinsteerPlay, false, AngleUnit.MillimetersPerMeter, wheelDiameter);

                r.PrevToot20Left = "";
                r.Toot20Left = FormatData(adjustedAxle.Toot20Left, false, UnitTOEOutOnTurn, wheelDiameter);

                r.PrevToot20Right = "";
                r.Toot20Right = FormatData(adjustedAxle.Toot20Right, false, UnitTOEOutOnTurn, wheelDiameter);

                r.PrevAxleOffset = "";
                r.AxleOffset = FormatData(adjustedAxle.AxlePlay, false, UnitTOE, wheelDiameter);
            }
            else
            {
                r.PrevTotalToe = SetCriteriaToleranceSymbol(measuredAxle.TotalToe, axleCriteria.MinTotalToe, axleCriteria.MaxTotalToe) + " " + FormatData(measuredAxle.TotalToe, true, UnitTOE, wheelDiameter);
                r.TotalToe = SetCriteriaToleranceSymbol(adjustedAxle.TotalToe, axleCriteria.MinTotalToe, axleCriteria.MaxTotalToe) + " " + FormatData(adjustedAxle.TotalToe, false, UnitTOE, wheelDiameter);

                r.PrevOutOfSquare = SetCriteriaToleranceSymbol(measuredAxle.OutOfSquare, axleCriteria.MinOutOfSquare, axleCriteria.MaxOutOfSquare) + " " + FormatData(measuredAxle.OutOfSquare, true, UnitTOE, wheelDiameter);
                r.OutOfSquare = SetCriteriaToleranceSymbol(adjustedAxle.OutOfSquare, axleCriteria.MinOutOfSquare, axleCriteria.MaxOutOfSquare) + " " + FormatData(adjustedAxle.OutOfSquare, false, UnitTOE, wheelDiameter);
                // The twinsteer value goes into the driver's-side column, left for left-hand drive
                // and right for right-hand drive, printed in the toe unit. The opposite column
                // shows twinsteer play in mm/m when showTwinsteerPlay is set, and an empty string
                // otherwise.
                if (!rightHandDrive)
                {
                    r.PrevTwinsteerLeft = SetCriteriaToleranceSymbol(measuredAxle.TwinSteer, axleCriteria.MinTwinSteerParallelism, axleCriteria.MaxTwinSteerParallelism) + " " + FormatData(measuredAxle.TwinSteer, true, UnitTOE, wheelDiameter);
                    r.TwinsteerLeft = SetCriteriaToleranceSymbol(adjustedAxle.TwinSteer, axleCriteria.MinTwinSteerParallelism, axleCriteria.MaxTwinSteerParallelism) + " " + FormatData(adjustedAxle.TwinSteer, false, UnitTOE, wheelDiameter);

                    r.PrevTwinsteerRight = showTwinsteerPlay == true ? FormatData(measuredAxle.TwinsteerPlay, true, AngleUnit.MillimetersPerMeter, wheelDiameter) : string.Empty;
                    r.TwinsteerRight = showTwinsteerPlay == true ? FormatData(adjustedAxle.TwinsteerPlay, false, AngleUnit.MillimetersPerMeter, wheelDiameter) : string.Empty;

                }
                else
                {
                    r.PrevTwinsteerRight = SetCriteriaToleranceSymbol(measuredAxle.TwinSteer, axleCriteria.MinTwinSteerParallelism, axleCriteria.MaxTwinSteerParallelism) + " " + FormatData(measuredAxle.TwinSteer, true, UnitTOE, wheelDiameter);
                    r.TwinsteerRight = SetCriteriaToleranceSymbol(adjustedAxle.TwinSteer, axleCriteria.MinTwinSteerParallelism, axleCriteria.MaxTwinSteerParallelism) + " " + FormatData(adjustedAxle.TwinSteer, false, UnitTOE, wheelDiameter);

                    r.PrevTwinsteerLeft = showTwinsteerPlay == true ? FormatData(measuredAxle.TwinsteerPlay, true, AngleUnit.MillimetersPerMeter, wheelDiameter) : string.Empty;
                    r.TwinsteerLeft = showTwinsteerPlay == true? FormatData(adjustedAxle.TwinsteerPlay, false, AngleUnit.MillimetersPerMeter, wheelDiameter) : string.Empty;
                }


                // Toe-out-on-turn uses its own unit and its own left and right axle limits.
                r.PrevToot20Left = SetCriteriaToleranceSymbol(measuredAxle.Toot20Left, axleCriteria.MinToot20Left, axleCriteria.MaxToot20Left) + " " + FormatData(measuredAxle.Toot20Left, true, UnitTOEOutOnTurn, wheelDiameter);
                r.Toot20Left = SetCriteriaToleranceSymbol(adjustedAxle.Toot20Left, axleCriteria.MinToot20Left, axleCriteria.MaxToot20Left) + " " + FormatData(adjustedAxle.Toot20Left, false, UnitTOEOutOnTurn, wheelDiameter);

                r.PrevToot20Right = SetCriteriaToleranceSymbol(measuredAxle.Toot20Right, axleCriteria.MinToot20Right, axleCriteria.MaxToot20Right) + " " + FormatData(measuredAxle.Toot20Right, true, UnitTOEOutOnTurn, wheelDiameter);
                r.Toot20Right = SetCriteriaToleranceSymbol(adjustedAxle.Toot20Right, axleCriteria.MinToot20Right, axleCriteria.MaxToot20Right) + " " + FormatData(adjustedAxle.Toot20Right, false, UnitTOEOutOnTurn, wheelDiameter);

                // Axle play has no tolerance symbol and is printed in mm/m whatever the unit
                // arguments are.
                r.PrevAxleOffset = FormatData(measuredAxle.AxlePlay, true, AngleUnit.MillimetersPerMeter, wheelDiameter);
                r.AxleOffset = FormatData(adjustedAxle.AxlePlay, false, AngleUnit.MillimetersPerMeter, wheelDiameter);
            }

            return r;
        }
        /// <summary>
        /// Returns "=" inside [min, max], "˅" below min and "^" above max, with later checks
        /// overriding earlier ones. The symbol is cleared when both limits are -100000 or when the
        /// value itself is; &amp;&amp; binds tighter than ||. Example: value 3 with limits 1 and 2
        /// gives "^". A single missing limit still takes part in the comparison, so min -100000,
        /// max 2 and value 1 give "=". Callers join the result with a space, so an empty symbol
        /// leaves a leading space.
        /// </summary>
        private string SetCriteriaToleranceSymbol(double value, double min, double max)
        {
            string symbol = string.Empty;

            if (value >= min && value <= max)
                symbol = "=";
            if (value < min)
                symbol = "˅";
            if (value > max)
                symbol = "^";
            if ((min == -100000) && (max == -100000) || value == -100000)
                symbol = string.Empty;

            return symbol;
        }
        /// <summary>
        /// Frame identity and frame parallelism are written to every axle row of the frame, with
        /// the measured parallelism in parentheses; with the reference option, CreateDataSet then
        /// overwrites the parallelism texts per axle.
        /// </summary>
        private ReportDataset.AxleDataRow GetFrameCriteriaValues(ReportDataset.AxleDataRow row, Frame frame, Frame adjustedFrame, double wheelDiameter, FrameCriteria frameCriteria)
        {
            row.FrameId = frame.FrameId;
            row.FrameNumber = frame.FrameNumber;
            row.Adjustment = frame.Adjustment;
            row.PrevParallellism =
                SetCriteriaToleranceSymbol(frame.Parallelism, frameCriteria.MinParallelism, frameCriteria.MaxParallelism) + " " +
                FormatParallellism(frame.Parallelism, true, UnitTOE, wheelDiameter);
            row.Parallellism =
                SetCriteriaToleranceSymbol(adjustedFrame.Parallelism, frameCriteria.MinParallelism, frameCriteria.MaxParallelism) + " " +
                FormatParallellism(adjustedFrame.Parallelism, false, UnitTOE, wheelDiameter);
            return row;
        }
        /// <summary>
        /// Attaches the small icons: tag and primary steering axles use the DM camber pair, all
        /// others the plain pair. The small total-toe drawing is fixed at 66 by 28, with zero toe
        /// and offset and no drive-side or reference marking, and a primary steering axle is drawn
        /// as secondary steering. The same row it changed is returned.
        /// </summary>
        private ReportDataset.AxleDataRow GetAxleImages(ReportDataset.AxleDataRow row)
        {
            Utilities u = new Utilities();
            ReportDataset.AxleDataRow r = row;

            Image camberLeftImage;
            Image camberRightImage;
            if (row.AxleType == (int)AxleTypes.TagAxle || row.AxleType == (int)AxleTypes.PrimarySteering)
            {
                camberLeftImage = Properties.Resources.camber_DM_left;
                camberRightImage = Properties.Resources.camber_DM_right;
            }
            else
            {
                camberLeftImage = Properties.Resources.camber_left;
                camberRightImage = Properties.Resources.camber_right;
            }
            //Left
            Image casterLeftImage = Properties.Resources.caster_left;
            Image KPILeftImage = Properties.Resources.KPI_left;
            Image maxTurnLeftImage = Properties.Resources.max_turn_left;
            Image TOOTLeftImage = Properties.Resources.TOOT_left;
            // Right
            Image casterRightImage = Properties.Resources.caster_right;
            Image KPIRightImage = Properties.Resources.KPI_right;
            Image maxTurnRightImage = Properties.Resources.max_turn_right;
            Image TOOTRightImage = Properties.Resources.TOOT_right;
            // The big one in middle
            int axleImageWidth = 66;
            int axleImageHeight = 28;
            AxleTypes axleType = (AxleTypes)row.AxleType;
            if (axleType == AxleTypes.PrimarySteering)
                axleType = AxleTypes.SecondarySteering;
            row.CamberLeftTinyImg = u.ImageAsByteArray(camberLeftImage);
            row.CasterLeftTinyImg = u.ImageAsByteArray(casterLeftImage);
            row.KPILeftTinyImg = u.ImageAsByteArray(KPILeftImage);
            row.MaxTurnLeftTinyImg = u.ImageAsByteArray(maxTurnLeftImage);
            row.TOOT20LeftTinyImg = u.ImageAsByteArray(TOOTLeftImage);
            row.TotalToeImg = u.VectorAxle(axleType, 0, 0, 0, false, axleImageWidth, axleImageHeight, false, false, "Reference", 0);
            row.CamberRightTinyImg = u.ImageAsByteArray(camberRightImage);
            row.CasterRightTinyImg = u.ImageAsByteArray(casterRightImage);
            row.KPIRightTinyImg = u.ImageAsByteArray(KPIRightImage);
            row.MaxTurnRightTinyImg = u.ImageAsByteArray(maxTurnRightImage);
            row.TOOT20RightTinyImg = u.ImageAsByteArray(TOOTRightImage);
            return r;
        }
        /// <summary>
        /// Sets a colour string for each displayed value using the same limits as the tolerance
        /// symbols. Text and colour agree on in range or out of range, except when only one limit
        /// is missing: GetDataColor then gives black while the symbol still compares.
        /// </summary>
        private ReportDataset.AxleDataRow GetRowColors(ReportDataset.AxleDataRow row, Axle axle, AxleCriteria axleCriteria, Axle adjustedAxle,
            Wheel measuredLeftWheel, Wheel measuredRightWheel, Wheel adjustedLeftWheel, Wheel adjustedRightWheel,
            WheelCriteria criteriaLeftWheel, WheelCriteria criteriaRightWheel, Frame frame, Frame adjustedFrame, FrameCriteria frameCriteria, bool referenceAxleOptionEnabled)
        {
            ReportDataset.AxleDataRow r = row;
            if (rightHandDrive)
            {
                r.PrevToeCenterPointColor = GetDataColor(measuredRightWheel.ToeCentrePoint, axleCriteria.MinToeCentrePoint, axleCriteria.MaxToeCentrePoint);
                r.ToeCenterPointColor = GetDataColor(adjustedRightWheel.ToeCentrePoint, axleCriteria.MinToeCentrePoint, axleCriteria.MaxToeCentrePoint);
            }
            else
            {
                r.PrevToeCenterPointColor = GetDataColor(measuredLeftWheel.ToeCentrePoint, axleCriteria.MinToeCentrePoint, axleCriteria.MaxToeCentrePoint);
                r.ToeCenterPointColor = GetDataColor(adjustedLeftWheel.ToeCentrePoint, axleCriteria.MinToeCentrePoint, axleCriteria.MaxToeCentrePoint);
            }
            r.PrevTotalToeColor = GetDataColor(axle.TotalToe, axleCriteria.MinTotalToe, axleCriteria.MaxTotalToe);
            r.TotalToeColor = GetDataColor(adjustedAxle.TotalToe, axleCriteria.MinTotalToe, axleCriteria.MaxTotalToe);

            r.PrevCamberLeftColor = GetDataColor(measuredLeftWheel.Camber, criteriaLeftWheel.MinCamber, criteriaLeftWheel.MaxCamber);
            r.CamberLeftColor = GetDataColor(adjustedLeftWheel.Camber, criteriaLeftWheel.MinCamber, criteriaLeftWheel.MaxCamber);
            r.PrevCamberRightColor = GetDataColor(measuredRightWheel.Camber, criteriaRightWheel.MinCamber, criteriaRightWheel.MaxCamber);
            r.CamberRightColor = GetDataColor(adjustedRightWheel.Camber, criteriaRightWheel.MinCamber, criteriaRightWheel.MaxCamber);

            r.PrevCasterLeftColor = GetDataColor(measuredLeftWheel.Caster, criteriaLeftWheel.MinCaster, criteriaLeftWheel.MaxCaster);
            r.CasterLeftColor = GetDataColor(adjustedLeftWheel.Caster, criteriaLeftWheel.MinCaster, criteriaLeftWheel.MaxCaster);
            r.PrevCasterRightColor = GetDataColor(measuredRightWheel.Caster, criteriaRightWheel.MinCaster, criteriaRightWheel.MaxCaster);
            r.CasterRightColor = GetDataColor(adjustedRightWheel.Caster, criteriaRightWheel.MinCaster, criteriaRightWheel.MaxCaster);

            r.PrevKPILeftColor = GetDataColor(measuredLeftWheel.KPI, criteriaLeftWheel.MinKPI, criteriaLeftWheel.MaxKPI);
            r.KPILeftColor = GetDataColor(adjustedLeftWheel.KPI, criteriaLeftWheel.MinKPI, criteriaLeftWheel.MaxKPI);
            r.PrevKPIRightColor = GetDataColor(measuredRightWheel.KPI, criteriaRightWheel.MinKPI, criteriaRightWheel.MaxKPI);
            r.KPIRightColor = GetDataColor(adjustedRightWheel.KPI, criteriaRightWheel.MinKPI, criteriaRightWheel.MaxKPI);

            r.PrevToeMaxTurnLeftColor = GetDataColor(measuredLeftWheel.ToeMaxTurn, criteriaLeftWheel.MinMaxTurnLeft, criteriaLeftWheel.MaxMaxTurnLeft);
            r.ToeMaxTurnLeftColor = GetDataColor(adjustedLeftWheel.ToeMaxTurn, criteriaLeftWheel.MinMaxTurnLeft, criteriaLeftWheel.MaxMaxTurnLeft);
            r.PrevToeMaxTurnRightColor = GetDataColor(measuredRightWheel.ToeMaxTurn, criteriaRightWheel.MinMaxTurnRight, criteriaRightWheel.MaxMaxTurnRight);
            r.ToeMaxTurnRightColor = GetDataColor(adjustedRightWheel.ToeMaxTurn, criteriaRightWheel.MinMaxTurnRight, criteriaRightWheel.MaxMaxTurnRight);

            r.PrevTOOT20LeftColor = GetDataColor(axle.Toot20Left, axleCriteria.MinToot20Left, axleCriteria.MaxToot20Left);
            r.TOOT20LeftColor = GetDataColor(adjustedAxle.Toot20Left, axleCriteria.MinToot20Left, axleCriteria.MaxToot20Left);
            r.PrevTOOT20RightColor = GetDataColor(axle.Toot20Right, axleCriteria.MinToot20Right, axleCriteria.MaxToot20Right);
            r.TOOT20RightColor = GetDataColor(adjustedAxle.Toot20Right, axleCriteria.MinToot20Right, axleCriteria.MaxToot20Right);

            r.PrevToeLeftColor = GetDataColor(measuredLeftWheel.Toe, criteriaLeftWheel.MinToe, criteriaLeftWheel.MaxToe);
            r.ToeLeftColor = GetDataColor(adjustedLeftWheel.Toe, criteriaLeftWheel.MinToe, criteriaLeftWheel.MaxToe);
            r.PrevToeRightColor = GetDataColor(measuredRightWheel.Toe, criteriaRightWheel.MinToe, criteriaRightWheel.MaxToe);
            r.ToeRightColor = GetDataColor(adjustedRightWheel.Toe, criteriaRightWheel.MinToe, criteriaRightWheel.MaxToe);

            r.PrevOutOfSquareColor = GetDataColor(axle.OutOfSquare, axleCriteria.MinOutOfSquare, axleCriteria.MaxOutOfSquare);
            r.OutOfSquareColor = GetDataColor(adjustedAxle.OutOfSquare, axleCriteria.MinOutOfSquare, axleCriteria.MaxOutOfSquare);

            // The parallelism colour follows the same source as the text: frame values normally,
            // per-axle values when the reference option is on.
            if (!referenceAxleOptionEnabled)
            {
                r.PrevParallellismColor = GetDataColor(frame.Parallelism, frameCriteria.MinParallelism, frameCriteria.MaxParallelism);
                r.ParallellismColor = GetDataColor(adjustedFrame.Parallelism, frameCriteria.MinParallelism, frameCriteria.MaxParallelism);
            }
            else
            {
                r.PrevParallellismColor = GetDataColor(axle.Parallellism, frameCriteria.MinParallelism, frameCriteria.MaxParallelism);
                r.ParallellismColor = GetDataColor(adjustedAxle.Parallellism, frameCriteria.MinParallelism, frameCriteria.MaxParallelism);
            }

            // The twinsteer colour is based on TwinSteer alone, whichever column holds it.
            r.PrevTwinsteerColor = GetDataColor(axle.TwinSteer, axleCriteria.MinTwinSteerParallelism, axleCriteria.MaxTwinSteerParallelism);
            r.TwinsteerColor = GetDataColor(adjustedAxle.TwinSteer, axleCriteria.MinTwinSteerParallelism, axleCriteria.MaxTwinSteerParallelism);
            return r;
        }
        /// <summary>
        /// Returns "Black" when either limit or the value is -100000, the green "#3DCC00" inside
        /// [min, max] inclusive, and the red "#FF0000" otherwise. Example: data 2.0 with limits 1.0
        /// and 2.0 is green, and 2.1 is red.
        /// </summary>
        private string GetDataColor(double data, double min, double max)
        {
            if ( ( ( min == -100000 ) | ( max == -100000) ) || data == -100000  || Convert.IsDBNull(data))
            {
                return "Black";
            }
            if (data >= min && data <= max)
            {
                return "#3DCC00";
            }
            return "#FF0000";

        }
        #endregion Add data to rows
    }
}
