using DSPL;
using Zalrotor.RF.RSA.Shared;

namespace Zalrotor.RF.RSA.DSPLWrapper
{
    /// <summary>
    ///     This class has a set of methods that provide/implement unit conversion.
    /// </summary>
    public class UnitConversion
    {
        #region Public Interface

        /// <summary>
        ///     Converts the power unit from Watts to dBm.
        /// <param name="powerIndBm">Power value in dBm returned by the method. </param>
        ///<param name="powerInWatt">Power in Watt to be converted.</param>
        /// </summary>
        public static void Watt2dBm(DoubleArray powerIndBm, DoubleArray powerInWatt)
        {
            // Sizing the output to the input count comes first so that every index written below
            // exists; an empty input yields an empty output, and the loop does not run.
            powerIndBm.Count = powerInWatt.Count;
            for (var i = 0; i < powerInWatt.Count; i++)
            {
                // Each element goes through the scalar Module1 routine, so array results match
                // single-value calls element by element.
                var powerInWatts = powerInWatt[i];
                // Values at or below zero watts are passed straight to Module1 with no filtering;
                // what comes back for them is whatever Module1.Watt2dBm returns.
                var powerIndBms = Module1.Watt2dBm(powerInWatts);
                powerIndBm[i] = powerIndBms;
            }
        }

        /// <summary>
        ///     Converts the power unit from Watts to dBm.
        /// </summary>
        /// <param name="powerInWatt">Power in Watt to be converted.</param>
        /// <return name="powerIndBm">Power value in dBm.</return>
        public static double Watt2dBm(double powerInWatt)
        {
            // Thin pass-through; this overload adds nothing beyond forwarding, so any behaviour
            // change belongs in Module1.Watt2dBm.
            var powerIndBm = Module1.Watt2dBm(powerInWatt);
            return powerIndBm;
        }

        /// <summary>
        ///     Converts the power unit from Watts to dBm.
        /// <param name="powerIndBm">Power value in dBm returned by the method. </param>
        ///<param name="powerInWatt">Power in Watt to be converted.</param>
        /// </summary>
        public static void Watt2dBm(FloatArray powerIndBm, FloatArray powerInWatt)
        {
            // The float overload keeps the same rule as the double one: the output count is set
            // from the input count before any element is written.
            powerIndBm.Count = powerInWatt.Count;
            for (var i = 0; i < powerInWatt.Count; i++)
            {
                var powerInWatts = powerInWatt[i];
                // The float input selects the float overload of Module1.Watt2dBm, so precision
                // stays single throughout this path.
                var powerIndBms = Module1.Watt2dBm(powerInWatts);
                powerIndBm[i] = powerIndBms;
            }
        }

        /// <summary>
        ///     Converts the power unit from Watts to dBm.
        /// </summary>
        /// <param name="powerInWatt">Power in Watt to be converted.</param>
        /// <return name="powerIndBm">Power value in dBm.</return>
        public static float Watt2dBm(float powerInWatt)
        {
            // Float pass-through, kept alongside the double version so callers holding float data
            // avoid a widening and narrowing round trip.
            var powerIndBm = Module1.Watt2dBm(powerInWatt);
            return powerIndBm;
        }

        /// <summary>
        ///     Converts the power unit from dBm to Watts.
        /// <param name="powerInWatt">Power value in Watt returned by the method. </param>
        ///<param name="powerIndBm">Power in dBm to be converted.</param>
        /// </summary>
        public static void dBm2Watt(DoubleArray powerInWatt, DoubleArray powerIndBm)
        {
            // The output is resized to match the input; the same array must not be passed as both
            // arguments unless in-place overwriting is wanted, since each element is read before
            // its slot is written.
            powerInWatt.Count = powerIndBm.Count;
            for (var i = 0; i < powerIndBm.Count; i++)
            {
                var powerIndBms = powerIndBm[i];
                // Very large dBm values grow exponentially in watts; overflow handling, if any, is
                // left to Module1.dBm2Watt.
                var powerInWatts = Module1.dBm2Watt(powerIndBms);
                powerInWatt[i] = powerInWatts;
            }
        }

        /// <summary>
        ///     Converts the power unit from dBm to Watts.
        /// </summary>
        /// <param name="powerIndBm">Power in dBm to be converted.</param>
        /// <return name="powerInWatt">Power value in Watt.</return>
        public static double dBm2Watt(double powerIndBm)
        {
            // Forwards one dBm value; array versions call the same routine per element so both
            // give identical numbers.
            var powerInWatt = Module1.dBm2Watt(powerIndBm);
            return powerInWatt;
        }

