/*
 * Shows a wheel alignment report in a WinForms ReportViewer and lets the user print it. The caller
 * first calls one SetHeaderInformation overload, which turns header texts and display flags into
 * ReportParameter entries in a shared list. The caller then calls a CreateReport overload. That
 * overload adds parameters derived from the axle counts, builds the axle data table, loads an
 * embedded RDLC definition, and applies every collected parameter at once. Printing is allowed
 * only after the viewer reports a rendering that finished without an exception. Frames, axles and
 * wheels can also be collected in lists, and those lists are handed back as copies.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Text;
using System.IO;
using System.Reflection;
using Microsoft.Reporting.WinForms;

namespace CamAlignerWheelAlignmentReport {

	public class ReportView : UserControl {
		#region VARIABLES
		/// <summary>
		/// Declared and initialised here, but nothing else in this class reads or writes it.
		/// </summary>
		private List<Axle> measuredAxles = new List<Axle>();
		private List<Axle> adjustedAxles = new List<Axle>();

		/// <summary>
		/// Filled through AddFrame and returned as a copy by GetFrames. CreateReport does not read
		/// this list; it works on the frames passed to it.
		/// </summary>
		private List<Frame> frames = new List<Frame>();
		private List<Axle> axles = new List<Axle>();
		private List<Wheel> wheels = new List<Wheel>();

		/// <summary>
		/// Set by both SetHeaderInformation overloads. CreateReport uses its own rightHandDrive
		/// argument for the RightHandDrive parameter and the data set.
		/// </summary>
		private bool rightHandDrive = false;

		/// <summary>
		/// Stays false until ReportViewer1_RenderingComplete sees a rendering without an exception.
		/// PrintOut and CanPrint depend on it.
		/// </summary>
		private bool canPrint = false;

		/// <summary>
		/// Set by SetHeaderInformation and read by CreateReport when it builds the data set, so the
		/// header call must come first for the value to take effect.
		/// </summary>
		private bool showTwinsteerPlay;

		private System.ComponentModel.IContainer components;
		private BindingSource AxleDataBindingSource;
		private ReportDataset ReportDataset;
		private Microsoft.Reporting.WinForms.ReportViewer reportViewer1;

		#endregion VARIABLES

		public ReportView() {
			InitializeComponent();
		}


		/// <summary>
		/// Accumulates across SetHeaderInformation and CreateReport calls and is applied in one
		/// SetParameters call. Each name must match a parameter declared in the loaded RDLC
		/// definition.
		/// </summary>
		private List<ReportParameter> reportParameters = new List<ReportParameter>();

		/// <summary>
		/// Fills reportParameters from plain strings. Each text is passed through
		/// ConvertLabviewStrings.ToString before it is stored. Each boolean flag is stored as
		/// bool.ToString(), which gives "True" or "False", the form the report expects.
		/// </summary>
		public void SetHeaderInformation(string orderStr,
		string regNo,
		string headerDate = "Date",
		string date = "1900",
		string headerOrderStr = "Order",
		string headerVehicletype = "Vehicle type",
		string headerManufacturer = "Manufacturer",
		string manufacturer = "",
		string headerModel = "Model",
		string model = "",
		string headerModelYear = "Model year",
		string modelYear = "",
		string headerVehicleCriteriaName = "Criteria",
		string vehicleCriteriaName = "",
		string headerRegNo = "Reg no",
		string headerMilage = "Milage",
		string milage = "",
		string headerMechanic = "Mechanic",
		string mechanic = "",
		string headerOwner = "Customer",
		string owner = "",
		string secondVehicleRegNo = "",
		string secondVehicleMilge = "",
		string headerComment = "Comment",
		string comment = "",
		string title = "Alignment Report",
		string unitValueInfo = "All values are in mm/m if not differently stated",
		string workshopName = "",
		string adress1 = "",
		string adress2 = "",
		string reportFooter = "Straightning and wheel alignment equipment for heavy vehicles",
		string headerAxleNo = "Axle no",
		bool rightHandDrive = false,
		bool showCamber = true,
		bool showCaster = true,
		bool showKPI = true,
		bool showMaxTurn = true,
		bool showToe = true,
		bool showToot = true,
		string headerBeforeAdjustment = "Before adjustment",
		string headerAfterAdjustment = "After adjustment",
		bool showTruckCamLogo = true,
		bool showTwinsteerPlay = false)
		{
			// Kept in fields so CreateReport can use them later. showTwinsteerPlay is forwarded to
			// CreateDataSet.
			this.rightHandDrive = rightHandDrive;
			this.showTwinsteerPlay = showTwinsteerPlay;

			if (System.IO.File.Exists(WorkshopLogoFilePath))
			{
				var imgUri = new Uri(WorkshopLogoFilePath);
				string workshopLogo = imgUri.AbsoluteUri;

				reportParameters.Add(new ReportParameter("workshopLogo", workshopLogo));

			}
			else
			{
				reportParameters.Add(new ReportParameter("workshopLogo", String.Empty));
			}

			// "1900", the default value, means no date was given, and the current date in the
			// current culture's short format is used instead. Any other value is converted and
			// passed on as it is.
			reportParameters.Add(new ReportParameter("Date", (date == "1900" ? System.DateTime.Now.ToShortDateString() : JOSAM.WPFUtilities.ConvertLabviewStrings.ToString(date, false))));

			// strings
			reportParameters.Add(new ReportParameter("OrderStr", JOSAM.WPFUtilities.ConvertLabviewStrings.ToString(orderStr, false)));
			reportParameters.Add(new ReportParameter("Manufacturer", JOSAM.WPFUtilities.ConvertLabviewStrings.ToString(manufacturer, false)));
			reportParameters.Add(new ReportParameter("Model", JOSAM.WPFUtilities.ConvertLabviewStrings.ToString(model, false)));
			reportParameters.Add(new ReportParameter("Modelyear", JOSAM.WPFUtilities.ConvertLabviewStrings.ToString(modelYear, false)));
			reportParameters.Add(new ReportParameter("CriteriaName", JOSAM.WPFUtilities.ConvertLabviewStrings.ToString(vehicleCriteriaName, false)));
			reportParameters.Add(new ReportParameter("LicensNo", JOSAM.WPFUtilities.ConvertLabviewStrings.ToString(regNo, false)));
			reportParameters.Add(new ReportParameter("Odometer", JOSAM.WPFUtilities.ConvertLabviewStrings.ToString(milage, false)));
			reportParameters.Add(new ReportParameter("Owner", JOSAM.WPFUtilities.ConvertLabviewStrings.ToString(owner, false)));
			reportParameters.Add(new ReportParameter("Mechanic", JOSAM.WPFUtilities.ConvertLabviewStrings.ToString(mechanic, false)));

			reportParameters.Add(new ReportParameter("HeaderManufacturer", JOSAM.WPFUtilities.ConvertLabviewStrings.ToString(headerManufacturer, false)));
			reportParameters.Add(new ReportParameter("HeaderModel", JOSAM.WPFUtilities.ConvertLabviewStrings.ToString(headerModel, false)));
			reportParameters.Add(new ReportParameter("HeaderModelyear", JOSAM.WPFUtilities.ConvertLabviewStrings.ToString(headerModelYear, false)));
			reportParameters.Add(new ReportParameter("HeaderCriteriaName", JOSAM.WPFUtilities.ConvertLabviewStrings.ToString(headerVehicleCriteriaName, false)));
			reportParameters.Add(new ReportParameter("HeaderLicensNo", JOSAM.WPFUtilities.ConvertLabviewStrings.ToString(headerRegNo, false)));
			reportParameters.Add(new ReportParameter("HeaderOdometer", JOSAM.WPFUtilities.ConvertLabviewStrings.ToString(headerMilage, false)));
			reportParameters.Add(new ReportParameter("HeaderOwner", JOSAM.WPFUtilities.ConvertLabviewStrings.ToString(headerOwner, false)));
			reportParameters.Add(new ReportParameter("HeaderMechanic", JOSAM.WPFUtilities.ConvertLabviewStrings.ToString(headerMechanic, false)));
			reportParameters.Add(new ReportParameter("HeaderDate", JOSAM.WPFUtilities.ConvertLabviewStrings.ToString(headerDate, false)));
			reportParameters.Add(new ReportParameter("HeaderOrderStr", JOSAM.WPFUtilities.ConvertLabviewStrings.ToString(headerOrderStr, false)));
			reportParameters.Add(new ReportParameter("LicensNo2", JOSAM.WPFUtilities.ConvertLabviewStrings.ToString(secondVehicleRegNo, false)));
			reportParameters.Add(new ReportParameter("Milage2", JOSAM.WPFUtilities.ConvertLabviewStrings.ToString(secondVehicleMilge, false)));
			reportParameters.Add(new ReportParameter("HeaderReportInfo", JOSAM.WPFUtilities.ConvertLabviewStrings.ToString(unitValueInfo, false)));
			reportParameters.Add(new ReportParameter("HeaderReportTitle", JOSAM.WPFUtilities.ConvertLabviewStrings.ToString(title, false)));
			reportParameters.Add(new ReportParameter("WorkshopName", JOSAM.WPFUtilities.ConvertLabviewStrings.ToString(workshopName, false)));
			reportParameters.Add(new ReportParameter("WorkshopAdress1", JOSAM.WPFUtilities.ConvertLabviewStrings.ToString(adress1, false)));
			reportParameters.Add(new ReportParameter("WorkshopAdress2", JOSAM.WPFUtilities.ConvertLabviewStrings.ToString(adress2, false)));
			reportParameters.Add(new ReportParameter("FooterText", JOSAM.WPFUtilities.ConvertLabviewStrings.ToString(reportFooter, false)));
			reportParameters.Add(new ReportParameter("OrderComment", JOSAM.WPFUtilities.ConvertLabviewStrings.ToString(comment, false)));
			reportParameters.Add(new ReportParameter("HeaderOrderComment", JOSAM.WPFUtilities.ConvertLabviewStrings.ToString(headerComment, false)));
			// The footer is always shown, whatever reportFooter contains.
			reportParameters.Add(new ReportParameter("ShowFooterText", "True"));
			// Checked on the raw comment before conversion: a null or empty comment hides both the
			// comment header and the comment (see ShowComment below).
			reportParameters.Add(new ReportParameter("ShowHeaderOrderComment", (string.IsNullOrEmpty(comment) ? "False" : "True")));
			reportParameters.Add(new ReportParameter("ShowCamber", showCamber.ToString()));
			reportParameters.Add(new ReportParameter("ShowCaster", showCaster.ToString()));
			reportParameters.Add(new ReportParameter("ShowKPI", showKPI.ToString()));

			reportParameters.Add(new ReportParameter("ShowMaxTurn", showMaxTurn.ToString()));
			reportParameters.Add(new ReportParameter("ShowToe", showToe.ToString()));
			reportParameters.Add(new ReportParameter("ShowToot", showToot.ToString()));
			reportParameters.Add(new ReportParameter("HeaderAxleNo", JOSAM.WPFUtilities.ConvertLabviewStrings.ToString(headerAxleNo, false)));

			reportParameters.Add(new ReportParameter("ShowComment", (string.IsNullOrEmpty(comment) ? "False" : "True")));

			reportParameters.Add(new ReportParameter("HeaderBeforeAdjustment", JOSAM.WPFUtilities.ConvertLabviewStrings.ToString(headerBeforeAdjustment, false)));

			reportParameters.Add(new ReportParameter("HeaderAfterAdjustment", JOSAM.WPFUtilities.ConvertLabviewStrings.ToString(headerAfterAdjustment, false)));

			reportParameters.Add(new ReportParameter("ShowTruckCamLogo", showTruckCamLogo.ToString()));
		}

		/// <summary>
		/// Same parameter set as the string overload, but every text arrives as a UTF-16
		/// little-endian byte array and is decoded by ConvertToString. There is no
		/// ConvertLabviewStrings step here. headerVehicletype is accepted but not used.
		/// </summary>
		public void SetHeaderInformation(byte[] orderStr, byte[] regNo, byte[] headerDate,
			byte[] date, byte[] headerOrderStr, byte[] headerVehicletype, byte[] headerManufacturer,
			byte[] manufacturer, byte[] headerModel,
			byte[] model, byte[] headerModelYear, byte[] modelYear,
			byte[] headerVehicleCriteriaName,
			byte[] vehicleCriteriaName, byte[] headerRegNo,
			byte[] headerMilage, byte[] milage,
			byte[] headerMechanic, byte[] mechanic,
			byte[] headerOwner, byte[] owner,
			byte[] secondVehicleRegNo,
			byte[] secondVehicleMilge,
			byte[] headerComment, byte[] comment, byte[] title,
			byte[] unitValueInfo,
			byte[] workshopName,
			byte[] adress1,
			byte[] adress2,
			byte[] reportFooter,
			byte[] headerBeforeAdjustment,
			byte[] headerAfterAdjustment,
			byte[] headerAxleNo,
			bool rightHandDrive = false,
			bool showCamber = true,
			bool showCaster = true,
			bool showKPI = true,
			bool showMaxTurn = true,
			bool showToe = true,
			bool showToot = true,
			bool showTruckCamLogo = true,
			bool showTwinsteerPlay = false)
		{
			this.rightHandDrive = rightHandDrive;
			this.showTwinsteerPlay = showTwinsteerPlay;

			if (System.IO.File.Exists(WorkshopLogoFilePath))
			{
				var imgUri = new Uri(WorkshopLogoFilePath);
				string workshopLogo = imgUri.AbsoluteUri;
				reportParameters.Add(new ReportParameter("workshopLogo", workshopLogo));
			}
			else
			{
				reportParameters.Add(new ReportParameter("workshopLogo", String.Empty));
			}

			// The "1900" check runs on the decoded text. An array of two bytes or fewer decodes to
			// "", not "1900", so it is passed on as an empty date instead of today's date.
			reportParameters.Add(new ReportParameter("Date", (ConvertToString(date) == "1900" ? System.DateTime.Now.ToShortDateString() : ConvertToString(date))));

			// strings
			reportParameters.Add(new ReportParameter("OrderStr", ConvertToString(orderStr)));
			reportParameters.Add(new ReportParameter("Manufacturer", ConvertToString(manufacturer)));
			reportParameters.Add(new ReportParameter("Model", ConvertToString(model)));
			reportParameters.Add(new ReportParameter("Modelyear", ConvertToString(modelYear)));
			reportParameters.Add(new ReportParameter("CriteriaName", ConvertToString(vehicleCriteriaName)));
			reportParameters.Add(new ReportParameter("LicensNo", ConvertToString(regNo)));
			reportParameters.Add(new ReportParameter("Odometer", ConvertToString(milage)));
			reportParameters.Add(new ReportParameter("Owner", ConvertToString(owner)));
			reportParameters.Add(new ReportParameter("Mechanic", ConvertToString(mechanic)));

			reportParameters.Add(new ReportParameter("HeaderManufacturer", ConvertToString(headerManufacturer)));
			reportParameters.Add(new ReportParameter("HeaderModel", ConvertToString(headerModel)));
			reportParameters.Add(new ReportParameter("HeaderModelyear", ConvertToString(headerModelYear)));
			reportParameters.Add(new ReportParameter("HeaderCriteriaName", ConvertToString(headerVehicleCriteriaName)));
			reportParameters.Add(new ReportParameter("HeaderLicensNo", ConvertToString(headerRegNo)));
			reportParameters.Add(new ReportParameter("HeaderOdometer", ConvertToString(headerMilage)));
			reportParameters.Add(new ReportParameter("HeaderOwner", ConvertToString(headerOwner)));
			reportParameters.Add(new ReportParameter("HeaderMechanic", ConvertToString(headerMechanic)));
			reportParameters.Add(new ReportParameter("HeaderDate", ConvertToString(headerDate)));
			reportParameters.Add(new ReportParameter("HeaderOrderStr", ConvertToString(headerOrderStr)));
			reportParameters.Add(new ReportParameter("LicensNo2", ConvertToString(secondVehicleRegNo)));
			reportParameters.Add(new ReportParameter("Milage2", ConvertToString(secondVehicleMilge)));

			// translations
			reportParameters.Add(new ReportParameter("HeaderReportInfo", ConvertToString(unitValueInfo)));
			reportParameters.Add(new ReportParameter("HeaderReportTitle", ConvertToString(title)));
			reportParameters.Add(new ReportParameter("WorkshopName", ConvertToString(workshopName)));
			reportParameters.Add(new ReportParameter("WorkshopAdress1", ConvertToString(adress1)));
			reportParameters.Add(new ReportParameter("WorkshopAdress2", ConvertToString(adress2)));
			reportParameters.Add(new ReportParameter("FooterText", ConvertToString(reportFooter)));
			reportParameters.Add(new ReportParameter("OrderComment", ConvertToString(comment)));
			reportParameters.Add(new ReportParameter("HeaderOrderComment", ConvertToString(headerComment)));
			reportParameters.Add(new ReportParameter("ShowFooterText", "True"));
			// Emptiness is tested after decoding, so a comment array of one character (two bytes)
			// or less counts as empty and hides the comment fields.
			reportParameters.Add(new ReportParameter("ShowHeaderOrderComment", (string.IsNullOrEmpty(ConvertToString(comment)) ? "False" : "True")));
			reportParameters.Add(new ReportParameter("ShowCamber", showCamber.ToString()));
			reportParameters.Add(new ReportParameter("ShowCaster", showCaster.ToString()));
			reportParameters.Add(new ReportParameter("ShowKPI", showKPI.ToString()));

			reportParameters.Add(new ReportParameter("ShowMaxTurn", showMaxTurn.ToString()));
			reportParameters.Add(new ReportParameter("ShowToe", showToe.ToString()));
			reportParameters.Add(new ReportParameter("ShowToot", showToot.ToString()));
			reportParameters.Add(new ReportParameter("HeaderAxleNo", ConvertToString(headerAxleNo)));

			reportParameters.Add(new ReportParameter("ShowComment", (string.IsNullOrEmpty(ConvertToString(comment)) ? "False" : "True")));

			reportParameters.Add(new ReportParameter("HeaderBeforeAdjustment", ConvertToString(headerBeforeAdjustment)));

			reportParameters.Add(new ReportParameter("HeaderAfterAdjustment", ConvertToString(headerAfterAdjustment)));

			reportParameters.Add(new ReportParameter("ShowTruckCamLogo", showTruckCamLogo.ToString()));
		}

		/// <summary>
		/// Decodes with Encoding.Unicode, which is UTF-16 little-endian. Null and arrays of up to
		/// two bytes return "". For example, {0x41,0x00} gives "" although it holds one character,
		/// while {0x41,0x00,0x42,0x00} gives "AB".
		/// </summary>
		private string ConvertToString(byte[] bytes)
		{
			if (bytes != null && bytes.Length > 2)
			{
				return System.Text.Encoding.Unicode.GetString(bytes);
			}

			return "";
		}

		/// <summary>
		/// Adds up, over every frame with the given FrameNumber, the axles whose type is neither
		/// primary nor secondary steering. Example: frame 1 holds a steering, a drive and a tag
		/// axle, giving 2. CreateReport shows the parallelism section only when the count is above
		/// 1. No matching frame gives 0.
		/// </summary>
		private int CountParallellismAxles(IEnumerable<Frame> frames, int frameNumber)
		{
			return frames
			 .Where(f => f.FrameNumber == frameNumber)
			 .Select(f => f.Axles)
			.Sum(frameAxles => frameAxles.Count(a => (a.AxleType != (int)AxleTypes.PrimarySteering && a.AxleType != (int)AxleTypes.SecondarySteering)));
		}

		/// <summary>
		/// Counts the primary and secondary steering axles in frames numbered 1 only. CreateReport
		/// passes the count itself, for example "2", as ShowTwinsteer rather than a True/False
		/// flag.
		/// </summary>
		private int CountSteeringAxles(IEnumerable<Frame> frames)
		{
			return frames.Where(f => f.FrameNumber == 1)
			 .Select(f => f.Axles).Sum(frameAxles => frameAxles.Count(a => (a.AxleType == (int)AxleTypes.PrimarySteering || a.AxleType == (int)AxleTypes.SecondarySteering)));
		}
		/// <summary>
		/// Picks one of four embedded RDLC definitions. ReportType 0 selects the standard pair and
		/// 1 the pair whose resource names carry MSGothic; isSplitReport then picks the split or
		/// the single layout. Any other ReportType loads nothing, so the viewer keeps whatever
		/// definition it already had. A resource name that doesn't match gives a null stream, and
		/// StreamReader then throws ArgumentNullException.
		/// </summary>
		private void LoadReport(int ReportType, bool isSplitReport)
		{
			Assembly assembly = Assembly.GetExecutingAssembly();
			switch (ReportType)
			{
				case 0:
					if (isSplitReport)
					{
						using (var reader = new StreamReader(assembly.GetManifestResourceStream("CamAlignerWheelAlignmentReport.WheelAligmentReportSplit.rdlc")))
						{
							reportViewer1.LocalReport.LoadReportDefinition(reader);
						}
					}
					else
					{
						using (var reader = new StreamReader(assembly.GetManifestResourceStream("CamAlignerWheelAlignmentReport.WheelAligmentReport.rdlc")))
						{
							reportViewer1.LocalReport.LoadReportDefinition(reader);
						}
					}
					break;
				case 1:
					if (isSplitReport)
					{
						using (var reader = new StreamReader(assembly.GetManifestResourceStream("CamAlignerWheelAlignmentReport.WheelAligmentReportSplit_MSGothic.rdlc")))
						{
							reportViewer1.LocalReport.LoadReportDefinition(reader);
						}
					}
					else
					{
						using (var reader = new StreamReader(assembly.GetManifestResourceStream("CamAlignerWheelAlignmentReport.WheelAligmentReport_MSGothic.rdlc")))
						{
							reportViewer1.LocalReport.LoadReportDefinition(reader);
						}
					}
					break;
			}
		}
		/// <summary>
		/// Builds and shows the report from the given frames. SetHeaderInformation should run
		/// first, because its parameters and showTwinsteerPlay are read here. Only
		/// LocalProcessingException is caught and written to the console; any other exception
		/// reaches the caller.
		/// </summary>
		public void CreateReport(VehicleTypes vehicleType, bool rightHandDrive, IEnumerable<Frame> frames,
			JOSAM.Math.AngleUnit toeAngleUnit = JOSAM.Math.AngleUnit.MillimetersPerMeter,
			JOSAM.Math.AngleUnit camberAngleUnit = JOSAM.Math.AngleUnit.MillimetersPerMeter,
			JOSAM.Math.AngleUnit casterAngleUnit = JOSAM.Math.AngleUnit.MillimetersPerMeter,
			JOSAM.Math.AngleUnit kpiAngleUnit = JOSAM.Math.AngleUnit.MillimetersPerMeter,
			JOSAM.Math.AngleUnit tootAngleUnit = JOSAM.Math.AngleUnit.MillimetersPerMeter,
			JOSAM.Math.AngleUnit maxturnAngleUnit = JOSAM.Math.AngleUnit.MillimetersPerMeter,
			bool isSplitReport = false,
			bool referenceAxleOptionEnabled = false,
			string referenceTranslation = "Reference",
			uint referenceColor = 0,
			int ReportType = 0)
		{
			try
			{
				ReportDataSource repDataSrc = new ReportDataSource();
				// These derived parameters are appended to the header parameters gathered earlier.
				// Calling this method again appends them a second time.
				reportParameters.Add(new ReportParameter("ShowTwinsteer", CountSteeringAxles(frames).ToString()));
				reportParameters.Add(new ReportParameter("ShowParallelismFrameOne", (CountParallellismAxles(frames, 1) > 1 ? "True" : "False")));
				reportParameters.Add(new ReportParameter("ShowParallelismFrameTwo", (CountParallellismAxles(frames, 2) > 1 ? "True" : "False")));
				reportParameters.Add(new ReportParameter("VehicleType", ((int)vehicleType).ToString()));
				reportParameters.Add(new ReportParameter("RightHandDrive", rightHandDrive.ToString()));

				// Line breaks and tabs become spaces so the reference label stays on one line, for
				// example "Ref\naxle" becomes "Ref axle". The label is then converted like the
				// header strings.
				referenceTranslation = referenceTranslation.Replace('\n', ' ');
				referenceTranslation = referenceTranslation.Replace('\t', ' ');

				referenceTranslation = JOSAM.WPFUtilities.ConvertLabviewStrings.ToString(referenceTranslation, false);

				// The split layout needs its table from CreateReportParametersSplit and the single
				// layout needs its table from CreateReportParameters. The isSplitReport value
				// passed here must match the one LoadReport uses, or the table columns won't fit
				// the definition.
				if (!isSplitReport)
				{
					CreateReportParameters reportParams = new CreateReportParameters();
					reportParams.WorkshopLogo = WorkshopLogoFilePath;
					// Only the first table of the returned data set is bound to the report.
					repDataSrc.Value = reportParams.CreateDataSet(vehicleType, rightHandDrive, frames, toeAngleUnit, camberAngleUnit, casterAngleUnit, kpiAngleUnit, tootAngleUnit, maxturnAngleUnit, referenceAxleOptionEnabled, referenceTranslation, referenceColor, showTwinsteerPlay).Tables[0];
				}
				else
				{
					CreateReportParametersSplit reportParams = new CreateReportParametersSplit();
					reportParams.WorkshopLogo = WorkshopLogoFilePath;
					repDataSrc.Value = reportParams.CreateDataSet(vehicleType, rightHandDrive, frames, toeAngleUnit, camberAngleUnit, casterAngleUnit, kpiAngleUnit, tootAngleUnit, maxturnAngleUnit, referenceAxleOptionEnabled, referenceTranslation, referenceColor, showTwinsteerPlay).Tables[0];
				}

				// Must equal the data set name declared inside the RDLC files, or the report finds
				// no data.
				repDataSrc.Name = "ReportDataset_AxleData";

				// Needed for the workshop logo, which is passed as a file URI rather than
				// embedded.
				reportViewer1.LocalReport.EnableExternalImages = true;
				// Cleared first so that a repeated call replaces the earlier data source instead
				// of adding a second one.
				reportViewer1.LocalReport.DataSources.Clear();
				reportViewer1.LocalReport.DataSources.Add(repDataSrc);
				// The definition is loaded before SetParameters so the parameter names can be
				// matched against it.
				LoadReport(ReportType, isSplitReport);
				// A parameter error is only logged here, so the viewer is still switched to print
				// layout even when some parameters were rejected.
				try
				{
					reportViewer1.LocalReport.SetParameters(reportParameters);
				}
				catch (Microsoft.Reporting.WinForms.LocalProcessingException parameterEx)
				{
					System.Console.WriteLine(parameterEx.Message + "\n" + parameterEx.InnerException);
				}
				// Print layout at 100% zoom shows the pages as they will print.
				reportViewer1.SetDisplayMode(Microsoft.Reporting.WinForms.DisplayMode.PrintLayout);
				reportViewer1.ZoomMode = Microsoft.Reporting.WinForms.ZoomMode.Percent;
				reportViewer1.ZoomPercent = 100;
			}
			catch (Microsoft.Reporting.WinForms.LocalProcessingException e)
			{
				System.Console.WriteLine(e.Message + "\n" + e.InnerException);
			}
		}
		/// <summary>
		/// Same flow as the string overload, except that the reference label arrives as UTF-16
		/// little-endian bytes. It is decoded directly, with no two-byte threshold and no
		/// ConvertLabviewStrings step. A null array makes GetString throw ArgumentNullException,
		/// which the catch below does not handle.
		/// </summary>
		public void CreateReport(VehicleTypes vehicleType, bool rightHandDrive, IEnumerable<Frame> frames,
			byte[] referenceTranslation,
			JOSAM.Math.AngleUnit toeAngleUnit = JOSAM.Math.AngleUnit.MillimetersPerMeter,
			JOSAM.Math.AngleUnit camberAngleUnit = JOSAM.Math.AngleUnit.MillimetersPerMeter,
			JOSAM.Math.AngleUnit casterAngleUnit = JOSAM.Math.AngleUnit.MillimetersPerMeter,
			JOSAM.Math.AngleUnit kpiAngleUnit = JOSAM.Math.AngleUnit.MillimetersPerMeter,
			JOSAM.Math.AngleUnit tootAngleUnit = JOSAM.Math.AngleUnit.MillimetersPerMeter,
			JOSAM.Math.AngleUnit maxturnAngleUnit = JOSAM.Math.AngleUnit.MillimetersPerMeter,
			bool isSplitReport = false,
			bool referenceAxleOptionEnabled = false,
			uint referenceColor = 0,
			int ReportType = 0)
		{
			try
			{
				string _referenceTranslation = Encoding.Unicode.GetString(referenceTranslation);
				ReportDataSource repDataSrc = new ReportDataSource();

				reportParameters.Add(new ReportParameter("ShowTwinsteer", CountSteeringAxles(frames).ToString()));
				reportParameters.Add(new ReportParameter("ShowParallelismFrameOne", (CountParallellismAxles(frames, 1) > 1 ? "True" : "False")));
				reportParameters.Add(new ReportParameter("ShowParallelismFrameTwo", (CountParallellismAxles(frames, 2) > 1 ? "True" : "False")));
				reportParameters.Add(new ReportParameter("VehicleType", ((int)vehicleType).ToString()));
				reportParameters.Add(new ReportParameter("RightHandDrive", rightHandDrive.ToString()));

				// Line breaks and tabs become spaces, as in the string overload, so the label
				// stays on one line.
				_referenceTranslation = _referenceTranslation.Replace('\n', ' ');
				_referenceTranslation = _referenceTranslation.Replace('\t', ' ');


				if (!isSplitReport)
				{
					CreateReportParameters reportParams = new CreateReportParameters();
					reportParams.WorkshopLogo = WorkshopLogoFilePath;
					repDataSrc.Value = reportParams.CreateDataSet(vehicleType, rightHandDrive, frames, toeAngleUnit, camberAngleUnit, casterAngleUnit, kpiAngleUnit, tootAngleUnit, maxturnAngleUnit, referenceAxleOptionEnabled, _referenceTranslation, referenceColor, showTwinsteerPlay).Tables[0];
				}
				else
				{
					CreateReportParametersSplit reportParams = new CreateReportParametersSplit();
					reportParams.WorkshopLogo = WorkshopLogoFilePath;
					repDataSrc.Value = reportParams.CreateDataSet(vehicleType, rightHandDrive, frames, toeAngleUnit, camberAngleUnit, casterAngleUnit, kpiAngleUnit, tootAngleUnit, maxturnAngleUnit, referenceAxleOptionEnabled, _referenceTranslation, referenceColor, showTwinsteerPlay).Tables[0];
				}

				repDataSrc.Name = "ReportDataset_AxleData";

				reportViewer1.LocalReport.EnableExternalImages = true;
				reportViewer1.LocalReport.DataSources.Clear();
				reportViewer1.LocalReport.DataSources.Add(repDataSrc);
				LoadReport(ReportType, isSplitReport);
				try
				{
					reportViewer1.LocalReport.SetParameters(reportParameters);
				}
				catch (Microsoft.Reporting.WinForms.LocalProcessingException parameterEx)
				{
					System.Console.WriteLine(parameterEx.Message + "\n" + parameterEx.InnerException);
				}
				reportViewer1.SetDisplayMode(Microsoft.Reporting.WinForms.DisplayMode.PrintLayout);
				reportViewer1.ZoomMode = Microsoft.Reporting.WinForms.ZoomMode.Percent;
				reportViewer1.ZoomPercent = 100;

			}
			catch (Microsoft.Reporting.WinForms.LocalProcessingException e)
			{
				System.Console.WriteLine(e.Message + "\n" + e.InnerException);
			}

		}
		/// <summary>
		/// Subscribed in InitializeComponent. Only a rendering without an exception enables
		/// printing; a failed rendering leaves canPrint as it was.
		/// </summary>
		void ReportViewer1_RenderingComplete(object sender, Microsoft.Reporting.WinForms.RenderingCompleteEventArgs e)
		{
			if(e.Exception == null)
			{
				this.canPrint = true;
			}
		}
		public bool CanPrint()
		{
			return canPrint;
		}
		/// <summary>
		/// Does nothing until a rendering has succeeded. Otherwise it opens the viewer's print
		/// dialog for the current report.
		/// </summary>
		public void PrintOut()
		{
			if (canPrint)
			{
				reportViewer1.PrintDialog();
			}
		}

		/// <summary>
		/// Workshop logo file path
		/// </summary>
		public string WorkshopLogoFilePath { get; set; }

		/// <summary>
		/// Creates a frame
		/// </summary>
		public Frame CreateFrame()
		{
			// Returns a new, unattached instance. It is stored only if the caller passes it to
			// AddFrame.
			return new Frame();
		}

		/// <summary>
		/// Add frame
		/// </summary>
		public void AddFrame(Frame f)
		{
			// Duplicates are not checked, so the same frame can be added more than once.
			frames.Add(f);
		}

		/// <summary>
		/// Clear frames
		/// </summary>
		public void ClearFrames()
		{
			// Empties the list that GetFrames returns. Report creation is not affected, since
			// CreateReport takes its frames as an argument.
			frames.Clear();
		}

		/// <summary>
		/// Creates a axle
		/// </summary>
		public Axle CreateAxle()
		{
			// Returns a new, unattached instance. It is stored only if the caller passes it to
			// AddAxle.
			return new Axle();
		}

		/// <summary>
		/// Add axle
		/// </summary>
		public void AddAxle(Axle a)
		{
			// Duplicates are not checked, so the same axle can be added more than once.
			axles.Add(a);
		}

		/// <summary>
		/// Clear axles
		/// </summary>
		public void ClearAxles()
		{
			axles.Clear();
		}

		/// <summary>
		/// Creates a wheel
		/// </summary>
		public Wheel CreateWheel()
		{
			// Returns a new, unattached instance. It is stored only if the caller passes it to
			// AddWheel.
			return new Wheel();
		}

		/// <summary>
		/// Add wheel
		/// </summary>
		public void AddWheel(Wheel w)
		{
			wheels.Add(w);
		}

		/// <summary>
		/// Clear wheel
		/// </summary>
		public void ClearWheels()
		{
			wheels.Clear();
		}

		/// <summary>
		/// Return a new instance of frame criteria 
		/// </summary>
		public FrameCriteria CreateFrameCriteria()
		{
			// Only creates the object; nothing in this class keeps criteria instances.
			return new FrameCriteria();
		}

		/// <summary>
		/// Return a new instance of axle criteria 
		/// </summary>
		public AxleCriteria CreateAxleCriteria()
		{
			return new AxleCriteria();
		}

		/// <summary>
		/// Return a new instance of wheel criteria 
		/// </summary>
		public WheelCriteria CreateWheelCriteria()
		{
			return new WheelCriteria();
		}


		/// <summary>
		/// Returns a new list holding the same elements. Adding to or removing from it does not
		/// change the stored list.
		/// </summary>
		public List<Wheel> GetWheels()
		{
			List<Wheel> tmp = new List<Wheel>();
			tmp.AddRange(wheels);
			return tmp;
		}

		/// <summary>
		/// Returns a new list holding the same elements as axles. Changes to that list leave the
		/// field untouched.
		/// </summary>
		public List<Axle> GetAxles()
		{
			List<Axle> tmp = new List<Axle>();
			tmp.AddRange(axles);
			return tmp;
		}

		/// <summary>
		/// Returns a new list holding the same elements as frames. Changes to that list leave the
		/// field untouched.
		/// </summary>
		public List<Frame> GetFrames()
		{
			List<Frame> tmp = new List<Frame>();
			tmp.AddRange(frames);
			return tmp;
		}

		/// <summary>
		/// The components container owns the BindingSource. The report viewer sits in Controls and
		/// is released by base.Dispose.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Creates a BindingSource over ReportDataset's AxleData member, but CreateReport binds its
		/// own ReportDataSource and does not use it. Also docks the viewer to fill the 790 by 629
		/// control and hooks RenderingComplete, which is what enables printing.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.AxleDataBindingSource = new BindingSource(this.components);
			this.ReportDataset = new ReportDataset();
			this.reportViewer1 = new Microsoft.Reporting.WinForms.ReportViewer();
			((System.ComponentModel.ISupportInitialize)(this.AxleDataBindingSource)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ReportDataset)).BeginInit();
			this.SuspendLayout();
			// 
			// AxleDataBindingSource
			// 
			this.AxleDataBindingSource.DataMember = "AxleData";
			this.AxleDataBindingSource.DataSource = this.ReportDataset;
			// 
			// ReportDataset
			// 
			this.ReportDataset.DataSetName = "ReportDataset";
			this.ReportDataset.SchemaSerializationMode = SchemaSerializationMode.IncludeSchema;
			// 
			// reportViewer1
			// 
			this.reportViewer1.Dock = DockStyle.Fill;
			this.reportViewer1.Location = new Point(0, 0);
			this.reportViewer1.Name = "reportViewer1";
			this.reportViewer1.ServerReport.BearerToken = null;
			this.reportViewer1.Size = new Size(790, 629);
			this.reportViewer1.TabIndex = 0;
			this.reportViewer1.RenderingComplete += new Microsoft.Reporting.WinForms.RenderingCompleteEventHandler(ReportViewer1_RenderingComplete);
			// 
			// ReportView
			// 
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Controls.Add(this.reportViewer1);
			this.Name = "ReportView";
			this.Size = new Size(790, 629);
			((System.ComponentModel.ISupportInitialize)(this.AxleDataBindingSource)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ReportDataset)).EndInit();
			this.ResumeLayout(false);
		}
	}

}
