/*
 * Tests for the CSV and Word reporters. Each test writes through the reporter's static methods
 * into its own folder under the temp path, then reads the output back to check file names and
 * content. The Word test builds one Report with a header, a paragraph, a table and a plot, writes
 * it three ways, and opens the results with the Open XML SDK.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using DocumentFormat.OpenXml.Packaging;
using OxyPlot;
using OxyPlot.Reporting;
using ReportingHelper;
using Xunit;

namespace Tests
{
    public class ReportingTests
    {
        /// <summary>
        /// The GUID in "N" format gives every call a folder of its own, so one test's files never
        /// appear in another test's listing. The folders are left in place afterwards.
        /// </summary>
        private static string NewFolder()
        {
            var folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            return folder;
        }

        [Fact]
        public void CsvFileHasTitleHeaderAndOneRowPerPoint()
        {
            var file = Path.Combine(NewFolder(), "ua.csv");

            Assert.True(CsvFileReporter.WriteCsvFile(file, new[] { new DataPoint(0, 1), new DataPoint(2, -3) }, "Ua", "V"));

            // The first line is the title followed by ";". The header takes its unit from the last
            // argument. Then each point gives one "x;y" line in input order, and the sign is kept,
            // as in "2;-3".
            Assert.Equal(new[] { "Ua;", "Time (ms);Value (V)", "0;1", "2;-3" }, File.ReadAllLines(file));
        }

        [Fact]
        public void CsvFileNeedsANameAndPoints()
        {
            var file = Path.Combine(NewFolder(), "ua.csv");

            // A name of only whitespace is refused before anything is written.
            Assert.False(CsvFileReporter.WriteCsvFile(" ", new DataPoint[0], "Ua", "V"));
            Assert.False(CsvFileReporter.WriteCsvFile(file, null, "Ua", "V"));
            // Null points give false, and no file is left behind even though the path is valid.
            Assert.False(File.Exists(file));
        }

        [Fact]
        public void WordReportIsWrittenAsFileNameDotReportName()
        {
            var folder = NewFolder();
            var report = new Report();
            report.AddHeader(1, "Record 7");
            report.AddParagraph("Three phases");
            report.AddItemsTable("Values", new[] { new { Name = "Ua", Value = "57.7" } }, new[]
            {
                new ItemsTableField("Signal", "Name", null, Alignment.Left), new ItemsTableField("Value", "Value", null, Alignment.Left)
            });
            report.AddPlot(new PlotModel(), "Waveform", 600, 400);

            // The file name and the report name are joined with a dot, giving
            // "record.summary.docx" in the folder.
            WordDocumentReporter.CreateReport(report, null, false, "record", "summary", folder);
            WordDocumentReporter.CreateReport(report, null, false, null, "summary", folder);
            // With no name the report is a new .docx in the temp folder, which is then opened: that
            // needs a desktop, and without one Process.Start throws.
            var inTemp = Directory.GetFiles(Path.GetTempPath(), "*.docx");
            try { WordDocumentReporter.CreateReport(report); } catch (Win32Exception) { }
            // Except drops every .docx already in the temp folder, and Single then requires that
            // the call created exactly one.
            var unnamed = Directory.GetFiles(Path.GetTempPath(), "*.docx").Except(inTemp).Single();
            // Opening with WordprocessingDocument fails unless the file is a valid Word package.
            using (WordprocessingDocument.Open(unnamed, false)) { }
            File.Delete(unnamed);

            Assert.Equal(new[] { "record.summary.docx", "summary.docx" }, Directory.GetFiles(folder).Select(Path.GetFileName).OrderBy(f => f));
            using (var document = WordprocessingDocument.Open(Path.Combine(folder, "record.summary.docx"), false))
            {
                var paragraphs = document.MainDocumentPart.Document.Body.Descendants<DocumentFormat.OpenXml.Wordprocessing.Paragraph>()
                    .Select(p => p.InnerText).ToArray();
                // The paragraph texts come in document order: header, paragraph, table title, the
                // two column headers, the two cells, then the plot's caption.
                Assert.Equal(new[] { "Record 7", "Three phases", "Values", "Signal", "Value", "Ua", "57.7", "Waveform" }, paragraphs);
                Assert.Single(document.MainDocumentPart.Document.Body.Descendants<DocumentFormat.OpenXml.Wordprocessing.TableCell>(),
                    c => c.InnerText == "57.7");
            }
        }
    }
}