        /// <summary>
        ///     Converts the power unit from dBm to Watts.
        /// <param name="powerInWatt">Power value in Watt returned by the method. </param>
        ///<param name="powerIndBm">Power in dBm to be converted.</param>
        /// </summary>
        public static void dBm2Watt(FloatArray powerInWatt, FloatArray powerIndBm)
        {
            // Count is copied before the loop so that indexed writes into the output stay in
            // range.
            powerInWatt.Count = powerIndBm.Count;
            for (var i = 0; i < powerIndBm.Count; i++)
            {
                var powerIndBms = powerIndBm[i];
                // The float overload of Module1.dBm2Watt is chosen by the float argument type.
                var powerInWatts = Module1.dBm2Watt(powerIndBms);
                powerInWatt[i] = powerInWatts;
            }
        }

        /// <summary>
        ///     Converts the power unit from dBm to Watts.
        /// </summary>
        /// <param name="powerIndBm">Power in dBm to be converted.</param>
        /// <return name="powerInWatt">Power value in Watt.</return>
        public static float dBm2Watt(float powerIndBm)
        {
            // Single float conversion, same routine the float array path uses.
            var powerInWatt = Module1.dBm2Watt(powerIndBm);
            return powerInWatt;
        }

        /// <summary>
        ///     Converts RMS voltage in Vrms to RMS power in dBm.
        /// <param name="powerIndBm">Power value in dBm returned by the method. </param>
        ///<param name="voltageInVolt">Voltage in Vrms to be converted.</param>
        /// </summary>
        public static void Volt2dBm(DoubleArray powerIndBm, DoubleArray voltageInVolt)
        {
            // The output length follows the input; a shorter preallocated output is grown and a
            // longer one is cut to this count.
            powerIndBm.Count = voltageInVolt.Count;
            for (var i = 0; i < voltageInVolt.Count; i++)
            {
                var voltageInVolts = voltageInVolt[i];
                // The input is read as an RMS voltage; passing peak volts here would misstate the
                // result, and PeakVolt2dBm exists for that case.
                var powerIndBms = Module1.Volt2dBm(voltageInVolts);
                powerIndBm[i] = powerIndBms;
            }
        }

        /// <summary>
        ///     Converts RMS voltage in Vrms to RMS power in dBm.
        /// </summary>
        /// <param name="voltageInVolt">Voltage in Vrms to be converted.</param>
        /// <return name="powerIndBm">Power value in dBm.</return>
        public static double Volt2dBm(double voltageInVolt)
        {
            // Single-value RMS conversion forwarded unchanged to Module1.
            var powerIndBm = Module1.Volt2dBm(voltageInVolt);
            return powerIndBm;
        }

        /// <summary>
        ///     Converts RMS voltage in Vrms to RMS power in dBm.
        /// <param name="powerIndBm">Power value in dBm returned by the method. </param>
        ///<param name="voltageInVolt">Voltage in Vrms to be converted.</param>
        /// </summary>
        public static void Volt2dBm(FloatArray powerIndBm, FloatArray voltageInVolt)
        {
            // Same sizing rule as the double overload: resize first, then fill.
            powerIndBm.Count = voltageInVolt.Count;
            for (var i = 0; i < voltageInVolt.Count; i++)
            {
                var voltageInVolts = voltageInVolt[i];
                // Float path of the RMS volt-to-dBm conversion.
                var powerIndBms = Module1.Volt2dBm(voltageInVolts);
                powerIndBm[i] = powerIndBms;
            }
        }

        /// <summary>
        ///     Converts RMS voltage in Vrms to RMS power in dBm.
        /// </summary>
        /// <param name="voltageInVolt">Voltage in Vrms to be converted.</param>
        /// <return name="powerIndBm">Power value in dBm.</return>
        public static float Volt2dBm(float voltageInVolt)
        {
            // Float pass-through for one RMS voltage.
            var powerIndBm = Module1.Volt2dBm(voltageInVolt);
            return powerIndBm;
        }

        /// <summary>
        ///     Converts RMS power in dBm to RMS voltage in Vrms.
        /// <param name="voltageInVolt">Voltage in Vrms returned by the method. </param>
        ///<param name="powerIndBm">Power in dBm to be converted.</param>
        /// </summary>
        public static void dBm2Volt(DoubleArray voltageInVolt, DoubleArray powerIndBm)
        {
            // Sizing before the loop keeps writes inside the output for every index of the input.
            voltageInVolt.Count = powerIndBm.Count;
            for (var i = 0; i < powerIndBm.Count; i++)
            {
                var powerIndBms = powerIndBm[i];
                // The result is an RMS voltage; use dBm2PeakVolt where a peak value is needed.
                var voltageInVolts = Module1.dBm2Volt(powerIndBms);
                voltageInVolt[i] = voltageInVolts;
            }
        }

        /// <summary>
        ///     Converts RMS power in dBm to RMS voltage in Vrms.
        /// </summary>
        /// <param name="powerIndBm">Power in dBm to be converted.</param>
        /// <return name="voltageInVolt">Voltage in Vrms.</return>
        public static double dBm2Volt(double powerIndBm)
        {
            // Forwards one dBm value to the RMS voltage routine.
            var voltageInVolt = Module1.dBm2Volt(powerIndBm);
            return voltageInVolt;
        }

