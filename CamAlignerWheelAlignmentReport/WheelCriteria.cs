/*
 * Holds one wheel's identity and its tolerance limits: Max and Min bounds for toe, camber, KPI,
 * caster, turn and TOOT. Every numeric limit starts at -100000, the same value Utilities reads as
 * no value, and both strings start as null. Wheel creates one of these for each instance through
 * its constructor. An instance is either filled field by field through the properties or in one
 * call through the full constructor. No method here checks the limits against a measured value or
 * each other.
 */
using System.Xml.Serialization;

namespace CamAlignerWheelAlignmentReport
{
	public class WheelCriteria
	{
		#region Member Variables

		private int _WheelCriteriaId;
		private string _Name;
		private string _Comment;
		private int _AxleCriteriaId;
		private bool _RightWheel;
		/// <summary>
		/// -100000 marks a limit as not set; nothing enforces that a Min is at or below its Max.
		/// </summary>
		private double _MaxToe = -100000;
		private double _MinToe = -100000;
		/// <summary>
		/// The turn limits are stored as right then left within each bound, Max before Min.
		/// </summary>
		private double _MaxMaxTurnRight = -100000;
		private double _MaxMaxTurnLeft = -100000;
		private double _MinMaxTurnRight = -100000;
		private double _MinMaxTurnLeft = -100000;
		private double _MaxCamber = -100000;
		private double _MinCamber = -100000;
		private double _MaxKPI = -100000;
		private double _MinKPI = -100000;
		private double _MaxCaster = -100000;
		private double _MinCaster = -100000;
		/// <summary>
		/// The TOOT limits are stored with both Max values first, then both Min values, unlike the
		/// turn limits.
		/// </summary>
		private double _MaxTOOTLeft = -100000;
		private double _MaxTOOTRight = -100000;
		private double _MinTOOTLeft = -100000;
		private double _MinTOOTRight = -100000;

		#endregion


		#region Constructors

		/// <summary>
		/// Leaves every limit at -100000 and Name and Comment as null.
		/// </summary>
		public WheelCriteria()
		{

		}

		/// <summary>
		/// Chains to the empty constructor and then overwrites every field. Passing -100000 keeps a
		/// limit unset. Parameters must follow the field order: MaxMaxTurnRight, MaxMaxTurnLeft,
		/// MinMaxTurnRight, MinMaxTurnLeft, but MaxTOOTLeft, MaxTOOTRight, MinTOOTLeft,
		/// MinTOOTRight.
		/// </summary>
		public WheelCriteria(int WheelCriteriaId, string Name, string Comment, int AxleCriteriaId, bool RightWheel, double MaxToe, double MinToe, double MaxMaxTurnRight, double MaxMaxTurnLeft, double MinMaxTurnRight, double MinMaxTurnLeft, double MaxCamber, double MinCamber, double MaxKPI, double MinKPI, double MaxCaster, double MinCaster, double MaxTOOTLeft, double MaxTOOTRight, double MinTOOTLeft, double MinTOOTRight)
			: this()
		{
			this._WheelCriteriaId = WheelCriteriaId;
			this._Name = Name;
			this._Comment = Comment;
			this._AxleCriteriaId = AxleCriteriaId;
			this._RightWheel = RightWheel;
			this._MaxToe = MaxToe;
			this._MinToe = MinToe;
			this._MaxMaxTurnRight = MaxMaxTurnRight;
			this._MaxMaxTurnLeft = MaxMaxTurnLeft;
			this._MinMaxTurnRight = MinMaxTurnRight;
			this._MinMaxTurnLeft = MinMaxTurnLeft;
			this._MaxCamber = MaxCamber;
			this._MinCamber = MinCamber;
			this._MaxKPI = MaxKPI;
			this._MinKPI = MinKPI;
			this._MaxCaster = MaxCaster;
			this._MinCaster = MinCaster;
			this._MaxTOOTLeft = MaxTOOTLeft;
			this._MaxTOOTRight = MaxTOOTRight;
			this._MinTOOTLeft = MinTOOTLeft;
			this._MinTOOTRight = MinTOOTRight;
		}


		#endregion


		#region Accessors

		/// <summary>
		/// The accessors pass values through with no validation; assigning -100000 returns a limit
		/// to the unset state.
		/// </summary>
		public int WheelCriteriaId { get { return _WheelCriteriaId; } set { _WheelCriteriaId = value; } }
		public string Name { get { return _Name; } set { _Name = value; } }
		public string Comment { get { return _Comment; } set { _Comment = value; } }
		public int AxleCriteriaId { get { return _AxleCriteriaId; } set { _AxleCriteriaId = value; } }
		public bool RightWheel { get { return _RightWheel; } set { _RightWheel = value; } }
		public double MaxToe { get { return _MaxToe; } set { _MaxToe = value; } }
		public double MinToe { get { return _MinToe; } set { _MinToe = value; } }
		public double MaxMaxTurnRight { get { return _MaxMaxTurnRight; } set { _MaxMaxTurnRight = value; } }
		public double MaxMaxTurnLeft { get { return _MaxMaxTurnLeft; } set { _MaxMaxTurnLeft = value; } }
		public double MinMaxTurnRight { get { return _MinMaxTurnRight; } set { _MinMaxTurnRight = value; } }
		public double MinMaxTurnLeft { get { return _MinMaxTurnLeft; } set { _MinMaxTurnLeft = value; } }
		public double MaxCamber { get { return _MaxCamber; } set { _MaxCamber = value; } }
		public double MinCamber { get { return _MinCamber; } set { _MinCamber = value; } }
		public double MaxKPI { get { return _MaxKPI; } set { _MaxKPI = value; } }
		public double MinKPI { get { return _MinKPI; } set { _MinKPI = value; } }
		public double MaxCaster { get { return _MaxCaster; } set { _MaxCaster = value; } }
		public double MinCaster { get { return _MinCaster; } set { _MinCaster = value; } }
		public double MaxTOOTLeft { get { return _MaxTOOTLeft; } set { _MaxTOOTLeft = value; } }
		public double MaxTOOTRight { get { return _MaxTOOTRight; } set { _MaxTOOTRight = value; } }
		public double MinTOOTLeft { get { return _MinTOOTLeft; } set { _MinTOOTLeft = value; } }
		public double MinTOOTRight { get { return _MinTOOTRight; } set { _MinTOOTRight = value; } }

		#endregion

	}

}
