using System;

namespace ClearTerminal
{
	public static class MetricFormatter
	{

		/// <summary>
		/// Convert any double value into a string with appropriate SI metric unit prefix.
		/// The returned string will always include a space between number and unit prefix.
		/// </summary>
		/// <param name="d">Double-precision number to be converted.</param>
		/// <param name="sigFigs">Number of significant figures to put in converted string.  Minimum allowed is 1.</param>
		/// <returns>String with converted number and unit prefix.</returns>
		public static string Format(double d, int sigFigs) {
			// Zero or negative precision is raised to 1.
			if (sigFigs <= 0) {
				sigFigs = 1;
			}
			// Get a rough estimate of the log of the input
			int index = 0;
			if (d == 0.0) {
				// Zero is special case because log of zero doesn't work
				index = 0;
			}
			else if(d>0.0) {
				// Floor of log10 gives the decimal exponent, for example 12345 gives 4 and 0.0042
				// gives -3.
				index = (int)Math.Floor(Math.Log10(d));
			}
			else {
				// Negative values have to be made positive before taking the logarithm
				index = (int)Math.Floor(Math.Log10(-d));
			}
			int npd;
			double scaled;
			// For 12345 with 3 figures, npd is 3-1-1=1, index/3 is 1, and scaled is 12.345, giving
			// "12.3 k".
			if (index >= 0) {
				// Select number of digits after the dot for the string format
				npd = sigFigs - 1 - (index % 3);
				// Don't want negative numbers of decimal points
				if (npd < 0) {
					npd = 0;
				}
				// Build the format string that will be used
				string form = "{0:N" + npd + "} ";
				// Set index to the first multiple of 3 below
				index /= 3;
				// Determine the number scaled by appropriate metric unit
				scaled = d / Math.Pow(10, 3 * index);
				// Return the formatted string if there's a unit available
				if (index < posUnits.Length) {
					return string.Format(form + posUnits[index], scaled);
				}
			}
			else {
				// Select number of digits after the dot for the string format
				npd = sigFigs + ((-index - 1) % 3) - 3;
				// Don't want negative numbers of decimal points
				if (npd < 0) {
					npd = 0;
				}
				// Build the format string that will be used
				string form = "{0:N" + npd + "} ";
				// Set index to the first multiple of 3 above
				index = ((1 + index) / 3);
				// Determine the number scaled by appropriate metric unit
				scaled = d / Math.Pow(10, 3 * index - 3);
				// Make index positive to select proper unit string
				index *= -1;
				// Return the formatted string if there's a unit available
				if(index < negUnits.Length) {
					return string.Format(form + negUnits[index], scaled);
				}
			}
			// No valid unit prefix, can only return plain string without a prefix
			return string.Format("{0:G" + sigFigs + "} ", d);
		}




		// Unit prefixes when multiplying (i.e. number is >= 1)
		private static string[] posUnits = {
			"",     // Unity (no prefix)
			"k",    // kilo
			"M",    // Mega
			"G",    // Giga
			"T",    // Tera
			"P",    // Peta
			"E",    // Exa
			"Z",    // Zetta
			"Y",    // Yotta
		};
		// Unit prefixes when dividing (i.e. number is < 1)
		private static string[] negUnits = {
			"m",    // milli
			"u",    // micro
			"n",    // nano
			"p",    // pico
			"f",    // femto
			"a",    // atto
			"z",    // zepto
			"y",    // yocto
		};
	}
}
