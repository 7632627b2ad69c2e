/*
 * Tests the Explorer over an opened input: objects are numbered from 1 and handed out as IntPtr
 * handles, dictionaries, arrays, references and streams are read through Dict_*, Val_* and Obj_*
 * calls, and IntPtr.Zero stands for no value. Edits made through handles change the open input, so
 * GetDuplexMode and a later CopyForm see them. Values made with Val_New_* can be set into
 * dictionaries or appended to arrays, and one never placed can be freed.
 */
using System;
using System.Text;
using AlnoNo;
using Xunit;

namespace AlnoNo.Tests
{
    // Job 25: the low-level objects of the Explorer.
    public class ExplorerTests : IClassFixture<Temp>
    {
        readonly Temp temp;
        public ExplorerTests(Temp temp) { this.temp = temp; }

        [Fact]
        public void WalksFromTheRootToAPagesContentStream()
        {
            string path = temp["walk.pdf"];
            using (var tk = new Toolkit())
            {
                tk.OpenOutputFile(path);
                tk.Title = "Walked";
                tk.PrintText(72, 720, "Hello");
                tk.NewPage(300, 400, 90);
                tk.CloseOutputFile();
            }
            using (var tk = new Toolkit())
            {
                var ex = tk.Explorer;
                // Before an input is open there are no objects, and GetObject gives IntPtr.Zero.
                Assert.Equal(0, ex.CountObjects());
                Assert.Equal(IntPtr.Zero, ex.GetObject(1));
                tk.OpenInputFile(path);
                // The two-page file opens as 7 objects. In this layout object 3 holds the Title,
                // object 4 is page 1 with a Contents entry, object 6 belongs to page 2, and object
                // 7 is page 2's content, as the next test shows.
                Assert.Equal(7, ex.CountObjects());
                // GetRootObject returns an object number, which GetObject turns into a handle; the
                // root dictionary's first key is Type.
                IntPtr root = ex.GetObject(ex.GetRootObject());
                Assert.True(ex.Val_IsDict(root));
                Assert.Equal("Type", ex.Dict_GetName(root, 0));
                // Dict_GetAttrVal returns the reference stored under Pages, and Obj_AttrVal
                // follows it to the Pages dictionary.
                IntPtr pages = ex.Obj_AttrVal(ex.Dict_GetAttrVal(root, "Pages"));
                Assert.Equal(2, ex.Val_GetNumVal(ex.Dict_GetAttrVal(pages, "Count")));
                IntPtr kids = ex.Dict_GetAttrVal(pages, "Kids");
                Assert.True(ex.Val_IsArray(kids));
                // Arrays are walked element by element: GetNextElem from the first gives the
                // second, a reference, and past it gives IntPtr.Zero.
                IntPtr second = ex.Val_GetNextElem(ex.Val_GetFirstElem(kids));
                Assert.True(ex.Val_IsRef(second));
                Assert.Equal(IntPtr.Zero, ex.Val_GetNextElem(second));
                IntPtr page2 = ex.Obj_AttrVal(second);
                Assert.Equal(90, ex.Val_GetNumVal(ex.Dict_GetAttrVal(page2, "Rotate")));
                // Page 1's Contents is a reference to a stream whose text is the recorded drawing
                // line.
                IntPtr content = ex.Obj_AttrVal(ex.Dict_GetAttrVal(ex.GetObject(4), "Contents"));
                Assert.True(ex.Val_HasStream(content));
                Assert.Equal("PrintText 72 720 \"Hello\"\n", ex.Val_GetStreamChars(content));
                int length = ex.Val_GetStreamLength(content);
                // The stream's own Length entry agrees with Val_GetStreamLength, and that length
                // is passed to Val_GetStreamBytes to read every byte.
                Assert.Equal(length, ex.Val_GetNumVal(ex.Dict_GetAttrVal(ex.Val_GetDict(content), "Length")));
                Assert.Equal("PrintText 72 720 \"Hello\"\n", Encoding.ASCII.GetString(ex.Val_GetStreamBytes(content, length)));
                Assert.Equal(8, ex.Obj_GetKind(content));
                Assert.Equal(2, ex.GetPageNbrForObject(6));
                // Objects lie back to back in the file: object 2 starts where object 1 ends.
                Assert.Equal(ex.Obj_GetFileOffset(ex.GetObject(1)) + ex.Obj_GetSize(ex.GetObject(1)), ex.Obj_GetFileOffset(ex.GetObject(2)));
                Assert.True(ex.Val_IsDict(ex.Obj_GetResourcesForPage(1)));
                // A page past the two that exist has no resources, so the result is IntPtr.Zero.
                Assert.Equal(IntPtr.Zero, ex.Obj_GetResourcesForPage(3));
                Assert.Equal("Walked", ex.Val_GetString(ex.Dict_GetAttrVal(ex.GetObject(3), "Title")));
                Assert.Equal(IntPtr.Zero, ex.GetObject(99));
            }
        }

