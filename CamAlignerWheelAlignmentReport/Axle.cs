/*
 * Holds the measured alignment values of one axle, together with the limits (AxleCriteria) and the
 * wheels that belong to it. Every measured double, and ParallelGroup, starts at -100000, so an
 * axle built with the parameterless constructor reports that number for each reading until a
 * setter or the full constructor replaces it. The full constructor sets every scalar field in one
 * call but leaves AxleCriteria and Wheels at their initial instances, which callers replace
 * through the setters. The properties only store and return their fields, with no checks or
 * conversions.
 */
using System.Collections.Generic;

namespace CamAlignerWheelAlignmentReport
{
    public class Axle
    {
        /// <summary>
        /// Identifiers and the type code default to 0, and nothing here validates them.
        /// </summary>
        private int _axleId;
        private int _frameId;
        private int _axleNumber;
        private int _axleType;
       
        private bool _driven;
        /// <summary>
        /// -100000 is the start value of every measurement below, so a field still equal to it was
        /// not assigned unless that exact number was passed in.
        /// </summary>
        private double _totalToe = -100000;
        private double _toot20Left = -100000;
        private double _toot20Right = -100000;
        private double _tootMaxLeft = -100000;
        private double _tootMaxRight = -100000;
        private double _outOfSquare = -100000;
        private int _parallelGroup = -100000;
        private double _ratio = -100000;
        private double _twinSteer = -100000;
        private double _twinsteerPlay = -100000;
        private double _axlePlay = -100000;
        private double parallellism = -100000;
        /// <summary>
        /// Defaults to false, as _driven does, under the parameterless constructor.
        /// </summary>
        private bool isReferenceAxle;
        /// <summary>
        /// Starts as a criteria object whose limits are all -100000, so AxleCriteria is not null
        /// unless a caller assigns null.
        /// </summary>
        private AxleCriteria axleCriteria = new AxleCriteria();
        /// <summary>
        /// Starts as an empty list so Wheels can be enumerated without a null check; the setter
        /// stores the sequence it is given, not a copy.
        /// </summary>
        private IEnumerable<Wheel> wheels = new List<Wheel>();

        public Axle() { }

        /// <summary>
        /// Field initializers run before this body, then every argument replaces its default.
        /// Arguments are positional and most are double, so swapping two, such as Toot20Left and
        /// Toot20Right, still compiles and silently swaps the stored values.
        /// </summary>
        public Axle(int AxleId, int FrameId, int AxleNumber, int AxleType, double TotalToe, double Toot20Left, double Toot20Right, double TootMaxLeft, double TootMaxRight, double OutOfSquare, int ParallelGroup, double Ratio, double TwinSteer, double TwinsteerPlay, double AxlePlay, bool Driven, bool IsReferenceAxle, double Parallellism):this()
        {
            _axleId = AxleId;
            _frameId = FrameId;
            _axleNumber = AxleNumber;
            _axleType = AxleType;
            _totalToe = TotalToe;
            _toot20Left = Toot20Left;
            _toot20Right = Toot20Right;
            _tootMaxLeft = TootMaxLeft;
            _tootMaxRight = TootMaxRight;
            _outOfSquare = OutOfSquare;
            _parallelGroup = ParallelGroup;
            _ratio = Ratio;
            _twinSteer = TwinSteer;
            _twinsteerPlay = TwinsteerPlay;
            _axlePlay = AxlePlay;
            _driven = Driven;
            // The parameter has the same name as the property, so this. is required; without it
            // the parameter would be assigned to itself and parallellism would keep -100000.
            this.Parallellism = Parallellism; 
            isReferenceAxle = IsReferenceAxle;
        }

        public int AxleId
        {
            get { return _axleId; }
            set { _axleId = value; }
        }
        public AxleCriteria AxleCriteria
        {
            get { return axleCriteria; }
            set { axleCriteria = value; }
        }
        public IEnumerable<Wheel> Wheels
        {
            get { return wheels; }
            set { wheels = value; }
        }
        public int FrameId
        {
            get { return _frameId; }
            set { _frameId = value; }
        }
        public int AxleNumber
        {
            get { return _axleNumber; }
            set { _axleNumber = value; }
        }
        public int AxleType
        {
            get { return _axleType; }
            set { _axleType = value; }
        }
        public double TotalToe
        {
            get { return _totalToe; }
            set { _totalToe = value; }
        }
        public double Toot20Left
        {
            get { return _toot20Left; }
            set { _toot20Left = value; }
        }
        public double Toot20Right
        {
            get { return _toot20Right; }
            set { _toot20Right = value; }
        }
        public double TootMaxLeft
        {
            get { return _tootMaxLeft; }
            set { _tootMaxLeft = value; }
        }
        public double TootMaxRight
        {
            get { return _tootMaxRight; }
            set { _tootMaxRight = value; }
        }
        public double OutOfSquare
        {
            get { return _outOfSquare; }
            set { _outOfSquare = value; }
        }
        public int ParallelGroup
        {
            get { return _parallelGroup; }
            set { _parallelGroup = value; }
        }
        public double Ratio
        {
            get { return _ratio; }
            set { _ratio = value; }
        }
        public double TwinSteer
        {
            get { return _twinSteer; }
            set { _twinSteer = value; }
        }
        public double TwinsteerPlay
        {
            get { return _twinsteerPlay; }
            set { _twinsteerPlay = value; }
        }
        public double AxlePlay
        {
            get { return _axlePlay; }
            set { _axlePlay = value; }
        }
        public bool Driven
        {
            get { return _driven; }
            set { _driven = value; }
        }
        public double Parallellism
        {
            get { return parallellism; }
            set { parallellism = value; }
        }
        public bool IsReferenceAxle
        {
            get { return isReferenceAxle; }
            set { isReferenceAxle = value; }
        }
    }
}
