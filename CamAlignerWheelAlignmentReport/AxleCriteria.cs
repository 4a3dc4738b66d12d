/*
 * Holds the configured limits that one axle is checked against, plus descriptive text for the
 * criteria set. Most quantities have a Max and Min pair, FrontDistance is a single value, and
 * every one of these doubles starts at -100000, so a default object has Min equal to Max for each
 * pair. The parameterless constructor keeps those defaults and leaves the strings null; the full
 * constructor replaces every field in one positional call. The properties only store and return
 * their fields, so nothing enforces Min <= Max or a non-null Name.
 */
namespace CamAlignerWheelAlignmentReport
{
    public class AxleCriteria
    {
        /// <summary>
        /// Link this criteria row to its frame criteria; both default to 0 and are not validated.
        /// </summary>
        private int _AxleCriteriaId;
        private int _FrameCriteriaId;
        /// <summary>
        /// The text fields stay null until set, since no initializer gives them a value.
        /// </summary>
        private string _Name;
        private string _Manufacturer;
        private string _Model;
        private string _Comment;
        /// <summary>
        /// Separate from the same-named values on Axle; nothing in this class keeps the two in
        /// step.
        /// </summary>
        private int _AxleType;
        private int _AxleNumber;
        /// <summary>
        /// Defaults to false, like _Driven; the class only stores it.
        /// </summary>
        private bool _DoMeasure;
        /// <summary>
        /// A single distance with no Min partner; like every limit below, it starts at -100000.
        /// </summary>
        private double _FrontDistance = -100000;
        /// <summary>
        /// Limits come in Max-then-Min order, the same order the constructor takes them in.
        /// </summary>
        private double _MaxTotalToe = -100000;
        private double _MinTotalToe = -100000;
        private double _MaxToot20Left = -100000;
        private double _MinToot20Left = -100000;
        private double _MaxToot20Right = -100000;
        private double _MinToot20Right = -100000;
        private double _MaxTootMaxLeft = -100000;
        private double _MinTootMaxLeft = -100000;
        private double _MaxTootMaxRight = -100000;
        private double _MinTootMaxRight = -100000;
        private double _MaxOutOfSquare = -100000;
        private double _MinOutOfSquare = -100000;
        private double _MaxRatio = -100000;
        private double _MinRatio = -100000;
        /// <summary>
        /// Like the other pairs, a default object has both bounds at -100000, so the range from Min
        /// to Max covers only that one number.
        /// </summary>
        private double _MaxTwinSteerParallelism = -100000;
        private double _MinTwinSteerParallelism = -100000;
        private double _MaxTwinsteerPlay = -100000;
        private double _MinTwinsteerPlay = -100000;
        private double _MaxAxlePlay = -100000;
        private double _MinAxlePlay = -100000;
        private bool _Driven;
        /// <summary>
        /// Declared after _Driven, and likewise taken last in the constructor's parameter list.
        /// </summary>
        private double _MaxToeCentrePoint = -100000;
        private double _MinToeCentrePoint = -100000;

        public AxleCriteria() { }


        /// <summary>
        /// Parameter names equal the property names, so inside the body they refer to the
        /// parameters, which is why each assignment targets the underscore field directly. Every
        /// argument is positional and the doubles run in Max, Min pairs, so passing Min before Max
        /// still compiles and reverses a range: MaxTotalToe 2 and MinTotalToe -2 given as -2, 2
        /// would store a max of -2 and a min of 2.
        /// </summary>
        public AxleCriteria(int AxleCriteriaId, int FrameCriteriaId, string Name, string Manufacturer, string Model, string Comment, int AxleType, int AxleNumber, bool DoMeasure, double FrontDistance, 
                                                             double MaxTotalToe, double MinTotalToe, double MaxToot20Left, double MinToot20Left, double MaxToot20Right, double MinToot20Right,
                                                             double MaxTootMaxLeft, double MinTootMaxLeft, double MaxTootMaxRight, double MinTootMaxRight, double MaxOutOfSquare, double MinOutOfSquare, 
                                                             double MaxRatio, double MinRatio, double MaxTwinSteerParallelism, double MinTwinSteerParallelism, double MaxTwinsteerPlay, double MinTwinsteerPlay,
                                                             double  MaxAxlePlay, double MinAxlePlay, bool Driven, 
                                                             double MaxToeCentrePoint, double MinToeCentrePoint):this()
        {
            _AxleCriteriaId = AxleCriteriaId;
            _FrameCriteriaId = FrameCriteriaId;
            _Name = Name;
            _Manufacturer = Manufacturer;
            _Model = Model;
            _Comment = Comment;
            _AxleType = AxleType;
            _AxleNumber = AxleNumber;
            _DoMeasure = DoMeasure;
            _FrontDistance = FrontDistance;
            _MaxTotalToe = MaxTotalToe;
            _MinTotalToe = MinTotalToe;
            _MaxToot20Left = MaxToot20Left;
            _MinToot20Left = MinToot20Left;
            _MaxToot20Right = MaxToot20Right;
            _MinToot20Right = MinToot20Right;
            _MaxTootMaxLeft = MaxTootMaxLeft;
            _MinTootMaxLeft = MinTootMaxLeft;
            _MaxTootMaxRight = MaxTootMaxRight;
            _MinTootMaxRight = MinTootMaxRight;
            _MaxOutOfSquare = MaxOutOfSquare;
            _MinOutOfSquare = MinOutOfSquare;
            _MaxRatio = MaxRatio;
            _MinRatio = MinRatio;
            _MaxTwinSteerParallelism = MaxTwinSteerParallelism;
            _MinTwinSteerParallelism = MinTwinSteerParallelism;
            _MaxTwinsteerPlay = MaxTwinsteerPlay;
            _MinTwinsteerPlay = MinTwinsteerPlay;
            _MaxAxlePlay = MaxAxlePlay;
            _MinAxlePlay = MinAxlePlay;
            _Driven = Driven;
            _MaxToeCentrePoint = MaxToeCentrePoint;
            _MinToeCentrePoint = MinToeCentrePoint;
        }


