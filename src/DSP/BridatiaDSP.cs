using System;
using DSP;

	//Calculates the output of a single second-order Butterworth lowpass filter section.
	public class LowpassFilterButterworthSection
	{
		protected double gain;
		protected FIRFilterImplementation firFilter = new FIRFilterImplementation(3);
		protected IIRFilterImplementation iirFilter = new IIRFilterImplementation(2);
		protected Double[] a = new Double[3];
		protected Double[] b = new Double[2];
        /// <summary>
        /// One second-order stage of an n-th order Butterworth lowpass, discretised by the bilinear
        /// transform. The cutoff is prewarped through tan so the -3 dB point lands on
        /// cutoffFrequencyHz. Each instance keeps its own delay state, so it must see one sample
        /// stream only.
        /// </summary>
        public LowpassFilterButterworthSection(double cutoffFrequencyHz, double k, double n, double Fs)
		{
			// k is the 1-referenced section number (1...n/2)
			// n is the filter order (must be even)
			// Fs is the sampling frequency (1/Ts)
			// cutoffFrequencyHz is the filter cut-off frequency

            double W_U = 2.0 * Fs * Math.Tan(Math.PI * cutoffFrequencyHz / Fs);
			// Damping term of pole pair k, positive for every k in 1..n/2. For n=4, k=1 gives
			// 0.3827 and k=2 gives 0.9239.
			double CW_K = -Math.Cos(Math.PI * (2 * k + n - 1) / (2 * n));
            // Numerator is W_U²·(1, 2, 1), a double zero at z=-1 that makes this a lowpass.
            // Example: Fs=100 and fc=10 give W_U = 200·tan(0.1π) ≈ 64.98.
            a[0] = W_U * W_U;
            a[1] = 2 * W_U * W_U;
            a[2] = W_U * W_U;
            // Leading denominator coefficient; the other terms are divided by it so the recursion
            // starts with 1.
            double NORM = 4 * Fs * Fs + 4 * Fs * CW_K * W_U + W_U * W_U;
			// Stored negated because IIRFilterImplementation adds b[i]·y instead of subtracting.
			b[0] = (2*W_U*W_U-8*Fs*Fs)/-NORM;
			b[1] = (4*Fs*Fs-4*Fs*CW_K*W_U+W_U*W_U)/-NORM;
            gain = 1 / NORM;
		} // LowpassFilterButterworthSection
		public double compute(double input)
		{
			// Scaling by 1/NORM normalises the numerator. The FIR stage must run before the IIR
			// stage, since the recursion feeds on the FIR output.
			double firIn = gain * input;
			double firOut = firFilter.compute(firIn, a);
			double iirOut = iirFilter.compute(firOut, b);
			return iirOut;
		} // compute
	} // LowpassFilterButterworthSection

	//Calculates the output of a single second-order Butterworth highpass filter section.
	public class HighpassFilterButterworthSection
	{
		protected double gain;
		protected FIRFilterImplementation firFilter = new FIRFilterImplementation(3);
		protected IIRFilterImplementation iirFilter = new IIRFilterImplementation(2);
		protected Double[] a = new Double[3];
		protected Double[] b = new Double[2];
        public HighpassFilterButterworthSection(double cutoffFrequencyHz, double k, double n, double Fs)
		{
			// Reciprocal of the lowpass prewarped frequency, so 1/W_U below equals
			// 2·Fs·tan(π·fc/Fs).
			double W_U = 1.0 / (2 * Fs * Math.Tan(Math.PI * cutoffFrequencyHz / Fs));
			double CW_K = -Math.Cos(Math.PI * (2 * k + n - 1) / (2 * n));


			// Numerator is 4Fs²·(1, -2, 1), a double zero at z=1 that blocks DC.
			a[0] = 4 * Fs * Fs;
			a[1] = -8 * Fs * Fs;
			a[2] = 4 * Fs * Fs;
            double NORM = 4 * Fs * Fs + 4 * Fs * CW_K / W_U + 1.0 / (W_U * W_U);
			b[0] = (2/(W_U * W_U)-8*Fs*Fs)/-NORM;
			b[1] = (4*Fs*Fs-4*Fs*CW_K/W_U+1/(W_U*W_U))/-NORM;
			gain = 1 / NORM;
		} // HighpassFilterButterworthSection
		public double compute(double input)
		{
			double firIn = gain * input;
			double firOut = firFilter.compute(firIn, a);
			double iirOut = iirFilter.compute(firOut, b);
			return iirOut;
		} // compute
	} // HighpassFilterButterworthSection

