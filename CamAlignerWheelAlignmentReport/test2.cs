/*
 * Writes the word hello to the console when hello is called.
 */
using System;

namespace CamAlignerWheelAlignmentReport
{
	public static class test2
	{
		public static void hello()
		{
			Console.WriteLine("hello");
		}
	}
}
