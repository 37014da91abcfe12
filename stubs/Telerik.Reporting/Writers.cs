// A plain stand-in for the Telerik Reporting renderer (its PDF and RTF rendering extensions), written from the
// calling code in the report parts. The writers put the evaluated lines of each report on pages: the page header
// on top and the page footer at the bottom of every page, the body lines in between, a new page for each report
// of a book and at each page break. PDF goes through PDFsharp with uncompressed content streams, so every text is
// in the file as a PDF string "(text) Tj" (Windows-1252 bytes; '(', ')' and '\' escaped with '\'); text beyond
// Windows-1252 is written with a Unicode font instead. Pictures go in as PNG: in PDF an image XObject (one for each
// picture, however many pages show it), drawn at the picture's place in its line. RTF is plain RTF with the header
// and footer in \header and \footer, the page number and count as PAGE and NUMPAGES fields, and pictures as
// \pngblip.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using PdfSharp.Drawing;
using PdfSharp.Fonts;
using PdfSharp.Pdf;

namespace Telerik.Reporting.Processing
{
    internal static class PageGeometry
    {
        /// <summary>Page width and height in points, after the Landscape swap.</summary>
        internal static void Size(PageSettings settings, out double width, out double height)
        {
            // The reports use A4 only; other paper kinds are laid out on A4 too.
            width = 595.3;
            height = 841.9;
            if (settings.Landscape)
            {
                double swap = width;
                width = height;
                height = swap;
            }
        }
    }

    internal static class PdfDocumentWriter
    {
        private static readonly object FontLock = new object();
        private const string FamilyName = "Report";

        internal static byte[] Write(List<DocumentPart> parts)
        {
            EnsureFontResolver();

            // Pages first, so that PageCount is known when the texts are drawn.
            List<KeyValuePair<DocumentPart, List<List<Line>>>> paged = new List<KeyValuePair<DocumentPart, List<List<Line>>>>();
            foreach (DocumentPart part in parts)
                paged.Add(new KeyValuePair<DocumentPart, List<List<Line>>>(part, Paginate(part)));
            int pageCount = paged.Sum(p => p.Value.Count);

            PdfDocument document = new PdfDocument();
            document.Options.CompressContentStreams = false;
            Dictionary<Cell, XImage> images = new Dictionary<Cell, XImage>();
            int pageNumber = 0;
            foreach (KeyValuePair<DocumentPart, List<List<Line>>> entry in paged)
            {
                DocumentPart part = entry.Key;
                double width, height;
                PageGeometry.Size(part.PageSettings, out width, out height);
                double left = part.PageSettings.Margins.Left.Points;
                double top = part.PageSettings.Margins.Top.Points;
                double bottom = part.PageSettings.Margins.Bottom.Points;

                foreach (List<Line> body in entry.Value)
                {
                    pageNumber++;
                    PdfPage page = document.AddPage();
                    page.Width = XUnit.FromPoint(width);
                    page.Height = XUnit.FromPoint(height);
                    using (XGraphics graphics = XGraphics.FromPdfPage(page))
                    {
                        double y = top;
                        foreach (Line line in part.Header.Concat(body))
                            y = DrawLine(graphics, line, left, y, pageNumber, pageCount, images);
                        y = height - bottom - part.Footer.Sum(l => l.Height);
                        foreach (Line line in part.Footer)
                            y = DrawLine(graphics, line, left, y, pageNumber, pageCount, images);
                    }
                }
            }

            using (MemoryStream stream = new MemoryStream())
            {
                document.Save(stream, false);
                return stream.ToArray();
            }
        }

