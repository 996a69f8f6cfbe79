// Stand-in for the native DSPL library's unit conversions (Module1), which can't be had. Volts
// are RMS volts across the 50 ohm reference load and a peak voltage is sqrt(2) times the RMS one;
// field strength follows the free-space relation E = c * B. The float forms compute in double.
using System;

namespace DSPL
{
	public static partial class Module1
	{
		private const double ReferenceOhms = 50.0;
		private static readonly double TeslaToVoltPerMeterdB = 20.0 * Math.Log10(299.792458);

		public static double Watt2dBm(double watts) => 10.0 * Math.Log10(watts * 1000.0);
		public static double dBm2Watt(double dBm) => Math.Pow(10.0, dBm / 10.0) / 1000.0;
		public static double Volt2Watt(double volts) => volts * volts / ReferenceOhms;
		public static double Watt2Volt(double watts) => Math.Sqrt(watts * ReferenceOhms);
		public static double Volt2dBm(double volts) => Watt2dBm(Volt2Watt(volts));
		public static double dBm2Volt(double dBm) => Watt2Volt(dBm2Watt(dBm));
		public static double PeakVolt2dBm(double peakVolts) => Volt2dBm(peakVolts / Math.Sqrt(2.0));
		public static double dBm2PeakVolt(double dBm) => dBm2Volt(dBm) * Math.Sqrt(2.0);
		public static double Volt2dBV(double volts) => 20.0 * Math.Log10(volts);
		public static double dBV2Volt(double dBV) => Math.Pow(10.0, dBV / 20.0);
		public static double dBV2dBm(double dBV) => Volt2dBm(dBV2Volt(dBV));
		public static double dBm2dBV(double dBm) => Volt2dBV(dBm2Volt(dBm));
		public static double dBV2Watt(double dBV) => Volt2Watt(dBV2Volt(dBV));
		public static double Watt2dBV(double watts) => Volt2dBV(Watt2Volt(watts));
		public static double dBpT2dBuVm(double dBpT) => dBpT + TeslaToVoltPerMeterdB;
		public static double dBuVm2dBpT(double dBuVm) => dBuVm - TeslaToVoltPerMeterdB;

		public static float Watt2dBm(float watts) => (float)Watt2dBm((double)watts);
		public static float dBm2Watt(float dBm) => (float)dBm2Watt((double)dBm);
		public static float Volt2Watt(float volts) => (float)Volt2Watt((double)volts);
		public static float Watt2Volt(float watts) => (float)Watt2Volt((double)watts);
		public static float Volt2dBm(float volts) => (float)Volt2dBm((double)volts);
		public static float dBm2Volt(float dBm) => (float)dBm2Volt((double)dBm);
		public static float PeakVolt2dBm(float peakVolts) => (float)PeakVolt2dBm((double)peakVolts);
		public static float dBm2PeakVolt(float dBm) => (float)dBm2PeakVolt((double)dBm);
		public static float Volt2dBV(float volts) => (float)Volt2dBV((double)volts);
		public static float dBV2Volt(float dBV) => (float)dBV2Volt((double)dBV);
		public static float dBV2dBm(float dBV) => (float)dBV2dBm((double)dBV);
		public static float dBm2dBV(float dBm) => (float)dBm2dBV((double)dBm);
		public static float dBV2Watt(float dBV) => (float)dBV2Watt((double)dBV);
		public static float Watt2dBV(float watts) => (float)Watt2dBV((double)watts);
	}
}
