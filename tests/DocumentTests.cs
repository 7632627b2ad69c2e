/*
 * Exercises the Toolkit's document calls end to end. Most tests write through an output, then read
 * the result back with NumPages, GetPDFInfo, GetBoundingBox or a new Toolkit, or match the written
 * record line by line, so assertions rely on its exact forms: 'page ' lines, indented drawing
 * lines, quoted text. The Write helper makes small documents for later tests to read, copy and
 * merge. Opens return 0 on success and most copy and placement calls return 1, while failures
 * return negative codes and leave details in ExtendedErrorCode and its companions.
 */
using System;
using System.IO;
using System.Linq;
using AlnoNo;
using Xunit;

namespace AlnoNo.Tests
{
    // Jobs 3 to 9 and 17: writing and reading documents, assembling pages, drawing, headers,
    // images, page boxes and labels, PDF dates.
    public class DocumentTests : IClassFixture<Temp>
    {
        readonly Temp temp;
        public DocumentTests(Temp temp) { this.temp = temp; }

        // Writes a document of the given pages, each with one line of text.
        string Write(string name, params string[] pages)
        {
            string path = temp[name];
            using (var tk = new Toolkit())
            {
                // Opening an output returns 0 on success, unlike the copy and placement calls,
                // which return 1.
                Assert.Equal(0, tk.OpenOutputFile(path));
                tk.SetInfo(name, "subject", "author", "keywords");
                for (int i = 0; i < pages.Length; i++)
                {
                    // An opened output already has a first page, so NewPage comes before every
                    // page but the first and n texts give n pages.
                    if (i > 0) tk.NewPage();
                    tk.PrintText(72, 720, pages[i]);
                }
                tk.CloseOutputFile();
            }
            return path;
        }

        static string[] Lines(string path) => File.ReadAllLines(path);

        [Fact]
        public void WritesADocumentAndReadsItBack()
        {
            string path = Write("two.pdf", "Hello", "World");
            string[] record = Lines(path);
            Assert.StartsWith("%APT.DLL stand-in record", record[0]);
            // Drawing lines are indented two spaces with text quoted; the later line checks rely
            // on exactly this form.
            Assert.Contains("  PrintText 72 720 \"Hello\"", record);

            using (var tk = new Toolkit())
            {
                // NumPages reads a path without opening it; once an input is open, an empty path
                // counts that input.
                Assert.Equal(2, tk.NumPages(path));
                Assert.Equal(0, tk.OpenInputFile(path));
                Assert.Equal(0, tk.GetPDFInfo(path));
                Assert.Equal("two.pdf", tk.Title);
                Assert.Equal("author", tk.Author);
                // A page written with no rotation reads back as 0.
                Assert.Equal(0, tk.GetInputPageRotation(2));
                Assert.Equal(2, tk.NumPages(""));
                tk.CloseInputFile();
            }
        }

        [Fact]
        public void OutputToMemoryIsReadAsBytesAndSavedToDisk()
        {
            using (var tk = new Toolkit())
            {
                // The name MEMORY keeps the output in memory: after closing it, OutputByteStream
                // gives the record as text and BinaryImage as bytes, and SaveMemoryToDisk writes
                // it and returns 1.
                tk.OpenOutputFile("MEMORY");
                tk.PrintText(10, 20, "in memory");
                tk.AddPostscriptComment("%%note");
                tk.AddToStream("q Q", 0);
                tk.CloseOutputFile();
                Assert.Contains("PrintText 10 20 \"in memory\"", tk.OutputByteStream);
                Assert.Contains("PostscriptComment", System.Text.Encoding.ASCII.GetString(tk.BinaryImage()));
                Assert.Equal(1, tk.SaveMemoryToDisk(temp["saved.pdf"]));
                Assert.Equal(1, tk.NumPages(temp["saved.pdf"]));

                // An input whose text is in Latin-1, so its page holds the byte 0xE9, not UTF-8.
                tk.InputByteArray = System.Text.Encoding.GetEncoding(28591).GetBytes(File.ReadAllText(Write("bytes.pdf", "a", "\u00e9", "c")));
                // OpenInputFile with MEMORY reads the InputByteArray set just above.
                Assert.Equal(0, tk.OpenInputFile("MEMORY"));
                Assert.Equal(3, tk.NumPages(""));
                tk.OpenOutputFile("MEMORY");
                // Only page 2, the one with the accented letter, is copied, and the output bytes
                // still hold the single byte 0xE9, so bytes from a memory input reach BinaryImage
                // unchanged.
                Assert.Equal(1, tk.CopyForm(2, 2));
                tk.CloseOutputFile();
                Assert.Contains((byte)0xE9, tk.BinaryImage());
            }
            // A Toolkit that never produced memory output gets -1 from SaveMemoryToDisk.
            using (var tk = new Toolkit())
                Assert.Equal(-1, tk.SaveMemoryToDisk(temp["none.pdf"]));
        }

