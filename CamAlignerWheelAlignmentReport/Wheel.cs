using System;
using System.Xml.Serialization;

namespace CamAlignerWheelAlignmentReport
{
	/// <summary>
	/// Measured values for one wheel. Every double starts at -100000, the "not measured" value the
	/// drawing code skips. The int fields start at 0.
	/// </summary>
	public class Wheel
	{
		#region Member Variables
		private int _wheelId;
		private int _axleId;
		private Boolean _rightWheel;
		private int _linkType;
		private int _frontScale;
		private int _rearScale;
		/// <summary>
		/// A real reading of exactly -100000 cannot be told apart from "not measured".
		/// </summary>
		private double _toe = -100000;
		private double _toe0Turn = -100000;
		private double _toe20LeftTurn = -100000;
		private double _toe20RightTurn = -100000;
		private double _toeCentrePoint = -100000;
		private double _toeMaxTurn = -100000;
		private double _camber = -100000;
		private double _camber0Turn = -100000;
		private double _camber20LeftTurn = -100000;
		private double _camber20RightTurn = -100000;
		private double _camberMaxTurn = -100000;
		private double _kPI = -100000;
		private double _caster = -100000;
		private double _frontDistance = -100000;
		private double _backDistance = -100000;
		private double _toe_RTZ = -100000;
		private double _toe_LTZ = -100000;
		private double _weight = -100000;
		private double _linkDistance = -100000;
		private double _tOOTLeft = -100000;
		private double _tOOTRight = -100000;
		private double _maxTurnRight = -100000;
		private double _maxTurnLeft = -100000;
		private double _rimDiameter = -100000;
		private double _toeRunout = -100000;
		private double _camberRunout = -100000;
		/// <summary>
		/// Both the initializer and the constructors create a criteria object, so this is only null
		/// if a caller assigns null.
		/// </summary>
		private WheelCriteria wheelCriteria = new WheelCriteria();
		#endregion

		#region Enumerations
		/// <summary>
		/// LinkType is stored as an int, and the members number 0 and 1 in declaration order.
		/// </summary>
		public enum LinkTypes
		{
			ltSpring,
			ltOther
		}
		#endregion

		/// <summary>
		/// XmlSerializer needs a public parameterless constructor to create the object. All
		/// measurements stay at -100000.
		/// </summary>
		public Wheel()
		{
			WheelCriteria = new WheelCriteria();
		}
		/// <summary>
		/// Wheel Constructor
		/// </summary>
		/// <param name="WheelId">
		/// a <see cref="System.Int32"/>
		/// </param>
		/// <param name="AxleId">
		/// a <see cref="System.Int32"/>
		/// </param>
		/// <param name="RightWheel">
		/// a <see cref="System.Boolean"/>
		/// </param>
		/// <param name="Toe">
		/// a <see cref="System.Double"/>
		/// </param>
		/// <param name="Toe0Turn">
		/// a <see cref="System.Double"/>
		/// </param>
		/// <param name="Toe20LeftTurn">
		/// a <see cref="System.Double"/>
		/// </param>
		/// <param name="Toe20RightTurn">
		/// a <see cref="System.Double"/>
		/// </param>
		/// <param name="ToeCentrePoint">
		/// a <see cref="System.Double"/>
		/// </param>
		/// <param name="ToeMaxTurn">
		/// a <see cref="System.Double"/>
		/// </param>
		/// <param name="Camber">
		/// a <see cref="System.Double"/>
		/// </param>
		/// <param name="Camber0Turn">
		/// a <see cref="System.Double"/>
		/// </param>
		/// <param name="Camber20LeftTurn">
		/// a <see cref="System.Double"/>
		/// </param>
		/// <param name="Camber20RightTurn">
		/// a <see cref="System.Double"/>
		/// </param>
		/// <param name="CamberMaxTurn">
		/// a <see cref="System.Double"/>
		/// </param>
		/// <param name="KPI">
		/// a <see cref="System.Double"/>
		/// </param>
		/// <param name="Caster">
		/// a <see cref="System.Double"/>
		/// </param>
		/// <param name="FrontDistance">
		/// a <see cref="System.Double"/>
		/// </param>
		/// <param name="BackDistance">
		/// a <see cref="System.Double"/>
		/// </param>
		/// <param name="Toe_RTZ">
		/// a <see cref="System.Double"/>
		/// </param>
		/// <param name="Toe_LTZ">
		/// a <see cref="System.Double"/>
		/// </param>
		/// <param name="Weight">
		/// a <see cref="System.Double"/>
		/// </param> 
		 /// <param name="LinkDistance">
		/// a <see cref="System.Double"/>
		/// </param>
		/// <param name="LinkType">
		/// a <see cref="System.Int32"/>
		/// </param> 
		/// <param name="FrontScale">
		/// a <see cref="System.Int32"/>
		/// </param> 
		/// <param name="RearScale">
		/// a <see cref="System.Int32"/>
		/// </param>
		public Wheel(int WheelId, int AxleId, Boolean RightWheel, double Toe, double Toe0Turn, double Toe20LeftTurn, double Toe20RightTurn,
			double ToeCentrePoint, double ToeMaxTurn, double Camber, double Camber0Turn, double Camber20LeftTurn, double Camber20RightTurn,
			double CamberMaxTurn, double KPI, double Caster, double FrontDistance, double BackDistance, double Toe_RTZ, double Toe_LTZ,
			double Weight, double LinkDistance, int LinkType, int FrontScale, int RearScale, double TOOTLeft, double TOOTRight, double MaxTurnRight
			, double MaxTurnLeft, double RimDiameter, double ToeRunout, double CamberRunout)
			: this()
		{
			// The this() call runs first, so WheelCriteria is fresh. Every field below is then
			// overwritten, and callers pass -100000 for values not measured. In the parameter
			// list, the three ints LinkType, FrontScale and RearScale sit between LinkDistance and
			// TOOTLeft. The long runs of doubles compile silently if two are swapped.
			_wheelId = WheelId;
			_axleId = AxleId;
			_rightWheel = RightWheel;
			_toe = Toe;
			_toe0Turn = Toe0Turn;
			_toe20LeftTurn = Toe20LeftTurn;
			_toe20RightTurn = Toe20RightTurn;
			_toeCentrePoint = ToeCentrePoint;
			_toeMaxTurn = ToeMaxTurn;
			_camber = Camber;
			_camber0Turn = Camber0Turn;
			_camber20LeftTurn = Camber20LeftTurn;
			_camber20RightTurn = Camber20RightTurn;
			_camberMaxTurn = CamberMaxTurn;
			_kPI = KPI;
			_caster = Caster;
			_frontDistance = FrontDistance;
			_backDistance = BackDistance;
			_toe_RTZ = Toe_RTZ;
			_toe_LTZ = Toe_LTZ;
			_weight = Weight;
			_linkDistance = LinkDistance;
			_linkType = LinkType;
			_frontScale = FrontScale;
			_rearScale = RearScale;
			_tOOTLeft = TOOTLeft;
			_tOOTRight = TOOTRight;
			_maxTurnRight = MaxTurnRight;
			_maxTurnLeft = MaxTurnLeft;
			_rimDiameter = RimDiameter;
			_toeRunout = ToeRunout;
			_camberRunout = CamberRunout;
		}
		
