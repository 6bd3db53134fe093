/*
 * Samples three phase voltages over two 50 Hz periods: 100, 90 and 95 V peak at 0°, −120° and
 * 120°. The phasors of their last sample go to PositiveSequenceVoltageFormula, and the result is
 * printed. Phase A is then written as CSV, and a Word report gets the printed line and each
 * phase's first-harmonic RMS. Both go into the folder given as the first argument, or into the
 * temp folder.
 */
using System;
using System.IO;
using System.Linq;
using Oscilloscope.Data;
using Oscilloscope.Data.CalculatedSignals.Voltage;
using OxyPlot;
using OxyPlot.Reporting;
using ReportingHelper;
using static Oscilloscope.Data.ChartData;

/// <summary>
/// Builds a three-phase set of sampled voltages, computes its positive-sequence voltage, and
/// writes phase A as CSV and a short Word report into the folder given, or the temp folder.
/// </summary>
internal static class Program
{
    private const int CountPointPeriod = 32;
    private const double Frequency = 50;

    private static void Main(string[] args)
    {
        string folder = args.Length > 0 ? args[0] : Path.GetTempPath();
        var phases = new[] { ("Ua", 100.0, 0.0), ("Ub", 90.0, -120.0), ("Uc", 95.0, 120.0) }
            .ToDictionary(p => p.Item1, p => Sampled(p.Item1, p.Item2, p.Item3));

        // Two periods are sampled, so the last index has a whole period behind it and its
        // harmonics are set.
        int last = phases["Ua"].Points.Length - 1;
        var formula = new PositiveSequenceVoltageFormula();
        // A1 of the result is the positive-sequence phasor; its phase is in radians, hence the
        // conversion to degrees below.
        var u1 = formula.Calculate(phases.ToDictionary(p => p.Key, p => p.Value.ComplexValues[last])).A1;
        string value = $"{formula.FriendlyName} = {u1.Magnitude:F2} {formula.Unit}, {u1.Phase * 180 / Math.PI:F1}°";
        Console.WriteLine(value);

        string csvFile = Path.Combine(folder, "Ua.csv");
        CsvFileReporter.WriteCsvFile(csvFile, phases["Ua"].Points, "Ua", "V");
        Console.WriteLine($"CSV: {csvFile}");

        var report = new Report { Title = "Three-phase record" };
        report.AddHeader(1, "Positive-sequence voltage");
        report.AddParagraph(value);
        // Rms is the first-harmonic RMS at the last sample: about 70.71, 63.64 and 67.18 V for
        // these peaks.
        report.AddItemsTable("Phase voltages (RMS)", phases.Values.Select(p => new { p.ChartName, Rms = p.A1Points[last].Y }).ToArray(), new[]
        {
            new ItemsTableField("Phase", "ChartName", null, Alignment.Left),
            new ItemsTableField("RMS, V", "Rms", "F2", Alignment.Right)
        });
        WordDocumentReporter.CreateReport(report, null, false, "example", "report", folder);
        Console.WriteLine($"Report: {Path.Combine(folder, "example.report.docx")}");
    }

    /// <summary>
    /// Two periods of amplitude·sin(ωt + angle), sampled CountPointPeriod times a period.
    /// </summary>
    private static ChartData Sampled(string name, double amplitude, double angle)
    {
        var samples = Enumerable.Range(0, 2 * CountPointPeriod).Select(i =>
        {
            double t = i / (CountPointPeriod * Frequency);
            // X is in milliseconds, so one period spans 20 and the step is 20/32 = 0.625.
            return new DataPointComplex(new DataPoint(t * 1000, amplitude * Math.Sin(2 * Math.PI * Frequency * t + angle * Math.PI / 180)));
        }).ToArray();

        var chart = new ChartData(EChartType.Analog, CountPointPeriod) { ChartName = name };
        chart.SetPoints(samples);
        return chart;
    }
}
