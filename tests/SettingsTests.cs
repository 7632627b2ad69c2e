/*
 * Checks XMP metadata, initial-view settings, barcode and Flash serialization, and text-to-PDF
 * conversion. The XMP and initial-view objects come from a Toolkit and act on its current files.
 * BarCode and Flash stand alone and are checked against the exact XML string their AsString
 * returns. The text converter's output is checked by its page count and its raw PrintText lines.
 */
using System.IO;
using System.Linq;
using AlnoNo;
using Xunit;

namespace AlnoNo.Tests
{
    // Jobs 18, 21, 22, 23 and 24: text to PDF, XMP metadata, the initial view, barcode and Flash
    // settings.
    public class SettingsTests : IClassFixture<Temp>
    {
        readonly Temp temp;
        public SettingsTests(Temp temp) { this.temp = temp; }

        [Fact]
        public void XmpPropertiesAreKeptAndRecorded()
        {
            string path = temp["xmp.pdf"];
            using (var tk = new Toolkit())
            {
                tk.OpenOutputFile(path);
                tk.AddField(1, 1, "f1", 10, 20, 30, 40, "Helvetica", 10);
                tk.AddField(2, 1, "f2", 10, 20, 30, 40, "Helvetica", 10);
                var xmp = tk.GetXMPManager();
                // A prefix has to be registered with SetNamespace first. Until then the call gives
                // -1, and the error message names the prefix.
                Assert.Equal(-1, xmp.SetCustomProperty("my:Project", "Alpha"));
                Assert.Contains("my", xmp.GetErrorMessage());
                Assert.Equal(0, xmp.SetNamespace("my", "http://example.invalid/ns/"));
                Assert.Equal(0, xmp.SetCustomProperty("my:Project", "Alpha"));
                Assert.Equal(0, xmp.SetUserProperty("Reviewer", "Ann"));
                // The Author property is written as dc:creator in the packet.
                Assert.Equal(0, xmp.SetDocumentProperty(XMPProperty.Author, "Bob"));
                Assert.Equal("Alpha", xmp.GetCustomProperty("my:Project"));
                Assert.Equal("Ann", xmp.GetUserProperty("Reviewer"));
                Assert.Equal("Bob", xmp.GetDocumentProperty(XMPProperty.Author));
                string packet = xmp.GetXMP(0);
                Assert.Contains("<my:Project>Alpha</my:Project>", packet);
                Assert.Contains("xmlns:my=\"http://example.invalid/ns/\"", packet);
                Assert.Contains("<dc:creator>Bob</dc:creator>", packet);

                // Fields stay out of the packet until AddFieldsToXMP is set.
                Assert.DoesNotContain("APField", packet);
                Assert.Equal(0, xmp.RemoveUserProperty("Reviewer"));
                // A removed property reads back as an empty string, and removing it again gives
                // -1.
                Assert.Equal("", xmp.GetUserProperty("Reviewer"));
                Assert.Equal(-1, xmp.RemoveUserProperty("Reviewer"));
                Assert.Equal(0, xmp.RemoveDocumentProperty(XMPProperty.Author));
                Assert.Equal("", xmp.GetDocumentProperty(XMPProperty.Author));
                xmp.AddFieldsToXMP = 1;
                // The rectangle is x, y, x + width, y + height: 10, 20, 10 + 30 = 40 and 20 + 40 =
                // 60.
                Assert.Contains("<pdfx:APDisplayRect>10 20 40 60</pdfx:APDisplayRect><pdfx:APName>f1</pdfx:APName><pdfx:APType>Text</pdfx:APType>", xmp.GetXMP(0));
                // With PageLevelXMP set, GetXMP(2) holds only page 2's fields, while GetXMP(0)
                // still holds the document properties.
                xmp.PageLevelXMP = 1;
                Assert.Equal(new[] { 1, 1 }, new[] { xmp.AddFieldsToXMP, xmp.PageLevelXMP });
                Assert.DoesNotContain("f1", xmp.GetXMP(2));
                Assert.Contains("<pdfx:APName>f2</pdfx:APName>", xmp.GetXMP(2));
                Assert.Contains("Alpha", xmp.GetXMP(0));
                var first = xmp.GetXMPFieldInfo("f1");
                Assert.Equal("f2", xmp.GetXMPFieldInfo("f2").Name);
                Assert.Equal("f1", first.Name);
                // An unknown field gives an info object whose Name is null, rather than a null
                // object.
                Assert.Null(xmp.GetXMPFieldInfo("none").Name);
                tk.CloseOutputFile();
            }
            using (var tk = new Toolkit())
            {
                var xmp = tk.GetXMPManager();
                // TransferXMP gives -1 before any input file is open. After opening, it copies the
                // input's properties, custom ones included.
                Assert.Equal(-1, xmp.TransferXMP(1));
                tk.OpenInputFile(path);
                Assert.Equal(0, xmp.TransferXMP(1));
                Assert.Equal("Alpha", xmp.GetCustomProperty("my:Project"));
                // The packet is stored as given and returned unchanged; text that is not XML gives
                // -1.
                Assert.Equal(0, xmp.SetXMP("<x:xmpmeta xmlns:x=\"adobe:ns:meta/\"/>"));
                Assert.Equal("<x:xmpmeta xmlns:x=\"adobe:ns:meta/\"/>", xmp.GetXMP(0));
                Assert.Equal(-1, xmp.SetXMP("plain text"));
            }
        }