		/// <summary>
		/// Tolerances this wheel is judged against. They are replaced by the constructor, not
		/// shared between wheels.
		/// </summary>
		public WheelCriteria WheelCriteria
		{
			get { return wheelCriteria; }
			set { wheelCriteria = value; }
		}

		#region Accessors
		public int WheelId
		{
			get { return _wheelId; }
			set { _wheelId = value; }
		}
		public int AxleId { get { return _axleId; } set { _axleId = value; } }
		public bool RightWheel { get { return _rightWheel; } set { _rightWheel = value; } }
		public double Toe { get { return _toe; } set { _toe = value; } }
		public double Toe0Turn { get { return _toe0Turn; } set { _toe0Turn = value; } }
		public double Toe20LeftTurn { get { return _toe20LeftTurn; } set { _toe20LeftTurn = value; } }
		public double Toe20RightTurn { get { return _toe20RightTurn; } set { _toe20RightTurn = value; } }
		public double ToeCentrePoint { get { return _toeCentrePoint; } set { _toeCentrePoint = value; } }
		public double ToeMaxTurn { get { return _toeMaxTurn; } set { _toeMaxTurn = value; } }
		public double Camber { get { return _camber; } set { _camber = value; } }
		public double Camber0Turn { get { return _camber0Turn; } set { _camber0Turn = value; } }
		public double Camber20LeftTurn { get { return _camber20LeftTurn; } set { _camber20LeftTurn = value; } }
		public double Camber20RightTurn { get { return _camber20RightTurn; } set { _camber20RightTurn = value; } }
		public double CamberMaxTurn { get { return _camberMaxTurn; } set { _camberMaxTurn = value; } }
		public double KPI { get { return _kPI; } set { _kPI = value; } }
		public double Caster { get { return _caster; } set { _caster = value; } }
		public double FrontDistance { get { return _frontDistance; } set { _frontDistance = value; } }
		public double BackDistance { get { return _backDistance; } set { _backDistance = value; } }
		public double Toe_RTZ { get { return _toe_RTZ; } set { _toe_RTZ = value; } }
		public double Toe_LTZ { get { return _toe_LTZ; } set { _toe_LTZ = value; } }
		public double Weight { get { return _weight; } set { _weight = value; } }
		public double LinkDistance { get { return _linkDistance; } set { _linkDistance = value; } }
		/// <summary>
		/// Holds a LinkTypes value as an int. Nothing checks that it is in range.
		/// </summary>
		public int LinkType { get { return _linkType; } set { _linkType = value; } }
		public int FrontScale { get { return _frontScale; } set { _frontScale = value; } }
		public int RearScale { get { return _rearScale; } set { _rearScale = value; } }
		public double TOOTLeft { get { return _tOOTLeft; } set { _tOOTLeft = value; } }
		public double TOOTRight { get { return _tOOTRight; } set { _tOOTRight = value; } }
		public double MaxTurnRight { get { return _maxTurnRight; } set { _maxTurnRight = value; } }
		public double MaxTurnLeft { get { return _maxTurnLeft; } set { _maxTurnLeft = value; } }
		public double RimDiameter { get { return _rimDiameter; } set { _rimDiameter = value; } }
		public double ToeRunout { get { return _toeRunout; } set { _toeRunout = value; } }
		public double CamberRunout {
			get { return _camberRunout; }
			set { _camberRunout = value; } }
		#endregion

	}
}