        /// <summary>
        ///     Converts RMS power in dBm to RMS voltage in Vrms.
        /// <param name="voltageInVolt">Voltage in Vrms returned by the method. </param>
        ///<param name="powerIndBm">Power in dBm to be converted.</param>
        /// </summary>
        public static void dBm2Volt(FloatArray voltageInVolt, FloatArray powerIndBm)
        {
            // Float array version; the output is resized to the input count first.
            voltageInVolt.Count = powerIndBm.Count;
            for (var i = 0; i < powerIndBm.Count; i++)
            {
                var powerIndBms = powerIndBm[i];
                var voltageInVolts = Module1.dBm2Volt(powerIndBms);
                voltageInVolt[i] = voltageInVolts;
            }
        }

        /// <summary>
        ///     Converts RMS power in dBm to RMS voltage in Vrms.
        /// </summary>
        /// <param name="powerIndBm">Power in dBm to be converted.</param>
        /// <return name="voltageInVolt">Voltage in Vrms.</return>
        public static float dBm2Volt(float powerIndBm)
        {
            // Float pass-through for one dBm value.
            var voltageInVolt = Module1.dBm2Volt(powerIndBm);
            return voltageInVolt;
        }

        /// <summary>
        ///     Converts peak voltage in Vpk to RMS power in dBm.
        /// <param name="powerIndBm">Power value in dBm returned by the method.</param>
        ///<param name="voltageInVolt">Voltage in Vpk to be converted.</param>
        /// </summary>
        public static void PeakVolt2dBm(DoubleArray powerIndBm, DoubleArray voltageInVolt)
        {
            // The input here is peak voltage, unlike Volt2dBm; mixing the two arrays gives results
            // offset by the peak-to-RMS ratio.
            powerIndBm.Count = voltageInVolt.Count;
            for (var i = 0; i < voltageInVolt.Count; i++)
            {
                var voltageInVolts = voltageInVolt[i];
                // The peak-to-RMS step and dBm scaling are both done inside Module1.PeakVolt2dBm.
                var powerIndBms = Module1.PeakVolt2dBm(voltageInVolts);
                powerIndBm[i] = powerIndBms;
            }
        }

        /// <summary>
        ///     Converts peak voltage in Vpk to RMS power in dBm.
        /// </summary>
        /// <param name="voltageInVolt">Voltage in Vpk to be converted.</param>
        /// <return name="powerIndBm">Power value in dBm.</return>
        public static double PeakVolt2dBm(double voltageInVolt)
        {
            // Single peak-volt conversion forwarded to Module1.
            var powerIndBm = Module1.PeakVolt2dBm(voltageInVolt);
            return powerIndBm;
        }

        /// <summary>
        ///     Converts peak voltage in Vpk to RMS power in dBm.
        /// <param name="powerIndBm">Power value in dBm returned by the method.</param>
        ///<param name="voltageInVolt">Voltage in Vpk to be converted.</param>
        /// </summary>
        public static void PeakVolt2dBm(FloatArray powerIndBm, FloatArray voltageInVolt)
        {
            // Float version; resize before filling, as in the other array methods.
            powerIndBm.Count = voltageInVolt.Count;
            for (var i = 0; i < voltageInVolt.Count; i++)
            {
                var voltageInVolts = voltageInVolt[i];
                var powerIndBms = Module1.PeakVolt2dBm(voltageInVolts);
                powerIndBm[i] = powerIndBms;
            }
        }

        /// <summary>
        ///     Converts peak voltage in Vpk to RMS power in dBm.
        /// </summary>
        /// <param name="voltageInVolt">Voltage in Vpk to be converted.</param>
        /// <return name="powerIndBm">Power value in dBm.</return>
        public static float PeakVolt2dBm(float voltageInVolt)
        {
            // Float pass-through for one peak voltage.
            var powerIndBm = Module1.PeakVolt2dBm(voltageInVolt);
            return powerIndBm;
        }

        /// <summary>
        ///     Converts RMS power in dBm to peak voltage in Vpk.
        /// <param name="voltageInVolt">Voltage in Vpk returned by the method.</param>
        ///<param name="powerIndBm">Power in dBm to be converted.</param>
        /// </summary>
        public static void dBm2PeakVolt(DoubleArray voltageInVolt, DoubleArray powerIndBm)
        {
            // Counterpart of PeakVolt2dBm; the output is sized to the dBm input first.
            voltageInVolt.Count = powerIndBm.Count;
            for (var i = 0; i < powerIndBm.Count; i++)
            {
                var powerIndBms = powerIndBm[i];
                // Returns peak rather than RMS volts; compare dBm2Volt, which uses the same dBm
                // input.
                var voltageInVolts = Module1.dBm2PeakVolt(powerIndBms);
                voltageInVolt[i] = voltageInVolts;
            }
        }

