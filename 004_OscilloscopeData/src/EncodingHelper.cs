/*
 * Detects a file's text encoding by feeding the whole file to Ude's CharsetDetector, and falls
 * back to windows-1251 when the detector names no charset.
 */
using System.IO;
using System.Text;
using Ude;

namespace Oscilloscope.Data.Helpers
{
    internal static class EncodingHelper
    {
        internal static Encoding DetectFileEncoding(string filePath)
        {
            string encodingName;

            using (var fs = new FileStream(filePath, FileMode.Open, FileAccess.Read))
            {
                var detector = new CharsetDetector();
                detector.Feed(fs);
                detector.DataEnd();

                encodingName = detector.Charset;
            }

            // Encoding.GetEncoding throws if the runtime does not recognise the detected name.
            return Encoding.GetEncoding(encodingName ?? /*default codepage*/"windows-1251");
        }
    }
}
