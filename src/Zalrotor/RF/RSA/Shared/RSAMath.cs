using System;

namespace Zalrotor.RF.RSA.Shared
{
	public static class RSAMath
	{
		/// <summary>
		/// Rounds to the nearest int, halves away from zero.
		/// </summary>
		public static int RoundInt(double value)
		{
			return (int)Math.Round(value, MidpointRounding.AwayFromZero);
		}
	}
}
