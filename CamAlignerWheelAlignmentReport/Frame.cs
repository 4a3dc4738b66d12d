/*
 * Holds one frame's measurement record as plain mutable state: identifiers, reference and twist
 * values, DrvPos values, two flags and a Parallelism reading, plus the FrameCriteria and Axle
 * collection attached to it. Every property is a direct get/set over a private field, with no
 * validation or derived values. Callers either create it empty and set properties one by one, or
 * pass all scalar values to the full constructor. In both cases the criteria and axle collection
 * start as fresh objects that must be assigned afterwards if real data is needed.
 */
using System.Collections.Generic;

namespace CamAlignerWheelAlignmentReport
{
    public class Frame
    {
        int _frameId;
        int _orderDetailId;
        int _adjustment;
        int _frameNumber;
        int _frameType;
        double _scaleDist;
        int _horsiontalRef;
        int _verticalRef;
        /// <summary>
        /// Defaults to -100000 instead of 0, so a Frame built with the parameterless constructor
        /// and never given a Parallelism reports -100000; the full constructor always overwrites
        /// it.
        /// </summary>
        double _parallelism = -100000;
        int _twistLeft;
        int _twistRight;
        int _drvPosFrLeft;
        int _drvPosFrRight;
        int _drvPosBkLeft;
        int _drvPosBkRight;
        bool _calibrated;
        bool _hightCheck;

        /// <summary>
        /// Starts as a new FrameCriteria whose parallelism bounds are also -100000, so
        /// FrameCriteria is not null after either constructor unless a caller assigns null through
        /// the setter.
        /// </summary>
        FrameCriteria frameCriteria = new FrameCriteria();
        /// <summary>
        /// Starts as an empty List, so enumerating Axles on a fresh Frame yields no items rather
        /// than throwing; the setter accepts any IEnumerable.
        /// </summary>
        IEnumerable<Axle> axles = new List<Axle>();

        public Frame()
        { }


        /// <summary>
        /// Copies each argument into its matching field in parameter order; chaining to this()
        /// keeps the initialized criteria and empty axle list, which this constructor does not take
        /// as arguments. The parameter Ajustment feeds the Adjustment property.
        /// </summary>
        public Frame(int FrameId, int OrderDetailId, int Ajustment, int FrameNumber, int FrameType, double ScaleDist, int HorsiontalRef, int VerticalRef, double Parallelism, int TwistLeft, int TwistRight, int DrvPosFrLeft, int DrvPosFrRight, int DrvPosBkLeft, int DrvPosBkRight, bool Calibrated, bool HightCheck)
            :this()
        {
            this._frameId = FrameId;
            this._orderDetailId = OrderDetailId;
            this._adjustment = Ajustment;
            this._frameNumber = FrameNumber;
            this._frameType = FrameType;
            this._scaleDist = ScaleDist;
            this._horsiontalRef = HorsiontalRef;
            this._verticalRef = VerticalRef;
            this._parallelism = Parallelism;
            this._twistLeft = TwistLeft;
            this._twistRight = TwistRight;
            this._drvPosFrLeft = DrvPosFrLeft;
            this._drvPosFrRight = DrvPosFrRight;
            this._drvPosBkLeft = DrvPosBkLeft;
            this._drvPosBkRight = DrvPosBkRight;
            this._calibrated = Calibrated;
            this._hightCheck = HightCheck;
        }

        public int FrameId
        {
            get { return _frameId; }
            set { _frameId = value; }
        }

        /// <summary>
        /// Returns the stored reference itself, so a caller that still holds the assigned List can
        /// add or remove axles and those changes show up here.
        /// </summary>
        public IEnumerable<Axle> Axles
        {
            get { return axles; }
            set { axles = value; }
        }

        public FrameCriteria FrameCriteria
        {
            get { return frameCriteria; }
            set { frameCriteria = value; }
        }

        public int OrderDetailId
        {
            get { return _orderDetailId; }
            set { _orderDetailId = value; }
        }

        public int Adjustment
        {
            get { return _adjustment; }
            set { _adjustment = value; }
        }

        public int FrameNumber
        {
            get { return _frameNumber; }
            set { _frameNumber = value; }
        }

        public int FrameType
        {
            get { return _frameType; }
            set { _frameType = value; }
        }

        public double ScaleDist
        {
            get { return _scaleDist; }
            set { _scaleDist = value; }
        }

        public int HorsiontalRef
        {
            get { return _horsiontalRef; }
            set { _horsiontalRef = value; }
        }

        public int VerticalRef
        {
            get { return _verticalRef; }
            set { _verticalRef = value; }
        }

        public double Parallelism
        {
            get { return _parallelism; }
            set { _parallelism = value; }
        }

        public int TwistLeft
        {
            get { return _twistLeft; }
            set { _twistLeft = value; }
        }

        public int TwistRight
        {
            get { return _twistRight; }
            set { _twistRight = value; }
        }

        public int DrvPosFrLeft
        {
            get { return _drvPosFrLeft; }
            set { _drvPosFrLeft = value; }
        }

        public int DrvPosFrRight
        {
            get { return _drvPosFrRight; }
            set { _drvPosFrRight = value; }
        }

        public int DrvPosBkLeft
        {
            get { return _drvPosBkLeft; }
            set { _drvPosBkLeft = value; }
        }

        public int DrvPosBkRight
        {
            get { return _drvPosBkRight; }
            set { _drvPosBkRight = value; }
        }

        public bool Calibrated
        {
            get { return _calibrated; }
            set { _calibrated = value; }
        }

        public bool HightCheck
        {
            get { return _hightCheck; }
            set { _hightCheck = value; }
        }

    }
}
