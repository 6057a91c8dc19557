/*
 * Pulls the shown text and picture sizes out of the PDFs the tests write. Read and Page build on
 * Texts, which walks a page's content stream, follows the text position through BT, Td, TD and Tm,
 * and decodes each shown string through the current font's ToUnicode map. When a form XObject is
 * drawn with Do, Texts recurses into it with that form's own resources. Images walks the XObject
 * resources the same way, recursing into every non-image object. Positions ignore the graphics
 * transform, so they match the page only where the streams draw without one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using iTextSharp.text.pdf;

namespace PrefabPrint.Tests
{
    /// <summary>
    /// Reads back what a PDF written by FluentPDF shows, with iTextSharp's PdfReader.
    /// </summary>
    internal static class PdfText
    {
        /// <summary>The text each page of the PDF shows, page after page, one string a line.</summary>
        public static string Read(string path)
        {
            var reader = new PdfReader(path);
            var text = new StringBuilder();
            // PdfReader numbers pages from 1.
            for (int page = 1; page <= reader.NumberOfPages; page++)
            {
                // PrintTests search for the "=== page N" markers to cut the report into pages.
                text.Append("=== page " + page + "\n").Append(Page(reader, page));
            }

            return text.ToString();
        }

        /// <summary>The text the page shows, one string a line.</summary>
        public static string Page(PdfReader reader, int page) => string.Concat(Texts(reader, page).Select(t => t.Text + "\n"));

        /// <summary>
        /// Each string the page shows, read with its font's ToUnicode map, in its forms too, and
        /// where its line starts (text moves since BT; the streams draw without transforms).
        /// </summary>
        public static List<(string Text, float X, float Y)> Texts(PdfReader reader, int page)
        {
            var texts = new List<(string, float, float)>();
            // The page's own resources supply the fonts and forms that the content stream names.
            Add(reader.GetPageContent(page), (PdfDictionary)PdfReader.GetPdfObject(reader.GetPageN(page).Get(PdfName.Resources)), texts);
            return texts;
        }

        private static void Add(byte[] content, PdfDictionary resources, List<(string, float, float)> texts)
        {
            // With no resources, or no Font or XObject entry, these are null.
            var fonts = (PdfDictionary)PdfReader.GetPdfObject(resources?.Get(PdfName.Font));
            var forms = (PdfDictionary)PdfReader.GetPdfObject(resources?.Get(PdfName.Xobject));
            // Each Parse call refills operands, with the operator as the last element.
            var parser = new PdfContentParser(new PrTokeniser(content));
            var operands = new List<PdfObject>();
            Dictionary<int, char> map = null;
            float x = 0, y = 0;
            // Parse returns an empty list at the end of the stream. A Do operator whose operand is
            // a form XObject recurses into that form with the form's resources, adding its texts
            // to the same list.
            while (parser.Parse(operands).Count > 0)
            {
                string op = operands[operands.Count - 1].ToString();
                // Each text object starts again at (0, 0).
                if (op == "BT")
                    x = y = 0;
                else if (op == "Td" || op == "TD")
                {
                    // Td and TD move relative to the current line start: for example, Td 10 20
                    // followed by Td 0 -12 gives (10, 8).
                    x += ((PdfNumber)operands[0]).FloatValue;
                    y += ((PdfNumber)operands[1]).FloatValue;
                }
                else if (op == "Tm")
                {
                    // Tm sets the position absolutely from the matrix's last two entries; its
                    // scale and rotation are not applied.
                    x = ((PdfNumber)operands[4]).FloatValue;
                    y = ((PdfNumber)operands[5]).FloatValue;
                }
                else if (op == "Tf")
                    map = ToUnicode((PdfDictionary)PdfReader.GetPdfObject(fonts.Get((PdfName)operands[0])));
                else if (op == "Tj" || op == "TJ")
                {
                    // Tf swaps in the new font's map, so later strings decode with that font.
                    var text = new StringBuilder();
                    // A TJ array mixes strings with kerning numbers; only the strings are kept, so
                    // kerning is dropped.
                    var strings = operands[0] is PdfArray array ? array.ArrayList.OfType<PdfString>() : new[] { (PdfString)operands[0] };
                    // Each string is read as two-byte big-endian codes: bytes 0x00 0x41 give code
                    // 65. A code missing from the map becomes '?', and an odd last byte is
                    // skipped.
                    foreach (byte[] bytes in strings.Select(s => s.GetOriginalBytes()))
                        for (int i = 0; i + 1 < bytes.Length; i += 2)
                            text.Append(map != null && map.TryGetValue(bytes[i] << 8 | bytes[i + 1], out char c) ? c : '?');
                    // Every string gets the position of its line start, not the position of its
                    // own glyphs.
                    texts.Add((text.ToString(), x, y));
                }
                else if (op == "Do" && PdfReader.GetPdfObject(forms?.Get((PdfName)operands[0])) is PrStream form && PdfName.Form.Equals(form.Get(PdfName.Subtype)))
                    Add(PdfReader.GetStreamBytes(form), (PdfDictionary)PdfReader.GetPdfObject(form.Get(PdfName.Resources)), texts);
            }
        }

        /// <summary>The size, "width x height", of each picture on the page, in its forms too.</summary>
        public static List<string> Images(string path, int page)
        {
            var images = new List<string>();
            // Opens its own reader on the file and reads only the given page's resources.
            AddImages((PdfDictionary)PdfReader.GetPdfObject(new PdfReader(path).GetPageN(page).Get(PdfName.Resources)), images);
            return images;
        }

        private static void AddImages(PdfDictionary resources, List<string> images)
        {
            var objects = (PdfDictionary)PdfReader.GetPdfObject(resources?.Get(PdfName.Xobject));
            // A missing XObject dictionary yields no keys, so the recursion stops there.
            foreach (PdfName key in objects?.Keys ?? new PdfName[0])
            {
                var o = (PrStream)PdfReader.GetPdfObject(objects.Get(key));
                // Width and Height print as their numbers, giving strings such as "1080 x 800";
                // any other XObject, such as a form, is searched through its own resources.
                if (PdfName.Image.Equals(o.Get(PdfName.Subtype)))
                    images.Add($"{o.Get(PdfName.Width)} x {o.Get(PdfName.Height)}");
                else
                    AddImages((PdfDictionary)PdfReader.GetPdfObject(o.Get(PdfName.Resources)), images);
            }
        }

        /// <summary>Glyph code to character, from the bfrange and bfchar entries of the font's ToUnicode CMap.</summary>
        private static Dictionary<int, char> ToUnicode(PdfDictionary font)
        {
            // Without a ToUnicode stream the map stays empty, and every glyph then reads as '?'.
            var map = new Dictionary<int, char>();
            if (!(PdfReader.GetPdfObject(font?.Get(PdfName.Tounicode)) is PrStream stream))
                return map;
            string cmap = Encoding.ASCII.GetString(PdfReader.GetStreamBytes(stream));
            // Each bfrange or bfchar block is captured lazily, up to the nearest endbf.
            foreach (Match block in Regex.Matches(cmap, @"beginbf(range|char)(.*?)endbf", RegexOptions.Singleline))
            {
                var hex = Regex.Matches(block.Groups[2].Value, "<([0-9a-fA-F]+)>").Cast<Match>().Select(m => Convert.ToInt32(m.Groups[1].Value, 16)).ToList();
                // A bfrange entry is three numbers (first code, last code, first character) and a
                // bfchar entry is two (code, character).
                int step = block.Groups[1].Value == "range" ? 3 : 2;
                // For example, bfrange <0003> <0005> <0041> maps codes 3, 4 and 5 to 'A', 'B' and
                // 'C'; a bfchar entry maps its single code.
                for (int i = 0; i + step <= hex.Count; i += step)
                    for (int code = hex[i]; code <= (step == 3 ? hex[i + 1] : hex[i]); code++)
                        map[code] = (char)(hex[i + step - 1] + code - hex[i]);
            }

            return map;
        }
    }
}
