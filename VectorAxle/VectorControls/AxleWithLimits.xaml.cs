/*
 * Shows one axle's drawing next to a panel of alignment limits, and carries those limits in
 * AxleClass. Assigning AxleType picks which drawing goes into AxleBox and sets the Limits panel's
 * SteeringBox and OutOfSq flags to match; Driven is read only at that moment. SetValues then
 * copies every min/max pair from an AxleClass into Limits, each with the unit for its measurement
 * group. AxleClass is a plain holder: its parameterless constructor marks every limit as NaN and
 * sets default units, while the long constructor fills only the limits.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Windows.Forms.Integration;
using System.Windows.Interop;
using JOSAM.Math;
using JOSAM.WPFUtilities;

namespace VectorControls
{
    public partial class AxleWithLimits : UserControl
    {
        /// <summary>
        /// AxleType compares plain ints against these ordinals. Only the first four members get
        /// their own branch there; the Independent members and NumberOfEnumAxleType all fall into
        /// its final else.
        /// </summary>
        public enum EnumAxleType
        {
            PrimarySteering = 0,
            SecondarySteering,
            NonSteering,
            TagAxle,
            IndependentPrimarySteering,
            IndependentSecondarySteering,
            IndependentNonSteering,
            IndependentTagAxle,
            NumberOfEnumAxleType
        };


        /// <summary>
        /// Read only when AxleType is assigned the NonSteering value, so it has to be set before
        /// AxleType; changing it afterwards does not swap the drawing.
        /// </summary>
        public bool Driven = false;
        /// <summary>
        /// Backing value for AxleType; it keeps whatever int is assigned, with no check against the
        /// enum range.
        /// </summary>
        int type = 0;

        public AxleWithLimits()
        {
            InitializeComponent();
        }

       /// <summary>
       /// Property AxleType
       /// </summary>
        public int AxleType
        {
            get
            {
                return type;
            }
            // Each assignment builds a new drawing and replaces AxleBox.Child, even when the value
            // is unchanged. It also sets both Limits flags in the same step, so the flags always
            // match the drawing just placed.
            set
            {
                type = value;
                if (type == (int)EnumAxleType.PrimarySteering)
                {
                    Steering box = new Steering();
                    AxleBox.Child = box;
                    // Only the primary steering type turns SteeringBox on. OutOfSq is false for
                    // the two steering types and true for every other value.
                    Limits.SteeringBox = true;
                    Limits.OutOfSq = false;
                }
                else if (type == (int)EnumAxleType.SecondarySteering)
                {
                    OtherSteering box = new OtherSteering();
                    AxleBox.Child = box;
                    Limits.SteeringBox = false;
                    Limits.OutOfSq = false;
                }
                else if (type == (int)EnumAxleType.NonSteering)
                {
                    Limits.SteeringBox = false;
                    Limits.OutOfSq = true;
                    // Driven picks between the two non-steering drawings. The choice is fixed here
                    // and is not revisited when Driven changes later.
                    if (Driven)
                    {
                        NonSteeringDr box = new NonSteeringDr();
                        AxleBox.Child = box;
                    }
                    else
                    {
                        NonSteering box = new NonSteering();
                        AxleBox.Child = box;
                    }
                }
                else if (type == (int)EnumAxleType.TagAxle)
                {
                    Limits.SteeringBox = false;
                    Limits.OutOfSq = true;
                    TAG box = new TAG();
                    AxleBox.Child = box;
                }
                else
                {
                    // Reached for the Independent types, NumberOfEnumAxleType and any out-of-range
                    // int. For example, AxleType = 6 gives a NonSteeringDr drawing with
                    // SteeringBox false and OutOfSq true, whatever Driven holds.
                    Limits.SteeringBox = false;
                    Limits.OutOfSq = true;
                    NonSteeringDr box = new NonSteeringDr();
                    AxleBox.Child = box;
                }
            }
        }

        /// <summary>
        /// Pushes each limit pair of axle into the Limits panel, always passing min before max. It
        /// reads neither AxleType nor Driven. A null axle throws NullReferenceException on the
        /// first call.
        /// </summary>
        public void SetValues(AxleClass axle)
        {
            // Total toe, out-of-square, steering box and parallelism all take ToeUnit, so that one
            // unit controls four rows of the panel.
            Limits.SetTotalToe(axle.TotalToeMin, axle.TotalToeMax, axle.ToeUnit);
            Limits.SetOutOfSq(axle.OutOfSquareMin, axle.OutOfSquareMax, axle.ToeUnit);
            Limits.SetSteeringBox(axle.ToeCenterPointMin, axle.ToeCenterPointMax, axle.ToeUnit);
            // Min is passed first here, although AxleClass declares ParallelismMax before
            // ParallelismMin.
            Limits.SetParallelism(axle.ParallelismMin, axle.ParallelismMax, axle.ToeUnit);
            Limits.SetLeftCamber(axle.CamberLeftMin, axle.CamberLeftMax, axle.CamberUnit);
            Limits.SetRightCamber(axle.CamberRightMin, axle.CamberRightMax, axle.CamberUnit);
            Limits.SetLeftCaster(axle.CasterLeftMin, axle.CasterLeftMax, axle.CasterUnit);
            Limits.SetRightCaster(axle.CasterRightMin, axle.CasterRightMax, axle.CasterUnit);
            Limits.SetLeftKPI(axle.KPILeftMin, axle.KPILeftMax, axle.KPIUnit);
            Limits.SetRightKPI(axle.KPIRightMin, axle.KPIRightMax, axle.KPIUnit);
            Limits.SetLeftMaxTurn(axle.MaxTurnLeftMin, axle.MaxTurnLeftMax, axle.MaxTurnUnit);
            Limits.SetRightMaxTurn(axle.MaxTurnRightMin, axle.MaxTurnRightMax, axle.MaxTurnUnit);
            // TOOT limits come from the "20" properties and use TOOTUnit.
            Limits.SetLeftTOOT(axle.TOOTLeft20Min, axle.TOOTLeft20Max, axle.TOOTUnit);
            Limits.SetRightTOOT(axle.TOOTRight20Min, axle.TOOTRight20Max, axle.TOOTUnit);
        }
    }

    /// <summary>
    /// Class to pass axle properties
    /// </summary>
    public class AxleClass
    {
        //
        // Toe
        //
        public double TotalToeMin
        {
            get;
            set;
        }

        public double TotalToeMax
        {
            get;
            set;
        }

        public double TwinSteerMin
        {
            get;
            set;
        }

        public double TwinSteerMax
        {
            get;
            set;
        }
        //
        // Camber
        //
        public double CamberLeftMin
        {
            get;
            set;
        }

        public double CamberLeftMax
        {
            get;
            set;
        }

        public double CamberRightMin
        {
            get;
            set;
        }

        public double CamberRightMax
        {
            get;
            set;
        }

        public double OutOfSquareMin
        {
            get;
            set;
        }

        public double OutOfSquareMax
        {
            get;
            set;
        }
        //
        // Steering
        //
        public double ToeCenterPointMin
        {
            get;
            set;
        }
        public double ToeCenterPointMax
        {
            get;
            set;
        }
        //
        // Caster
        //
        public double CasterLeftMin
        {
            get;
            set;
        }

        public double CasterLeftMax
        {
            get;
            set;
        }

        public double CasterRightMin
        {
            get;
            set;
        }

        public double CasterRightMax
        {
            get;
            set;
        }
        //
        // KPI
        //
        public double KPILeftMin
        {
            get;
            set;
        }

        public double KPILeftMax
        {
            get;
            set;
        }

        public double KPIRightMin
        {
            get;
            set;
        }

        public double KPIRightMax
        {
            get;
            set;
        }
        //
        // TOOT/20
        //
        public double TOOTLeft20Min
        {
            get;
            set;
        }

        public double TOOTLeft20Max
        {
            get;
            set;
        }

        public double TOOTRight20Min
        {
            get;
            set;
        }

        public double TOOTRight20Max
        {
            get;
            set;
        }
        //
        // Maximum Turn Angle
        //
        public double MaxTurnLeftMin
        {
            get;
            set;
        }

        public double MaxTurnLeftMax
        {
            get;
            set;
        }

        public double MaxTurnRightMin
        {
            get;
            set;
        }

        public double MaxTurnRightMax
        {
            get;
            set;
        }

        /// <summary>
        /// Declared max before min, but the long constructor takes parallelismMin first.
        /// </summary>
        public double ParallelismMax
        {
            get;
            set;
        }

        public double ParallelismMin
        {
            get;
            set;
        }

        public AngleUnit ToeUnit
        {
            get;
            set;
        }

        public AngleUnit CamberUnit
        {
            get;
            set;
        }
        public AngleUnit CasterUnit
        {
            get;
            set;
        }
        public AngleUnit KPIUnit
        {
            get;
            set;
        }
        public AngleUnit TOOTUnit
        {
            get;
            set;
        }
        public AngleUnit MaxTurnUnit
        {
            get;
            set;
        }
        //
        // Bools
        //
        public bool IsParallel
        {
            get;
            set;
        }
        /// <summary>
        /// Driven, Type and FrameNumber are plain fields, unlike the auto-properties around them,
        /// so property-based WPF data binding cannot target them.
        /// </summary>
        public bool Driven;
        public int AxleNo
        {
            get;
            set;
        }

        public string
            Name
        {
            get;
            set;
        }

        public bool RightSteered
        {
            get;
            set;
        }

        public int Type;
        public int FrameNumber;

        /// <summary>
        /// Assigns only the thirty limit values. Units, IsParallel, Driven, RightSteered, Type,
        /// AxleNo and FrameNumber keep their CLR defaults (false, zero, or the zero value of
        /// AngleUnit). Name stays null, unlike with the parameterless constructor.
        /// </summary>
        public AxleClass(
            double totalToeMin, double totalToeMax,
            double twinsteerMin, double twinSteerMax,
            double camberLeftMin, double camberLeftMax, double camberRightMin, double camberRightMax,
            double outOfSquareMin, double outOfSquareMax, double toeCenterPointMin, double toeCenterPointMax,
            double casterLeftMin, double casterLeftMax, double casterRightMin, double casterRightMax,
            double KPILeftMin, double KPILeftMax, double KPIRightMin, double KPIRightMax,
            double TOOTLeft20Min, double TOOTLeft20Max, double TOOTRight20Min, double TOOT20RightMax,
            double maxTurnLeftMin, double maxTurnLeftMax, double maxTurnRightMin, double maxTurnRightMax,
            double parallelismMin, double parallelismMax)
        {
            TotalToeMin = totalToeMin;
            TotalToeMax = totalToeMax;
            TwinSteerMin = twinsteerMin;
            TwinSteerMax = twinSteerMax;
            CamberLeftMin = camberLeftMin;
            CamberLeftMax = camberLeftMax;
            CamberRightMin = camberRightMin;
            CamberRightMax = camberRightMax;
            OutOfSquareMin = outOfSquareMin;
            OutOfSquareMax = outOfSquareMax;
            ToeCenterPointMin = toeCenterPointMin;
            ToeCenterPointMax = toeCenterPointMax;
            CasterLeftMin = casterLeftMin;
            CasterLeftMax = casterLeftMax;
            CasterRightMin = casterRightMin;
            CasterRightMax = casterRightMax;
            this.KPILeftMin = KPILeftMin;
            this.KPILeftMax = KPILeftMax;
            this.KPIRightMin = KPIRightMin;
            this.KPIRightMax = KPIRightMax;
            this.TOOTLeft20Min = TOOTLeft20Min;
            this.TOOTLeft20Max = TOOTLeft20Max;
            this.TOOTRight20Min = TOOTRight20Min;
            // The parameter TOOT20RightMax feeds TOOTRight20Max. Arguments follow the signature's
            // order, not the order the properties are declared in.
            this.TOOTRight20Max = TOOT20RightMax;
            this.MaxTurnLeftMin = maxTurnLeftMin;
            this.MaxTurnLeftMax = maxTurnLeftMax;
            this.MaxTurnRightMin = maxTurnRightMin;
            this.MaxTurnRightMax = maxTurnRightMax;
            ParallelismMin = parallelismMin;
            ParallelismMax = parallelismMax;
        }

        /// <summary>
        /// Every limit starts at NaN, so a limit that is never assigned stays distinguishable from
        /// a real zero.
        /// </summary>
        public AxleClass()
        {
            TotalToeMin = double.NaN;
            TotalToeMax = double.NaN;
            TwinSteerMin = double.NaN;
            TwinSteerMax = double.NaN;
            CamberLeftMin = double.NaN;
            CamberLeftMax = double.NaN;
            CamberRightMin = double.NaN;
            CamberRightMax = double.NaN;
            OutOfSquareMin = double.NaN;
            OutOfSquareMax = double.NaN;
            ToeCenterPointMin = double.NaN;
            ToeCenterPointMax = double.NaN;
            CasterLeftMin = double.NaN;
            CasterLeftMax = double.NaN;
            CasterRightMin = double.NaN;
            CasterRightMax = double.NaN;
            KPILeftMin = double.NaN;
            KPILeftMax = double.NaN;
            KPIRightMin = double.NaN;
            KPIRightMax = double.NaN;
            TOOTLeft20Min = double.NaN;
            TOOTLeft20Max = double.NaN;
            TOOTRight20Min = double.NaN;
            TOOTRight20Max = double.NaN;
            MaxTurnLeftMin = double.NaN;
            MaxTurnLeftMax = double.NaN;
            MaxTurnRightMin = double.NaN;
            MaxTurnRightMax = double.NaN;
            ParallelismMin = double.NaN;
            ParallelismMax = double.NaN;

            // Toe defaults to degrees-and-minutes and max turn to inch fractions; camber, caster,
            // KPI and TOOT default to plain degrees.
            ToeUnit = AngleUnit.DegreesMinutes;
            CamberUnit = AngleUnit.Degrees;
            CasterUnit = AngleUnit.Degrees;
            KPIUnit = AngleUnit.Degrees;
            TOOTUnit = AngleUnit.Degrees;
            MaxTurnUnit = AngleUnit.InchFractions;

            IsParallel = false;
            Driven = false;
            Type = 0;
            AxleNo = 0;
            // Name becomes empty rather than null here. RightSteered and FrameNumber keep their
            // default false and zero.
            Name = "";
        }
    }
}