        /// <summary>The body lines of each page; a report always has at least one page.</summary>
        private static List<List<Line>> Paginate(DocumentPart part)
        {
            double width, height;
            PageGeometry.Size(part.PageSettings, out width, out height);
            double available = height - part.PageSettings.Margins.Top.Points - part.PageSettings.Margins.Bottom.Points
                - part.Header.Sum(l => l.Height) - part.Footer.Sum(l => l.Height);

            List<List<Line>> pages = new List<List<Line>>();
            List<Line> page = new List<Line>();
            double used = 0;
            foreach (Line line in part.Body)
            {
                if (line.IsPageBreak)
                {
                    if (page.Count > 0)
                    {
                        pages.Add(page);
                        page = new List<Line>();
                        used = 0;
                    }
                    continue;
                }
                if (page.Count > 0 && used + line.Height > available)
                {
                    pages.Add(page);
                    page = new List<Line>();
                    used = 0;
                }
                page.Add(line);
                used += line.Height;
            }
            if (page.Count > 0 || pages.Count == 0)
                pages.Add(page);
            return pages;
        }

        private static double DrawLine(XGraphics graphics, Line line, double left, double y, int pageNumber, int pageCount, Dictionary<Cell, XImage> images)
        {
            foreach (Cell cell in line.Cells)
            {
                if (cell.Png != null)
                {
                    XImage image;
                    if (!images.TryGetValue(cell, out image))
                        images.Add(cell, image = XImage.FromStream(new MemoryStream(cell.Png)));
                    graphics.DrawImage(image, left + cell.X, y, cell.PictureWidth, cell.PictureHeight);
                }
                double lineY = y;
                foreach (string textLine in cell.TextLines)
                {
                    string text = textLine
                        .Replace(ExpressionEvaluator.PageNumberMarker, pageNumber.ToString(CultureInfo.InvariantCulture))
                        .Replace(ExpressionEvaluator.PageCountMarker, pageCount.ToString(CultureInfo.InvariantCulture));
                    if (text.Length > 0)
                    {
                        XPdfFontOptions options = new XPdfFontOptions(IsWinAnsi(text) ? PdfFontEncoding.WinAnsi : PdfFontEncoding.Unicode);
                        XFont font = new XFont(FamilyName, cell.FontSize, cell.Bold ? XFontStyleEx.Bold : XFontStyleEx.Regular, options);
                        graphics.DrawString(text, font, XBrushes.Black, left + cell.X, lineY, XStringFormats.TopLeft);
                    }
                    lineY += cell.FontSize * 1.25;
                }
            }
            return y + line.Height;
        }

        // The characters that Windows-1252 holds in 0x80-0x9F; the rest of it is Latin-1.
        private const string WinAnsiExtra = "\u20AC\u201A\u0192\u201E\u2026\u2020\u2021\u02C6\u2030\u0160\u2039\u0152\u017D\u2018\u2019\u201C\u201D\u2022\u2013\u2014\u02DC\u2122\u0161\u203A\u0153\u017E\u0178";

        private static bool IsWinAnsi(string text)
        {
            return text.All(c => (c >= ' ' && c <= '~') || (c >= '\u00A0' && c <= '\u00FF') || WinAnsiExtra.IndexOf(c) >= 0);
        }

        private static void EnsureFontResolver()
        {
            lock (FontLock)
            {
                if (GlobalFontSettings.FontResolver == null)
                    GlobalFontSettings.FontResolver = new BundledFontResolver();
            }
        }

        /// <summary>Every font name resolves to the Segoe WP faces that ship inside the PDFsharp package, so the
        /// renderer needs no fonts installed on the machine.</summary>
        private class BundledFontResolver : IFontResolver
        {
            public FontResolverInfo ResolveTypeface(string familyName, bool bold, bool italic)
            {
                return new FontResolverInfo(bold ? "SegoeWP-Bold" : "SegoeWP");
            }

            public byte[] GetFont(string faceName)
            {
                return faceName == "SegoeWP-Bold" ? PdfSharp.WPFonts.FontDataHelper.SegoeWPBold : PdfSharp.WPFonts.FontDataHelper.SegoeWP;
            }
        }
    }

    internal static class RtfDocumentWriter
    {
        private const double TwipsPerPoint = 20;

