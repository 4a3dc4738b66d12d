/*
 * Orders axle rows by FrameNumber, then by AxleNumber, both ascending, so frame 1 axle 3 sorts
 * before frame 2 axle 1, and rows that match on both compare as 0.
 */
using System.Collections.Generic;

namespace CamAlignerWheelAlignmentReport
{
	class RowCompare : IComparer<ReportDataset.AxleDataRow>
	{
		public int Compare(ReportDataset.AxleDataRow x, ReportDataset.AxleDataRow y)
		{
			int returnvalue = 0;

			if (x.FrameNumber == y.FrameNumber) {
				if (x.AxleNumber == y.AxleNumber)
				{
					returnvalue = 0;
				}
				else if (x.AxleNumber < y.AxleNumber)
				{
					returnvalue = -1;
				}
				else
				{
					returnvalue = 1;
				}
			}
			if (x.FrameNumber < y.FrameNumber)
				returnvalue = -1;
			if (x.FrameNumber > y.FrameNumber)
				returnvalue = 1;


			return returnvalue;
		}
	}
}
