/*
 * Turns axle measurements into PNG byte arrays for the report. For a single axle, a WPF vector
 * control is built in a Viewbox, laid out, rendered to a temporary PNG file, read back as bytes,
 * and the file is deleted. For the parallelism strip, one small image is rendered this way for
 * each non-steering axle, stacked into a System.Drawing bitmap, and an arrow marks the chosen
 * axle. Throughout, an angle or out-of-square value of -100000 is treated as no value, and the
 * control's setter is skipped.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using System.Text;
using System.IO;
using System.Drawing;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using VectorControls;
using System.Drawing.Imaging;

namespace CamAlignerWheelAlignmentReport
{
	class Utilities
	{
		/// <summary>
		/// Loaded from resources by both constructors; drawn next to the selected axle in
		/// GetParallelismImage.
		/// </summary>
		Bitmap arrow;
		private bool rightSteered;

		public Utilities()
		{
			InitializeParallelismImages();
		}

		public Utilities(bool rightSteered)
		{
			this.rightSteered = rightSteered;
			InitializeParallelismImages();
		}

		/// <summary>
		/// referenceOptionEnabled is passed to CreateCanvas as isAxleReference; if reading the file
		/// throws, the result is an empty array, and the finally block removes the temporary PNG
		/// either way.
		/// </summary>
		public byte[] VectorAxle(AxleTypes axleType, double leftWheelAngle, double rightWheelAngle, double outOfSquare
			, bool driven, int imageWidth, int imageHeight, bool rightHandDrive = false, bool referenceOptionEnabled = false
			, string referenceTranslation = "Reference", uint referenceColor = 0)
		{
			Viewbox surface = CreateCanvas(axleType, driven, leftWheelAngle, rightWheelAngle, outOfSquare, imageWidth, imageHeight, rightHandDrive, referenceOptionEnabled, referenceTranslation, referenceColor);
			string path = CreatePNG(imageWidth, imageHeight, surface);
			try
			{
				return FilePathToArray(path);

			}
			catch (Exception ex)
			{
				return new byte[0];
			}
			finally
			{
				if (File.Exists(path))
				{
					File.Delete(path);
				}
			}
		}

		/// <summary>
		/// The Viewbox scales its child to imageWidth by imageHeight; the grid's second row is 26
		/// px high and holds the reference legend.
		/// </summary>
		private static Viewbox CreateCanvas(AxleTypes axleType, bool driven, double leftWheelAngle, double rightWheelAngle, double outOfSquare, int imageWidth, int imageHeight, bool rightHandDrive, bool isAxleReference = false, string referenceTranslation = "Reference", uint referenceColor = 0)
		{
			var surface = new Viewbox();
			Grid axleGrid = new Grid();
			axleGrid.RowDefinitions.Add(new RowDefinition());
			axleGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(26, GridUnitType.Pixel) });
			if (isAxleReference)
			{
				// Dark green (0,128,0) is the default legend background; a referenceColor of 0
				// keeps it.
				SolidColorBrush backgroundReferenceColor = new SolidColorBrush(System.Windows.Media.Color.FromRgb(0, 128, 0));
				if (referenceColor != 0)
				{
					// On little-endian hosts this reads the value as 0xRRGGBB and ignores the top
					// byte: 0x00FF8000 gives R=255, G=128, B=0.
					byte[] bytes = BitConverter.GetBytes(referenceColor);
					backgroundReferenceColor = new SolidColorBrush(System.Windows.Media.Color.FromRgb(bytes[2], bytes[1], bytes[0]));
				}

				TextBlock referenceLegend = new TextBlock
				{
					MaxWidth = 225,
					Text = referenceTranslation,
					FontSize = 18,
					FontWeight = FontWeights.Bold,
					Background = backgroundReferenceColor,
					TextAlignment = TextAlignment.Center,
					Foreground = new SolidColorBrush(Colors.White)
				};
				axleGrid.Children.Add(referenceLegend);
				// Tag axles overlay the legend at the bottom of row 0, above the drawing through
				// ZIndex 1, with a 5 px bottom margin; other grid-based types put it in row 1.
				if (axleType != AxleTypes.TagAxle)
				{
					Grid.SetRow(referenceLegend, 1);
				}
				else
				{
					referenceLegend.VerticalAlignment = VerticalAlignment.Bottom;
					referenceLegend.SetValue(Panel.ZIndexProperty, 1);
					Grid.SetRow(referenceLegend, 0);
					referenceLegend.Margin = new Thickness(0, 0, 0, 5);
				}
			}

			switch (axleType)
			{
				case AxleTypes.PrimarySteering:
					Steering primarySteering = new Steering();
					primarySteering.Margin = new Thickness(10);
					// After the control is mirrored, the two angles are swapped: left 0.2 and
					// right -0.1 become SetLeftToe(-0.1) and SetRightToe(0.2).
					if (rightHandDrive)
					{
						primarySteering.RightHandDrive();
						var originalRight = rightWheelAngle;
						var originalLeft = leftWheelAngle;
						leftWheelAngle = originalRight;
						rightWheelAngle = originalLeft;
					}
					if (leftWheelAngle != -100000) { primarySteering.SetLeftToe(leftWheelAngle); }
					if (rightWheelAngle != -100000) { primarySteering.SetRightToe(rightWheelAngle); }
					// Both steering cases make the control the Viewbox child in place of axleGrid,
					// so the reference legend is not shown for them.
					surface.Child = primarySteering;
					break;

				case AxleTypes.SecondarySteering:
					OtherSteering secondarySteering = new OtherSteering();
					secondarySteering.Margin = new Thickness(10);
					if (leftWheelAngle != -100000) { secondarySteering.SetLeftToe(leftWheelAngle); }
					if (rightWheelAngle != -100000) { secondarySteering.SetRightToe(rightWheelAngle); }

					surface.Child = secondarySteering;
					break;

				case AxleTypes.TagAxle:
					TAG tagAxle = new TAG();
					tagAxle.Margin = new Thickness(10);
					tagAxle.Width = 225;
					tagAxle.Height = 100;
					if (leftWheelAngle != -100000) { tagAxle.SetLeftToe(leftWheelAngle); }
					if (rightWheelAngle != -100000) { tagAxle.SetRightToe(rightWheelAngle); }
					axleGrid.Children.Add(tagAxle);
					surface.Child = axleGrid;
					break;

				// These types share one drawing that uses only outOfSquare and ignores the wheel
				// angles; driven selects NonSteeringDr, otherwise NonSteering at 225x100.
				// NonSteeringSingle matches no case, so the Viewbox gets no child.
				case AxleTypes.NonSteering:
				case AxleTypes.ReferenceAxle:
				case AxleTypes.NonSteeringDriven:
				case AxleTypes.IndependentPrimarySteering:
				case AxleTypes.IndependentSecondarySteering:
				case AxleTypes.IndependentNonSteering:
				case AxleTypes.IndependentTagAxle:
					if (driven)
					{
						NonSteeringDr nonSteeringDriven = new NonSteeringDr();
						nonSteeringDriven.Margin = new Thickness(10);
						if (outOfSquare != -100000) { nonSteeringDriven.SetOutOfSquare(outOfSquare); }
						axleGrid.Children.Add(nonSteeringDriven);
						surface.Child = axleGrid;
					}
					else
					{
						NonSteering nonSteeringAxle = new NonSteering();
						nonSteeringAxle.Margin = new Thickness(10);
						nonSteeringAxle.Width = 225;
						nonSteeringAxle.Height = 100;
						if (outOfSquare != -100000) { nonSteeringAxle.SetOutOfSquare(outOfSquare); }
						axleGrid.Children.Add(nonSteeringAxle);
						surface.Child = axleGrid;
					}
					break;
			}

			// The Viewbox is never shown in a window, so Measure and Arrange must run here;
			// without layout, RenderTargetBitmap would render nothing.
			surface.Measure(new System.Windows.Size(imageWidth, imageHeight));
			surface.Arrange(new Rect(new System.Windows.Size(imageWidth, imageHeight)));
			return surface;
		}

		/// <summary>
		/// Rendering at 96 DPI makes one device-independent unit equal one pixel; GetTempFileName
		/// creates the file, and the caller must delete the returned path.
		/// </summary>
		private string CreatePNG(int imageWidth, int imageHeight, Viewbox surface)
		{

			RenderTargetBitmap renderTargetBitmap = new RenderTargetBitmap(imageWidth, imageHeight, 96, 96, PixelFormats.Pbgra32);
			renderTargetBitmap.Render(surface);
			string path = System.IO.Path.GetTempFileName();
			using (var fileStream = new System.IO.FileStream(path, System.IO.FileMode.Create))
			{
				var bitmapEncoder = new PngBitmapEncoder()
				{
					Frames = { BitmapFrame.Create(renderTargetBitmap) }
				};
				bitmapEncoder.Save(fileStream);
			}
			return path;
		}

		/// <summary>
		/// Encodes the image as PNG in memory, rewinds the stream and copies its whole length into
		/// a new array.
		/// </summary>
		public byte[] ImageAsByteArray(System.Drawing.Image image)
		{
			byte[] imageBytes;
			using (MemoryStream ms = new MemoryStream())
			{
				image.Save(ms, System.Drawing.Imaging.ImageFormat.Png);
				ms.Flush();
				ms.Position = 0;
				imageBytes = new byte[ms.Length];
				ms.Read(imageBytes, 0, (int)ms.Length);
				ms.Close();
			}
			return imageBytes;
		}

		/// <summary>
		/// Returns an empty array when the file does not exist; otherwise it reads the file in one
		/// Read call sized to its length.
		/// </summary>
		public byte[] FilePathToArray(string path)
		{
			byte[] buffer = new byte[0];
			if (File.Exists(path))
			{
				using (FileStream fs = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.Read))
				{
					buffer = new byte[fs.Length];
					fs.Read(buffer, 0, (int)fs.Length);
				}
			}
			return buffer;
		}

		/// <summary>
		/// The bitmap is 80 px wide and 33 px tall per non-steering axle, so three axles give
		/// 80x99; rows follow ascending axle number, and each row's 60x28 drawing sits at x=20,
		/// y+2.
		/// </summary>
		public byte[] GetParallelismImage(Axle axle, IEnumerable<Axle> measuredAxles, IEnumerable<Axle> adjustedAxles, bool referenceAxleOptionEnabled = false)
		{
			SortedList measuredNonSteeringAxles = new SortedList();
			SortedList adjustedNonSteeringAxles = new SortedList();
			byte[] bytes = new byte[0];
			measuredNonSteeringAxles = SortNonSteeringOnly(measuredAxles);
			adjustedNonSteeringAxles = SortNonSteeringOnly(adjustedAxles);
			using (Bitmap outputImage = new Bitmap(80, 33 * measuredNonSteeringAxles.Count))
			{
				using (Graphics drawer = Graphics.FromImage(outputImage))
				{
					drawer.Clear(System.Drawing.Color.White);
					int y = 0;
					Axle finalAxle = null;
					foreach (Axle measuredAxle in measuredNonSteeringAxles.Values)
					{
						finalAxle = measuredAxle;
						foreach (Axle adjustedAxle in adjustedNonSteeringAxles.Values)
						{
							// An adjusted axle replaces the measured one only when its number
							// matches and its OutOfSquare is set; keys are unique after
							// SortNonSteeringOnly, so at most one can match.
							if (measuredAxle.AxleNumber == adjustedAxle.AxleNumber)
							{
								if (adjustedAxle.OutOfSquare != -100000)
									finalAxle = adjustedAxle;
							}
						}
						// Always drawn as non-driven, with no reference legend and zero wheel
						// angles, so only out-of-square is shown.
						Viewbox surface = CreateCanvas((AxleTypes)finalAxle.AxleType, false, 0, 0, finalAxle.OutOfSquare, 60, 28, false, false);
						string nonSteeringPngFile = CreatePNG(60, 28, surface);
						if (File.Exists(nonSteeringPngFile))
						{
							using (System.Drawing.Image drawingImage = System.Drawing.Image.FromFile(nonSteeringPngFile))
							{
								drawer.DrawImage(drawingImage, 20, y + 2, drawingImage.Width, drawingImage.Height);
							}
						}
						// Deleted only after the using block has disposed the image, since
						// Image.FromFile keeps the file locked until then.
						File.Delete(nonSteeringPngFile);
						// The second axle row in the example starts at y=33, so its arrow lands at
						// y=42.
						if (finalAxle.AxleNumber == axle.AxleNumber)
						{
							drawer.DrawImage(arrow, 0, y + 9, arrow.Width, arrow.Height);
						}
						y = y + 33;
					}
					bytes = ImageAsByteArray(outputImage);
				}
			}
			return bytes;
		}

		/// <summary>
		/// Keyed by AxleNumber, so values come out in ascending axle order; the first axle seen for
		/// a number is kept and later duplicates are skipped. A null input gives an empty list, and
		/// NonSteeringDriven axles are left out.
		/// </summary>
		private SortedList SortNonSteeringOnly(IEnumerable<Axle> axles)
		{
			SortedList axlesSorted = new SortedList();
			if (axles != null)
			{
				foreach (Axle axle in axles)
				{
					if (!(axlesSorted.ContainsKey(axle.AxleNumber)))
					{
						if (axle.AxleType == (int)AxleTypes.NonSteering
							|| axle.AxleType == (int)AxleTypes.IndependentNonSteering
							|| axle.AxleType == (int)AxleTypes.TagAxle
							|| axle.AxleType == (int)AxleTypes.IndependentTagAxle
							|| axle.AxleType == (int)AxleTypes.ReferenceAxle)
							axlesSorted.Add(axle.AxleNumber, axle);
					}
				}
			}
			return axlesSorted;
		}

		private void InitializeParallelismImages()
		{
			arrow = Properties.Resources.Arrow;
		}
	}
}
