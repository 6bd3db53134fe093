/*
 * Holds one oscilloscope record's header values and channel data, and derives per-period DFT
 * values from SampleRate and Frequency. CountPointPeriod feeds MaxHarmonicCount,
 * VisibleHarmonicCount and CoefficientDFT. CountPointPeriod and CoefficientDFT cache their result
 * on first read, so SampleRate and Frequency must be set beforehand; later changes are ignored.
 */
using System;
using System.Collections.Generic;

namespace Oscilloscope.Data.CfgFileFormat
{
    public class FileData
    {
        public List<ChartData> ChartData;
        private int mVisibleHarmonicCount;
        private int mCountPointPeriod;
        private double[,,] mCoefficientDFT;
        public string DatType;
        public string StationName { get; internal set; }
        public string RecDevId { get; internal set; }
        public string EncodingName { get; internal set; }
        public string FilePath { get; internal set; }
        public int AnalogCount { get; set; }
        public int Nrates { get; internal set; }
        /// <summary>
        /// Equals the sampling step only when the first point sits at X = 0, and needs a first
        /// chart with at least two points.
        /// </summary>
        public double TimeStep => ChartData[0].Points[1].X;
        public double SampleRate { get; internal set; }
        public int Frequency { get; set; } = 50;

        public int VisibleHarmonicCount
        {
            get
            {
                // A zero or too-large value is replaced by the maximum and stored, e.g. 15 when a
                // period has 32 points.
                if (mVisibleHarmonicCount == 0 || mVisibleHarmonicCount > MaxHarmonicCount)
                    mVisibleHarmonicCount = MaxHarmonicCount;
                return mVisibleHarmonicCount;
            }
            set => mVisibleHarmonicCount = value;
        }

        /// <summary>
        /// E.g. 32 points per period gives 32 / 2 - 1 = 15.
        /// </summary>
        public int MaxHarmonicCount => CountPointPeriod / 2 - 1;

        public int CountPointPeriod
        {
            get
            {
                if (mCountPointPeriod == 0)
                    mCountPointPeriod = (int) Math.Round(SampleRate / Frequency);
                return mCountPointPeriod;
            }
        }

        public double[,,] CoefficientDFT
        {
            get
            {
                if (mCoefficientDFT == null)
                {
                    // Indexed as [harmonic k, sample i, 0 for the cosine term, 1 for the sine
                    // term].
                    mCoefficientDFT = new double[CountPointPeriod / 2, CountPointPeriod, 2];
                    for (var k = 0; k < CountPointPeriod / 2; k++)
                    for (var i = 0; i < CountPointPeriod; i++)
                    {
                        // The -π/2 shift puts sin(2πk(i+1)/N) in slot 0 and -cos(2πk(i+1)/N) in
                        // slot 1.
                        var theta = 2 * Math.PI * k * (i + 1) / CountPointPeriod - Math.PI / 2;
                        mCoefficientDFT[k, i, 0] = Math.Cos(theta);
                        mCoefficientDFT[k, i, 1] = Math.Sin(theta);
                    }
                }

                return mCoefficientDFT;
            }
        }

        public int PointCount { get; internal set; }
        public double Duration { get; internal set; }
        public double Timemult { get; internal set; }
        public int Count => ChartData == null ? 0 : ChartData.Count;

        public int DiscreteCount
        {
            get
            {
                var count = Count;
                // Channels beyond the analog ones count as discrete; with no charts the result
                // stays 0.
                if (count > 0)
                    count -= AnalogCount;
                return count;
            }
        }

        public DateTime StartTime { get; internal set; }
        public DateTime TriggerPointTime { get; internal set; }
    }
}