        /// <summary>
        /// The properties below are plain get/set pairs over the fields; each setter accepts any
        /// value, including a Min above its Max.
        /// </summary>
        public int AxleCriteriaId
        {
            get { return _AxleCriteriaId; }
            set { _AxleCriteriaId = value; }
        }
        public int FrameCriteriaId
        {
            get { return _FrameCriteriaId; }
            set { _FrameCriteriaId = value; }
        }
        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }
        public string Manufacturer
        {
            get { return _Manufacturer; }
            set { _Manufacturer = value; }
        }
        public string Model
        {
            get { return _Model; }
            set { _Model = value; }
        }
        public string Comment
        {
            get { return _Comment; }
            set { _Comment = value; }
        }
        public int AxleType
        {
            get { return _AxleType; }
            set { _AxleType = value; }
        }
        public int AxleNumber
        {
            get { return _AxleNumber; }
            set { _AxleNumber = value; }
        }
        /// <summary>
        /// Only stored here; no code in this class skips any limit when it is false.
        /// </summary>
        public bool DoMeasure
        {
            get { return _DoMeasure; }
            set { _DoMeasure = value; }
        }
        public double FrontDistance
        {
            get { return _FrontDistance; }
            set { _FrontDistance = value; }
        }
        public double MaxTotalToe
        {
            get { return _MaxTotalToe; }
            set { _MaxTotalToe = value; }
        }
        public double MinTotalToe
        {
            get { return _MinTotalToe; }
            set { _MinTotalToe = value; }
        }
        public double MaxToot20Left
        {
            get { return _MaxToot20Left; }
            set { _MaxToot20Left = value; }
        }
        public double MinToot20Left
        {
            get { return _MinToot20Left; }
            set { _MinToot20Left = value; }
        }
        public double MaxToot20Right
        {
            get { return _MaxToot20Right; }
            set { _MaxToot20Right = value; }
        }
        public double MinToot20Right
        {
            get { return _MinToot20Right; }
            set { _MinToot20Right = value; }
        }
        public double MaxTootMaxLeft
        {
            get { return _MaxTootMaxLeft; }
            set { _MaxTootMaxLeft = value; }
        }
        public double MinTootMaxLeft
        {
            get { return _MinTootMaxLeft; }
            set { _MinTootMaxLeft = value; }
        }
        public double MaxTootMaxRight
        {
            get { return _MaxTootMaxRight; }
            set { _MaxTootMaxRight = value; }
        }
        public double MinTootMaxRight
        {
            get { return _MinTootMaxRight; }
            set { _MinTootMaxRight = value; }
        }

        public double MaxOutOfSquare
        {
            get { return _MaxOutOfSquare; }
            set { _MaxOutOfSquare = value; }
        }
        public double MinOutOfSquare
        {
            get { return _MinOutOfSquare; }
            set { _MinOutOfSquare = value; }
        }
        public double MaxRatio
        {
            get { return _MaxRatio; }
            set { _MaxRatio = value; }
        }
        /// <summary>
        /// Returns the stored bound unchanged; a value still at -100000 was never set unless that
        /// number was passed in.
        /// </summary>
        public double MinRatio
        {
              get { return _MinRatio; }
            set { _MinRatio = value; }
        }
        public double MaxTwinSteerParallelism
        {
            get { return _MaxTwinSteerParallelism; }
            set { _MaxTwinSteerParallelism = value; }
        }
        public double MinTwinSteerParallelism
        {
            get { return _MinTwinSteerParallelism; }
            set { _MinTwinSteerParallelism = value; }
        }
        public double MaxTwinsteerPlay
        {
            get { return _MaxTwinsteerPlay; }
            set { _MaxTwinsteerPlay = value; }
        }
        public double MinTwinsteerPlay
        {
            get { return _MinTwinsteerPlay; }
            set { _MinTwinsteerPlay = value; }
        }
        public double MaxAxlePlay
        {
            get { return _MaxAxlePlay; }
            set { _MaxAxlePlay = value; }
        }
        /// <summary>
        /// Same pattern as MaxAxlePlay; the pair can be set independently, so they may disagree.
        /// </summary>
        public double MinAxlePlay{
             get { return _MinAxlePlay; }
            set { _MinAxlePlay = value; }
        }
        public bool Driven
        {
            get { return _Driven; }
            set { _Driven = value; }
        }
        public double MaxToeCentrePoint
        {
            get { return _MaxToeCentrePoint; }
            set { _MaxToeCentrePoint = value; }
        }
        /// <summary>
        /// The last pair of limits, set through the full constructor or this setter, otherwise left
        /// at -100000.
        /// </summary>
        public double MinToeCentrePoint{
            get { return _MinToeCentrePoint; }
            set { _MinToeCentrePoint = value; }
        }
    }
}
