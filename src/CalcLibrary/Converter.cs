using System;

namespace CalcLibrary
{
	/// <summary>
	/// Oilfield to SI unit conversions (US gallon, pound avoirdupois, oil barrel of 42 US gallons).
	/// </summary>
	public static class Converter
	{
		public static class Density
		{
			/// <summary>
			/// 1 lb/gal = 119.826427 kg/m3.
			/// </summary>
			const double PPG = 119.826427;

			public static double kgm3_to_ppg(double aValue)
			{
				return aValue / PPG;
			}

			public static double ppg_to_kgm3(double aValue)
			{
				return aValue * PPG;
			}
		}

		public static class Mass
		{
			/// <summary>
			/// 1 lb = 0.45359237 kg.
			/// </summary>
			public static double lb_to_kg(double aValue)
			{
				return aValue * 0.45359237;
			}
		}

		public static class Volume
		{
			/// <summary>
			/// 1 bbl = 42 gal = 0.158987294928 m3.
			/// </summary>
			public static double bbl_to_m3(double aValue)
			{
				return aValue * 0.158987294928;
			}
		}
	}
}
