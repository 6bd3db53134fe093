/*
 * Writes an array of OxyPlot data points to a semicolon-separated UTF-8 CSV file: a title row, a
 * header row naming time in ms and the value unit, then one X;Y row per point. A blank file name
 * or a null array returns false with nothing written; otherwise it returns true once the writer is
 * disposed.
 */
using CsvHelper;
using CsvHelper.Configuration;
using OxyPlot;
using System.Globalization;
using System.IO;
using System.Text;

namespace ReportingHelper
{
    public static class CsvFileReporter
    {
        #region Public Static Methods

        public static bool WriteCsvFile(string fileName, DataPoint[] points, string title, string unit)
        {
            bool result = false;

            if (!string.IsNullOrWhiteSpace(fileName) && (points != null))
            {
                // Numbers are formatted by the current culture, so 1.5 may come out as 1,5; with
                // ';' as the delimiter such a value stays one field.
                CsvConfiguration csvConfig = new CsvConfiguration(CultureInfo.CurrentCulture);
                csvConfig.Encoding = Encoding.UTF8;
                csvConfig.Delimiter = ";";

                // Passing false to StreamWriter overwrites any existing file, and disposing the
                // CsvWriter flushes and closes it.
                using (CsvWriter csvWriter = new CsvWriter(new StreamWriter(fileName, false, csvConfig.Encoding), csvConfig))
                {
                    // Write measurement data points (header/title)
                    csvWriter.WriteField(title);
                    csvWriter.WriteField(string.Empty);
                    csvWriter.NextRecord();

                    // Write measurement data points (time/unit fields)
                    csvWriter.WriteField("Time (ms)");
                    csvWriter.WriteField($"Value ({unit})");
                    csvWriter.NextRecord();

                    // Write measurement data
                    foreach (var point in points)
                    {
                        csvWriter.WriteField(point.X);
                        csvWriter.WriteField(point.Y);
                        csvWriter.NextRecord();
                    }
                }

                result = true;
            }

            return result;
        }

        #endregion
    }
}
