/*
 * Drives ReportView through header setup and CreateReport, then reads what its first child control
 * shows: either its text split into lines, or the DataTable bound as the first data source of its
 * local report. The header tests use both the string and the byte-array overloads; the parallelism
 * tests build frames of up to four axles, ignore any exception from CreateReport and then read
 * each frame's Parallelism.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using CamAlignerWheelAlignmentReport;
using Microsoft.Reporting.WinForms;
using Xunit;

namespace Tests
{
    public class ReportViewTests
    {
        // Makes the report of frames without axles; returns the lines the viewer shows.
        private static string[] Render(ReportView view, bool split = false, int type = 0)
        {
            view.CreateReport(VehicleTypes.Truck, false, new[] { view.CreateFrame() }, isSplitReport: split, ReportType: type);
            // The lines are compared whole, so an assert such as "OrderStr: A-17" needs the exact
            // label, colon and spacing.
            return view.Controls[0].Text.Split(new[] { Environment.NewLine }, StringSplitOptions.None);
        }

        private static byte[] U(string text)
        {
            // Encoding.Unicode is little-endian UTF-16, so each character becomes two bytes with
            // the low byte first.
            return Encoding.Unicode.GetBytes(text);
        }

        /// <summary>
        /// Marks an axle with no out-of-square value in the frames below, and appears as the
        /// expected parallelism where the data expect none.
        /// </summary>
        private const double None = -100000;
        /// <summary>
        /// Value i of a frame picks Types[i], so a frame takes at most four out-of-square values; a
        /// fifth would index past the array.
        /// </summary>
        private static readonly AxleTypes[] Types = { AxleTypes.PrimarySteering, AxleTypes.SecondarySteering, AxleTypes.TagAxle, AxleTypes.NonSteering };

        // A frame of a primary steering, a secondary steering, a tag and a non-steering axle, as many as out-of-square values are given
        private static Frame Frame(int number, int adjustment, params double[] outOfSquares)
        {
            return new Frame { FrameNumber = number, Adjustment = adjustment,
                Axles = outOfSquares.Select((outOfSquare, i) => new Axle { AxleNumber = i + 1, AxleType = (int)Types[i], OutOfSquare = outOfSquare }).ToList() };
        }

        // The parallelism is worked out before the axle pictures, which are drawn with WPF: where WPF is missing, the report stops there
        private static void CreateReport(bool split, params Frame[] frames)
        {
            // Record.Exception returns the exception instead of throwing it, and the result is
            // dropped, so the caller's assertion always runs.
            Record.Exception(() => new ReportView().CreateReport(VehicleTypes.Truck, false, frames, isSplitReport: split));
        }

        [Fact]
        public void HeaderFromTextIsShown()
        {
            var view = new ReportView();
            // The manufacturer is passed as byte-pair text and the assert expects it decoded, so
            // the string overload decodes such text too.
            view.SetHeaderInformation("A-17", "ABC123", manufacturer: "V\0o\0l\0v\0o\0");
            string[] lines = Render(view);
            Assert.Contains("OrderStr: A-17", lines);
            Assert.Contains("LicensNo: ABC123", lines);
            Assert.Contains("Manufacturer: Volvo", lines);
            // No date was given, so the expected line is today's date in the current culture's
            // short format.
            Assert.Contains("Date: " + DateTime.Now.ToShortDateString(), lines);
        }

        [Fact]
        public void HeaderFromLabviewBytesIsShown()
        {
            var view = new ReportView();
            byte[] n = null;
            // orderStr, regNo, headerDate, date, headerOrderStr, headerVehicletype, headerManufacturer, manufacturer, headerModel, model, ...
            view.SetHeaderInformation(U("A-17"), U("ABC123"), U("Datum"), U("2024-05-01"), n, n, n, U("Volvo"), n, new byte[] { 65, 0 },
                n, n, n, n, n, n, n, n, n, n, n, n, n, n, n, n, n, n, n, n, n, n, n, n);
            string[] lines = Render(view);
            Assert.Contains("OrderStr: A-17", lines);
            Assert.Contains("HeaderDate: Datum", lines);
            Assert.Contains("Date: 2024-05-01", lines);
            Assert.Contains("Manufacturer: Volvo", lines);
            Assert.Contains("Model: ", lines);
        }

        [Theory]
        [InlineData(false, true)]
        [InlineData(true, true)]
        [InlineData(false, false)]
        [InlineData(true, false)]
        public void ReportWithoutAxlesHasOneRowWithTheWorkshopLogo(bool split, bool logoFile)
        {
            string logo = Path.GetTempFileName();
            File.WriteAllBytes(logo, new byte[] { 1, 2, 3 });
            // The false case names a file that does not exist, so the report has to fall back to
            // its own picture.
            var view = new ReportView { WorkshopLogoFilePath = logoFile ? logo : logo + ".missing" };
            view.SetHeaderInformation("A-17", "ABC123");
            view.CreateReport(VehicleTypes.Truck, false, new[] { view.CreateFrame() }, U("Reference"), isSplitReport: split);
            DataTable table = (DataTable)((ReportViewer)view.Controls[0]).LocalReport.DataSources[0].Value;
            // Assert.Single checks that there is exactly one row and returns it, here the only row
            // of a report with no axles.
            byte[] shown = (byte[])Assert.Single(table.Rows.Cast<DataRow>())["WorkshopLogo"];
            // without the file: the blank Empty picture, as PNG
            byte[] expected = logoFile ? new byte[] { 1, 2, 3 } : new byte[] { 0x89, (byte)'P', (byte)'N', (byte)'G' };
            // Only the leading bytes are compared, which is enough to tell the file's bytes from a
            // PNG.
            Assert.Equal(expected, shown.Take(expected.Length));
            Assert.True(view.CanPrint());
            File.Delete(logo);
        }

        [Theory]
        [InlineData(false, 0)]
        [InlineData(true, 0)]
        [InlineData(false, 1)]
        [InlineData(true, 1)]
        public void EveryDefinitionDeclaresEveryParameter(bool split, int type)
        {
            var view = new ReportView();
            view.SetHeaderInformation("A-17", "ABC123");
            // one undeclared parameter and the viewer gets none
            Assert.Contains("OrderStr: A-17", Render(view, split, type));
        }

        /// <summary>
        /// In these rows the expected 2 is the tag's 3 less the primary's 1, with the non-steering
        /// 9 left out; when only the non-steering value is given, None is expected.
        /// </summary>
        [Theory]
        [InlineData(false, 1.0, None, 3.0, 9.0, 2.0)]
        [InlineData(true, 1.0, None, 3.0, 9.0, 2.0)]
        [InlineData(false, None, None, None, 9.0, None)]
        [InlineData(true, None, None, None, 9.0, None)]
        public void MeasuredParallelismIsOfTheSteeringAndTagAxles(bool split, double primary, double secondary, double tag, double nonSteering, double expected)
        {
            Frame measured = Frame(1, 0, primary, secondary, tag, nonSteering);
            CreateReport(split, measured);
            Assert.Equal(expected, measured.Parallelism, 6);
        }

        [Theory]
        [InlineData(false, None)]
        [InlineData(true, 0.0)]
        public void AdjustedParallelismSkipsAnAxleWithoutOutOfSquare(bool split, double expected)
        {
            // one value alone gives no parallelism
            Frame adjusted = Frame(1, 1, None, None, None);
            // The second frame shares frame number 1 with adjustment 0; only the split report
            // gives 0.0 here, while the other keeps None.
            CreateReport(split, adjusted, Frame(1, 0, None, 2.0, None));
            Assert.Equal(expected, adjusted.Parallelism, 6);
        }

        [Fact]
        public void SplitAdjustedParallelismIsOfItsOwnFrame()
        {
            Frame adjusted = Frame(1, 1, 1.5, None);
            // Frame 2's values 5 and 9 do not enter: the expected 0.5 is the adjusted 1.5 against
            // frame 1's 1.0.
            CreateReport(true, adjusted, Frame(1, 0, 1.0, 2.0), Frame(2, 0, 5.0, 9.0), Frame(2, 1, 5.0, 9.0));
            Assert.Equal(0.5, adjusted.Parallelism, 6);
        }

        [Fact]
        public void HelloSaysHello()
        {
            TextWriter console = Console.Out;
            var output = new StringWriter();
            Console.SetOut(output);
            try
            {
                test2.hello();
            }
            finally
            {
                // Restoring Console.Out in finally keeps later output from going into the
                // StringWriter, even if hello throws.
                Console.SetOut(console);
            }
            Assert.Equal("hello" + Environment.NewLine, output.ToString());
        }
    }
}
