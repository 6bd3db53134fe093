// Small working replacement for WordDocumentReportWriter of OxyPlot.OpenXml, which no registry
// serves. It holds only what 001's WordDocumentReporter calls (the constructor, WriteReport and
// Dispose) and writes a real .docx of the report through DocumentFormat.OpenXml: headers,
// paragraphs, tables with their cells, and a caption line for each item it cannot draw (plot,
// image, drawing, equation).

using System;
using System.Linq;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using OxyPlot.Reporting;
using W = DocumentFormat.OpenXml.Wordprocessing;

namespace OxyPlot.OpenXml
{
    public class WordDocumentReportWriter : IReportWriter, IDisposable
    {
        private readonly WordprocessingDocument mPackage;
        private readonly W.Body mBody = new W.Body();
        private ReportStyle mStyle;

        public WordDocumentReportWriter(string fileName, ReportStyle style)
        {
            mStyle = style;
            mPackage = WordprocessingDocument.Create(fileName, WordprocessingDocumentType.Document);
            mPackage.AddMainDocumentPart().Document = new W.Document(mBody);
        }

        /// <summary>
        /// A null style keeps the one given to the constructor.
        /// </summary>
        public void WriteReport(Report report, ReportStyle reportStyle)
        {
            mStyle = reportStyle ?? mStyle;
            report.Write(this);
        }

        public void WriteHeader(Header header)
        {
            mBody.AppendChild(MakeParagraph(header.ToString(), true));
        }

        public void WriteParagraph(Paragraph paragraph)
        {
            mBody.AppendChild(MakeParagraph(paragraph.Text, false));
        }

        public void WriteTable(Table table)
        {
            // The style only feeds GetFullCaption here. OxyPlot.OpenXml, by contrast, turns the
            // ReportStyle into Word styles; no fonts or spacing reach this document.
            mBody.AppendChild(MakeParagraph(mStyle != null ? table.GetFullCaption(mStyle) : table.Caption, false));

            var wordTable = new W.Table(new W.TableProperties(new W.TableBorders(
                new W.TopBorder { Val = W.BorderValues.Single }, new W.BottomBorder { Val = W.BorderValues.Single },
                new W.LeftBorder { Val = W.BorderValues.Single }, new W.RightBorder { Val = W.BorderValues.Single },
                new W.InsideHorizontalBorder { Val = W.BorderValues.Single }, new W.InsideVerticalBorder { Val = W.BorderValues.Single })));

            int columns = table.Rows.Count == 0 ? 0 : table.Rows.Max(row => row.Cells.Count);
            wordTable.AppendChild(new W.TableGrid(Enumerable.Range(0, columns).Select(column => new W.GridColumn())));

            foreach (var row in table.Rows)
            {
                var wordRow = new W.TableRow();
                foreach (var cell in row.Cells)
                {
                    wordRow.AppendChild(new W.TableCell(MakeParagraph(cell.Content, row.IsHeader)));
                }

                wordTable.AppendChild(wordRow);
            }

            mBody.AppendChild(wordTable);
        }

        public void WritePlot(PlotFigure plot)
        {
            WriteCaption(plot);
        }

        public void WriteImage(Image image)
        {
            WriteCaption(image);
        }

        public void WriteDrawing(DrawingFigure drawing)
        {
            WriteCaption(drawing);
        }

        public void WriteEquation(Equation equation)
        {
            mBody.AppendChild(MakeParagraph(equation.Caption, false));
        }

        public void Dispose()
        {
            mPackage.MainDocumentPart.Document.Save();
            mPackage.Dispose();
        }

        private void WriteCaption(Figure figure)
        {
            mBody.AppendChild(MakeParagraph(mStyle != null ? figure.GetFullCaption(mStyle) : figure.FigureText, false));
        }

        private static W.Paragraph MakeParagraph(string text, bool bold)
        {
            var run = new W.Run(new W.Text(text ?? string.Empty) { Space = SpaceProcessingModeValues.Preserve });
            if (bold)
            {
                run.RunProperties = new W.RunProperties(new W.Bold());
            }

            return new W.Paragraph(run);
        }
    }
}