        internal static byte[] Write(List<DocumentPart> parts)
        {
            StringBuilder rtf = new StringBuilder();
            rtf.Append(@"{\rtf1\ansi\ansicpg1252\deff0{\fonttbl{\f0\fswiss Arial;}}").Append("\r\n");

            for (int i = 0; i < parts.Count; i++)
            {
                DocumentPart part = parts[i];
                double width, height;
                PageGeometry.Size(part.PageSettings, out width, out height);
                if (i > 0)
                    rtf.Append(@"\sect");
                rtf.Append(@"\sectd\sbkpage");
                if (part.PageSettings.Landscape)
                    rtf.Append(@"\lndscpsxn");
                rtf.AppendFormat(CultureInfo.InvariantCulture, @"\pgwsxn{0}\pghsxn{1}\marglsxn{2}\margrsxn{3}\margtsxn{4}\margbsxn{5}",
                    Twips(width), Twips(height),
                    Twips(part.PageSettings.Margins.Left.Points), Twips(part.PageSettings.Margins.Right.Points),
                    Twips(part.PageSettings.Margins.Top.Points), Twips(part.PageSettings.Margins.Bottom.Points));
                rtf.Append("\r\n");

                if (part.Header.Count > 0)
                {
                    rtf.Append(@"{\header ");
                    WriteLines(rtf, part.Header, false);
                    rtf.Append("}\r\n");
                }
                if (part.Footer.Count > 0)
                {
                    rtf.Append(@"{\footer ");
                    WriteLines(rtf, part.Footer, false);
                    rtf.Append("}\r\n");
                }
                WriteLines(rtf, part.Body, true);
            }

            rtf.Append("}");
            return Encoding.ASCII.GetBytes(rtf.ToString());
        }

        private static void WriteLines(StringBuilder rtf, List<Line> lines, bool pageBreaks)
        {
            bool anyText = false;
            foreach (Line line in lines)
            {
                if (line.IsPageBreak)
                {
                    if (pageBreaks && anyText)
                        rtf.Append(@"\page").Append("\r\n");
                    continue;
                }

                List<Cell> cells = line.Cells.OrderBy(c => c.X).ToList();
                rtf.Append(@"\pard\plain");
                foreach (Cell cell in cells.Where(c => Twips(c.X) > 0))
                    rtf.Append(@"\tx").Append(Twips(cell.X));
                rtf.Append(' ');
                for (int i = 0; i < cells.Count; i++)
                {
                    Cell cell = cells[i];
                    if (i > 0 || Twips(cell.X) > 0)
                        rtf.Append(@"\tab ");
                    if (cell.Png != null)
                    {
                        rtf.AppendFormat(CultureInfo.InvariantCulture, @"{{\pict\pngblip\picw{0}\pich{1}\picwgoal{2}\pichgoal{3} {4}}}",
                            cell.PictureSize.Width, cell.PictureSize.Height, Twips(cell.PictureWidth), Twips(cell.PictureHeight),
                            BitConverter.ToString(cell.Png).Replace("-", string.Empty));
                        continue;
                    }
                    rtf.Append(@"{\f0\fs").Append((int)Math.Round(cell.FontSize * 2)).Append(cell.Bold ? @"\b " : " ");
                    rtf.Append(string.Join(@"\line ", cell.TextLines.Select(Escape)));
                    rtf.Append('}');
                }
                rtf.Append(@"\par").Append("\r\n");
                anyText = true;
            }
        }

        private static string Escape(string text)
        {
            StringBuilder sb = new StringBuilder();
            foreach (char c in text)
            {
                if (c == '\\' || c == '{' || c == '}')
                    sb.Append('\\').Append(c);
                else if (c == '\t')
                    sb.Append(@"\tab ");
                else if (c > 127)
                    sb.Append(@"\u").Append(((int)(short)c).ToString(CultureInfo.InvariantCulture)).Append('?');
                else
                    sb.Append(c);
            }
            // The markers hold only ASCII letters and \u0001, which the loop above leaves as they are.
            return sb.ToString()
                .Replace(ExpressionEvaluator.PageNumberMarker, @"{\field{\*\fldinst PAGE}{\fldrslt 1}}")
                .Replace(ExpressionEvaluator.PageCountMarker, @"{\field{\*\fldinst NUMPAGES}{\fldrslt 1}}");
        }

        private static long Twips(double points)
        {
            return (long)Math.Round(points * TwipsPerPoint);
        }
    }
}
