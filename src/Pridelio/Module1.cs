using System;
using System.Drawing;

namespace Pridelio
{
	internal class Module1
	{
		/// <summary>
		/// Moves each of A, R, G and B from the first colour toward the second by the fraction:
		/// 0 gives the first colour, 1 the second.
		/// </summary>
		public static Color MixColor(Color a_From, Color a_To, float a_Fraction)
		{
			return Color.FromArgb(Mix(a_From.A, a_To.A, a_Fraction), Mix(a_From.R, a_To.R, a_Fraction), Mix(a_From.G, a_To.G, a_Fraction), Mix(a_From.B, a_To.B, a_Fraction));
		}

		private static int Mix(int a_From, int a_To, float a_Fraction)
		{
			return (int)Math.Round(a_From + (a_To - a_From) * a_Fraction);
		}
	}
}