        [Fact]
        public void AnInputStringWithAccentedLettersIsReadWhole()
        {
            using (var tk = new Toolkit())
            {
                tk.OpenOutputFile("MEMORY");
                // The title holds letters outside ASCII; passing OutputByteStream straight to
                // InputByteStream must keep them intact for the record to reopen with 0.
                tk.Title = "àéîõüçñø";
                tk.CloseOutputFile();
                tk.InputByteStream = tk.OutputByteStream;
                Assert.Equal(0, tk.OpenInputFile("MEMORY"));
                Assert.Equal(1, tk.NumPages(""));
            }
        }

        [Fact]
        public void AMissingInputFileGivesAnErrorResult()
        {
            using (var tk = new Toolkit())
            {
                string missing = temp["missing.pdf"];
                // A missing file gives -1 and sets ExtendedErrorCode, a description naming the
                // file, and the name of the failing call.
                Assert.Equal(-1, tk.OpenInputFile(missing));
                Assert.Equal(-1, tk.ExtendedErrorCode);
                Assert.Contains("missing.pdf", tk.ExtendedErrorDescription);
                Assert.Equal("OpenInputFile", tk.ExtendedErrorLocation);
                // Calls that take a path report the same missing file as -1, or as false for
                // IsFileLinearized.
                Assert.Equal(-1, tk.NumPages(missing));
                Assert.Equal(-1, tk.GetPDFInfo(missing));
                Assert.False(tk.IsFileLinearized(missing));
                Assert.Equal(-1, tk.MergeFile(missing, 1, 0));
                File.WriteAllText(temp["plain.txt"], "not a record");
                // An existing file that is not a record gives -2, telling an unreadable file apart
                // from a missing one.
                Assert.Equal(-2, tk.OpenInputFile(temp["plain.txt"]));
            }
        }

        [Fact]
        public void AssemblesPagesFromOtherDocuments()
        {
            string a = Write("a.pdf", "a1", "a2", "a3"), b = Write("b.pdf", "b1");
            string output = temp["assembled.pdf"];
            using (var tk = new Toolkit())
            {
                tk.OpenOutputFile(output);
                tk.OpenInputFile(a);
                // CopyForm(first, last) copies pages 2 and 3 of the three-page input and returns
                // 1.
                Assert.Equal(1, tk.CopyForm(2, 3));
                Assert.Equal(1, tk.AddPageRange(1, 1));
                // Page 4 lies past the input's 3 pages, so the result is -3 and nothing is copied,
                // as the text order below shows.
                Assert.Equal(-3, tk.CopyForm(2, 4));
                Assert.Equal(1, tk.MergeFile(b, 1, 1));
                // MergeFiles appends every page of each file in order: b1, then a1, a2, a3.
                Assert.Equal(1, tk.MergeFiles(new[] { b, a }));
                // StitchPDF returns a short 1 and adds no page: nine texts are found across eight
                // pages, and the filter below accepts both line forms the record uses.
                Assert.Equal((short)1, tk.StitchPDF(b, 1, 0, 0, 100, 100, 0));
                tk.CloseOutputFile();
            }
            string[] text = Lines(output).Where(l => l.StartsWith("  PrintText") || l.StartsWith("  | PrintText")).ToArray();
            Assert.Equal(new[] { "a2", "a3", "a1", "b1", "b1", "a1", "a2", "a3", "b1" },
                text.Select(l => l.Substring(l.IndexOf('"')).Trim('"')).ToArray());
            using (var tk = new Toolkit())
                Assert.Equal(8, tk.NumPages(output));
        }

