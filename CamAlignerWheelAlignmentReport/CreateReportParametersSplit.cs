/*
 * Builds a ReportDataset for a wheel alignment report by turning every measured axle of every
 * frame into one formatted, coloured AxleData row. CreateDataSet walks the frames and, when a
 * frame has no stored parallelism, derives one from the axles' out-of-square values. It then fills
 * each row through a fixed chain of helpers: identification and logo, axle values, frame values,
 * wheel values, small images and colours. Each helper splits the data into a before-adjustment
 * ("Prev") column and an after-adjustment column, giving the measured object to one side and a new
 * empty object to the other. The value -100000 marks a missing measurement throughout: it formats
 * as "---", gets no tolerance symbol and is coloured black. The unit fields and rightHandDrive are
 * set at the start of CreateDataSet and read by the helpers during that call.
 */
using CamAlignerWheelAlignmentReport.Properties;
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
    /// Reportdataset createparameterset
    /// </summary>
    internal class CreateReportParametersSplit
    {
        #region Private fields
        /// <summary>
        /// Current selected left wheel.
        /// </summary>
        private Wheel currentLeftWheel;
        /// <summary>
        /// Current selected right wheel.
        /// </summary>
        private Wheel currentRightWheel;
        /// <summary>
        /// Steering axle array couner.
        /// </summary>
        private int countSteering;
        /// <summary>
        /// Parallelism row count for frame one.
        /// </summary>
        private int countParallelismFrameOne;
        /// <summary>
        /// Parallelism row count for frame two.
        /// </summary>
        private int countParallelismFrameTwo;
        /// <summary>
        /// Represents the last axle number for frame one.
        /// </summary> 
        private int lastAxleNumberFirstFrame;
        /// <summary>
        /// Represents the last axle number for frame two.
        /// </summary> 
        private int lastAxleNumberSecondFrame;
        /// <summary>
        /// Number of axles in the first measured frame.
        /// </summary>
        private int numberOfAxlesFirstFrame;
        /// <summary>
        /// Enables/disables the header for the second frame
        /// if the report contains a second frame.
        /// </summary>
        private bool showHeaderInfoForAxleFrameTwo = true;
        /// <summary>
        /// Represents if vehicle is right hand steared.
        /// </summary>
        private bool rightHandDrive;
        /// <summary>
        /// Value for showing twinsteer play value.
        /// </summary>
        private bool showTwinsteerPlay;
        /// <summary>
        /// Unit to be used to display TOE values.
        /// </summary> 
        private AngleUnit UnitTOE = AngleUnit.MillimetersPerMeter;
        /// <summary>
        /// Unit to be used to display Camber values.
        /// </summary>  
        private AngleUnit UnitCamber = AngleUnit.MillimetersPerMeter;
        /// <summary>
        /// Unit to be used to display Caster values.
        /// </summary>   
        private AngleUnit UnitCaster = AngleUnit.MillimetersPerMeter;
        /// <summary>
        /// Unit to be used to display KPI values.
        /// </summary>  
        private AngleUnit UnitKPI = AngleUnit.MillimetersPerMeter;
        /// <summary>
        /// Unit to be used to display toe when turned values.
        /// </summary>  
        private AngleUnit UnitTOEOutOnTurn = AngleUnit.MillimetersPerMeter;
        /// <summary>
        /// Unit to be used to display maximum turning angle values.
        /// </summary>   
        private AngleUnit UnitMaxWheelTurn = AngleUnit.MillimetersPerMeter;
        #endregion
        #region Public properties
        /// <summary>
        /// Gets the workshop logo
        /// </summary>
        public string WorkshopLogo { get; set; }
        #endregion
        #region Public methods
        /// <summary>
        /// Create dataset.
        /// </summary>
        /// <param name="vehicleType">Vehicle type.</param>
        /// <param name="rightHandDrive">TRUE represents a right hand drive vehicle.</param>
        /// <param name="frames">Measured frames for generating datatable.</param>
        /// <param name="toeAngleUnit">Use selected angle unit.</param>
        /// <param name="camberAngleUnit">Use selected angle unit.</param>
        /// <param name="casterAngleUnit">Use selected angle unit.</param>
        /// <param name="kpiAngleUnit">Use selected angle unit.</param>
        /// <param name="tootAngleUnit">Use selected angle unit.</param>
        /// <param name="maxturnAngleUnit">Use selected angle unit.</param>
        /// <param name="referenceAxleOptionEnabled">Represents if reference axle option is enabled or not.</param>
        /// <param name="referenceTranslation">Reference translation.</param>
        /// <param name="referenceColor">Represents the reference color.</param>
        /// <param name="showTwinsteerPlay">Show twinsteer play.</param>
        /// <returns></returns>
        public DataSet CreateDataSet(VehicleTypes vehicleType, bool rightHandDrive, IEnumerable<Frame> frames, JOSAM.Math.AngleUnit toeAngleUnit = JOSAM.Math.AngleUnit.MillimetersPerMeter, JOSAM.Math.AngleUnit camberAngleUnit = JOSAM.Math.AngleUnit.MillimetersPerMeter, JOSAM.Math.AngleUnit casterAngleUnit = JOSAM.Math.AngleUnit.MillimetersPerMeter, JOSAM.Math.AngleUnit kpiAngleUnit = JOSAM.Math.AngleUnit.MillimetersPerMeter, JOSAM.Math.AngleUnit tootAngleUnit = JOSAM.Math.AngleUnit.MillimetersPerMeter, JOSAM.Math.AngleUnit maxturnAngleUnit = JOSAM.Math.AngleUnit.MillimetersPerMeter, bool referenceAxleOptionEnabled = false, string referenceTranslation = "Reference", uint referenceColor = 0x000000, bool showTwinsteerPlay = false)
        {
            // One dataset per call; every row below is created from its AxleData table so that it
            // can be added to that table later.
            ReportDataset ds = new ReportDataset();
            // This first row matters only when no axle is found: the axle loop replaces dr for
            // every axle, and the empty-report branch at the end fills and adds this row instead.
            ReportDataset.AxleDataRow dr = ds.AxleData.NewAxleDataRow();

            // This instance, made with the drive side, draws the large axle picture and the
            // parallelism images inside the loop; the helpers create their own instances without
            // that argument.
            Utilities u = new Utilities(rightHandDrive);

            //angle types
            this.UnitTOE = toeAngleUnit;
            // The unit fields must be set before any row is built, because every FormatData and
            // FormatParallellism call made by the helpers reads them; between calls they keep the
            // units of the last call.
            this.UnitCamber = camberAngleUnit;
            this.UnitCaster = casterAngleUnit;
            this.UnitKPI = kpiAngleUnit;
            this.UnitMaxWheelTurn = maxturnAngleUnit;
            this.UnitTOEOutOnTurn = tootAngleUnit;

            //Represents if vehicle is right hand steared
            this.rightHandDrive = rightHandDrive;

            // Read by GetAxleCriteriaValues to decide whether the twinsteer play cells are filled
            // or left as empty strings.
            this.showTwinsteerPlay = showTwinsteerPlay;

            //Sorted list of rows to be added to the dataset        
            List<ReportDataset.AxleDataRow> rows = new List<ReportDataset.AxleDataRow>();

            //the values of left and right wheel by axle

            bool containAxle = false;

            //gets the number of axles in the first frame
            if (frames != null)
            {
                // If several frames carry number 1, for example one before and one after
                // adjustment, the last one seen sets the count; with no frame 1 the field keeps
                // its previous value.
                foreach (Frame fr in frames)
                {
                    if (fr.FrameNumber == 1)
                    {
                        // The count is used only to renumber the axles of frame 2 for trailers and
                        // articulated vehicles, so that they continue after frame 1.
                        numberOfAxlesFirstFrame = fr.Axles.Count();
                    }
                }
            }


            // Frames are handled in the given order; the final row order comes from the sort after
            // the loop, so this order matters only for the values written back onto the frames,
            // such as Parallelism.
            foreach (Frame frame in frames)
            {
                IEnumerable<Axle> axles = frame.Axles;
                // The frame criteria supply the parallelism limits used for every row of this
                // frame.
                FrameCriteria frameCriteria = frame.FrameCriteria;

                //counting axles with double tracked parallelism              
                int countAxlesWithParallelism = 0;

                // Only tag, primary steering and secondary steering axles take part in
                // parallelism. With none of them every row of the frame gets an empty parallelism
                // image, and with fewer than two the frame value is not derived from out-of-square
                // values.
                foreach (Axle axle in axles)
                {
                    if (axle.AxleType == (int)AxleTypes.TagAxle ||
                        axle.AxleType == (int)AxleTypes.PrimarySteering ||
                        axle.AxleType == (int)AxleTypes.SecondarySteering)
                        countAxlesWithParallelism++;
                }




                //calculate parallelism before adjustment and then store in entity
                if (frame.Adjustment == 1 && frame.Parallelism == -100000d)
                {
                    // An after-adjustment frame without a stored parallelism gets one from both
                    // measurements of the same frame number, written back onto the frame object.
                    // SetAdjustedParallellValue returns 0 or a positive spread, never the marker,
                    // so the fallback just below does not run for such a frame.
                    frame.Parallelism = SetAdjustedParallellValue(frames.Where(f => f.FrameNumber == frame.FrameNumber).ToArray());
                }

                // Qualifying axles that have a measured out-of-square value; the query is lazy and
                // is evaluated again by each of Count, Min and Max below.
                IEnumerable<Axle> squaredAxles = frame.Axles.Where(filterAxle => filterAxle.OutOfSquare != -100000d &&
                    (filterAxle.AxleType == (int)AxleTypes.TagAxle ||
                    filterAxle.AxleType == (int)AxleTypes.PrimarySteering ||
                    filterAxle.AxleType == (int)AxleTypes.SecondarySteering));
                // Fallback for a frame still holding the marker: it needs at least two
                // parallelism-type axles and at least two of them with a measured out-of-square
                // value. Example: values 1.2 and -0.4 give GetDifference(-0.4, 1.2) = 0.4 + 1.2 =
                // 1.6.
                if (frame.Parallelism == -100000d && countAxlesWithParallelism > 1 && squaredAxles.Count() > 1)
                {
                    frame.Parallelism = GetDifference(
                        squaredAxles.Min(minAxle => minAxle.OutOfSquare),
                        squaredAxles.Max(maxAxle => maxAxle.OutOfSquare));
                }

                foreach (Axle axle in axles)
                {
                    // Records that at least one row was produced, which stops the empty-report
                    // branch after the loop.
                    containAxle = true;

                    AxleCriteria axleCriteria = axle.AxleCriteria;

                    //Tolerance values for wheels
                    IEnumerable<Wheel> leftWheel = axle.Wheels.Where(leftWeel => !leftWeel.RightWheel);
                    IEnumerable<Wheel> rightWheel = axle.Wheels.Where(rightWeel => rightWeel.RightWheel);

                    // Only the first wheel on each side is used. When a side has no wheel, a new
                    // empty Wheel takes its place, so the helpers can still read its values and
                    // criteria instead of failing on a missing wheel.
                    if (leftWheel.Count() > 0)
                    {
                        currentLeftWheel = leftWheel.First();
                    }
                    else
                    {
                        currentLeftWheel = new Wheel();
                    }

                    if (rightWheel.Count() > 0)
                    {
                        currentRightWheel = rightWheel.First();
                    }
                    else
                    {
                        currentRightWheel = new Wheel();
                    }

                    // The wheel criteria come from the chosen wheels, including a substitute empty
                    // wheel, and hold the per-wheel limits for toe, camber, caster, KPI and
                    // maximum turn.
                    var lwcriteria = currentLeftWheel.WheelCriteria;
                    var rwcriteria = currentRightWheel.WheelCriteria;


                    //prepeare values for dataset
                    dr = ds.AxleData.NewAxleDataRow();

                    // Adjustment 0 fills the Prev columns and any other value fills the
                    // after-adjustment columns; both branches call the same helpers in the same
                    // order. The order matters: GetOrderInfoValues sets AxleType, which
                    // GetAxleImages reads, and GetFrameCriteriaValues sets FrameNumber and
                    // Adjustment, which the divider, counter and header logic read later.
                    if (frame.Adjustment == 0)
                    {
                        dr = GetOrderInfoValues(dr, axle);
                        // The axle values are formatted with the left wheel's rim diameter, the
                        // frame values with the right wheel's.
                        dr = GetAxleCriteriaValues(dr, axle, currentLeftWheel.RimDiameter, false, axleCriteria); //Adjusted = false
                        dr = GetFrameCriteriaValues(dr, frame, currentRightWheel.RimDiameter, false, frameCriteria); //Adjusted = false
                        dr = GetWheelCriteriaValues(dr, currentLeftWheel, currentRightWheel, false, axleCriteria, lwcriteria, rwcriteria);
                        dr = GetAxleImages(dr);
                        dr = GetRowColors(dr, axle, axleCriteria, currentLeftWheel, currentRightWheel, lwcriteria, rwcriteria, frame, frameCriteria, false, referenceAxleOptionEnabled);

                    }
                    else //Adjusted = true
                    {
                        dr = GetOrderInfoValues(dr, axle);
                        dr = GetAxleCriteriaValues(dr, axle, currentLeftWheel.RimDiameter, true, axleCriteria);
                        dr = GetFrameCriteriaValues(dr, frame, currentRightWheel.RimDiameter, true, frameCriteria);
                        dr = GetWheelCriteriaValues(dr, currentLeftWheel, currentRightWheel, true, axleCriteria, lwcriteria, rwcriteria);
                        dr = GetAxleImages(dr);
                        dr = GetRowColors(dr, axle, axleCriteria, currentLeftWheel, currentRightWheel, lwcriteria, rwcriteria, frame, frameCriteria, true, referenceAxleOptionEnabled);
                    }

                    //creating the first and last axle for the frames
                    if (vehicleType == VehicleTypes.Trailer || vehicleType == VehicleTypes.Articulated)
                    {
                        // For trailers and articulated vehicles, the first and the last axle of
                        // frames 1 and 2 get divider flags that mark where each frame begins and
                        // ends in the report.
                        if (dr.AxleNumber == 1)
                        {
                            if (dr.FrameNumber == 1 || dr.FrameNumber == 2)
                            {
                                dr.FrameDividerFront = true;
                            }
                        }

                        // The last axle is found by matching the frame's axle count, which holds
                        // when the frame's axles are numbered 1 to n; this check runs before
                        // renumbering, so it sees the original number.
                        if (dr.AxleNumber == axles.Count())
                        {
                            if (dr.FrameNumber == 1 || dr.FrameNumber == 2)
                            {
                                dr.FrameDividerRear = true;
                            }
                        }

                        if (dr.FrameNumber == 2)
                        {
                            // Frame 2 continues the numbering of frame 1: with 3 axles in frame 1,
                            // axle 1 of frame 2 becomes axle 4. The divider checks above must run
                            // first because they test the original number.
                            dr.AxleNumber = numberOfAxlesFirstFrame + dr.AxleNumber;
                        }
                    }

                    // Width and height in pixels of the large axle picture passed to VectorAxle.
                    int width = 249;
                    int height = 127;

                    // Drawn from the axle type and the current wheels' toe, the axle's
                    // out-of-square and driven flag, and the drive side; a reference axle is drawn
                    // with the given label text and colour.
                    dr.AxleImage = u.VectorAxle((AxleTypes)dr.AxleType,
                        currentLeftWheel.Toe,
                        currentRightWheel.Toe,
                        axle.OutOfSquare,
                        axle.Driven,
                        width,
                        height,
                        this.rightHandDrive,
                        axle.IsReferenceAxle,
                        referenceTranslation,
                        referenceColor);

                    dr = GetAxleImages(dr);

                    // With the reference axle option, parallelism is shown per axle instead of per
                    // frame, replacing the frame-level text that GetFrameCriteriaValues wrote.
                    if (referenceAxleOptionEnabled)
                    {
                        // The reference axle gets empty parallelism text in both columns and an
                        // empty image.
                        if (axle.IsReferenceAxle)
                        {
                            dr.PrevParallellism = string.Empty;
                            dr.Parallellism = string.Empty;
                            dr.ParallelismImg = new byte[0];
                        }
                        else
                        {
                            // Only one column is rewritten with the axle's own value; the other
                            // keeps the frame-level text from GetFrameCriteriaValues. The limits
                            // still come from the frame criteria.
                            if (frame.Adjustment == 0)
                            {
                                dr.PrevParallellism = SetCriteriaToleranceSymbol(axle.Parallellism, frameCriteria.MinParallelism, frameCriteria.MaxParallelism) + " " + FormatParallellism(axle.Parallellism, true, this.UnitTOE, currentLeftWheel.RimDiameter);
                            }
                            else
                            {
                                dr.Parallellism = SetCriteriaToleranceSymbol(axle.Parallellism, frameCriteria.MinParallelism, frameCriteria.MaxParallelism) + " " + FormatParallellism(axle.Parallellism, false, this.UnitTOE, currentLeftWheel.RimDiameter);
                            }

                            // An image is drawn only when the frame has at least one
                            // parallelism-type axle; the frame's axle collection is passed for
                            // both axle arguments.
                            if (countAxlesWithParallelism > 0)
                            {
                                dr.ParallelismImg = u.GetParallelismImage(axle, axles, axles, referenceAxleOptionEnabled);
                            }
                            else
                            {
                                dr.ParallelismImg = new byte[0];
                            }
                        }
                    }
                    else
                    {
                        // Without the option, every axle of a frame with at least one
                        // parallelism-type axle gets an image drawn with the reference flag off.
                        if (countAxlesWithParallelism > 0)
                        {
                            dr.ParallelismImg = u.GetParallelismImage(axle, axles, axles, false);
                        }
                        else
                        {
                            dr.ParallelismImg = new byte[0];
                        }
                    }

                    rows.Add(dr); //Needs to be added to a list for sorting before added to dataset

                    //Needed for Body region
                    //Count the number of axles with toe and camber
                    if (dr.AxleType == (int)AxleTypes.PrimarySteering || dr.AxleType == (int)AxleTypes.SecondarySteering)
                    {
                        // These counters and the last-axle fields are instance fields that nothing
                        // in this class resets, so they add up over successive CreateDataSet calls
                        // on the same instance. Steering axles count here; every other axle type
                        // counts toward its frame's parallelism count, but only in
                        // before-adjustment frames.
                        countSteering++;
                    }
                    else
                    {
                        if (frame.FrameNumber == 1 && frame.Adjustment == 0)
                        {
                            countParallelismFrameOne++;
                        }

                        if (frame.FrameNumber == 2 && frame.Adjustment == 0)
                        {
                            countParallelismFrameTwo++;
                        }
                    }

                    // Tracks the highest axle number seen per frame; for trailers and articulated
                    // vehicles frame 2 uses the renumbered value, such as 4 in the example above.
                    if (frame.FrameNumber == 1 && dr.AxleNumber > this.lastAxleNumberFirstFrame)
                    {
                        this.lastAxleNumberFirstFrame = dr.AxleNumber;
                    }
                    if (frame.FrameNumber == 2 && dr.AxleNumber > this.lastAxleNumberSecondFrame)
                    {
                        this.lastAxleNumberSecondFrame = dr.AxleNumber;
                    }
                }
            }

            //Sort and add the rows to the dataset
            RowCompare c = new RowCompare();
            // RowCompare decides the row order; rows are added only after sorting because the
            // table keeps the order in which rows are added.
            rows.Sort(c);

            foreach (var dataRow in rows)
            {
                ds.AxleData.AddAxleDataRow(dataRow);
            }

            // Header flags are set after the rows are in the table; the list and the table hold
            // the same row objects, so the changes show in the dataset.
            foreach (var dataRow in rows)
            {
                // Only the first axle of frame 1 before adjustment carries the header; every other
                // row is cleared first, so a row never keeps a flag from an earlier step.
                if (dataRow.FrameNumber == 1 && dataRow.AxleNumber == 1 && dataRow.Adjustment == 0) dataRow.ShowHeaderInfoForAxle = true;
                else dataRow.ShowHeaderInfoForAxle = false;

                // For vehicles other than trailers and articulated ones, the first axle of frame 2
                // after adjustment may also carry the header. showHeaderInfoForAxleFrameTwo starts
                // true and nothing in this class changes it.
                if (dataRow.FrameNumber == 2 && dataRow.AxleNumber == 1 && dataRow.Adjustment == 1 && vehicleType != VehicleTypes.Trailer && vehicleType != VehicleTypes.Articulated)
                {
                    if (showHeaderInfoForAxleFrameTwo) dataRow.ShowHeaderInfoForAxle = true;
                    else dataRow.ShowHeaderInfoForAxle = false;
                }
            }

            // With no axle in any frame the report still needs one row so that the header and logo
            // are shown.
            if (!containAxle)
            {
                // Nothing has been added to the table when no axle was seen, so this leaves it
                // empty before the placeholder row goes in.
                ds.AxleData.Rows.Clear();
                Utilities uti = new Utilities();

                if (File.Exists(this.WorkshopLogo))
                {
                    // dr is still the row created at the start of the method, because the axle
                    // loop never ran; it gets the logo file when it exists, otherwise the embedded
                    // Empty image.
                    dr.WorkshopLogo = uti.FilePathToArray(this.WorkshopLogo);
                }
                else
                {
                    dr.WorkshopLogo = uti.ImageAsByteArray(Resources.Empty);
                }

                dr.ShowHeaderInfoForAxle = true;
                // Adjustment 0 and the header flag make the placeholder look like the first
                // before-adjustment row.
                dr.Adjustment = 0;
                ds.AxleData.AddAxleDataRow(dr); //Adds an empty row when there are no measured axles.
            }

            return ds;

        }

        /// <summary>
        /// Computes a frame's parallelism from its before- and after-adjustment measurements, given
        /// the frames that share one frame number. For each tag or steering axle of a before frame
        /// it uses the out-of-square of the after axle with the same number when measured, else the
        /// before value, else it skips the axle. It returns GetDifference of the smallest and
        /// largest collected value, or 0 with fewer than two. Example: before values 1.2 and -0.5
        /// with after value 0.3 for the first axle give 0.3 and -0.5, so 0.8.
        /// </summary>
        private double SetAdjustedParallellValue(Frame[] frames)
        {
            // The list is not cleared between pairs of frames, so with several before or after
            // frames of one number the values of all pairs are pooled.
            List<double> outOfSquareValues = new List<double>();

            double result = 0;
            double outOfSquare = 0;

            // Frames are split by measurement state; a frame whose Adjustment is neither 0 nor 1
            // takes part on neither side.
            IEnumerable<Frame> beforeAdjustment = frames.Where(f => f.Adjustment == 0);
            IEnumerable<Frame> afterAdjustment = frames.Where(f => f.Adjustment == 1);

            foreach (var before in beforeAdjustment)
            {
                foreach (var after in afterAdjustment)
                {
                    // Only a before and after frame with the same number are compared; an axle
                    // that appears only in the after frame is never looked at.
                    if (after.FrameNumber == before.FrameNumber)
                    {
                        IEnumerable<Axle> beforeAxles = before.Axles;
                        IEnumerable<Axle> afterAxles = after.Axles;

                        foreach (Axle beforeAxle in beforeAxles)
                        {
                            if (beforeAxle.AxleType == (int)AxleTypes.TagAxle ||
                                beforeAxle.AxleType == (int)AxleTypes.PrimarySteering ||
                                beforeAxle.AxleType == (int)AxleTypes.SecondarySteering)
                            {
                                // Starting from the marker means an axle measured in neither frame
                                // adds nothing to the list.
                                outOfSquare = -100000d;
                                if (beforeAxle.OutOfSquare != -100000d)
                                {
                                    outOfSquare = beforeAxle.OutOfSquare;
                                }
                                // The after value wins whenever it is measured; if several after
                                // axles share the number, the last matching one wins.
                                foreach (Axle afterAxle in afterAxles)
                                {
                                    if (beforeAxle.AxleNumber == afterAxle.AxleNumber &&
                                        afterAxle.OutOfSquare != -100000d)
                                    {
                                        outOfSquare = afterAxle.OutOfSquare;
                                    }
                                }

                                if (outOfSquare != -100000d)
                                {
                                    outOfSquareValues.Add(outOfSquare);
                                }
                            }
                        }
                        // Checked after each matching pair, so the result reflects every value
                        // collected so far, and a later pair can replace an earlier result.
                        if (outOfSquareValues.Count > 1)
                        {
                            result = GetDifference(outOfSquareValues.Min(), outOfSquareValues.Max());
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Calculates the absolute difference between the rounded minimum and maximum values.
        /// </summary>
        /// <param name="min"></param>
        /// <param name="max"></param>
        /// <returns></returns>
        private double GetDifference(double min, double max)
        {
            double result = 0;

            //round the values
            min = Math.Round(min, 1, MidpointRounding.ToEven);
            // Both values are rounded to one decimal with ties going to the even digit before the
            // spread is taken. Example: -1.04 and 2.06 become -1.0 and 2.1.
            max = Math.Round(max, 1, MidpointRounding.ToEven);

            // Taken together the branches give max - min of the rounded values whenever min is not
            // greater than max; if min is positive and max negative no branch matches and the
            // result stays 0.
            if (min <= 0 && max >= 0)
            {
                // Values on both sides of zero: the spread is the size of the negative value plus
                // the positive one, so -1.0 and 2.1 give 3.1.
                result = (Math.Abs(min) + max);
            }
            else if (min <= 0 && max <= 0)
            {
                // Both values zero or negative: min - max is zero or negative, and the final Abs
                // turns it around, so -2.3 and -0.5 give 1.8.
                result = min - max;
            }
            else if (min >= 0 && max >= 0)
            {
                result = max - min;
            }

            // The result is never negative.
            return System.Math.Abs(result);
        }

        /// <summary>
        /// Formats the parallellism value to a certain format based on angle unit.
        /// </summary>
        /// <param name="value">Value to be formatted.</param>
        /// <param name="showParantheses">Show or hide parantheses.</param>
        /// <returns>Formated parallellism value.</returns>
        private string FormatParallellism(double value, bool showParantheses, AngleUnit unit, double diameter)
        {
            string formatedData = string.Empty;
            // Millimetres per metre are formatted here without a forced plus sign, unlike in
            // FormatData; every other unit is passed on to FormatData.
            if (unit == AngleUnit.MillimetersPerMeter)
            {
                // Anything outside ±1570, including the -100000 missing-value marker, shows as
                // "---".
                if (value < -1570 || value > 1570)
                {
                    formatedData = "---";
                }
                else
                {
                    // The optional digits drop leading zeros but keep one digit before the point,
                    // so 12.34 prints "12.3" and 0.04 prints "0.0".
                    formatedData = string.Format("{0:##0.0}", value);
                }
            }
            else
            {
                formatedData = FormatData(value, showParantheses, unit, diameter);
            }
            return formatedData;
        }

        /// <summary>
        /// Formats the value to a certain format based on angle unit.
        /// </summary>
        /// <param name="value">Value to be formatted.</param>
        /// <param name="showParantheses">Show or hide parantheses.</param>
        /// <returns>Formated value.</returns>
        private string FormatData(double value, bool showParantheses, AngleUnit unit, double diameter)
        {
            string formatedData = string.Empty;
            double angleInDegrees = 0;

            // Same ±1570 bound as FormatParallellism; the -100000 marker lands here and prints
            // "---" whatever the unit.
            if (value < -1570 || value > 1570)
            {
                formatedData = "---";
            }
            else
            {

                // The stored value is always in millimetres per metre; each unit other than that
                // one converts through Angle.FromMillimetersPerMeter first.
                switch (unit)
                {
                    case AngleUnit.InchFractions:
                        // Printed as inch fractions over a length of one metre.
                        formatedData = Angle.FromMillimetersPerMeter(value).ToStringInchFractions(Lenght.FromMeter(1));
                        break;
                    case AngleUnit.MillimetersPerMeter:
                        // Two format sections force a sign: 2.5 prints "+2.5", -2.5 prints "-2.5",
                        // and zero uses the first section, "+0.0".
                        formatedData = string.Format("{0:+##0.0;-##0.0}", value);
                        break;
                    case AngleUnit.DegreesMinutes:
                        formatedData = Angle.FromMillimetersPerMeter(value).ToStringDm();
                        break;
                    case AngleUnit.DegreesDecimal:
                        // Rounded to two decimals and followed by a degree sign, with no padding,
                        // so 1.5 degrees prints "1.5°"; the decimal separator follows the current
                        // culture.
                        angleInDegrees = Math.Round(Angle.FromMillimetersPerMeter(value).Degrees, 2);
                        formatedData = angleInDegrees + "°";
                        break;
                    case AngleUnit.DegreesFractions:
                        formatedData = Angle.FromMillimetersPerMeter(value).ToStringDegreesFraction();
                        break;
                    default:
                        // Any other unit falls back to degrees and minutes, the same as
                        // DegreesMinutes.
                        formatedData = Angle.FromMillimetersPerMeter(value).ToStringDm();
                        break;
                }
            }
            return formatedData;
        }

        /// <summary>
        /// Sets the axle identification values and the workshop logo.
        /// </summary>
        /// <param name="row">Row to be filled.</param>
        /// <param name="axle">Current axle.</param>
        /// <returns>Filled row.</returns>
        private ReportDataset.AxleDataRow GetOrderInfoValues(ReportDataset.AxleDataRow row, Axle axle)
        {
            // Called once per row, so the logo file is read again for each axle; when WorkshopLogo
            // is null, empty or names no existing file, the embedded Empty image is used instead.
            Utilities utilities = new Utilities();

            // Axle identification is copied unchanged; the frame identification is set later by
            // GetFrameCriteriaValues.
            row.AxleId = axle.AxleId;
            row.AxleType = axle.AxleType;
            row.AxleNumber = axle.AxleNumber;

            if (File.Exists(this.WorkshopLogo))
            {
                row.WorkshopLogo = utilities.FilePathToArray(this.WorkshopLogo);
            }
            else
            {
                row.WorkshopLogo = utilities.ImageAsByteArray(Resources.Empty);
            }

            return row;
        }

        /// <summary>
        /// Sets the formatted wheel values with tolerance symbols.
        /// </summary>
        /// <param name="row">Row to be filled.</param>
        /// <param name="currentLeftWheel">Left wheel.</param>
        /// <param name="currentRightWheel">Right wheel.</param>
        /// <param name="adjusted">TRUE if the values are measured after adjustment.</param>
        /// <param name="axleCriteria">Axle criteria.</param>
        /// <param name="leftWheelCriteria">Left wheel criteria.</param>
        /// <param name="rightWheelCriteria">Right wheel criteria.</param>
        /// <returns>Filled row.</returns>
        private ReportDataset.AxleDataRow GetWheelCriteriaValues(ReportDataset.AxleDataRow row, Wheel currentLeftWheel, Wheel currentRightWheel, bool adjusted, AxleCriteria axleCriteria, WheelCriteria leftWheelCriteria, WheelCriteria rightWheelCriteria)
        {
            // result is the same object as row; the method changes it in place and returns it for
            // the caller's assignment chain.
            ReportDataset.AxleDataRow result = row;

            // The pair not in use stays as new empty Wheel objects, so every cell of the other
            // column is still formatted from their values rather than left unset.
            Wheel prevLeft = new Wheel();
            Wheel prevRight = new Wheel();
            Wheel adjLeft = new Wheel();
            Wheel adjRight = new Wheel();

            // adjusted false puts the measured wheels into the Prev columns, true puts them into
            // the after-adjustment columns.
            if (!adjusted)
            {
                prevLeft = currentLeftWheel;
                prevRight = currentRightWheel;
            }
            else
            {
                adjLeft = currentLeftWheel;
                adjRight = currentRightWheel;
            }

            //Toe centre point is taken from the steering side
            if (this.rightHandDrive)
            {
                // Right-hand drive takes the toe centre point from the right wheel, otherwise from
                // the left; the limits come from the axle criteria in both cases.
                result.PrevToeCenterPoint = SetCriteriaToleranceSymbol(prevRight.ToeCentrePoint, axleCriteria.MinToeCentrePoint, axleCriteria.MaxToeCentrePoint) + " " + FormatData(prevRight.ToeCentrePoint, true, this.UnitTOE, prevLeft.RimDiameter);
                result.ToeCenterPoint = SetCriteriaToleranceSymbol(adjRight.ToeCentrePoint, axleCriteria.MinToeCentrePoint, axleCriteria.MaxToeCentrePoint) + " " + FormatData(adjRight.ToeCentrePoint, false, this.UnitTOE, prevLeft.RimDiameter);
            }
            else
            {
                result.PrevToeCenterPoint = SetCriteriaToleranceSymbol(prevLeft.ToeCentrePoint, axleCriteria.MinToeCentrePoint, axleCriteria.MaxToeCentrePoint) + " " + FormatData(prevLeft.ToeCentrePoint, true, this.UnitTOE, prevLeft.RimDiameter);
                result.ToeCenterPoint = SetCriteriaToleranceSymbol(adjLeft.ToeCentrePoint, axleCriteria.MinToeCentrePoint, axleCriteria.MaxToeCentrePoint) + " " + FormatData(adjLeft.ToeCentrePoint, false, this.UnitTOE, prevLeft.RimDiameter);
            }

            //Maximum turn
            result.PrevToeMaxTurnLeft = SetCriteriaToleranceSymbol(prevLeft.ToeMaxTurn, leftWheelCriteria.MinMaxTurnLeft, leftWheelCriteria.MaxMaxTurnLeft) + " " + FormatData(prevLeft.ToeMaxTurn, true, this.UnitMaxWheelTurn, prevLeft.RimDiameter);
            // Every cell is the tolerance symbol, a space and the formatted number, so 1.2 mm/m
            // inside its limits becomes "= +1.2" and a missing value becomes " ---". Maximum turn
            // uses its own unit and the turn limits of each wheel's criteria.
            result.ToeMaxTurnLeft = SetCriteriaToleranceSymbol(adjLeft.ToeMaxTurn, leftWheelCriteria.MinMaxTurnLeft, leftWheelCriteria.MaxMaxTurnLeft) + " " + FormatData(adjLeft.ToeMaxTurn, false, this.UnitMaxWheelTurn, adjLeft.RimDiameter);
            result.PrevToeMaxTurnRight = SetCriteriaToleranceSymbol(prevRight.ToeMaxTurn, rightWheelCriteria.MinMaxTurnRight, rightWheelCriteria.MaxMaxTurnRight) + " " + FormatData(prevRight.ToeMaxTurn, true, this.UnitMaxWheelTurn, prevRight.RimDiameter);
            result.ToeMaxTurnRight = SetCriteriaToleranceSymbol(adjRight.ToeMaxTurn, rightWheelCriteria.MinMaxTurnRight, rightWheelCriteria.MaxMaxTurnRight) + " " + FormatData(adjRight.ToeMaxTurn, false, this.UnitMaxWheelTurn, adjRight.RimDiameter);

            //Toe
            result.PrevToeLeft = SetCriteriaToleranceSymbol(prevLeft.Toe, leftWheelCriteria.MinToe, leftWheelCriteria.MaxToe) + " " + FormatData(prevLeft.Toe, true, this.UnitTOE, prevLeft.RimDiameter);
            // Toe limits come from each wheel's own criteria, so left and right can have different
            // tolerances.
            result.ToeLeft = SetCriteriaToleranceSymbol(adjLeft.Toe, leftWheelCriteria.MinToe, leftWheelCriteria.MaxToe) + " " + FormatData(adjLeft.Toe, false, this.UnitTOE, adjLeft.RimDiameter);
            result.PrevToeRight = SetCriteriaToleranceSymbol(prevRight.Toe, rightWheelCriteria.MinToe, rightWheelCriteria.MaxToe) + " " + FormatData(prevRight.Toe, true, this.UnitTOE, prevRight.RimDiameter);
            result.ToeRight = SetCriteriaToleranceSymbol(adjRight.Toe, rightWheelCriteria.MinToe, rightWheelCriteria.MaxToe) + " " + FormatData(adjRight.Toe, false, this.UnitTOE, adjRight.RimDiameter);

            //Camber
            result.PrevCamberLeft = SetCriteriaToleranceSymbol(prevLeft.Camber, leftWheelCriteria.MinCamber, leftWheelCriteria.MaxCamber) + " " + FormatData(prevLeft.Camber, true, this.UnitCamber, prevLeft.RimDiameter);
            // Camber uses the camber unit and the per-wheel camber limits.
            result.CamberLeft = SetCriteriaToleranceSymbol(adjLeft.Camber, leftWheelCriteria.MinCamber, leftWheelCriteria.MaxCamber) + " " + FormatData(adjLeft.Camber, false, this.UnitCamber, adjLeft.RimDiameter);
            result.PrevCamberRight = SetCriteriaToleranceSymbol(prevRight.Camber, rightWheelCriteria.MinCamber, rightWheelCriteria.MaxCamber) + " " + FormatData(prevRight.Camber, true, this.UnitCamber, prevRight.RimDiameter);
            result.CamberRight = SetCriteriaToleranceSymbol(adjRight.Camber, rightWheelCriteria.MinCamber, rightWheelCriteria.MaxCamber) + " " + FormatData(adjRight.Camber, false, this.UnitCamber, adjRight.RimDiameter);

            //Caster
            result.PrevCasterLeft = SetCriteriaToleranceSymbol(prevLeft.Caster, leftWheelCriteria.MinCaster, leftWheelCriteria.MaxCaster) + " " + FormatData(prevLeft.Caster, true, this.UnitCaster, prevLeft.RimDiameter);
            // Caster uses the caster unit and the per-wheel caster limits.
            result.CasterLeft = SetCriteriaToleranceSymbol(adjLeft.Caster, leftWheelCriteria.MinCaster, leftWheelCriteria.MaxCaster) + " " + FormatData(adjLeft.Caster, false, this.UnitCaster, adjLeft.RimDiameter);
            result.PrevCasterRight = SetCriteriaToleranceSymbol(prevRight.Caster, rightWheelCriteria.MinCaster, rightWheelCriteria.MaxCaster) + " " + FormatData(prevRight.Caster, true, this.UnitCaster, prevLeft.RimDiameter);
            result.CasterRight = SetCriteriaToleranceSymbol(adjRight.Caster, rightWheelCriteria.MinCaster, rightWheelCriteria.MaxCaster) + " " + FormatData(adjRight.Caster, false, this.UnitCaster, adjRight.RimDiameter);

            //KPI
            result.PrevKPILeft = SetCriteriaToleranceSymbol(prevLeft.KPI, leftWheelCriteria.MinKPI, leftWheelCriteria.MaxKPI) + " " + FormatData(prevLeft.KPI, true, this.UnitKPI, prevLeft.RimDiameter);
            // KPI uses the KPI unit and the per-wheel KPI limits.
            result.KPILeft = SetCriteriaToleranceSymbol(adjLeft.KPI, leftWheelCriteria.MinKPI, leftWheelCriteria.MaxKPI) + " " + FormatData(adjLeft.KPI, false, this.UnitKPI, adjLeft.RimDiameter);
            result.PrevKPIRight = SetCriteriaToleranceSymbol(prevRight.KPI, rightWheelCriteria.MinKPI, rightWheelCriteria.MaxKPI) + " " + FormatData(prevRight.KPI, true, this.UnitKPI, prevLeft.RimDiameter);
            result.KPIRight = SetCriteriaToleranceSymbol(adjRight.KPI, rightWheelCriteria.MinKPI, rightWheelCriteria.MaxKPI) + " " + FormatData(adjRight.KPI, false, this.UnitKPI, adjRight.RimDiameter);

            return result;
        }

        /// <summary>
        /// Sets the formatted axle values with tolerance symbols.
        /// </summary>
        /// <param name="row">Row to be filled.</param>
        /// <param name="currentAxle">Current axle.</param>
        /// <param name="wheelDiameter">Rim diameter.</param>
        /// <param name="adjusted">TRUE if the values are measured after adjustment.</param>
        /// <param name="axleCriteria">Axle criteria.</param>
        /// <returns>Filled row.</returns>
        private ReportDataset.AxleDataRow GetAxleCriteriaValues(ReportDataset.AxleDataRow row, Axle currentAxle, double wheelDiameter, bool adjusted, AxleCriteria axleCriteria)
        {
            // The axle not in use is a new empty Axle, mirroring the wheel split in
            // GetWheelCriteriaValues.
            Axle prevAxle = new Axle();
            Axle adjAxle = new Axle();
            // result is the same object as row and is changed in place.
            ReportDataset.AxleDataRow result = row;

            if (!adjusted)
            {
                prevAxle = currentAxle;
            }
            else
            {
                adjAxle = currentAxle;
            }

            //Total toe
            result.PrevTotalToe = SetCriteriaToleranceSymbol(prevAxle.TotalToe, axleCriteria.MinTotalToe, axleCriteria.MaxTotalToe) + " " + FormatData(prevAxle.TotalToe, true, this.UnitTOE, wheelDiameter);
            // Total toe and out-of-square are both formatted in the toe unit with the axle
            // criteria limits.
            result.TotalToe = SetCriteriaToleranceSymbol(adjAxle.TotalToe, axleCriteria.MinTotalToe, axleCriteria.MaxTotalToe) + " " + FormatData(adjAxle.TotalToe, false, this.UnitTOE, wheelDiameter);

            //Out of square
            result.PrevOutOfSquare = SetCriteriaToleranceSymbol(prevAxle.OutOfSquare, axleCriteria.MinOutOfSquare, axleCriteria.MaxOutOfSquare) + " " + FormatData(prevAxle.OutOfSquare, true, this.UnitTOE, wheelDiameter);
            result.OutOfSquare = SetCriteriaToleranceSymbol(adjAxle.OutOfSquare, axleCriteria.MinOutOfSquare, axleCriteria.MaxOutOfSquare) + " " + FormatData(adjAxle.OutOfSquare, false, this.UnitTOE, wheelDiameter);

            //Twinsteer value on the steering side, twinsteer play on the other side
            if (!this.rightHandDrive)
            {
                // Left-hand drive puts the twinsteer value with its symbol in the left cells and
                // the play in the right cells; the play is always in millimetres per metre, has no
                // symbol, and is an empty string when showTwinsteerPlay is off.
                result.PrevTwinsteerLeft = SetCriteriaToleranceSymbol(prevAxle.TwinSteer, axleCriteria.MinTwinSteerParallelism, axleCriteria.MaxTwinSteerParallelism) + " " + FormatData(prevAxle.TwinSteer, true, this.UnitTOE, wheelDiameter);
                result.TwinsteerLeft = SetCriteriaToleranceSymbol(adjAxle.TwinSteer, axleCriteria.MinTwinSteerParallelism, axleCriteria.MaxTwinSteerParallelism) + " " + FormatData(adjAxle.TwinSteer, false, this.UnitTOE, wheelDiameter);
                result.PrevTwinsteerRight = this.showTwinsteerPlay ? FormatData(prevAxle.TwinsteerPlay, true, AngleUnit.MillimetersPerMeter, wheelDiameter) : string.Empty;
                result.TwinsteerRight = this.showTwinsteerPlay ? FormatData(adjAxle.TwinsteerPlay, false, AngleUnit.MillimetersPerMeter, wheelDiameter) : string.Empty;
            }
            else
            {
                // Right-hand drive mirrors the left-hand layout: twinsteer on the right, play on
                // the left.
                result.PrevTwinsteerRight = SetCriteriaToleranceSymbol(prevAxle.TwinSteer, axleCriteria.MinTwinSteerParallelism, axleCriteria.MaxTwinSteerParallelism) + " " + FormatData(prevAxle.TwinSteer, true, this.UnitTOE, wheelDiameter);
                result.TwinsteerRight = SetCriteriaToleranceSymbol(adjAxle.TwinSteer, axleCriteria.MinTwinSteerParallelism, axleCriteria.MaxTwinSteerParallelism) + " " + FormatData(adjAxle.TwinSteer, false, this.UnitTOE, wheelDiameter);
                result.PrevTwinsteerLeft = this.showTwinsteerPlay ? FormatData(prevAxle.TwinsteerPlay, true, AngleUnit.MillimetersPerMeter, wheelDiameter) : string.Empty;
                result.TwinsteerLeft = this.showTwinsteerPlay ? FormatData(adjAxle.TwinsteerPlay, false, AngleUnit.MillimetersPerMeter, wheelDiameter) : string.Empty;
            }

            //Toe out on turn
            result.PrevToot20Left = SetCriteriaToleranceSymbol(prevAxle.Toot20Left, axleCriteria.MinToot20Left, axleCriteria.MaxToot20Left) + " " + FormatData(prevAxle.Toot20Left, true, this.UnitTOEOutOnTurn, wheelDiameter);
            // Toe-out-on-turn uses its own unit and separate left and right limits from the axle
            // criteria.
            result.Toot20Left = SetCriteriaToleranceSymbol(adjAxle.Toot20Left, axleCriteria.MinToot20Left, axleCriteria.MaxToot20Left) + " " + FormatData(adjAxle.Toot20Left, false, this.UnitTOEOutOnTurn, wheelDiameter);
            result.PrevToot20Right = SetCriteriaToleranceSymbol(prevAxle.Toot20Right, axleCriteria.MinToot20Right, axleCriteria.MaxToot20Right) + " " + FormatData(prevAxle.Toot20Right, true, this.UnitTOEOutOnTurn, wheelDiameter);
            result.Toot20Right = SetCriteriaToleranceSymbol(adjAxle.Toot20Right, axleCriteria.MinToot20Right, axleCriteria.MaxToot20Right) + " " + FormatData(adjAxle.Toot20Right, false, this.UnitTOEOutOnTurn, wheelDiameter);

            //Axle offset
            result.PrevAxleOffset = FormatData(prevAxle.AxlePlay, true, this.UnitTOE, wheelDiameter);
            // The axle offset comes from AxlePlay and has no tolerance symbol.
            result.AxleOffset = FormatData(adjAxle.AxlePlay, false, this.UnitTOE, wheelDiameter);

            // Visibility is decided from the measured axle itself, not from the Prev/current
            // split, so it is the same for both columns.
            if (currentAxle.AxlePlay != -100000d)
            {
                result.ShowAxleOffset = true;
            }
            else
            {
                result.ShowAxleOffset = false;
            }

            return result;
        }

        /// <summary>
        /// Sets the frame values with tolerance symbols.
        /// </summary>
        /// <param name="row">Row to be filled.</param>
        /// <param name="frame">Current frame.</param>
        /// <param name="wheelDiameter">Rim diameter.</param>
        /// <param name="adjusted">TRUE if the values are measured after adjustment.</param>
        /// <param name="frameCriteria">Frame criteria.</param>
        /// <returns>Filled row.</returns>
        private ReportDataset.AxleDataRow GetFrameCriteriaValues(ReportDataset.AxleDataRow row, Frame frame, double wheelDiameter, bool adjusted, FrameCriteria frameCriteria)
        {
            // result is the same object as row and is changed in place.
            ReportDataset.AxleDataRow result = row;
            // A new Frame stands in for the after-adjustment column of a before-adjustment frame.
            Frame adjFrame = new Frame();

            if (adjusted)
            {
                adjFrame = frame;
            }

            // These fields feed the divider, renumbering, counter and header logic in
            // CreateDataSet, which runs after this helper.
            result.FrameId = frame.FrameId;
            result.FrameNumber = frame.FrameNumber;
            result.Adjustment = frame.Adjustment;

            // The Prev column always shows the frame's own value, also for an adjusted frame,
            // where both columns then show the same number.
            result.PrevParallellism = SetCriteriaToleranceSymbol(frame.Parallelism, frameCriteria.MinParallelism, frameCriteria.MaxParallelism) + " " + FormatParallellism(frame.Parallelism, true, this.UnitTOE, wheelDiameter);
            result.Parallellism = SetCriteriaToleranceSymbol(adjFrame.Parallelism, frameCriteria.MinParallelism, frameCriteria.MaxParallelism) + " " + FormatParallellism(adjFrame.Parallelism, false, this.UnitTOE, wheelDiameter);

            return result;
        }

        /// <summary>
        /// Gets the symbol showing if the value is within, below or above the tolerance.
        /// </summary>
        /// <param name="value">Measured value.</param>
        /// <param name="min">Minimum tolerance.</param>
        /// <param name="max">Maximum tolerance.</param>
        /// <returns>Tolerance symbol.</returns>
        private string SetCriteriaToleranceSymbol(double value, double min, double max)
        {
            // The checks run in order and each later one overwrites the earlier result.
            string symbol = string.Empty;

            // Both limits are inclusive: with limits -1 and 1, a value of 1.0 gets "=", 1.1 gets
            // "^" and -1.1 gets "˅".
            if (value >= min && value <= max)
            {
                symbol = "=";
            }

            if (value < min)
            {
                symbol = "˅";
            }

            if (value > max)
            {
                symbol = "^";
            }

            // The marker in both limits, or in the value, means no symbol. A marker in only one
            // limit is compared like a number, so a min of -100000 accepts any low value. A NaN
            // value fails every comparison and also ends with an empty symbol.
            if ((min == -100000d && max == -100000d) || value == -100000d)
            {
                symbol = string.Empty;
            }

            return symbol;
        }

        /// <summary>
        /// Sets the small images shown beside the values.
        /// </summary>
        /// <param name="row">Row to be filled.</param>
        /// <returns>Filled row.</returns>
        private ReportDataset.AxleDataRow GetAxleImages(ReportDataset.AxleDataRow row)
        {
            Utilities utilities = new Utilities();
            // result is the same object as row; all the images are set on it in place.
            ReportDataset.AxleDataRow result = row;

            Image camberLeft;
            Image camberRight;

            // Tag and primary steering axles use the DM camber pictures, every other axle type the
            // plain ones.
            if (row.AxleType == (int)AxleTypes.TagAxle || row.AxleType == (int)AxleTypes.PrimarySteering)
            {
                camberLeft = Resources.camber_DM_left;
                camberRight = Resources.camber_DM_right;
            }
            else
            {
                camberLeft = Resources.camber_left;
                camberRight = Resources.camber_right;
            }

            // The caster, KPI, maximum turn and toe-out-on-turn pictures are the same for every
            // axle type.
            Image casterLeft = Resources.caster_left;
            Image kpiLeft = Resources.KPI_left;
            Image maxTurnLeft = Resources.max_turn_left;
            Image tootLeft = Resources.TOOT_left;
            Image casterRight = Resources.caster_right;
            Image kpiRight = Resources.KPI_right;
            Image maxTurnRight = Resources.max_turn_right;
            Image tootRight = Resources.TOOT_right;

            // Width and height in pixels of the small total toe picture.
            int width = 66;
            int height = 28;

            // Only the small picture draws a primary steering axle as a secondary steering one;
            // the row keeps its own axle type.
            AxleTypes axleType = (AxleTypes)row.AxleType;
            if (axleType == AxleTypes.PrimarySteering)
            {
                axleType = AxleTypes.SecondarySteering;
            }

            row.CamberLeftTinyImg = utilities.ImageAsByteArray(camberLeft);
            row.CasterLeftTinyImg = utilities.ImageAsByteArray(casterLeft);
            row.KPILeftTinyImg = utilities.ImageAsByteArray(kpiLeft);
            row.MaxTurnLeftTinyImg = utilities.ImageAsByteArray(maxTurnLeft);
            row.TOOT20LeftTinyImg = utilities.ImageAsByteArray(tootLeft);
            // Drawn with zero toe and zero out-of-square, not driven, in left-hand layout and
            // without a reference mark, so the picture depends only on the axle type.
            row.TotalToeImg = utilities.VectorAxle(axleType, 0, 0, 0, false, width, height, false, false, "Reference", 0);
            row.CamberRightTinyImg = utilities.ImageAsByteArray(camberRight);
            row.CasterRightTinyImg = utilities.ImageAsByteArray(casterRight);
            row.KPIRightTinyImg = utilities.ImageAsByteArray(kpiRight);
            row.MaxTurnRightTinyImg = utilities.ImageAsByteArray(maxTurnRight);
            row.TOOT20RightTinyImg = utilities.ImageAsByteArray(tootRight);

            return result;
        }

        /// <summary>
        /// Sets the colors of the values depending on the tolerances.
        /// </summary>
        /// <returns>Filled row.</returns>
        private ReportDataset.AxleDataRow GetRowColors(ReportDataset.AxleDataRow row, Axle axle, AxleCriteria axleCriteria, Wheel currentLeftWheel, Wheel currentRightWheel, WheelCriteria criteriaLeftWheel, WheelCriteria criteriaRightWheel, Frame frame, FrameCriteria frameCriteria, bool adjusted, bool referenceAxleOptionEnabled)
        {
            // result is the same object as row. Colours follow the same Prev/current split as the
            // text helpers, so the unused column is coloured from new empty objects.
            ReportDataset.AxleDataRow result = row;

            Wheel prevLeft = new Wheel();
            Wheel prevRight = new Wheel();
            Wheel adjLeft = new Wheel();
            Wheel adjRight = new Wheel();
            Axle prevAxle = new Axle();
            Axle adjAxle = new Axle();

            if (!adjusted)
            {
                prevLeft = currentLeftWheel;
                prevRight = currentRightWheel;
                prevAxle = axle;
            }
            else
            {
                adjLeft = currentLeftWheel;
                adjRight = currentRightWheel;
                adjAxle = axle;
            }

            // The toe centre point colour comes from the same side as its text: right wheel for
            // right-hand drive, left otherwise.
            if (this.rightHandDrive)
            {
                result.PrevToeCenterPointColor = GetDataColor(prevRight.ToeCentrePoint, axleCriteria.MinToeCentrePoint, axleCriteria.MaxToeCentrePoint);
                result.ToeCenterPointColor = GetDataColor(adjRight.ToeCentrePoint, axleCriteria.MinToeCentrePoint, axleCriteria.MaxToeCentrePoint);
            }
            else
            {
                result.PrevToeCenterPointColor = GetDataColor(prevLeft.ToeCentrePoint, axleCriteria.MinToeCentrePoint, axleCriteria.MaxToeCentrePoint);
                result.ToeCenterPointColor = GetDataColor(adjLeft.ToeCentrePoint, axleCriteria.MinToeCentrePoint, axleCriteria.MaxToeCentrePoint);
            }

            // Total toe, out-of-square, twinsteer and toe-out-on-turn colours use the axle
            // criteria; camber, caster, KPI, maximum turn and toe use each wheel's own criteria.
            result.PrevTotalToeColor = GetDataColor(prevAxle.TotalToe, axleCriteria.MinTotalToe, axleCriteria.MaxTotalToe);
            result.TotalToeColor = GetDataColor(adjAxle.TotalToe, axleCriteria.MinTotalToe, axleCriteria.MaxTotalToe);

            result.PrevCamberLeftColor = GetDataColor(prevLeft.Camber, criteriaLeftWheel.MinCamber, criteriaLeftWheel.MaxCamber);
            result.CamberLeftColor = GetDataColor(adjLeft.Camber, criteriaLeftWheel.MinCamber, criteriaLeftWheel.MaxCamber);
            result.PrevCamberRightColor = GetDataColor(prevRight.Camber, criteriaRightWheel.MinCamber, criteriaRightWheel.MaxCamber);
            result.CamberRightColor = GetDataColor(adjRight.Camber, criteriaRightWheel.MinCamber, criteriaRightWheel.MaxCamber);

            result.PrevCasterLeftColor = GetDataColor(prevLeft.Caster, criteriaLeftWheel.MinCaster, criteriaLeftWheel.MaxCaster);
            result.CasterLeftColor = GetDataColor(adjLeft.Caster, criteriaLeftWheel.MinCaster, criteriaLeftWheel.MaxCaster);
            result.PrevCasterRightColor = GetDataColor(prevRight.Caster, criteriaRightWheel.MinCaster, criteriaRightWheel.MaxCaster);
            result.CasterRightColor = GetDataColor(adjRight.Caster, criteriaRightWheel.MinCaster, criteriaRightWheel.MaxCaster);

            result.PrevKPILeftColor = GetDataColor(prevLeft.KPI, criteriaLeftWheel.MinKPI, criteriaLeftWheel.MaxKPI);
            result.KPILeftColor = GetDataColor(adjLeft.KPI, criteriaLeftWheel.MinKPI, criteriaLeftWheel.MaxKPI);
            result.PrevKPIRightColor = GetDataColor(prevRight.KPI, criteriaRightWheel.MinKPI, criteriaRightWheel.MaxKPI);
            result.KPIRightColor = GetDataColor(adjRight.KPI, criteriaRightWheel.MinKPI, criteriaRightWheel.MaxKPI);

            result.PrevToeMaxTurnLeftColor = GetDataColor(prevLeft.ToeMaxTurn, criteriaLeftWheel.MinMaxTurnLeft, criteriaLeftWheel.MaxMaxTurnLeft);
            result.ToeMaxTurnLeftColor = GetDataColor(adjLeft.ToeMaxTurn, criteriaLeftWheel.MinMaxTurnLeft, criteriaLeftWheel.MaxMaxTurnLeft);
            result.PrevToeMaxTurnRightColor = GetDataColor(prevRight.ToeMaxTurn, criteriaRightWheel.MinMaxTurnRight, criteriaRightWheel.MaxMaxTurnRight);
            result.ToeMaxTurnRightColor = GetDataColor(adjRight.ToeMaxTurn, criteriaRightWheel.MinMaxTurnRight, criteriaRightWheel.MaxMaxTurnRight);

            result.PrevTOOT20LeftColor = GetDataColor(prevAxle.Toot20Left, axleCriteria.MinToot20Left, axleCriteria.MaxToot20Left);
            result.TOOT20LeftColor = GetDataColor(adjAxle.Toot20Left, axleCriteria.MinToot20Left, axleCriteria.MaxToot20Left);
            result.PrevTOOT20RightColor = GetDataColor(prevAxle.Toot20Right, axleCriteria.MinToot20Right, axleCriteria.MaxToot20Right);
            result.TOOT20RightColor = GetDataColor(adjAxle.Toot20Right, axleCriteria.MinToot20Right, axleCriteria.MaxToot20Right);

            result.PrevToeLeftColor = GetDataColor(prevLeft.Toe, criteriaLeftWheel.MinToe, criteriaLeftWheel.MaxToe);
            result.ToeLeftColor = GetDataColor(adjLeft.Toe, criteriaLeftWheel.MinToe, criteriaLeftWheel.MaxToe);
            result.PrevToeRightColor = GetDataColor(prevRight.Toe, criteriaRightWheel.MinToe, criteriaRightWheel.MaxToe);
            result.ToeRightColor = GetDataColor(adjRight.Toe, criteriaRightWheel.MinToe, criteriaRightWheel.MaxToe);

            result.PrevOutOfSquareColor = GetDataColor(prevAxle.OutOfSquare, axleCriteria.MinOutOfSquare, axleCriteria.MaxOutOfSquare);
            result.OutOfSquareColor = GetDataColor(adjAxle.OutOfSquare, axleCriteria.MinOutOfSquare, axleCriteria.MaxOutOfSquare);

            // With the reference option each axle's own parallelism is coloured; without it both
            // columns are coloured from the frame's value, so before and after always get the same
            // colour.
            if (referenceAxleOptionEnabled)
            {
                result.PrevParallellismColor = GetDataColor(prevAxle.Parallellism, frameCriteria.MinParallelism, frameCriteria.MaxParallelism);
                result.ParallellismColor = GetDataColor(adjAxle.Parallellism, frameCriteria.MinParallelism, frameCriteria.MaxParallelism);
            }
            else
            {
                result.PrevParallellismColor = GetDataColor(frame.Parallelism, frameCriteria.MinParallelism, frameCriteria.MaxParallelism);
                result.ParallellismColor = GetDataColor(frame.Parallelism, frameCriteria.MinParallelism, frameCriteria.MaxParallelism);
            }

            // The twinsteer colour has no left/right split; the play cells get no colour here.
            result.PrevTwinsteerColor = GetDataColor(prevAxle.TwinSteer, axleCriteria.MinTwinSteerParallelism, axleCriteria.MaxTwinSteerParallelism);
            result.TwinsteerColor = GetDataColor(adjAxle.TwinSteer, axleCriteria.MinTwinSteerParallelism, axleCriteria.MaxTwinSteerParallelism);

            return result;
        }

        /// <summary>
        /// Gets the color name for a value depending on the tolerance.
        /// </summary>
        /// <param name="data">Measured value.</param>
        /// <param name="min">Minimum tolerance.</param>
        /// <param name="max">Maximum tolerance.</param>
        /// <returns>Color name.</returns>
        private string GetDataColor(double data, double min, double max)
        {
            // Unlike SetCriteriaToleranceSymbol, one missing limit is enough to return black, the
            // colour for any value that is not checked.
            if (min == -100000d || max == -100000d || data == -100000d || Convert.IsDBNull(data))
            {
                return "Black";
            }

            // Limits are inclusive: with limits 0 and 2, a value of 2.0 is "Lime" and 2.1 is
            // "Red".
            if (data < min || data > max)
            {
                return "Red";
            }

            return "Lime";
        }
        #endregion
    }
}
