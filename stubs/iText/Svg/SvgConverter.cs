// Stands in for iText 7's SVG converter (not served here): draws the shapes of a plain SVG (path,
// rect, circle, ellipse, line, polyline, polygon, in groups) with their fill and stroke into a
// form xobject. Text, gradients, transforms and styles sheets are not drawn.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using iText.Kernel.Geom;
using iText.Kernel.Pdf;
using iText.Kernel.Pdf.Xobject;
using BaseColor = iTextSharp.text.BaseColor;
using PdfContentByte = iTextSharp.text.pdf.PdfContentByte;

namespace iText.Svg.Converter
{
    public static class SvgConverter
    {
        public static iText.Layout.Element.Image ConvertToImage(Stream svg, PdfDocument pdfDocument)
        {
            var root = XDocument.Load(svg).Root;
            var viewBox = Numbers(Attribute(root, "viewBox"));
            var width = Length(Attribute(root, "width")) ?? (viewBox.Count == 4 ? viewBox[2] : 100);
            var height = Length(Attribute(root, "height")) ?? (viewBox.Count == 4 ? viewBox[3] : 100);
            if (viewBox.Count != 4)
            {
                viewBox = new List<float> { 0, 0, width, height };
            }

            var xObject = new PdfFormXObject(new Rectangle(width, height));
            var content = xObject.GetTemplate(pdfDocument);
            float sx = width / viewBox[2], sy = height / viewBox[3];
            content.ConcatCtm(sx, 0, 0, -sy, -viewBox[0] * sx, height + viewBox[1] * sy);
            Draw(content, root, "#000000", "none", 1);
            return new iText.Layout.Element.Image(xObject);
        }

        private static void Draw(PdfContentByte content, XElement element, string fill, string stroke, float strokeWidth)
        {
            fill = Property(element, "fill") ?? fill;
            stroke = Property(element, "stroke") ?? stroke;
            strokeWidth = Length(Property(element, "stroke-width")) ?? strokeWidth;
            var drawn = true;
            switch (element.Name.LocalName)
            {
                case "path":
                    PathData(content, Attribute(element, "d") ?? string.Empty);
                    break;
                case "rect":
                    // Rounded corners from rx and ry are not read, so a rect always gets square
                    // corners here, where iText's SVG renderer rounds them.
                    content.Rectangle(Length(Attribute(element, "x")) ?? 0, Length(Attribute(element, "y")) ?? 0,
                        Length(Attribute(element, "width")) ?? 0, Length(Attribute(element, "height")) ?? 0);
                    break;
                case "circle":
                    content.Circle(Length(Attribute(element, "cx")) ?? 0, Length(Attribute(element, "cy")) ?? 0, Length(Attribute(element, "r")) ?? 0);
                    break;
                case "ellipse":
                    float cx = Length(Attribute(element, "cx")) ?? 0, cy = Length(Attribute(element, "cy")) ?? 0;
                    float rx = Length(Attribute(element, "rx")) ?? 0, ry = Length(Attribute(element, "ry")) ?? 0;
                    content.Ellipse(cx - rx, cy - ry, cx + rx, cy + ry);
                    break;
                case "line":
                    content.MoveTo(Length(Attribute(element, "x1")) ?? 0, Length(Attribute(element, "y1")) ?? 0);
                    content.LineTo(Length(Attribute(element, "x2")) ?? 0, Length(Attribute(element, "y2")) ?? 0);
                    break;
                case "polyline":
                case "polygon":
                    var points = Numbers(Attribute(element, "points"));
                    for (var i = 0; i + 1 < points.Count; i += 2)
                    {
                        if (i == 0) content.MoveTo(points[i], points[i + 1]);
                        else content.LineTo(points[i], points[i + 1]);
                    }

                    if (element.Name.LocalName == "polygon") content.ClosePath();
                    break;
                default:
                    drawn = false;
                    break;
            }

            if (drawn)
            {
                Paint(content, fill, stroke, strokeWidth);
            }

            foreach (var child in element.Elements())
            {
                Draw(content, child, fill, stroke, strokeWidth);
            }
        }

        /// <summary>
        /// Opacity and fill-rule are not read, so shapes are painted fully opaque with the nonzero
        /// rule, where iText applies fill-opacity, stroke-opacity and evenodd.
        /// </summary>
        private static void Paint(PdfContentByte content, string fill, string stroke, float strokeWidth)
        {
            var fillColor = Color(fill);
            var strokeColor = Color(stroke);
            if (fillColor != null) content.SetColorFill(fillColor);
            if (strokeColor != null)
            {
                content.SetColorStroke(strokeColor);
                content.SetLineWidth(strokeWidth);
            }

            if (fillColor != null && strokeColor != null) content.FillStroke();
            else if (fillColor != null) content.Fill();
            else if (strokeColor != null) content.Stroke();
            else content.NewPath();
        }

