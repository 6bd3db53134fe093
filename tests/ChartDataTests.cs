/*
 * Checks how ChartData stores samples and derives harmonics, bounds and titles, how FileData
 * summarises a set of charts, and that a project file survives an XML round trip. Sine builds
 * analog charts with a known amplitude and phase, so the expected first harmonic is amplitude/√2
 * and the second is zero. Samples builds short series with an x step of 0.5, so the expected
 * values can be worked out exactly.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Numerics;
using System.Xml.Serialization;
using Oscilloscope.Data;
using Oscilloscope.Data.CfgFileFormat;
using Oscilloscope.Data.FreqSignals;
using OxyPlot;
using Xunit;
using static Oscilloscope.Data.ChartData;
using static Tests.Signals;

namespace Tests
{
    public class ChartDataTests
    {
        private static DataPointComplex[] Samples(params double[] ys)
        {
            return ys.Select((y, i) => new DataPointComplex(new DataPoint(i * 0.5, y))).ToArray();
        }

        [Fact]
        public void SetPointsKeepsThePointsAndComputesTheHarmonics()
        {
            var chart = Sine(10, 30);

            Assert.Equal(0.625, chart.ResolutionX, 9);
            Assert.Equal(chart.Points, chart.PointsOriginal);
            // The first harmonic needs a whole period of samples, so index N−2 has none, while N−1
            // is the first index with a value: the RMS of the 10 V peak.
            Assert.True(double.IsNaN(chart.A1Points[N - 2].Y));
            Assert.Equal(10 / Math.Sqrt(2), chart.A1Points[N - 1].Y, 9);
            // A pure sine has no second harmonic.
            Assert.Equal(0, chart.A2Points[2 * N].Y, 9);
            Assert.Equal(chart.Points[5].X, chart.A1Points[5].X);
        }

        [Fact]
        public void DiscreteChannelsHaveNoHarmonics()
        {
            var chart = new ChartData(EChartType.Discrete, N);
            chart.SetPoints(Samples(0, 1, 1));

            Assert.Equal('Д', chart.ChartTypeSymbol);
            Assert.Equal('А', new ChartData().ChartTypeSymbol);
            Assert.True(chart.ComplexValues.All(c => double.IsNaN(c.A1.Real) && double.IsNaN(c.A2.Real)));
        }

        [Fact]
        public void SetPointsWithTheDerivativeModifier()
        {
            var chart = new ChartData(EChartType.Analog, N);
            chart.SetPoints(Samples(0, 1, 3), slope => slope * 10);

            // The expected values are the slopes between neighbours times 10: (1−0)/0.5·10 = 20
            // and (3−1)/0.5·10 = 40, with 0 for the first sample. PointsOriginal holds these
            // modified values too.
            Assert.Equal(new[] { 0.0, 20, 40 }, chart.Points.Select(p => p.Y));
            Assert.Equal(chart.Points, chart.PointsOriginal);
        }

        [Fact]
        public void GivenHarmonicsAreKeptAndSourcePointsReplaceTheirPoints()
        {
            var a1 = Complex.FromPolarCoordinates(2, 1);
            var values = new[] { new DataPointComplex(new DataPoint(0, 5), a1, a1), new DataPointComplex(new DataPoint(1, 6), a1, a1) };
            var source = new[] { new DataPoint(0, -1), new DataPoint(1, -2) };
            var chart = new ChartData(EChartType.Analog, N);

            chart.SetPoints(values);
            // Phasors that are passed in are stored as the same array instance.
            Assert.Same(values, chart.ComplexValues);

            // With source points given, Points keep the y values of the phasor set (5 and 6).
            // ComplexValues take the source points and keep A1 only, so A2 becomes NaN.
            chart.SetPoints(values, null, source);
            Assert.Equal(new[] { 5.0, 6 }, chart.Points.Select(p => p.Y));
            Assert.Equal(source, chart.ComplexValues.Select(c => c.Point));
            Assert.Equal(a1, chart.ComplexValues[1].A1);
            Assert.True(double.IsNaN(chart.ComplexValues[1].A2.Real));
        }

        [Fact]
        public void SetCoefficientScalesTheOriginalPointsAndResetsTheBounds()
        {
            var chart = new ChartData(EChartType.Analog, N);
            chart.SetPoints(Samples(1, -2, 4));
            Assert.Equal(4, chart.YMax);

            chart.SetCoefficient(2);
            chart.SetCoefficient(3);
            // Coefficients do not compound: the second call scales the original points by 3, not
            // by 2·3 = 6.
            Assert.Equal(new[] { 3.0, -6, 12 }, chart.Points.Select(p => p.Y));
            Assert.Equal(-6, chart.YMin);
            Assert.Equal(12, chart.YMax);

            // NaN removes the scaling, and the maximum returns to the original 4.
            chart.SetCoefficient(double.NaN);
            Assert.Equal(4, chart.YMax);
        }

        [Fact]
        public void Bounds()
        {
            var chart = Sine(10, 0, 3 * N);

            Assert.Equal(0, chart.XMin);
            // 3N samples end at index 3N−1, each 0.625 apart.
            Assert.Equal((3 * N - 1) * 0.625, chart.XMax, 9);
            Assert.Equal(-10, chart.YMin, 9);
            Assert.Equal(10, chart.YMax, 9);
            // A1Min equals A1Max, so the NaN values of the first period are not counted in these
            // bounds.
            Assert.Equal(10 / Math.Sqrt(2), chart.A1Min, 9);
            Assert.Equal(10 / Math.Sqrt(2), chart.A1Max, 9);
            Assert.Equal(0, chart.A2Max, 9);
        }

        [Fact]
        public void TitleAddsThePhase()
        {
            var chart = new ChartData { ChartName = "Ua", Phase = "A" };

            // Title joins name and phase with a space, while ChartNameOriginal keeps the name
            // alone.
            Assert.Equal("Ua A", chart.Title);
            Assert.Equal("Ua", chart.ChartNameOriginal);
        }

        [Fact]
        public void FileDataCountsHarmonicsAndTimeStep()
        {
            var file = new FileData { ChartData = new List<ChartData> { Sine(1, 0), Sine(1, 0), new ChartData(EChartType.Discrete) }, AnalogCount = 2, SampleRate = 1000 };

            // Count includes the discrete chart.
            Assert.Equal(3, file.Count);
            Assert.Equal(1, file.DiscreteCount);
            Assert.Equal(0, new FileData().DiscreteCount);
            Assert.Equal(20, file.CountPointPeriod);
            Assert.Equal(9, file.MaxHarmonicCount);
            // TimeStep matches the charts' own 0.625 step, not 1/SampleRate.
            Assert.Equal(0.625, file.TimeStep, 9);
            Assert.Equal(1, file.CoefficientDFT[1, 4, 0], 9);
            Assert.Equal(0, file.CoefficientDFT[1, 4, 1], 9);
            Assert.Equal(-1, file.CoefficientDFT[0, 0, 1], 9);
        }

        /// <summary>
        /// A visible count of 0 or one above the maximum of 9 falls back to 9. A count in range is
        /// kept, and so is −1.
        /// </summary>
        [Theory]
        [InlineData(0, 9)]
        [InlineData(12, 9)]
        [InlineData(4, 4)]
        [InlineData(-1, -1)]
        public void VisibleHarmonicCountFallsBackToTheMaximum(int visible, int expected)
        {
            var file = new FileData { SampleRate = 1000, VisibleHarmonicCount = visible };

            Assert.Equal(expected, file.VisibleHarmonicCount);
        }

        [Fact]
        public void FreqPointsInValuesAndInPercent()
        {
            var points = Enumerable.Range(0, N).Select(i => new DataPoint(i, 2 * Math.Sin(2 * Math.PI * i / N) + 0.5 * Math.Sin(4 * Math.PI * i / N))).ToArray();
            var table = new ChartData(EChartType.Analog, N).CoefficientDFT;

            var values = FreqPointsBuilder.BuildFreqPoints(points, N - 1, N, false, table, 3);
            var percent = FreqPointsBuilder.BuildFreqPoints(points, N - 1, N, true, table, 3);

            // Index N−1 ends the first full period. The amplitudes 2 and 0.5 give RMS √2 and
            // √0.125. Percent divides each harmonic by the first, so the second harmonic is 0.5/2
            // = 25%.
            Assert.Equal(new[] { 0, Math.Round(Math.Sqrt(2), 9), Math.Round(Math.Sqrt(0.125), 9), 0 }, values.Select(c => Math.Round(c.Value, 9)));
            Assert.Equal(new[] { 0.0, 100, 25, 0 }, percent.Select(c => Math.Round(c.Value, 9)));
        }

        [Fact]
        public void ProjectFileXmlKeepsItsFieldsAndFormulaAttributes()
        {
            var project = new ProjectFileData { StrokeThickness = 1.5, MarkersVisible = true, ThemeColor = 2, Mode = 1 };
            project.DataFiles.Add("rec1.cfg");
            project.UserFormulas.Add(new UserFormulaData("P", "Ua*Ia", "W"));
            var serializer = new XmlSerializer(typeof(ProjectFileData));
            var xml = new StringWriter();

            serializer.Serialize(xml, project);
            var copy = (ProjectFileData)serializer.Deserialize(new StringReader(xml.ToString()));

            // The formula text becomes the element content, and Name and Unit become attributes.
            Assert.Contains("<UserFormulaData Name=\"P\" Unit=\"W\">Ua*Ia</UserFormulaData>", xml.ToString());
            Assert.Equal(new[] { "rec1.cfg" }, copy.DataFiles);
            Assert.Equal(1.5, copy.StrokeThickness);
            Assert.True(copy.MarkersVisible);
            Assert.Equal(2, copy.ThemeColor);
            Assert.Equal(1, copy.Mode);
            Assert.Equal("Ua*Ia", copy.UserFormulas.Single().Formula);
        }
    }
}
