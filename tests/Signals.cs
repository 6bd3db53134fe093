using System;
using System.Collections.Generic;
using System.Numerics;
using Oscilloscope.Data;
using OxyPlot;
using static Oscilloscope.Data.ChartData;

namespace Tests
{
    /// <summary>
    /// Inputs built the way the program builds them: sampled channels in ChartData, or phasors
    /// keyed by input name for one sample.
    /// </summary>
    internal static class Signals
    {
        public const int N = 32;
        public const double F = 50;

        /// <summary>
        /// The Fourier coefficients of an analog channel of N samples a period.
        /// </summary>
        public static readonly double[,,] CoefficientDFT = new ChartData(EChartType.Analog, N).CoefficientDFT;

        public static double Rad(double degrees) => degrees * Math.PI / 180;

        public static double Deg(double radians) => radians * 180 / Math.PI;

        /// <summary>
        /// An analog channel of count samples of amplitude·sin(ωt + phase), N samples a period at
        /// frequency, with X in milliseconds.
        /// </summary>
        public static ChartData Sine(double amplitude, double degrees, int count = 4 * N, double frequency = F)
        {
            var values = new DataPointComplex[count];
            for (int i = 0; i < count; i++)
            {
                double t = i / (N * F);
                values[i] = new DataPointComplex(new DataPoint(t * 1000, amplitude * Math.Sin(2 * Math.PI * frequency * t + Rad(degrees))));
            }

            var chart = new ChartData(EChartType.Analog, N);
            chart.SetPoints(values);
            return chart;
        }

        public static DataPointComplex Phasor(double magnitude, double degrees, double x = 0)
        {
            return new DataPointComplex(new DataPoint(x, 0), Complex.FromPolarCoordinates(magnitude, Rad(degrees)));
        }

        public static DataPointComplex Setting(double value)
        {
            return Phasor(value, 0);
        }

        /// <summary>
        /// Adds prefix + a, b, c as phasors of one magnitude at the given angles.
        /// </summary>
        public static Dictionary<string, DataPointComplex> Add(this Dictionary<string, DataPointComplex> values,
            string prefix, string quantity, double magnitude, double a, double b, double c)
        {
            values[prefix + quantity + "a"] = Phasor(magnitude, a);
            values[prefix + quantity + "b"] = Phasor(magnitude, b);
            values[prefix + quantity + "c"] = Phasor(magnitude, c);
            return values;
        }

        public static Dictionary<string, DataPointComplex> Balanced(string prefix, string quantity, double magnitude, double angle = 0)
        {
            return new Dictionary<string, DataPointComplex>().Add(prefix, quantity, magnitude, angle, angle - 120, angle + 120);
        }

        /// <summary>
        /// The inputs of sample i, each taken from its channel's complex values.
        /// </summary>
        public static Dictionary<string, DataPointComplex> At(int i, Dictionary<string, ChartData> channels,
            Dictionary<string, DataPointComplex> settings = null)
        {
            var values = settings == null
                ? new Dictionary<string, DataPointComplex>()
                : new Dictionary<string, DataPointComplex>(settings);
            foreach (var channel in channels)
            {
                values[channel.Key] = channel.Value.ComplexValues[i];
            }

            return values;
        }

        public static void AssertPhasor(double magnitude, double degrees, Complex actual, double precision = 1e-6)
        {
            Xunit.Assert.Equal(magnitude, actual.Magnitude, precision);
            double difference = Deg(actual.Phase) - degrees;
            if (magnitude > 0)
            {
                Xunit.Assert.Equal(0, difference - 360 * Math.Round(difference / 360), 1e-4);
            }
        }
    }
}
