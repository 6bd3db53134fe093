/*
 * Creates Excel COM application objects and writes string tables to CSV files with CsvHelper.
 * CreateExcelApp and IsExcelAppAvailable each try to instantiate the COM class registered under
 * the same fixed CLSID, cast it to the Excel Application interface, and turn any failure into a
 * null result. ExportToCvs writes each inner array as one semicolon-separated UTF-8 record, and it
 * overwrites any existing file.
 */
using System;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using CsvHelper;
using CsvHelper.Configuration;
using Microsoft.Office.Interop.Excel;

namespace MicrosoftOfficeHelper.Excel
{
    public static class ExcelWorksheetHelper
    {
        /// <summary>
        /// Returns the new Application instance, or null when the COM class is not registered or
        /// cannot be started, because every exception is swallowed.
        /// </summary>
        public static Application CreateExcelApp()
        {
            Application excelApplication = null;
            try
            {
                excelApplication =
                    (Application) Activator.CreateInstance(
                        Marshal.
                            GetTypeFromCLSID(new Guid("00024500-0000-0000-C000-000000000046")));
            }
            catch (Exception)
            {
            }

            return excelApplication;
        }

        /// <summary>
        /// Tries the same COM creation as CreateExcelApp and reports only whether it produced an
        /// instance; the instance itself is not returned.
        /// </summary>
        public static bool IsExcelAppAvailable()
        {
            Application excelApplication = null;
            try
            {
                excelApplication =
                    (Application) Activator.CreateInstance(
                        Marshal.
                            GetTypeFromCLSID(new Guid("00024500-0000-0000-C000-000000000046")));
            }
            catch (Exception)
            {
            }

            return excelApplication != null;
        }

        /// <summary>
        /// Each element of rows becomes one record, and each string in it becomes one field. For
        /// example, {{"a","b"},{"c"}} gives the lines "a;b" and "c". An empty rows array produces
        /// an empty file.
        /// </summary>
        public static void ExportToCvs(string filePath, string[][] rows)
        {
            // The current culture is passed to CsvHelper, but the delimiter is set explicitly to
            // ";" whatever that culture's list separator is.
            var csvCfg = new CsvConfiguration(CultureInfo.CurrentCulture);
            csvCfg.Encoding = Encoding.UTF8;
            csvCfg.Delimiter = ";";

            // The append argument is false, so an existing file at filePath is truncated. The
            // writer uses the same UTF-8 encoding held in the configuration.
            using (TextWriter tw = new StreamWriter(filePath, false, csvCfg.Encoding))
            using (var csvFile = new CsvWriter(tw, csvCfg))
            {
                foreach (var data in rows)
                {
                    foreach (var fld in data)
                    {
                        csvFile.WriteField(fld);
                    }

                    csvFile.NextRecord();
                }
            }
        }
    }
}