        [Fact]
        public void DrawsTextAndGraphicsAndMeasuresText()
        {
            string path = temp["drawn.pdf"];
            using (var tk = new Toolkit())
            {
                tk.OpenOutputFile(path);
                // SetFont returns a short 1.
                Assert.Equal((short)1, tk.SetFont("Helvetica", 10));
                // Measuring writes nothing: the expected page record below has no line for the
                // measuring or font query calls. Four letters at size 10 measure 20 wide, and two
                // lines measure 20 high.
                Assert.Equal(20f, tk.GetTextWidth("abcd"));
                Assert.Equal(20f, tk.GetTextHeight("one\ntwo"));
                tk.SetTextColor(255, 0, 0, 0);
                tk.SetTextStrokeColorCMYK(1, 2, 3, 4);
                tk.SetTextTransparency(50, 60);
                tk.ResetTextTransparency();
                tk.PrintMultilineText("Courier", 9, 10, 700, 200, 100, "two\nlines", 0);
                tk.MoveTo(10, 10); tk.LineWidth(2); tk.SetLineColor(0, 0, 255); tk.DrawTo(100, 10);
                tk.GreyBar(0, 0, 50, 10, 0.5f);
                tk.ResetTextColor();
                // Gives the font set by SetFont, not the one passed to PrintMultilineText for its
                // own call.
                Assert.Equal("Helvetica", tk.ExtractFontInformation());
                tk.NewPage();
                tk.SetFont("Courier", 20);
                // On the second page, at size 20, the same text gives 20 with a second argument of
                // 1 and 40 with 2.
                Assert.Equal(20f, tk.GetTextWidth("abcd", 1));
                Assert.Equal(40f, tk.GetTextWidth("abcd", 2));
                tk.CloseOutputFile();
            }
            // Keeps the trimmed lines after the first 'page ' line up to the next one: the first
            // page's calls in the order made.
            string[] page = Lines(path).SkipWhile(l => !l.StartsWith("page ")).Skip(1).TakeWhile(l => !l.StartsWith("page ")).Select(l => l.Trim()).ToArray();
            Assert.Equal(new[] { "SetFont \"Helvetica\" 10", "SetTextColor 255 0 0 0", "SetTextStrokeColorCMYK 1 2 3 4",
                "SetTextTransparency 50 60", "ResetTextTransparency", "PrintMultilineText \"Courier\" 9 10 700 200 100 \"two\\nlines\" 0",
                "MoveTo 10 10", "LineWidth 2", "SetLineColor 0 0 255", "DrawTo 100 10", "GreyBar 0 0 50 10 0.5", "ResetTextColor" }, page);
        }

