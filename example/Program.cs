// An example host of the report library: a Form with a ReportView that shows the report of a two-axle truck,
// measured and adjusted. Started with --no-axles, the frames hold no axles, whose pictures need WPF.
using System;
using System.Windows.Forms;
using CamAlignerWheelAlignmentReport;

namespace ReportExample
{
	static class Program
	{
		[STAThread]
		static void Main(string[] args)
		{
			// The axles are included unless "--no-axles" is one of the arguments; IndexOf gives -1
			// when it is absent.
			bool withAxles = Array.IndexOf(args, "--no-axles") < 0;
			Form form = new Form { Text = "Alignment report", Width = 820, Height = 720 };
			ReportView view = new ReportView { Dock = DockStyle.Fill };
			Button print = new Button { Text = "Print", Dock = DockStyle.Bottom };
			form.Controls.Add(view);
			form.Controls.Add(print);

			view.SetHeaderInformation("4711", "ABC 123", date: DateTime.Today.ToShortDateString(),
				manufacturer: "Volvo", model: "FH16", modelYear: "2021", milage: "152000",
				mechanic: "Erik", owner: "Nordic Haulage", workshopName: "Truck Service");
			// The measured frame uses toe 2.5 and the adjusted one 0.5. Traced through CreateAxle
			// and CreateWheel, the measured steering axle gets total toe 5 against a limit of -1
			// to 3, and wheel toe 2.5 against a maximum of 1.5. The adjusted frame gets total toe
			// 1 and wheel toe 0.5, both within limits.
			view.AddFrame(CreateFrame(view, 0, withAxles, 2.5));
			view.AddFrame(CreateFrame(view, 1, withAxles, 0.5));
			view.CreateReport(VehicleTypes.Truck, false, view.GetFrames());

			// The button state is read once, after the report is created, and is not updated
			// afterwards.
			print.Enabled = view.CanPrint();
			print.Click += delegate { view.PrintOut(); };
			Application.Run(form);
		}

		// Frame 1, measured (adjustment 0) or adjusted (1): a steering and a driven non-steering axle
		static Frame CreateFrame(ReportView view, int adjustment, bool withAxles, double toe)
		{
			Frame frame = view.CreateFrame();
			frame.FrameNumber = 1;
			frame.Adjustment = adjustment;
			frame.FrameCriteria = view.CreateFrameCriteria();
			// The view's axle list is cleared and refilled for each frame, and what GetAxles then
			// returns becomes this frame's axles. With --no-axles nothing is added before it is
			// read.
			view.ClearAxles();
			if (withAxles)
			{
				view.AddAxle(CreateAxle(view, 1, AxleTypes.PrimarySteering, false, toe));
				// The driven axle gets half the toe. For the measured frame that is 1.25 per
				// wheel, total toe 2.5 and out of square 0.3125.
				view.AddAxle(CreateAxle(view, 2, AxleTypes.NonSteering, true, toe / 2));
			}
			frame.Axles = view.GetAxles();
			return frame;
		}

		static Axle CreateAxle(ReportView view, int number, AxleTypes type, bool driven, double toe)
		{
			Axle axle = view.CreateAxle();
			axle.AxleNumber = number;
			axle.AxleType = (int)type;
			axle.Driven = driven;
			// Both wheels get the same toe, so total toe is twice the per-wheel value. Toe 2.5
			// gives total toe 5 and out of square 0.625.
			axle.TotalToe = 2 * toe;
			axle.OutOfSquare = toe / 4;
			axle.AxleCriteria = view.CreateAxleCriteria();
			axle.AxleCriteria.MinTotalToe = -1;
			axle.AxleCriteria.MaxTotalToe = 3;
			// The wheel list is cleared per axle for the same reason as the axle list in
			// CreateFrame.
			view.ClearWheels();
			view.AddWheel(CreateWheel(view, false, toe));
			view.AddWheel(CreateWheel(view, true, toe));
			axle.Wheels = view.GetWheels();
			return axle;
		}

		static Wheel CreateWheel(ReportView view, bool rightWheel, double toe)
		{
			Wheel wheel = view.CreateWheel();
			wheel.RightWheel = rightWheel;
			wheel.Toe = toe;
			// The camber of 4.5 is fixed and falls inside the 0 to 8.7 limits below in both
			// frames.
			wheel.Camber = 4.5;
			wheel.WheelCriteria = view.CreateWheelCriteria();
			wheel.WheelCriteria.MinToe = -0.5;
			wheel.WheelCriteria.MaxToe = 1.5;
			wheel.WheelCriteria.MinCamber = 0;
			wheel.WheelCriteria.MaxCamber = 8.7;
			return wheel;
		}
	}
}