        /// <summary>
        ///     Converts RMS power in dBm to peak voltage in Vpk.
        /// </summary>
        /// <param name="powerIndBm">Power in dBm to be converted.</param>
        /// <return name="voltageInVolt">Voltage in Vpk.</return>
        public static double dBm2PeakVolt(double powerIndBm)
        {
            // Forwards one dBm value to the peak-voltage routine.
            var voltageInVolt = Module1.dBm2PeakVolt(powerIndBm);
            return voltageInVolt;
        }

        /// <summary>
        ///     Converts RMS power in dBm to peak voltage in Vpk.
        /// <param name="voltageInVolt">Voltage in Vpk returned by the method.</param>
        ///<param name="powerIndBm">Power in dBm to be converted.</param>
        /// </summary>
        public static void dBm2PeakVolt(FloatArray voltageInVolt, FloatArray powerIndBm)
        {
            // Float array form, sized before the loop.
            voltageInVolt.Count = powerIndBm.Count;
            for (var i = 0; i < powerIndBm.Count; i++)
            {
                var powerIndBms = powerIndBm[i];
                var voltageInVolts = Module1.dBm2PeakVolt(powerIndBms);
                voltageInVolt[i] = voltageInVolts;
            }
        }

        /// <summary>
        ///     Converts RMS power in dBm to peak voltage in Vpk.
        /// </summary>
        /// <param name="powerIndBm">Power in dBm to be converted.</param>
        /// <return name="voltageInVolt">Voltage in Vpk.</return>
        public static float dBm2PeakVolt(float powerIndBm)
        {
            // Float pass-through for one dBm value.
            var voltageInVolt = Module1.dBm2PeakVolt(powerIndBm);
            return voltageInVolt;
        }

        /// <summary>
        ///     Converts RMS voltage in Vrms to RMS power in Watts.
        /// <param name="powerInWatt">Power value in Watts returned by the method.</param>
        ///<param name="voltageInVolt">Voltage in Vrms to be converted.</param>
        /// </summary>
        public static void Volt2Watt(DoubleArray powerInWatt, DoubleArray voltageInVolt)
        {
            // Despite its name, the first argument receives power in watts computed from RMS
            // volts.
            powerInWatt.Count = voltageInVolt.Count;
            for (var i = 0; i < voltageInVolt.Count; i++)
            {
                var voltageInVolts = voltageInVolt[i];
                // The load impedance used to turn volts into watts is applied inside
                // Module1.Volt2Watt, not here.
                var powerInWatts = Module1.Volt2Watt(voltageInVolts);
                powerInWatt[i] = powerInWatts;
            }
        }

        /// <summary>
        ///     Converts RMS voltage in Vrms to RMS power in Watts.
        /// </summary>
        /// <param name="voltageInVolt">Voltage in Vrms to be converted.</param>
        /// <return name="powerInWatt">Power value in Watts.</return>
        public static double Volt2Watt(double voltageInVolt)
        {
            // Single RMS voltage to watts, forwarded to Module1.
            var powerInWatt = Module1.Volt2Watt(voltageInVolt);
            return powerInWatt;
        }

        /// <summary>
        ///     Converts RMS voltage in Vrms to RMS power in Watts.
        /// <param name="powerInWatt">Power value in Watts returned by the method.</param>
        ///<param name="voltageInVolt">Voltage in Vrms to be converted.</param>
        /// </summary>
        public static void Volt2Watt(FloatArray powerInWatt, FloatArray voltageInVolt)
        {
            // Float version; output count taken from the voltage input.
            powerInWatt.Count = voltageInVolt.Count;
            for (var i = 0; i < voltageInVolt.Count; i++)
            {
                var voltageInVolts = voltageInVolt[i];
                var powerInWatts = Module1.Volt2Watt(voltageInVolts);
                powerInWatt[i] = powerInWatts;
            }
        }

        /// <summary>
        ///     Converts RMS voltage in Vrms to RMS power in Watts.
        /// </summary>
        /// <param name="voltageInVolt">Voltage in Vrms to be converted.</param>
        /// <return name="powerInWatt">Power value in Watts.</return>
        public static float Volt2Watt(float voltageInVolt)
        {
            // Float pass-through for one RMS voltage.
            var powerInWatt = Module1.Volt2Watt(voltageInVolt);
            return powerInWatt;
        }

        /// <summary>
        ///     Converts RMS power in Watts to RMS voltage in Vrms.
        /// <param name="voltageInVolt">Voltage in Vrms returned by the method. </param>
        ///<param name="powerInWatt">Power in Watts to be converted.</param>
        /// </summary>
        public static void Watt2Volt(DoubleArray voltageInVolt, DoubleArray powerInWatt)
        {
            // Despite its name, the first argument receives RMS volts computed from watts.
            voltageInVolt.Count = powerInWatt.Count;
            for (var i = 0; i < powerInWatt.Count; i++)
            {
                var powerInWatts = powerInWatt[i];
                // Inverse of Volt2Watt; the same Module1 scaling applies in reverse.
                var voltageInVolts = Module1.Watt2Volt(powerInWatts);
                voltageInVolt[i] = voltageInVolts;
            }
        }

