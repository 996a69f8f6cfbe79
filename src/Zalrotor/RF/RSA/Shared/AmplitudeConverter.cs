namespace Zalrotor.RF.RSA.Shared
{
	public enum UnitsType
	{
		Watts,
		MilliWatts
	}

	public static class AmplitudeConverter
	{
		/// <summary>
		/// Converts a power value between the linear power units, in decimal so that repeated
		/// averaging keeps its precision.
		/// </summary>
		public static decimal convert(decimal value, UnitsType from, UnitsType to)
		{
			return value * PerWatt(to) / PerWatt(from);
		}

		private static decimal PerWatt(UnitsType unit)
		{
			return unit == UnitsType.MilliWatts ? 1000m : 1m;
		}
	}
}
