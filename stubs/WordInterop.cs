// Stand-in for the Word interop assembly (Microsoft.Office.Interop.Word), which no registry
// serves. Word is a COM server that these machines lack, so nothing here does any work: it holds
// only the types, members and enum values that 002's WordDocumentHelper calls, so that it
// compiles. At run time Marshal.GetTypeFromCLSID throws under Mono and WordDocumentHelper takes
// its own no-Word path, so none of these types is ever created.

namespace Microsoft.Office.Interop.Word
{
    public interface Application
    {
        bool Visible { get; set; }
        Documents Documents { get; }
        float InchesToPoints(float inches);
        void Quit(ref object saveChanges, ref object originalFormat, ref object routeDocument);
    }

    public interface Documents
    {
        Document Add(ref object template, ref object newTemplate, ref object documentType, ref object visible);
    }

    public interface Document
    {
        PageSetup PageSetup { get; }
        Range Content { get; }
        InlineShapes InlineShapes { get; }
        Tables Tables { get; }

        void SaveAs(ref object fileName, ref object fileFormat, ref object lockComments, ref object password,
            ref object addToRecentFiles, ref object writePassword, ref object readOnlyRecommended,
            ref object embedTrueTypeFonts, ref object saveNativePictureFormat, ref object saveFormsData,
            ref object saveAsAoceLetter, ref object encoding, ref object insertLineBreaks,
            ref object allowSubstitutions, ref object lineEnding, ref object addBiDiMarks);

        void Close(ref object saveChanges, ref object originalFormat, ref object routeDocument);
    }

    public interface PageSetup
    {
        WdOrientation Orientation { get; set; }
        float LeftMargin { get; set; }
        float TopMargin { get; set; }
        float RightMargin { get; set; }
        float BottomMargin { get; set; }
    }

    public interface Range
    {
        string Text { get; set; }
        Characters Characters { get; }
        Paragraphs Paragraphs { get; }
        ParagraphFormat ParagraphFormat { get; }
        Font Font { get; }
        Shading Shading { get; }
        InlineShapes InlineShapes { get; }

        void InsertParagraphAfter();
        void InsertAfter(string text);
        void Collapse(ref object direction);
        void InsertBreak(ref object type);
        void set_Style(ref object style);
    }

    public interface Characters
    {
        Range Last { get; }
    }

    public interface Paragraphs
    {
        Paragraph Add(ref object range);
    }

    public interface Paragraph
    {
        Range Range { get; }
    }

    public interface ParagraphFormat
    {
        int SpaceBeforeAuto { get; set; }
        float SpaceBefore { get; set; }
        int SpaceAfterAuto { get; set; }
        float SpaceAfter { get; set; }
        WdLineSpacing LineSpacingRule { get; set; }
        WdParagraphAlignment Alignment { get; set; }
    }

    public interface Font
    {
        float Size { get; set; }
        int Bold { get; set; }
        int Italic { get; set; }
        WdColorIndex ColorIndex { get; set; }
    }

    public interface Shading
    {
        WdColorIndex BackgroundPatternColorIndex { get; set; }
    }

    public interface InlineShapes
    {
        InlineShape AddPicture(string fileName, ref object linkToFile, ref object saveWithDocument, ref object range);
    }

    public interface InlineShape
    {
        string Title { get; set; }
    }

    public interface Tables
    {
        Table Add(Range range, int numRows, int numColumns, ref object defaultTableBehavior, ref object autoFitBehavior);
    }

    public interface Table
    {
        Range Range { get; }
        string Title { get; set; }
        Borders Borders { get; }
        Columns Columns { get; }
        Cell Cell(int row, int column);
    }

    public interface Borders
    {
        int Enable { get; set; }
    }

    public interface Columns
    {
        Column this[int index] { get; }
    }

    public interface Column
    {
        void SetWidth(float columnWidth, WdRulerStyle rulerStyle);
    }

    public interface Cell
    {
        Range Range { get; }
        int RowIndex { get; }
        int ColumnIndex { get; }
        void Merge(Cell mergeTo);
    }

    public enum WdBuiltinStyle
    {
        wdStyleHeading1 = -2
    }

    public enum WdSaveOptions
    {
        wdSaveChanges = -1,
        wdDoNotSaveChanges = 0
    }

    public enum WdBreakType
    {
        wdPageBreak = 7
    }

    public enum WdRulerStyle
    {
        wdAdjustNone = 0
    }

    public enum WdColorIndex
    {
        wdAuto = 0
    }

    /// <summary>
    /// Empty in this stub, while Word's WdOrientation defines wdOrientPortrait and
    /// wdOrientLandscape, so only cast values can be used here.
    /// </summary>
    public enum WdOrientation
    {
    }

    /// <summary>
    /// Empty in this stub, while Word's WdLineSpacing defines single, 1.5, double, at-least,
    /// exactly and multiple spacing.
    /// </summary>
    public enum WdLineSpacing
    {
    }

    /// <summary>
    /// Empty in this stub, while Word's WdParagraphAlignment defines left, center, right and
    /// justify, among others.
    /// </summary>
    public enum WdParagraphAlignment
    {
    }
}