        /// <summary>
        ///     Converts RMS power in Watts to RMS voltage in Vrms.
        /// </summary>
        /// <param name="powerInWatt">Power in Watts to be converted.</param>
        /// <return name="voltageInVolt">Voltage in Vrms.</return>
        public static double Watt2Volt(double powerInWatt)
        {
            // Single watts value to RMS volts, forwarded to Module1.
            var voltageInVolt = Module1.Watt2Volt(powerInWatt);
            return voltageInVolt;
        }

        /// <summary>
        ///     Converts RMS power in Watts to RMS voltage in Vrms.
        /// <param name="voltageInVolt">Voltage in Vrms returned by the method. </param>
        ///<param name="powerInWatt">Power in Watts to be converted.</param>
        /// </summary>
        public static void Watt2Volt(FloatArray voltageInVolt, FloatArray powerInWatt)
        {
            // Float array form, sized before filling.
            voltageInVolt.Count = powerInWatt.Count;
            for (var i = 0; i < powerInWatt.Count; i++)
            {
                var powerInWatts = powerInWatt[i];
                var voltageInVolts = Module1.Watt2Volt(powerInWatts);
                voltageInVolt[i] = voltageInVolts;
            }
        }

        /// <summary>
        ///     Converts RMS power in Watts to RMS voltage in Vrms.
        /// </summary>
        /// <param name="powerInWatt">Power in Watts to be converted.</param>
        /// <return name="voltageInVolt">Voltage in Vrms.</return>
        public static float Watt2Volt(float powerInWatt)
        {
            // Float pass-through for one watts value.
            var voltageInVolt = Module1.Watt2Volt(powerInWatt);
            return voltageInVolt;
        }


        /// <summary>
        ///     Converts the power to dBV from power in dBm.
        ///     <param name="powerIndBV">Power value in dBV returned by the method. </param>
        ///     <param name="powerIndBm">Power in dBm to be converted.</param>
        /// </summary>
        public static void dBm2dBV(DoubleArray powerIndBV, DoubleArray powerIndBm)
        {
            // The output count is set to the dBm input count so each dBV result has a slot.
            powerIndBV.Count = powerIndBm.Count;
            for (var i = 0; i < powerIndBm.Count; i++)
            {
                var powerIndBms = powerIndBm[i];
                // The fixed dB offset between the two scales is applied inside Module1.dBm2dBV.
                var powerIndBVs = Module1.dBm2dBV(powerIndBms);
                powerIndBV[i] = powerIndBVs;
            }
        }

        /// <summary>
        ///     Converts the power to dBV from power in dBm.
        ///     <param name="powerIndBm">Power in dBm to be converted.</param>
        ///     <return name="powerIndBV">Power value in dBV.</return>
        /// </summary>
        public static double dBm2dBV(double powerIndBm)
        {
            // Single dBm to dBV, forwarded unchanged.
            var powerIndBV = Module1.dBm2dBV(powerIndBm);
            return powerIndBV;
        }

        /// <summary>
        ///     Converts the power to dBV from power in dBm.
        ///     <param name="powerIndBV">Power value in dBV returned by the method. </param>
        ///     <param name="powerIndBm">Power in dBm to be converted.</param>
        /// </summary>
        public static void dBm2dBV(FloatArray powerIndBV, FloatArray powerIndBm)
        {
            // Float array form with the same resize-then-fill order.
            powerIndBV.Count = powerIndBm.Count;
            for (var i = 0; i < powerIndBm.Count; i++)
            {
                var powerIndBms = powerIndBm[i];
                var powerIndBVs = Module1.dBm2dBV(powerIndBms);
                powerIndBV[i] = powerIndBVs;
            }
        }

        /// <summary>
        ///     Converts the power to dBV from power in dBm.
        ///     <param name="powerIndBm">Power in dBm to be converted.</param>
        ///     <return name="powerIndBV">Power value in dBV.</return>
        /// </summary>
        public static float dBm2dBV(float powerIndBm)
        {
            // Float pass-through for one dBm value.
            var powerIndBV = Module1.dBm2dBV(powerIndBm);
            return powerIndBV;
        }

        /// <summary>
        ///     Converts the power to dBm from power in dBV.
        ///     <param name="powerIndBm">Power value in dBm returned by the method. </param>
        ///     <param name="powerIndBV">Power in dBV to be converted.</param>
        /// </summary>
        public static void dBV2dBm(DoubleArray powerIndBm, DoubleArray powerIndBV)
        {
            // Inverse of dBm2dBV; the output is sized from the dBV input.
            powerIndBm.Count = powerIndBV.Count;
            for (var i = 0; i < powerIndBV.Count; i++)
            {
                var powerIndBVs = powerIndBV[i];
                // Applies Module1's reverse offset, so a dBm2dBV then dBV2dBm round trip should
                // return the start value up to rounding.
                var powerIndBms = Module1.dBV2dBm(powerIndBVs);
                powerIndBm[i] = powerIndBms;
            }
        }