        [Fact]
        public void HeadersAreStampedOnEveryPageUntilCleared()
        {
            string path = temp["headers.pdf"];
            using (var tk = new Toolkit())
            {
                tk.OpenOutputFile(path);
                // Three letters at size 8 measure 12, so 4 each.
                tk.SetHeaderFont("Times", 8);
                Assert.Equal(12f, tk.GetHeaderTextWidth("abc"));
                tk.SetHeaderText(10, 10, "Top");
                // The page number goes at the end of this header, counting from 1 on each page the
                // header is stamped on.
                tk.SetHeaderWPgNbr(500, 10, "Page ", 1);
                tk.SetHeaderHLine(0, 612, 20, 1);
                tk.PrintText(72, 720, "one");
                tk.NewPage();
                tk.NewPage();
                // Clearing after the third page leaves the fourth with no header line at all.
                tk.ClearHeaderInfo();
                tk.NewPage();
                tk.CloseOutputFile();
            }
            // Joining the lines and splitting on '\npage ' gives one string per page, after
            // dropping the text before the first page.
            var pages = string.Join("\n", Lines(path)).Split(new[] { "\npage " }, StringSplitOptions.None).Skip(1).ToArray();
            Assert.Equal(4, pages.Length);
            for (int i = 0; i < 3; i++)
            {
                Assert.Contains("HeaderText 10 10 \"Top\"", pages[i]);
                Assert.Contains("HeaderWPgNbr 500 10 \"Page \" " + (i + 1), pages[i]);
            }
            Assert.DoesNotContain("Header", pages[3]);
        }

        [Fact]
        public void PlacesImagesAndLogosThatExist()
        {
            string image = temp["logo.jpg"], output = temp["images.pdf"];
            // A three-byte file is enough: PrintImage and PrintJPEG return 1 for an existing path,
            // and a missing path gives -1.
            File.WriteAllBytes(image, new byte[] { 0xFF, 0xD8, 0xFF });
            using (var tk = new Toolkit())
            {
                tk.OpenOutputFile(output);
                Assert.Equal(1, tk.PrintImage(image, 0, 0, 10, 10, true, 0));
                Assert.Equal(1, tk.PrintJPEG(image, 0, 0, 10, 10, false));
                Assert.Equal(-1, tk.PrintTIFF(temp["none.tif"], 0, 0, 10, 10, true));
                // MEMORY as image path reads ImageByteArray: -1 before it is set, 1 after.
                Assert.Equal(-1, tk.PrintImage("MEMORY", 0, 0, 10, 10, true, 0));
                tk.ImageByteArray = new byte[] { 1, 2, 3 };
                Assert.Equal(1, tk.PrintImage("MEMORY", 0, 0, 10, 10, true, 0));
                Assert.Equal(1, tk.AddLogo(image, 0));
                tk.PrintLogo();
                // After ClearLogosAndImages the second PrintLogo leaves no line, so the record
                // holds one PrintLogo.
                tk.ClearLogosAndImages();
                tk.PrintLogo();
                tk.CloseOutputFile();
                // ImageToPDF writes a one-page file from the image; a missing JPEG gives -1.
                Assert.Equal(1, tk.ImageToPDF(image, temp["image.pdf"]));
                Assert.Equal(-1, tk.JPEGToPDF(temp["none.jpg"], temp["none.pdf"]));
                Assert.Equal(1, tk.NumPages(temp["image.pdf"]));
            }
            string record = File.ReadAllText(output);
            // The bool true is recorded as 1.
            Assert.Contains("PrintImage \"" + image + "\" 0 0 10 10 1", record);
            Assert.Single(Lines(output), l => l.Contains("PrintLogo"));
        }