namespace DSP
{
	//Create a Butterworth lowpass filter.  The filter order and the cutoff frequency must be specified.
	public class LowpassFilterButterworthImplementation
	{
		protected LowpassFilterButterworthSection[] section;
        public LowpassFilterButterworthImplementation(double cutoffFrequencyHz, int numSections, double Fs)
		{
			//cutoffFrequencyHz is the -3dB cutoff frequency
			//Fs is the sampling frequency (1/Ts)
			//numSections is the number of second-order filter sections to use to build the filter, useful
			//range is 2..5
			//the filter order will be twice the number of sections.  numSections=2, filter is 4th order
			//Then use the compute() method to filter the input signal.

			section = new LowpassFilterButterworthSection[numSections];
			// Sections are numbered from 1 and all share order 2·numSections. With numSections 0
			// the array is empty and compute returns the input unchanged.
			for (int i = 0; i < numSections; i++)
			{
				section[i] = new LowpassFilterButterworthSection(cutoffFrequencyHz, i + 1, numSections * 2, Fs);
			} // for
		} // LowpassFilterButterworthImplementation
		/// <summary>
		/// Runs the sections in order. Call it exactly once per sample, because every call advances
		/// the delay lines.
		/// </summary>
		public double compute(double input)
		{
			double output = input;
            for (int i = 0; i < section.Length; i++)
            {
                output = section[i].compute(output);
            } // for
            return output;
		} // compute
	} // LowpassFilterButterworthImplementation

	//Create a Butterworth highpass filter.  The filter order and the cutoff frequency must be specified.
	public class HighpassFilterButterworthImplementation
	{
		protected HighpassFilterButterworthSection[] section;
        public HighpassFilterButterworthImplementation(double cutoffFrequencyHz, int numSections, double Fs)
		{
			//cutoffFrequencyHz is the -3dB cutoff frequency
            //Fs is the sampling frequency (1/Ts)
			//numSections is the number of second-order filter sections to use to build the filter, useful
			//range is 2..5
			//the filter order will be twice the number of sections.  numSections=2, filter is 4th order
			//Then use the compute() method to filter the input signal.

			section = new HighpassFilterButterworthSection[numSections];
			for (int i = 0; i < numSections; i++)
			{
				section[i] = new HighpassFilterButterworthSection(cutoffFrequencyHz, i + 1, numSections * 2, Fs);
			} // for
		} // HighpassFilterButterworthImplementation
		public double compute(double input)
		{
			double output = input;
            for (int i = 0; i < section.Length; i++)
            {
                output = section[i].compute(output);
            } // for
            return output;
		} // compute
	} // HighpassFilterButterworthImplementation

	/// <summary>
	/// A lowpass at topFrequencyHz followed by a highpass at bottomFrequencyHz; this passes a band
	/// only when bottom is below top.
	/// </summary>
	public class BandpassFilterButterworthImplementation
	{
		protected LowpassFilterButterworthImplementation lowpassFilter;
		protected HighpassFilterButterworthImplementation highpassFilter;
		public BandpassFilterButterworthImplementation(double bottomFrequencyHz, double topFrequencyHz, int numSections, double Fs)
		{
            //bottomFrequencyHz is the -3dB low cut-off frequency = high-pass filter cut-off frequency
            //topFrequencyHz is the -3dB high cut-off frequency = low-pass filter cut-off frequency
			//numSections is the number of second-order filter sections to use to build the filter, useful
			//range is 2..5
			//the filter order will be twice the number of sections.  numSections=2, filter is 4th order
			//Then use the compute() method to filter the input signal.

			lowpassFilter = new LowpassFilterButterworthImplementation(topFrequencyHz, numSections, Fs);
			highpassFilter = new HighpassFilterButterworthImplementation(bottomFrequencyHz, numSections, Fs);
		} // BandpassFilterButterworthImplementation
		public double compute(double input)
		{
			double lowpassOut = lowpassFilter.compute(input);
			return highpassFilter.compute(lowpassOut);
		} // compute
	} // BandpassFilterButterworthImplementation

	public class FIRFilterImplementation
	{
		protected double[] z;
		public FIRFilterImplementation(int order)
		{
			z = new double[order];
		} // FIRFilterImplementation
		/// <summary>
		/// Shifts the delay line from the end so no value is overwritten before it moves, puts
		/// input in z[0] and returns Σ a[i]·z[i]. a.Length must not exceed the order given to the
		/// constructor.
		/// </summary>
		public double compute(double input, Double[] a)
		{
			double output = 0;
			for (int i = a.Length - 1; i >= 0; i--)
			{
				if (i > 0)
				{
					z[i] = z[i - 1];
				}
				else
				{
					z[i] = input;
				}
				output += a[i] * z[i];
			}
			return output;
		} // compute
	} // FIRFilterImplementation

	public class IIRFilterImplementation
	{
		protected double[] z;
		public IIRFilterImplementation(int order)
		{
			z = new double[order];
		} // IIRFilterImplementation
		/// <summary>
		/// Output is input + Σ a[i]·z[i] over the previous outputs, and only then is it shifted
		/// into z[0]. Shifting first would feed the output into its own sum.
		/// </summary>
		public double compute(double input, Double[] a)
		{
			double output = input;
			for (int i = 0; i < a.Length; i++)
			{
				output += a[i] * z[i];
			}
            for (int i = a.Length - 1; i >= 0; i--)
            {
                if (i > 0)
                {
                    z[i] = z[i - 1];
                }
                else
                {
                    z[i] = output;
                }
            }
            return output;
		} // compute
	} // IIRFilterImplementation
} // DSP