        /// <summary>
        ///     Converts the power to dBm from power in dBV.
        ///     <param name="powerIndBV">Power in dBV to be converted.</param>
        ///     <return name="powerIndBm">Power value in dBm.</return>
        /// </summary>
        public static double dBV2dBm(double powerIndBV)
        {
            // Single dBV to dBm, forwarded to Module1.
            var powerIndBm = Module1.dBV2dBm(powerIndBV);
            return powerIndBm;
        }

        /// <summary>
        ///     Converts the power to dBm from power in dBV.
        ///     <param name="powerIndBm">Power value in dBm returned by the method. </param>
        ///     <param name="powerIndBV">Power in dBV to be converted.</param>
        /// </summary>
        public static void dBV2dBm(FloatArray powerIndBm, FloatArray powerIndBV)
        {
            // Float array form, sized before the loop.
            powerIndBm.Count = powerIndBV.Count;
            for (var i = 0; i < powerIndBV.Count; i++)
            {
                var powerIndBVs = powerIndBV[i];
                var powerIndBms = Module1.dBV2dBm(powerIndBVs);
                powerIndBm[i] = powerIndBms;
            }
        }

        /// <summary>
        ///     Converts the power to dBm from power in dBV.
        ///     <param name="powerIndBV">Power in dBV to be converted.</param>
        ///     <return name="powerIndBm">Power value in dBm.</return>
        /// </summary>
        public static float dBV2dBm(float powerIndBV)
        {
            // Float pass-through for one dBV value.
            var powerIndBm = Module1.dBV2dBm(powerIndBV);
            return powerIndBm;
        }

        /// <summary>
        ///     Converts the power to RMS voltage in Vrms from power in dBV.
        ///     <param name="voltageInVolt">Voltage value in Vrms returned by the method. </param>
        ///     <param name="powerIndBV">Power in dBV to be converted.</param>
        /// </summary>
        public static void dBV2Volt(DoubleArray voltageInVolt, DoubleArray powerIndBV)
        {
            // The output is resized to match the dBV input before per-element conversion.
            voltageInVolt.Count = powerIndBV.Count;
            for (var i = 0; i < powerIndBV.Count; i++)
            {
                var powerIndBVs = powerIndBV[i];
                // Gives RMS volts from dBV; the decibel reference for dBV is applied in
                // Module1.dBV2Volt.
                var voltageInVolts = Module1.dBV2Volt(powerIndBVs);
                voltageInVolt[i] = voltageInVolts;
            }
        }

        /// <summary>
        ///     Converts the power to RMS voltage in Vrms from power in dBV.
        ///     <param name="powerIndBV">Power in dBV to be converted.</param>
        ///     <return name="voltageInVolt">Voltage value in Vrms.</return>
        /// </summary>
        public static double dBV2Volt(double powerIndBV)
        {
            // Single dBV value to RMS volts.
            var voltageInVolt = Module1.dBV2Volt(powerIndBV);
            return voltageInVolt;
        }

        /// <summary>
        ///     Converts the power to RMS voltage in Vrms from power in dBV.
        ///     <param name="voltageInVolt">Voltage value in Vrms returned by the method. </param>
        ///     <param name="powerIndBV">Power in dBV to be converted.</param>
        /// </summary>
        public static void dBV2Volt(FloatArray voltageInVolt, FloatArray powerIndBV)
        {
            // Float array form, same sizing rule.
            voltageInVolt.Count = powerIndBV.Count;
            for (var i = 0; i < powerIndBV.Count; i++)
            {
                var powerIndBVs = powerIndBV[i];
                var voltageInVolts = Module1.dBV2Volt(powerIndBVs);
                voltageInVolt[i] = voltageInVolts;
            }
        }

        /// <summary>
        ///     Converts the power to RMS voltage in Vrms from power in dBV.
        ///     <param name="powerIndBV">Power in dBV to be converted.</param>
        ///     <return name="voltageInVolt">Voltage value in Vrms.</return>
        /// </summary>
        public static float dBV2Volt(float powerIndBV)
        {
            // Float pass-through for one dBV value.
            var voltageInVolt = Module1.dBV2Volt(powerIndBV);
            return voltageInVolt;
        }