        [Fact]
        public void PageBoxesLabelsAndRotationAreReadBack()
        {
            string path = temp["boxes.pdf"];
            using (var tk = new Toolkit())
            {
                tk.OpenOutputFile(path);
                // The last argument picks the page: with 0 the media box of page 1 reads back 300
                // by 400, and the crop box line is written indented under its page.
                tk.SetOutputMediaBox(0, 0, 300, 400, 0);
                tk.SetOutputCropBox(10, 10, 290, 390, 1);
                // Pages 1 and 2 get lower Roman numbers with prefix p- from 1, so page 2 reads
                // 'p-ii'; from page 3 decimal numbering restarts at 1; page 4 does not exist and
                // gives null.
                tk.SetOutputPageLabels(1, 2, PageLabelStyle.RomanLower, "p-", 1);
                tk.SetOutputPageLabels(3, 0, PageLabelStyle.DecimalArabic, "", 1);
                // With no page given, this rotation lands on page 1, which reads 90; page 3 is set
                // to 180 after the two NewPage calls.
                tk.SetOutputRotation(90);
                tk.NewPage(); tk.NewPage();
                tk.SetOutputRotation(180, 3);
                // Page 3's box runs from 36 to 806 across, so GetBoundingBox reports 806 - 36 =
                // 770 wide.
                tk.SetOutputMediaBox(36, 36, 806, 559, 3);
                // A page of -1 is written as 0 in the TrimBox line.
                tk.SetOutputTrimBox(1, 2, 3, 4, -1);
                // Page 9 does not exist: the rotation sets ExtendedErrorCode to -3, and the media
                // box for page 9 is not written.
                tk.SetOutputRotation(270, 9);
                Assert.Equal(-3, tk.ExtendedErrorCode);
                tk.SetOutputMediaBox(0, 0, 1, 1, 9);
                tk.CloseOutputFile();

                Assert.Equal(1, tk.GetBoundingBox(path, 3));
                Assert.Equal(770f, tk.BoundingBoxWidth);

                Assert.Equal(1, tk.GetBoundingBox(path, 1));
                Assert.Equal(300f, tk.BoundingBoxWidth);
                Assert.Equal(400f, tk.BoundingBoxHeight);
                Assert.Equal(0, tk.OpenInputFile(path));
                Assert.Equal((short)90, tk.GetInputPageRotation(1));
                Assert.Equal((short)180, tk.GetInputPageRotation(3));
                Assert.Equal("p-ii", tk.GetPageLabel(2));
                Assert.Equal("1", tk.GetPageLabel(3));
                Assert.Null(tk.GetPageLabel(4));
            }
            Assert.Contains("  CropBox 10 10 290 390", Lines(path));
            Assert.Contains("TrimBox 1 2 3 4 0", Lines(path));
            Assert.DoesNotContain(Lines(path), l => l.Contains("MediaBox 0 0 1 1"));
        }

        [Fact]
        public void AppendedVersionsAreCountedRestoredAndDeleted()
        {
            string path = Write("versions.pdf", "v1");
            using (var tk = new Toolkit())
            {
                // Passing true appends a new version to the existing file, and the open returns 0
                // as a fresh open does.
                Assert.Equal(0, tk.OpenOutputFile(path, true));
                tk.NewPage();
                tk.PrintText(1, 1, "v2");
                tk.CloseOutputFile();
                // Two versions after one append; with one NewPage the file counts 2 pages, while
                // version 1 restored on its own counts 1.
                Assert.Equal(2, tk.GetVersionsCount(path));
                Assert.Equal(2, tk.NumPages(path));
                Assert.Equal(1, tk.RestoreFile(path, temp["v1.pdf"], 1));
                Assert.Equal(1, tk.NumPages(temp["v1.pdf"]));
                // DeleteFile returns 1 when a file was removed and -1 when none was there.
                Assert.Equal(1, tk.DeleteFile(temp["v1.pdf"]));
                Assert.Equal(-1, tk.DeleteFile(temp["v1.pdf"]));
            }
        }

        [Fact]
        public void PdfDatesRoundTrip()
        {
            using (var tk = new Toolkit())
            {
                var date = new DateTime(2024, 5, 6, 7, 8, 9);
                // ToPDFDate writes D: and fourteen digits with no time zone.
                Assert.Equal("D:20240506070809", tk.ToPDFDate(date));
                // The +02'00' offset is dropped, not applied, so the same clock time comes back;
                // with only year and month the day is 1 and the time midnight.
                Assert.Equal(date, tk.FromPDFDate("D:20240506070809+02'00'"));
                Assert.Equal(new DateTime(1999, 12, 1), tk.FromPDFDate("D:199912"));
                // An early year round-trips both ways too.
                Assert.Equal("D:18500615143000", tk.ToPDFDate(new DateTime(1850, 6, 15, 14, 30, 0)));
                Assert.Equal(new DateTime(1850, 6, 15, 14, 30, 0), tk.FromPDFDate("D:18500615143000"));
            }
        }
    }
}