        [Fact]
        public void EditsReachCopiedPagesAndTheDuplexMode()
        {
            string path = temp["edit.pdf"], output = temp["edited.pdf"];
            using (var tk = new Toolkit())
            {
                tk.OpenOutputFile(path);
                tk.PrintText(72, 720, "one");
                tk.NewPage();
                tk.PrintText(72, 720, "two");
                tk.CloseOutputFile();
            }
            using (var tk = new Toolkit())
            {
                var ex = tk.Explorer;
                tk.OpenInputFile(path);
                // Edits through these handles change the open input itself, before any copy.
                IntPtr page1 = ex.GetObject(4), box = ex.Val_New_Array(), prefs = ex.Val_New_Dict();
                foreach (int n in new[] { 0, 0, 500, 600 }) ex.Val_AppendToArray(box, ex.Val_New_Integer(n));
                ex.Val_SetDictItem(page1, "MediaBox", box);
                ex.Val_SetDictItem(page1, "Rotate", ex.Val_New_Integer(180));
                // Page 1's Contents now points at object 7, page 2's stream, so the copied page
                // prints 'two'.
                ex.Val_SetDictItem(page1, "Contents", ex.Val_New_Ref(7));
                ex.Val_SetDictItem(prefs, "Duplex", ex.Val_New_Name("DuplexFlipLongEdge"));
                // ViewerPreferences added to object 1 are seen by GetDuplexMode at once, without
                // reopening.
                ex.Val_SetDictItem(ex.GetObject(1), "ViewerPreferences", prefs);
                Assert.Equal(ADuplexMode.ADuplexMode_DuplexFlipLongEdge, tk.GetDuplexMode());
                // Val_GetNumVal also reads a number held as a string.
                Assert.Equal(42, ex.Val_GetNumVal(ex.Val_New_String("42")));
                tk.OpenOutputFile(output);
                // Copying edited page 1 writes a page line of 500 by 600 at 180, from the new
                // MediaBox and Rotate, followed by the stream of page 2.
                Assert.Equal(1, tk.CopyForm(1, 1));
                tk.CloseOutputFile();
            }
            string[] record = System.IO.File.ReadAllLines(output);
            Assert.Equal("  PrintText 72 720 \"two\"", record[System.Array.IndexOf(record, "page 500 600 180") + 1]);
        }

        [Fact]
        public void BuildsDictionariesAndArrays()
        {
            using (var tk = new Toolkit())
            {
                var ex = tk.Explorer;
                IntPtr dict = ex.Val_New_Dict();
                ex.Val_SetDictItem(dict, "Name", ex.Val_New_Name("Thing"));
                ex.Val_SetDictItem(dict, "Size", ex.Val_New_Float(2.5f));
                ex.Val_SetDictItem(dict, "Label", ex.Val_New_String("text"));
                // Setting a key that exists replaces its value in place: Size keeps index 1 and
                // now reads 7.
                ex.Val_SetDictItem(dict, "Size", ex.Val_New_Integer(7));
                Assert.Equal("Size", ex.Dict_GetName(dict, 1));
                Assert.Equal(7, ex.Val_GetNumVal(ex.Dict_GetValue(dict, 1)));
                Assert.True(ex.Val_IsString(ex.Dict_GetAttrVal(dict, "Label")));
                // Deleting Name moves Size to index 0; an index past the end gives null.
                ex.Val_DeleteDictItem(dict, "Name");
                Assert.Equal(IntPtr.Zero, ex.Dict_GetAttrVal(dict, "Name"));
                Assert.Equal("Size", ex.Dict_GetName(dict, 0));
                Assert.Null(ex.Dict_GetName(dict, 5));

                IntPtr array = ex.Val_New_Array();
                IntPtr one = ex.Val_New_Float(1.5f), reference = ex.Val_New_Ref(3);
                ex.Val_AppendToArray(array, one);
                ex.Val_AppendToArray(array, reference);
                Assert.Equal(1.5f, ex.Val_GetFloatVal(ex.Val_GetFirstElem(array)));
                // A value handle knows its successor: GetNextElem works from the element alone,
                // with no array given.
                Assert.True(ex.Val_IsRef(ex.Val_GetNextElem(one)));
                Assert.Equal(IntPtr.Zero, ex.Val_GetNextElem(reference));
                Assert.True(ex.Val_IsNum(one));
                // Val_DeleteUnusedItem leaves a value that sits in an array still readable, but
                // frees a value never placed anywhere, which then no longer reads as a number.
                ex.Val_DeleteUnusedItem(one);
                Assert.Equal(1.5f, ex.Val_GetFloatVal(one));
                IntPtr loose = ex.Val_New_Integer(4);
                ex.Val_DeleteUnusedItem(loose);
                Assert.False(ex.Val_IsNum(loose));
            }
        }

        [Fact]
        public void DecodesPdfTextStrings()
        {
            using (var tk = new Toolkit())
            {
                var ex = tk.Explorer;
                // A string starting with bytes FE FF is read as big-endian UTF-16, per the PDF
                // text-string rule; any other string is read as PDFDocEncoding, where 0x80 and
                // 0xA0 are the bullet and the euro sign and Latin-1 letters stay as they are.
                Assert.Equal("Пр", ex.Val_DecodePDFString("\u00FE\u00FF\u0004\u001F\u0004\u0040"));
                Assert.Equal("\u2022 \u20AC caf\u00E9", ex.Val_DecodePDFString("\u0080 \u00A0 caf\u00E9"));
            }
        }
    }
}
