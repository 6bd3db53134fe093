/*
 * Writes an OxyPlot Report to a Word .docx file and can then open it with Process.Start. The
 * target directory and name come from the optional arguments. Without a directory the temp folder
 * is used, and without any name the file gets a random name in the temp folder. Any exception
 * during writing is swallowed, and then no file is opened.
 */
using OxyPlot.OpenXml;
using OxyPlot.Reporting;
using System.Diagnostics;
using System.IO;

namespace ReportingHelper
{
    public static class WordDocumentReporter
    {
        #region Public Static Methods

        public static void CreateReport(Report report, ReportStyle reportStyle = null, bool openReport = false, string fileName = null, string reportName = null, string reportDir = null)
        {
            bool hasFileName = !string.IsNullOrWhiteSpace(fileName);
            bool hasReportDir = !string.IsNullOrWhiteSpace(reportDir);
            bool hasReportName = !string.IsNullOrWhiteSpace(reportName);

            if (!openReport)
            {
                // Opening is forced when no directory is given or when neither name is given,
                // because in both cases the file lands in the temp folder.
                openReport = !hasReportDir || (!hasFileName && !hasReportName);
            }

            if (!hasReportDir)
            {
                reportDir = Path.GetTempPath();
            }

            if (!hasReportName)
            {
                reportName = fileName;
            }
            else if (hasFileName)
            {
                // Both names are joined, so fileName "run1" and reportName "summary" give
                // run1.summary.docx in reportDir.
                reportName = $"{fileName}.{reportName}";
            }

            // With no name at all, a fresh file with a random name and the .docx extension is used
            // in the temp folder.
            reportName = !string.IsNullOrWhiteSpace(reportName) ? Path.Combine(reportDir, $"{reportName}.docx") : Path.Combine(Path.GetTempPath(), Path.ChangeExtension(Path.GetRandomFileName(), "docx"));

            bool result = false;

            try
            {
                using (WordDocumentReportWriter wordDocumentReportWriter = new WordDocumentReportWriter(reportName, reportStyle))
                {
                    wordDocumentReportWriter.WriteReport(report, null);

                    result = true;
                }
            }
            catch
            {
            }

            if (!result || !openReport)
            {
                return;
            }

            Process.Start(reportName);
        }

        #endregion
    }
}
