using OxyPlot;
using OxyPlot.Series;
using System.Linq;
using Oscilloscope.Common;

namespace Oscilloscope.Data.FreqSignals
{
    /// <summary>
    /// Turns a harmonic spectrum into chart columns, optionally scaled as a percentage of the
    /// largest harmonic.
    /// </summary>
    public static class FreqPointsBuilder
    {
        public static ColumnItem[] BuildFreqPoints(DataPoint[] inputSignalPoints, int closestPointIndex, int countPointPeriod, bool isPercent, double[,,] coefficientDFT, int maxHarmonicCount)
        {
            double[] arrayFreqPoints = OscMath.CalcFreqPoints(inputSignalPoints, closestPointIndex, countPointPeriod, coefficientDFT, maxHarmonicCount);

            ColumnItem[] freqPoints = new ColumnItem[arrayFreqPoints.Length];

            // Max throws on an empty spectrum; in percent mode every column is divided by this
            // largest harmonic, and a zero maximum gives zero columns.
            double max = arrayFreqPoints.Max();

            for (int j = 0; j < arrayFreqPoints.Length; j++)
            {
                if (isPercent)
                {
                    // Example: harmonics 2.0 and 0.5 give 100 and 25.
                    freqPoints[j] = new ColumnItem(max > 0 ? arrayFreqPoints[j] / max * 100.0 : 0, -1);
                }
                else
                {
                    freqPoints[j] = new ColumnItem(arrayFreqPoints[j], -1);
                }
            }

            return freqPoints;
        }
    }
}
