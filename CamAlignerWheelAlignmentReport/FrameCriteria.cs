/*
 * Carries the allowed parallelism range and descriptive text for one frame number under a vehicle
 * criteria record, as plain fields behind get/set properties with no checks. Frame holds one
 * instance of it, created empty by default.
 */
namespace CamAlignerWheelAlignmentReport
{
    public class FrameCriteria
    {
        private int _FrameCriteriaId;
        private int _VehicleCriteriaId;
        private int _FrameNumber;
        /// <summary>
        /// Both bounds default to -100000 when the parameterless constructor is used; nothing here
        /// checks that MinParallelism is not above MaxParallelism.
        /// </summary>
        private double _MaxParallelism = -100000;
        private double _MinParallelism = -100000;
        /// <summary>
        /// Name and Comment stay null until set, since these strings have no initializer.
        /// </summary>
        private string _Name;
        private string _Comment;

        public FrameCriteria()
        { }


        /// <summary>
        /// Full Constructor
        /// </summary>
        public FrameCriteria(int FrameCriteriaId, int VehicleCriteriaId, int FrameNumber, double MaxParallelism, double MinParallelism, string Name, string Comment)
            : this()
        {
            // The argument order puts MaxParallelism before MinParallelism, so swapping them at
            // the call site silently inverts the stored range.
            this._FrameCriteriaId = FrameCriteriaId;
            this._VehicleCriteriaId = VehicleCriteriaId;
            this._FrameNumber = FrameNumber;
            this._MaxParallelism = MaxParallelism;
            this._MinParallelism = MinParallelism;
            this._Name = Name;
            this._Comment = Comment;
        }

        public int FrameCriteriaId
        {
            get { return _FrameCriteriaId; }
            set { _FrameCriteriaId = value; }
        }

        public int VehicleCriteriaId
        {
            get { return _VehicleCriteriaId; }
            set { _VehicleCriteriaId = value; }
        }

        public int FrameNumber
        {
            get { return _FrameNumber; }
            set { _FrameNumber = value; }
        }

        public double MaxParallelism
        {
            get { return _MaxParallelism; }
            set { _MaxParallelism = value; }
        }

        public double MinParallelism
        {
            get { return _MinParallelism; }
            set { _MinParallelism = value; }
        }

        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }

        public string Comment
        {
            get { return _Comment; }
            set { _Comment = value; }
        }
    }
}
