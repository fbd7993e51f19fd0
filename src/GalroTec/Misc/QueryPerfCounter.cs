/*
 * Times a span of code with the Windows high-resolution counter. The constructor reads the tick
 * rate, Start and Stop record counter readings, and Duration turns their difference into
 * nanoseconds per iteration.
 */
using System.Runtime.InteropServices;
using System.ComponentModel;

namespace GalroTec.Misc
{
	public class QueryPerfCounter
	{
		[DllImport("KERNEL32")]
		static extern bool QueryPerformanceCounter(out long lpPerformanceCount);

		[DllImport("Kernel32.dll")]
		static extern bool QueryPerformanceFrequency(out long lpFrequency);

		private long start,stop;
		private readonly long frequency;
		private readonly decimal multiplier = new decimal(1000000000.0);

		public QueryPerfCounter()
		{
			if(!QueryPerformanceFrequency(out frequency))
            {
                throw new Win32Exception();
            }
		}

		public void Start()
		{
			QueryPerformanceCounter(out start);
		}

		public void Stop()
		{
			QueryPerformanceCounter(out stop);
		}

		/// <summary>
		/// For example, 3,000,000 ticks at 10,000,000 per second over 1000 iterations gives 300,000
		/// ns.
		/// </summary>
		public double Duration(int iterations)
		{
			return (((stop - start) * (double) multiplier) / frequency) / iterations;
		}
	}
}
