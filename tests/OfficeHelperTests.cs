/*
 * Checks the Office helpers on a machine without Excel or Word. CSV export still works, the Excel
 * factory gives null, and the Word helper records an error and lets each later call do nothing. It
 * also checks how TwoColumnListTable turns its rows into a cell grid.
 */
using System;
using System.IO;
using MicrosoftOfficeHelper.Excel;
using MicrosoftOfficeHelper.Word;
using Xunit;
using static MicrosoftOfficeHelper.Word.WordDocumentHelper;

namespace Tests
{
    public class OfficeHelperTests
    {
        [Fact]
        public void ExportToCvsWritesOneRecordPerRow()
        {
            var file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".csv");

            ExcelWorksheetHelper.ExportToCvs(file, new[] { new[] { "Ua", "1;2" }, new[] { "Ub" } });

            // Fields are joined with ';', a field that contains ';' is quoted, and a shorter row
            // stays short.
            Assert.Equal(new[] { "Ua;\"1;2\"", "Ub" }, File.ReadAllLines(file));
        }

        [Fact]
        public void WithoutExcelThereIsNoApplication()
        {
            Assert.Null(ExcelWorksheetHelper.CreateExcelApp());
            Assert.False(ExcelWorksheetHelper.IsExcelAppAvailable());
        }

        [Fact]
        public void WithoutWordTheHelperKeepsTheErrorAndDoesNothing()
        {
            var file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".docx");
            using (var helper = new WordDocumentHelper())
            {
                // LastError is already set right after construction, before any document is
                // requested.
                Assert.False(string.IsNullOrEmpty(helper.LastError));
                Assert.Null(helper.CreateDocument(file));

                helper.AddHeader(1, "Record");
                helper.AddParagraph("Text");
                helper.AddTable(new[,] { { new WordTableCellContent("Ua") } });
                helper.InsertPageBreak();
                helper.IsVisible = true;
                // Without Word, setting IsVisible has no effect and it reads back false.
                Assert.False(helper.IsVisible);
                helper.Close(true);
            }

            Assert.False(File.Exists(file));
        }

        [Fact]
        public void TwoColumnListTableRowsAndCells()
        {
            var table = new TwoColumnListTable();
            Assert.Null(table.ToCells());

            table.AddRow("Ua", "57.7");
            table.AddRow("Count", 0);
            table.SkipEmptyRows = true;
            table.AddRow("Skipped", -1);
            table.AddRow("Frequency", 50.0);
            table.AddRow(new WordTableCellContent("Image", "a.png"), new WordTableCellContent(null, "b.png"));

            // Three rows remain: Ua, Count and Frequency. With SkipEmptyRows on, the −1 row and
            // the image row are both left out. The row for 0 was added before the switch, so it
            // stays, with a null value text.
            var cells = table.ToCells();
            Assert.Equal(3, cells.GetLength(0));
            Assert.Equal("57.7", cells[0, 1].Text);
            Assert.Null(cells[1, 1].Text);
            Assert.Equal(50.0.ToString("F4"), cells[2, 1].Text);
            Assert.Equal(0, cells[2, 1].ParagraphSpaceAfter);
        }
    }
}
