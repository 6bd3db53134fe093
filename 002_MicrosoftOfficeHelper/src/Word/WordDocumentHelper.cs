/*
 * Builds Word documents through COM automation: it starts a Word instance, adds one document at a
 * time, appends headings, text, images, page breaks and formatted tables, and then saves or
 * discards the document. Each content method is a silent no-op until CreateDocument has produced a
 * document. The document, the Word instance, FileName and the quit-on-close flag are shared by
 * every member, and Close, CreateDocument and Dispose cooperate through that flag to decide
 * whether Word survives. Tables are described as 2D arrays of WordTableCellContent, which
 * TwoColumnListTable can build. AddTable fills them row by row with horizontal merges and then
 * applies the vertical merges.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using Microsoft.Office.Interop.Word;

namespace MicrosoftOfficeHelper.Word
{
    public class WordDocumentHelper : IDisposable
    {
        /// <summary>
        /// Passed by ref for every optional COM parameter, so that Word uses its own default for
        /// it.
        /// </summary>
        private static object mMissing = Missing.Value;

        private Application mWordApplication;
        private bool mQuitOnClose;
        private Document mDocument;
        private string mErrorString;

        public string FileName;

        private bool disposedValue = false;

        /// <summary>
        /// Content and formatting for one table slot. A ColumnSpan or RowSpan of 0 or less marks a
        /// slot that a neighbouring span covers, and AddTable skips it.
        /// </summary>
        public class WordTableCellContent
        {
            public string Text;
            public string ImageFilePath;

            public bool Bold;
            public bool Italic;

            /// <summary>
            /// AddTable applies the two colour fields only when they differ from wdAuto.
            /// </summary>
            public WdColorIndex TextColorIndex;
            public WdColorIndex BackgroundColorIndex;

            /// <summary>
            /// Spacing uses three cases: -2 (the default) leaves Word's spacing unchanged, -1
            /// switches to automatic spacing, and 0 or more sets an explicit value in points.
            /// </summary>
            public float ParagraphSpaceBefore = -2;
            public float ParagraphSpaceAfter = -2;

            /// <summary>
            /// ParagraphLineSpacingRule is applied only when this flag is set.
            /// </summary>
            public bool ParagraphSetLineSpacing;

            public WdLineSpacing ParagraphLineSpacingRule;

            /// <summary>
            /// AddTable applies this unconditionally, so an unset field still overwrites the cell's
            /// alignment with the enum's default value.
            /// </summary>
            public WdParagraphAlignment ParagraphAlignment;

            public int ColumnSpan = 1;

            public int RowSpan = 1;

            public WordTableCellContent(string text, string imageFilePath = null, bool bold = false, bool italic = false)
            {
                Text = text;
                ImageFilePath = imageFilePath;
                Bold = bold;
                Italic = italic;
            }
        }

        /// <summary>
        /// Optional table settings. A TableFontSize of 0 or less leaves the font size alone, and
        /// any width that is NaN or not positive leaves that column's width unchanged.
        /// </summary>
        public class WordTableSettings
        {
            public string Title;
            public bool HasBorder;
            public float[] ColumnWidths;
            public float TableFontSize;

            public WordTableSettings(string title, bool hasBorder = true,
                float[] columnWidths = null, float tableFontSize = 0)
            {
                Title = title;
                HasBorder = hasBorder;
                ColumnWidths = columnWidths;
                TableFontSize = tableFontSize;
            }
        }

        /// <summary>
        /// Accumulates label/value pairs and turns them into an N×2 cell array for AddTable.
        /// </summary>
        public class TwoColumnListTable
        {
            /// <summary>
            /// When set, every AddRow overload drops a row whose text in either column is null or
            /// whitespace.
            /// </summary>
            public bool SkipEmptyRows;

            private class TwoColumnListTableRow
            {
                public readonly WordTableCellContent ColumnOne;
                public readonly WordTableCellContent ColumnTwo;

                public TwoColumnListTableRow(WordTableCellContent col1, WordTableCellContent col2)
                {
                    ColumnOne = col1;
                    ColumnTwo = col2;
                }
            }

            private readonly List<TwoColumnListTableRow> mRows = new List<TwoColumnListTableRow>();

            public string FloatingPointNumberFormat = "F4";

            /// <summary>
            /// Null cell objects are accepted here, and with SkipEmptyRows on they count as empty,
            /// but AddTable needs a non-null object in every slot.
            /// </summary>
            public void AddRow(WordTableCellContent col1, WordTableCellContent col2)
            {
                if (SkipEmptyRows)
                {
                    if (string.IsNullOrWhiteSpace(col1?.Text) || string.IsNullOrWhiteSpace(col2?.Text))
                    {
                        return;
                    }
                }

                mRows.Add(new TwoColumnListTableRow(col1, col2));
            }

            public void AddRow(string col1, string col2)
            {
                if (SkipEmptyRows)
                {
                    if (string.IsNullOrWhiteSpace(col1) || string.IsNullOrWhiteSpace(col2))
                    {
                        return;
                    }
                }

                // Cells built from plain strings get zero space after the paragraph, which keeps
                // list rows compact.
                mRows.Add(new TwoColumnListTableRow(new WordTableCellContent(col1, null, false, false)
                    {ParagraphSpaceAfter = 0},
                    new WordTableCellContent(col2, null, false, false) {ParagraphSpaceAfter = 0}));
            }

            /// <summary>
            /// Values of 0 or less become null. With SkipEmptyRows on the row is dropped, so
            /// AddRow("Count", 0) adds nothing; otherwise the value cell is empty.
            /// </summary>
            public void AddRow(string col1, int col2)
            {
                AddRow(col1, col2 > 0 ? col2.ToString() : null);
            }

            public void AddRow(string col1, double col2)
            {
                // Formats with FloatingPointNumberFormat in the current culture, so with "F4" the
                // value 2.5 becomes "2.5000". Zero and negative values are handled as in the int
                // overload.
                AddRow(col1, col2 > 0 ? col2.ToString(FloatingPointNumberFormat) : null);
            }

            public void AddRow(string col1, decimal col2)
            {
                AddRow(col1, col2 > 0 ? col2.ToString() : null);
            }

            public void Clear()
            {
                mRows.Clear();
            }

            /// <summary>
            /// Returns null when there are no rows, and AddTable treats null as a request to do
            /// nothing. Column 0 holds labels and column 1 holds values.
            /// </summary>
            public WordTableCellContent[,] ToCells()
            {
                WordTableCellContent[,] cells = null;

                int rows = mRows.Count;

                if (rows > 0)
                {
                    cells = new WordTableCellContent[rows, 2];

                    for (int i = 0; i < rows; i++)
                    {
                        cells[i, 0] = mRows[i].ColumnOne;
                        cells[i, 1] = mRows[i].ColumnTwo;
                    }
                }

                return cells;
            }
        }

        public string LastError
        {
            get { return mErrorString; }
        }

        /// <summary>
        /// Reads as false and ignores writes when Word could not be started.
        /// </summary>
        public bool IsVisible
        {
            get { return mWordApplication?.Visible ?? false; }
            set
            {
                if (mWordApplication == null)
                {
                    return;
                }

                mWordApplication.Visible = value;
            }
        }

        /// <summary>
        /// If Word cannot be created, the exception message goes to LastError and the application
        /// stays null. Every later call is then a no-op, and CreateDocument returns null.
        /// </summary>
        public WordDocumentHelper(bool quitOnClose = true)
        {
            mQuitOnClose = quitOnClose;

            try
            {
                mWordApplication =
                    (Application) Activator.CreateInstance(
                        System.Runtime.InteropServices.Marshal.
                            GetTypeFromCLSID(new Guid("000209FF-0000-0000-C000-000000000046")));
            }
            catch (Exception ex)
            {
                mErrorString = ex.Message;
            }
        }

        /// <summary>
        /// Maps levels 1–9 onto Word's negative built-in heading style ids by negating level + 1.
        /// For example, level 3 becomes -4, which is wdStyleHeading3. Any other level falls back to
        /// Heading 1.
        /// </summary>
        private static WdBuiltinStyle HeadingLevelToStyle(int level)
        {
            var style = WdBuiltinStyle.wdStyleHeading1;
            if (level >= 1 && level <= 9)
            {
                level++;
                level = -level;
                style = (WdBuiltinStyle) level;
            }

            return style;
        }

        /// <summary>
        /// Does nothing without a document or a non-blank FileName. It passes only the file name
        /// and AddToRecentFiles = false, so Word chooses the format and every other option.
        /// </summary>
        private void Save()
        {
            if (mDocument == null || string.IsNullOrWhiteSpace(FileName))
            {
                return;
            }

            object fileName = FileName;
            object addToRecentFiles = false;

            mDocument.SaveAs(ref fileName, ref mMissing, ref mMissing, ref mMissing, ref addToRecentFiles, ref mMissing,
                ref mMissing, ref mMissing, ref mMissing, ref mMissing, ref mMissing,
                ref mMissing, ref mMissing, ref mMissing, ref mMissing, ref mMissing);
        }

        /// <summary>
        /// The document is saved before it is closed. The Word instance is quit only when
        /// quitOnClose was requested, and FileName is cleared in every case.
        /// </summary>
        public void Close(bool save = false)
        {
            if (mDocument != null)
            {
                if (save)
                {
                    Save();
                }

                // The document was already saved under FileName above, so closing with save
                // changes doesn't bring up a prompt. Without a FileName it closes unsaved, as Save
                // leaves it, rather than prompting for a path.
                object saveChanges = save && !string.IsNullOrWhiteSpace(FileName) ? WdSaveOptions.wdSaveChanges : WdSaveOptions.wdDoNotSaveChanges;
                mDocument.Close(ref saveChanges, ref mMissing, ref mMissing);
                mDocument = null;
            }

            if (mWordApplication != null && mQuitOnClose)
            {
                mWordApplication.Quit(ref mMissing, ref mMissing, ref mMissing);
                mWordApplication = null;
            }

            FileName = null;
        }

        /// <summary>
        /// Discards any open document without saving and then adds a new blank document to the same
        /// Word instance. The stored path is only a target: nothing is written until Close(true) or
        /// Dispose with quitOnClose false. The documentTitle argument is not used.
        /// </summary>
        public string CreateDocument(string filePath = null, string documentTitle = null)
        {
            if (mWordApplication != null)
            {
                var tempQuitOnClose = mQuitOnClose;

                // Clearing the flag for the duration of Close keeps the Word instance alive while
                // the previous document is closed.
                mQuitOnClose = false;
                Close();
                mQuitOnClose = tempQuitOnClose;

                mDocument = mWordApplication.Documents.Add(ref mMissing, ref mMissing,
                    ref mMissing, ref mMissing);
            }

            // Returns null when no document could be created, so callers can tell that the
            // creation failed.
            FileName = mDocument == null ? null : filePath;

            return FileName;
        }

        public void SetPageOrientation(WdOrientation orientation)
        {
            if (mDocument == null)
            {
                return;
            }

            mDocument.PageSetup.Orientation = orientation;
        }

        /// <summary>
        /// Values are in points.
        /// </summary>
        public void SetPageMargin(float left, float top, float right, float bottom)
        {
            if (mDocument == null)
            {
                return;
            }

            mDocument.PageSetup.LeftMargin = left;
            mDocument.PageSetup.TopMargin = top;
            mDocument.PageSetup.RightMargin = right;
            mDocument.PageSetup.BottomMargin = bottom;
        }

        public void SetPageMarginInches(float left, float top, float right, float bottom)
        {
            if (mDocument == null)
            {
                return;
            }

            // InchesToPoints converts each value, so 1 inch becomes 72 points.
            SetPageMargin(mWordApplication.InchesToPoints(left), mWordApplication.InchesToPoints(top),
                mWordApplication.InchesToPoints(right), mWordApplication.InchesToPoints(bottom));
        }

        public void InsertParagraphAfter()
        {
            if (mDocument == null)
            {
                return;
            }

            mDocument.Content.InsertParagraphAfter();
        }

        public void InsertAfter(string text)
        {
            if (mDocument == null)
            {
                return;
            }

            mDocument.Content.InsertAfter(text);
        }

        /// <summary>
        /// Adds a paragraph mark, collapses the document's last character to a point, and inserts
        /// the page break there, which places the break at the end of the content.
        /// </summary>
        public void InsertPageBreak()
        {
            if (mDocument == null)
            {
                return;
            }

            InsertParagraphAfter();
            mDocument.Content.Characters.Last.Collapse(ref mMissing);
            object page = WdBreakType.wdPageBreak;
            mDocument.Content.Characters.Last.InsertBreak(ref page);
        }

        /// <summary>
        /// ParagraphSpaceAfter uses the same -2/-1/≥0 scheme as the cell spacing fields. The
        /// trailing paragraph mark makes text appended afterwards start in its own paragraph.
        /// </summary>
        public void AddHeader(int level, string header, float ParagraphSpaceAfter = -2)
        {
            if (mDocument == null)
            {
                return;
            }

            Paragraph pgh = mDocument.Content.Paragraphs.Add(ref mMissing);
            object styleName = HeadingLevelToStyle(level);
            pgh.Range.set_Style(ref styleName);
            pgh.Range.Text = header;
            if (ParagraphSpaceAfter >= -1)
            {
                if (ParagraphSpaceAfter >= 0)
                {
                    pgh.Range.ParagraphFormat.SpaceAfterAuto = 0;
                    pgh.Range.ParagraphFormat.SpaceAfter = ParagraphSpaceAfter;
                }
                else
                {
                    pgh.Range.ParagraphFormat.SpaceAfterAuto = 1;
                }
            }

            pgh.Range.InsertParagraphAfter();
        }

        /// <summary>
        /// Both steps work on the end of the document content, so paragraphs appear in call order.
        /// </summary>
        public void AddParagraph(string content)
        {
            InsertAfter(content);
            InsertParagraphAfter();
        }

        public void AddImage(string src, string title = null)
        {
            if (mDocument == null)
            {
                return;
            }

            object linkToFile = false;
            object saveWithDocument = true;
            // The picture is embedded in the document rather than linked to the file. The title is
            // set only when it is not blank.
            InlineShape shape = mDocument.InlineShapes.AddPicture(src, ref linkToFile, ref saveWithDocument, ref mMissing);
            if (string.IsNullOrWhiteSpace(title))
            {
                return;
            }

            shape.Title = title;
        }

        /// <summary>
        /// Each slot in tableCells must hold a non-null content object, including slots covered by
        /// a span. Borders are switched on when tableSettings is null; when settings are given,
        /// borders are enabled only if HasBorder is true.
        /// </summary>
        public void AddTable(WordTableCellContent[,] tableCells, WordTableSettings tableSettings = null)
        {
            if (mDocument == null || tableCells == null)
            {
                return;
            }

            int rows = tableCells.GetLength(0);
            int cols = tableCells.GetLength(1);
            if (rows <= 0 || cols <= 0)
            {
                return;
            }

            // A new paragraph is added and followed by another, and the table is created over the
            // first one's range.
            Paragraph paragraph = mDocument.Content.Paragraphs.Add(ref mMissing);
            paragraph.Range.InsertParagraphAfter();

            Table t = mDocument.Tables.Add(paragraph.Range, rows, cols, ref mMissing, ref mMissing);

            if (tableSettings != null)
            {
                if (tableSettings.TableFontSize > 0)
                {
                    t.Range.Font.Size = tableSettings.TableFontSize;
                }

                if (!string.IsNullOrWhiteSpace(tableSettings.Title))
                {
                    t.Title = tableSettings.Title;
                }

                if (tableSettings.HasBorder)
                {
                    t.Borders.Enable = 1;
                }

                if (tableSettings.ColumnWidths != null)
                {
                    // Extra widths beyond the column count are ignored. Word columns are 1-based,
                    // so array index k maps to column k + 1.
                    int i = tableSettings.ColumnWidths.Length;
                    if (i > cols)
                    {
                        i = cols;
                    }

                    for (int k = 0; k < i; k++)
                    {
                        if (!float.IsNaN(tableSettings.ColumnWidths[k]) && tableSettings.ColumnWidths[k] > 0)
                        {
                            t.Columns[k + 1].SetWidth(tableSettings.ColumnWidths[k], WdRulerStyle.wdAdjustNone);
                        }
                    }
                }
            }
            else
            {
                t.Borders.Enable = 1;
            }

            object linkToFile = false;
            object saveWithDocument = true;
            var rowSpanList = new List<RowSpanInfo>();
            // realCol follows the cell's position in the Word row as it currently stands.
            // Horizontal merges remove cells from the row, so this position differs from the array
            // column. For example, with [span 2, ColumnSpan 0, c]: slot 0 becomes cell 1 and
            // absorbs cell 2, slot 1 is skipped without advancing, and c lands in cell 2.
            for (int row = 0; row < rows; row++)
            {
                int rowIndex = row + 1;
                int realCol = 0;
                for (int col = 0; col < cols; col++)
                {
                    var cellContent = tableCells[row, col];
                    // Placeholder slots covered by a span are skipped here. A null entry in the
                    // array would throw, so every slot needs a content object. A slot under a row
                    // span is still a Word cell until the vertical merges at the end, so it counts.
                    if (cellContent.RowSpan <= 0 || cellContent.ColumnSpan <= 0)
                    {
                        if (cellContent.RowSpan <= 0)
                        {
                            realCol++;
                        }

                        continue;
                    }

                    Cell cell = t.Cell(rowIndex, ++realCol);

                    // For an image cell the picture is placed in the cell, Text becomes the
                    // picture's title, and the font and colour settings are skipped.
                    if (string.IsNullOrEmpty(cellContent.ImageFilePath))
                    {
                        cell.Range.Text = cellContent.Text;
                        if (cellContent.Bold)
                        {
                            cell.Range.Font.Bold = 1;
                        }

                        if (cellContent.Italic)
                        {
                            cell.Range.Font.Italic = 1;
                        }

                        if (cellContent.TextColorIndex != WdColorIndex.wdAuto)
                        {
                            cell.Range.Font.ColorIndex = cellContent.TextColorIndex;
                        }

                        if (cellContent.BackgroundColorIndex != WdColorIndex.wdAuto)
                        {
                            cell.Range.Shading.BackgroundPatternColorIndex = cellContent.BackgroundColorIndex;
                        }
                    }
                    else
                    {
                        InlineShape s = cell.Range.InlineShapes.AddPicture(cellContent.ImageFilePath,
                            ref linkToFile, ref saveWithDocument, ref mMissing);
                        if (!string.IsNullOrWhiteSpace(cellContent.Text))
                        {
                            s.Title = cellContent.Text;
                        }
                    }

                    if (cellContent.ParagraphSpaceBefore >= -1)
                    {
                        if (cellContent.ParagraphSpaceBefore >= 0)
                        {
                            cell.Range.ParagraphFormat.SpaceBeforeAuto = 0;
                            cell.Range.ParagraphFormat.SpaceBefore = cellContent.ParagraphSpaceBefore;
                        }
                        else
                        {
                            cell.Range.ParagraphFormat.SpaceBeforeAuto = 1;
                        }
                    }

                    if (cellContent.ParagraphSpaceAfter >= -1)
                    {
                        if (cellContent.ParagraphSpaceAfter >= 0)
                        {
                            cell.Range.ParagraphFormat.SpaceAfterAuto = 0;
                            cell.Range.ParagraphFormat.SpaceAfter = cellContent.ParagraphSpaceAfter;
                        }
                        else
                        {
                            cell.Range.ParagraphFormat.SpaceAfterAuto = 1;
                        }
                    }

                    if (cellContent.ParagraphSetLineSpacing)
                    {
                        cell.Range.ParagraphFormat.LineSpacingRule = cellContent.ParagraphLineSpacingRule;
                    }

                    // After each merge the next cell moves into position realCol + 1, so
                    // ColumnSpan 3 performs two merges into the same cell.
                    for (int i = 1; i < cellContent.ColumnSpan; i++)
                        cell.Merge(t.Cell(rowIndex, realCol + 1));

                    cell.Range.ParagraphFormat.Alignment = cellContent.ParagraphAlignment;

                    // Vertical merges are postponed until every row is filled, so the cell
                    // counting in the rows below still matches the unmerged table.
                    if (cellContent.RowSpan > 1)
                    {
                        rowSpanList.Add(new RowSpanInfo(cell, cellContent.RowSpan));
                    }
                }
            }

            // The start cell's row and column indices are read when the merge runs, and it is
            // merged with the RowSpan - 1 cells directly below it in the same column.
            foreach (var info in rowSpanList)
            {
                Cell startCell = info.StartCell;

                int col = startCell.ColumnIndex;
                int row = startCell.RowIndex;
                for (int i = 1; i < info.RowSpan; i++)
                    startCell.Merge(t.Cell(row + i, col));
            }
        }

        /// <summary>
        /// With quitOnClose set, it closes the document unsaved and quits Word. Otherwise Word is
        /// made visible and the document is saved under FileName if one is set, and it is left open
        /// for the user. Later calls do nothing.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposedValue)
            {
                return;
            }

            if (disposing)
            {
                if (mQuitOnClose)
                {
                    Close();
                }
                else if (mWordApplication != null)
                {
                    mWordApplication.Visible = true;
                    Save();
                }
            }

            disposedValue = true;
        }

        // ReSharper disable once UnusedMember.Global
        public void Dispose()
        {
            Dispose(true);
        }

        /// <summary>
        /// Records a cell that opens a vertical span, together with the span's height, until
        /// AddTable merges it after all rows are filled.
        /// </summary>
        private class RowSpanInfo
        {
            public readonly Cell StartCell;
            public readonly int RowSpan;

            public RowSpanInfo(Cell startCell, int rowSpan)
            {
                StartCell = startCell;
                RowSpan = rowSpan;
            }
        }
    }
}