        /// <summary>
        ///     Converts the power to dBV from RMS voltage in Vrms.
        ///     <param name="powerIndBV">Power value in dBV returned by the method. </param>
        ///     <param name="voltageInVolt">RMS voltage in Vrms to be converted.</param>
        /// </summary>
        public static void Volt2dBV(DoubleArray powerIndBV, DoubleArray voltageInVolt)
        {
            // The output is sized to the voltage input count before it is filled.
            powerIndBV.Count = voltageInVolt.Count;
            for (var i = 0; i < voltageInVolt.Count; i++)
            {
                var voltageInVolts = voltageInVolt[i];
                // Inverse of dBV2Volt; zero or negative volts go to Module1 unfiltered.
                var powerIndBVs = Module1.Volt2dBV(voltageInVolts);
                powerIndBV[i] = powerIndBVs;
            }
        }

        /// <summary>
        ///     Converts the power to dBV from RMS voltage in Vrms.
        ///     <param name="voltageInVolt">RMS voltage in Vrms to be converted.</param>
        ///     <return name="powerIndBV">Power value in dBV.</return>
        /// </summary>
        public static double Volt2dBV(double voltageInVolt)
        {
            // Single RMS voltage to dBV.
            var powerIndBV = Module1.Volt2dBV(voltageInVolt);
            return powerIndBV;
        }

        /// <summary>
        ///     Converts the power to dBV from RMS voltage in Vrms.
        ///     <param name="powerIndBV">Power value in dBV returned by the method. </param>
        ///     <param name="voltageInVolt">RMS voltage in Vrms to be converted.</param>
        /// </summary>
        public static void Volt2dBV(FloatArray powerIndBV, FloatArray voltageInVolt)
        {
            // Float array form, resized first.
            powerIndBV.Count = voltageInVolt.Count;
            for (var i = 0; i < voltageInVolt.Count; i++)
            {
                var voltageInVolts = voltageInVolt[i];
                var powerIndBVs = Module1.Volt2dBV(voltageInVolts);
                powerIndBV[i] = powerIndBVs;
            }
        }

        /// <summary>
        ///     Converts the power to dBV from RMS voltage in Vrms.
        ///     <param name="voltageInVolt">RMS voltage in Vrms to be converted.</param>
        ///     <return name="powerIndBV">Power value in dBV.</return>
        /// </summary>
        public static float Volt2dBV(float voltageInVolt)
        {
            // Float pass-through for one voltage.
            var powerIndBV = Module1.Volt2dBV(voltageInVolt);
            return powerIndBV;
        }

        /// <summary>
        ///     Converts the power to Watt from power in dBV.
        ///     <param name="powerInWatt">Power value in Watt returned by the method. </param>
        ///     <param name="powerIndBV">Power in dBV to be converted.</param>
        /// </summary>
        public static void dBV2Watt(DoubleArray powerInWatt, DoubleArray powerIndBV)
        {
            // The output count matches the dBV input count.
            powerInWatt.Count = powerIndBV.Count;
            for (var i = 0; i < powerIndBV.Count; i++)
            {
                var powerIndBVs = powerIndBV[i];
                // The dBV-to-watts step, including any impedance, lives in Module1.dBV2Watt.
                var powerInWatts = Module1.dBV2Watt(powerIndBVs);
                powerInWatt[i] = powerInWatts;
            }
        }

        /// <summary>
        ///     Converts the power to Watt from power in dBV.
        ///     <param name="powerIndBV">Power in dBV to be converted.</param>
        ///     <return name="powerInWatt">Power value in Watt.</return>
        /// </summary>
        public static double dBV2Watt(double powerIndBV)
        {
            // Single dBV value to watts.
            var powerInWatt = Module1.dBV2Watt(powerIndBV);
            return powerInWatt;
        }

        /// <summary>
        ///     Converts the power to Watt from power in dBV.
        ///     <param name="powerInWatt">Power value in Watt returned by the method. </param>
        ///     <param name="powerIndBV">Power in dBV to be converted.</param>
        /// </summary>
        public static void dBV2Watt(FloatArray powerInWatt, FloatArray powerIndBV)
        {
            // Float array form, resized first.
            powerInWatt.Count = powerIndBV.Count;
            for (var i = 0; i < powerIndBV.Count; i++)
            {
                var powerIndBVs = powerIndBV[i];
                var powerInWatts = Module1.dBV2Watt(powerIndBVs);
                powerInWatt[i] = powerInWatts;
            }
        }

        /// <summary>
        ///     Converts the power to Watt from power in dBV.
        ///     <param name="powerIndBV">Power in dBV to be converted.</param>
        ///     <return name="powerInWatt">Power value in Watt.</return>
        /// </summary>
        public static float dBV2Watt(float powerIndBV)
        {
            // Float pass-through for one dBV value.
            var powerInWatt = Module1.dBV2Watt(powerIndBV);
            return powerInWatt;
        }