        /// <summary>Path commands M L H V C S Q T Z (absolute and relative); arcs become straight lines.</summary>
        private static void PathData(PdfContentByte content, string data)
        {
            var tokens = Regex.Matches(data, @"[A-Za-z]|-?(\d+\.?\d*|\.\d+)([eE][-+]?\d+)?").Cast<Match>().Select(m => m.Value).ToList();
            float x = 0, y = 0, startX = 0, startY = 0, controlX = 0, controlY = 0;
            var command = 'M';
            var i = 0;
            float Next() => float.Parse(tokens[i++], CultureInfo.InvariantCulture);
            while (i < tokens.Count)
            {
                if (char.IsLetter(tokens[i][0])) command = tokens[i++][0];
                var relative = char.IsLower(command);
                float ox = relative ? x : 0, oy = relative ? y : 0;
                switch (char.ToUpperInvariant(command))
                {
                    case 'M':
                        x = ox + Next(); y = oy + Next(); startX = x; startY = y;
                        content.MoveTo(x, y);
                        command = relative ? 'l' : 'L';
                        break;
                    case 'L':
                        x = ox + Next(); y = oy + Next();
                        content.LineTo(x, y);
                        break;
                    case 'H':
                        x = ox + Next();
                        content.LineTo(x, y);
                        break;
                    case 'V':
                        y = oy + Next();
                        content.LineTo(x, y);
                        break;
                    case 'C':
                        float x1 = ox + Next(), y1 = oy + Next();
                        controlX = ox + Next(); controlY = oy + Next();
                        x = ox + Next(); y = oy + Next();
                        content.CurveTo(x1, y1, controlX, controlY, x, y);
                        break;
                    case 'S':
                        float rx = 2 * x - controlX, ry = 2 * y - controlY;
                        controlX = ox + Next(); controlY = oy + Next();
                        x = ox + Next(); y = oy + Next();
                        content.CurveTo(rx, ry, controlX, controlY, x, y);
                        break;
                    case 'Q':
                    case 'T':
                        float qx, qy;
                        if (char.ToUpperInvariant(command) == 'Q') { qx = ox + Next(); qy = oy + Next(); }
                        else { qx = 2 * x - controlX; qy = 2 * y - controlY; }
                        float ex = ox + Next(), ey = oy + Next();
                        content.CurveTo(x + 2 * (qx - x) / 3, y + 2 * (qy - y) / 3, ex + 2 * (qx - ex) / 3, ey + 2 * (qy - ey) / 3, ex, ey);
                        controlX = qx; controlY = qy; x = ex; y = ey;
                        break;
                    case 'A':
                        for (var skip = 0; skip < 5; skip++) Next();
                        x = ox + Next(); y = oy + Next();
                        content.LineTo(x, y);
                        break;
                    case 'Z':
                        content.ClosePath();
                        x = startX; y = startY;
                        break;
                    default:
                        i++;
                        break;
                }
            }
        }

        private static string Attribute(XElement element, string name) => element.Attribute(name)?.Value;

        /// <summary>A presentation attribute, or the same property in the style attribute.</summary>
        private static string Property(XElement element, string name)
        {
            var style = Attribute(element, "style");
            var match = style == null ? null : Regex.Match(style, @"(^|;)\s*" + name + @"\s*:\s*([^;]+)");
            return match != null && match.Success ? match.Groups[2].Value.Trim() : Attribute(element, name);
        }

        /// <summary>
        /// Only the first number is taken and any unit or percent is dropped, so "10mm" or "50%"
        /// become 10 or 50 user units here, where iText converts absolute units and resolves
        /// percentages.
        /// </summary>
        private static float? Length(string value)
        {
            var match = value == null ? null : Regex.Match(value, @"-?(\d+\.?\d*|\.\d+)");
            return match != null && match.Success ? float.Parse(match.Value, CultureInfo.InvariantCulture) : (float?)null;
        }

        private static List<float> Numbers(string value)
        {
            return value == null
                ? new List<float>()
                : Regex.Matches(value, @"-?(\d+\.?\d*|\.\d+)").Cast<Match>().Select(m => float.Parse(m.Value, CultureInfo.InvariantCulture)).ToList();
        }

        private static BaseColor Color(string value)
        {
            if (string.IsNullOrWhiteSpace(value) || value == "none" || value == "transparent") return null;
            value = value.Trim().ToLowerInvariant();
            // Only these nine names are known; any other name that is neither rgb() nor #hex falls
            // through to black below, where iText knows the full CSS list of colour names.
            var named = new Dictionary<string, string>
            {
                ["black"] = "#000000", ["white"] = "#ffffff", ["red"] = "#ff0000", ["green"] = "#008000", ["blue"] = "#0000ff",
                ["gray"] = "#808080", ["grey"] = "#808080", ["yellow"] = "#ffff00", ["orange"] = "#ffa500",
            };
            if (named.TryGetValue(value, out var hex)) value = hex;
            if (value.StartsWith("rgb"))
            {
                var rgb = Numbers(value);
                return rgb.Count >= 3 ? new BaseColor((int)rgb[0], (int)rgb[1], (int)rgb[2]) : null;
            }

            if (!value.StartsWith("#")) return new BaseColor(0, 0, 0);
            if (value.Length == 4) value = "#" + string.Concat(value.Skip(1).Select(c => new string(c, 2)));
            return value.Length == 7 ? new BaseColor(Convert.ToInt32(value.Substring(1, 2), 16), Convert.ToInt32(value.Substring(3, 2), 16), Convert.ToInt32(value.Substring(5, 2), 16)) : null;
        }
    }
}