        [Fact]
        public void InitialViewIsKeptAndReset()
        {
            using (var tk = new Toolkit())
            {
                var view = tk.GetInitialViewInfo();
                // A new view opens to page 1. Reset brings back that page, the PageOnly tab and
                // ResizeWindow false.
                Assert.Equal(1, view.OpenToPage);
                view.NavigationTab = IVNavigationTab.IVNavigationTab_BookmarksPanelAndPage;
                view.PageLayout = IVPageLayout.IVPageLayout_TwoUpFacing;
                view.Magnification = IVMagnification.IVMagnification_FitWidth;
                view.OpenToPage = 3;
                view.ResizeWindow = true;
                Assert.Equal(IVPageLayout.IVPageLayout_TwoUpFacing, view.PageLayout);
                Assert.Equal(IVMagnification.IVMagnification_FitWidth, view.Magnification);
                Assert.True(view.ResizeWindow);
                view.Reset();
                Assert.Equal(IVNavigationTab.IVNavigationTab_PageOnly, view.NavigationTab);
                Assert.Equal(1, view.OpenToPage);
                Assert.False(view.ResizeWindow);
            }
        }

        [Fact]
        public void BarCodeAndFlashSettingsComeBackAsXml()
        {
            string xml;
            using (var bc = new BarCode())
            {
                bc.BackColor = "#FFFFFF";
                bc.BarHeight = 50;
                bc.Value = "12345 & more";
                bc.Font("Arial", 10, true, false, false, false, 0);
                bc.CommentFont("Times", 8, false, true, false, false, 0);
                // Setting BarHeight again replaces its value in place, so it stays second in the
                // XML with 60.
                bc.BarHeight = 60;
                // Elements follow the order their properties were first set. Value is written as
                // Message with & escaped, and the font flags are written as 1 or 0.
                xml = bc.AsString();
            }
            Assert.Equal("<aptk:bc><aptk:bc:BackColor>#FFFFFF</aptk:bc:BackColor><aptk:bc:BarHeight>60</aptk:bc:BarHeight>"
                + "<aptk:bc:Message>12345 &amp; more</aptk:bc:Message>"
                + "<aptk:bc:Font size=\"10\" bold=\"1\" italic=\"0\" underline=\"0\" strikethru=\"0\" charset=\"0\">Arial</aptk:bc:Font>"
                + "<aptk:bc:CommentFont size=\"8\" bold=\"0\" italic=\"1\" underline=\"0\" strikethru=\"0\" charset=\"0\">Times</aptk:bc:CommentFont></aptk:bc>", xml);

            var flash = new Flash();
            flash.FileName = "movie.swf";
            // Loop is written as 2.5. Flash is disposed explicitly here rather than through using.
            flash.Loop = 2.5f;
            flash.Flags = 4;
            Assert.Equal("<aptk:flash><aptk:flash:filename>movie.swf</aptk:flash:filename><aptk:flash:loop>2.5</aptk:flash:loop>"
                + "<aptk:flash:flags>4</aptk:flash:flags></aptk:flash>", flash.AsString());
            flash.Dispose();
        }

        [Fact]
        public void BarCodeHumanReadableCommentAndTextKeepTheirOwnKeys()
        {
            using (var bc = new BarCode())
            {
                // The two flags are set to opposite values, which shows each has its own element
                // and neither overwrites the other.
                bc.ShowHRComment = true;
                bc.ShowHRText = false;
                Assert.Contains("<aptk:bc:ShowHRComment>1</aptk:bc:ShowHRComment><aptk:bc:ShowHRText>0</aptk:bc:ShowHRText>", bc.AsString());
            }
        }

        [Fact]
        public void TextToPdfLaysLinesOnPages()
        {
            string input = temp["in.txt"], output = temp["text.pdf"];
            File.WriteAllText(input, string.Join("\n", Enumerable.Range(1, 30).Select(i => "line\t" + i)) + "\n");
            using (var tk = new Toolkit())
            {
                var t2p = tk.Text2PDFObject();
                t2p.InputFile = input;
                t2p.OutputFile = output;
                // 144 + 10 * 12 = 264 points. With 30 lines, the test expects three pages of ten
                // lines each.
                t2p.PageHeight = 144 + 10 * 12;
                // Tabs become two spaces, so "line\t11" prints as "line  11".
                t2p.TabNumSpaces = 2;
                t2p.TitleString = "Listing";
                Assert.Equal(1, t2p.Convert());
                Assert.Equal(3, tk.NumPages(output));
                Assert.Contains("  PrintText 72 192 \"line  11\"", File.ReadAllLines(output));

                t2p.InputFile = temp["missing.txt"];
                Assert.Equal(-1, t2p.Convert());
                // With InputFile cleared, InputStream supplies the text. The test expects the \r\n
                // to be handled by DOSTranslation and the form feed to start a second page.
                t2p.InputFile = "";
                t2p.InputStream = "one\r\ntwo\fthree";
                t2p.DOSTranslation = 1;
                Assert.Equal(1, t2p.Convert());
                Assert.Equal(2, tk.NumPages(output));
                // The converter is handed back to the Toolkit that created it.
                tk.DeleteText2PDFObject(t2p);
            }
        }
    }
}