        /// <summary>
        ///     Converts the power to dBV from power in Watts.
        ///     <param name="powerIndBV">Power value in dBV returned by the method. </param>
        ///     <param name="powerInWatt">Power in Watts to be converted.</param>
        /// </summary>
        public static void Watt2dBV(DoubleArray powerIndBV, DoubleArray powerInWatt)
        {
            // The output is sized to the watts input before the loop.
            powerIndBV.Count = powerInWatt.Count;
            for (var i = 0; i < powerInWatt.Count; i++)
            {
                var powerInWatts = powerInWatt[i];
                // Inverse of dBV2Watt; non-positive watts are passed to Module1 unchanged.
                var powerIndBVs = Module1.Watt2dBV(powerInWatts);
                powerIndBV[i] = powerIndBVs;
            }
        }

        /// <summary>
        ///     Converts the power to dBV from power in Watts.
        ///     <param name="powerInWatt">Power in Watts to be converted.</param>
        ///     <return name="powerIndBV">Power value in dBV.</return>
        /// </summary>
        public static double Watt2dBV(double powerInWatt)
        {
            // Single watts value to dBV.
            var powerIndBV = Module1.Watt2dBV(powerInWatt);
            return powerIndBV;
        }

        /// <summary>
        ///     Converts the power to dBV from power in Watts.
        ///     <param name="powerIndBV">Power value in dBV returned by the method. </param>
        ///     <param name="powerInWatt">Power in Watts to be converted.</param>
        /// </summary>
        public static void Watt2dBV(FloatArray powerIndBV, FloatArray powerInWatt)
        {
            // Float array form, same sizing rule.
            powerIndBV.Count = powerInWatt.Count;
            for (var i = 0; i < powerInWatt.Count; i++)
            {
                var powerInWatts = powerInWatt[i];
                var powerIndBVs = Module1.Watt2dBV(powerInWatts);
                powerIndBV[i] = powerIndBVs;
            }
        }

        /// <summary>
        ///     Converts the power to dBV from power in Watts.
        ///     <param name="powerInWatt">Power in Watts to be converted.</param>
        ///     <return name="powerIndBV">Power value in dBV.</return>
        /// </summary>
        public static float Watt2dBV(float powerInWatt)
        {
            // Float pass-through for one watts value.
            var powerIndBV = Module1.Watt2dBV(powerInWatt);
            return powerIndBV;
        }

        /// <summary>
        ///     Converts the field value in dBpT to dBuV/m.
        ///     <param name="powerIndBuVm">Field value in dBuV/m returned by the method. </param>
        ///     <param name="powerIndBpT">Field in dBpT to be converted.</param>
        /// </summary>
        public static void dBpT2dBuVm(DoubleArray powerIndBuVm, DoubleArray powerIndBpT)
        {
            // Only double overloads exist for the field-strength conversions; float data must be
            // widened by the caller.
            powerIndBuVm.Count = powerIndBpT.Count;
            for (var i = 0; i < powerIndBpT.Count; i++)
            {
                var powerIndBpTs = powerIndBpT[i];
                // The fixed dB offset between dBpT and dBuV/m is applied by Module1.dBpT2dBuVm.
                var powerIndBuVms = Module1.dBpT2dBuVm(powerIndBpTs);
                powerIndBuVm[i] = powerIndBuVms;
            }
        }

        /// <summary>
        ///     Converts the field value in dBpT to dBuV/m.
        ///     <param name="powerIndBpT">Field in dBpT to be converted.</param>
        ///     <return name="powerIndBuVm">Power value in dBuV/m.</return>
        /// </summary>
        public static double dBpT2dBuVm(double powerIndBpT)
        {
            // Single dBpT value to dBuV/m.
            var powerIndBuVm = Module1.dBpT2dBuVm(powerIndBpT);
            return powerIndBuVm;
        }

        /// <summary>
        ///     Converts the field value in dBuV/m to dBpT.
        ///     <param name="powerIndBpT">Field value in dBpT returned by the method. </param>
        ///     <param name="powerIndBuVm">Field in dBuV/m to be converted.</param>
        /// </summary>
        public static void dBuVm2dBpT(DoubleArray powerIndBpT, DoubleArray powerIndBuVm)
        {
            // Inverse of dBpT2dBuVm; the output is sized from the dBuV/m input.
            powerIndBpT.Count = powerIndBuVm.Count;
            for (var i = 0; i < powerIndBuVm.Count; i++)
            {
                var powerIndBuVms = powerIndBuVm[i];
                // Applying dBpT2dBuVm to this result should give back the input up to rounding.
                var powerIndBpTs = Module1.dBuVm2dBpT(powerIndBuVms);
                powerIndBpT[i] = powerIndBpTs;
            }
        }

        /// <summary>
        ///     Converts the field value in dBuV/m to dBpT.
        ///     <param name="powerIndBuVm">Field in dBuV/m to be converted.</param>
        ///     <return name="powerIndBpT">Power value in dBpT.</return>
        /// </summary>
        public static double dBuVm2dBpT(double powerIndBuVm)
        {
            // Single dBuV/m value to dBpT.
            var powerIndBpT = Module1.dBuVm2dBpT(powerIndBuVm);
            return powerIndBpT;
        }

        #endregion
    }
}
