/*
 * Tests the BookmarkManager tree. MakeRoot, NewBookmark, AddChild, InsertBefore and InsertAfter
 * set the sibling and child links that GetFirst, GetNext, GetPrev and GetParent follow, while
 * FindByTitle and FindByID search across levels and Delete matches a BookmarkFilter against text.
 * The last test shows the Toolkit's Add*Bookmark calls adding to the same tree at a level moved by
 * GotoNextBookmarkLevel and GotoPreviousBookmarkLevel, and CopyForm bringing an input's bookmarks
 * when CopyBookmarks is set.
 */
using System.IO;
using System.Linq;
using AlnoNo;
using Xunit;

namespace AlnoNo.Tests
{
    // Jobs 16 and 20: the bookmark tree, and the Toolkit's older bookmark calls.
    public class BookmarkTests : IClassFixture<Temp>
    {
        readonly Temp temp;
        public BookmarkTests(Temp temp) { this.temp = temp; }

        /// <summary>
        /// Follows GetNext from the given node until null, so it lists one level of siblings and
        /// never descends into children.
        /// </summary>
        static string[] Titles(Bookmark first)
        {
            var titles = new System.Collections.Generic.List<string>();
            for (var b = first; b != null; b = b.GetNext()) titles.Add(b.Title);
            return titles.ToArray();
        }

        [Fact]
        public void BuildsWalksAndRecordsATree()
        {
            string path = temp["tree.pdf"];
            using (var tk = new Toolkit())
            {
                tk.OpenOutputFile(path);
                var bm = tk.GetBookmarkManager();
                Assert.False(bm.HasBookmarks);
                // Before any node HasBookmarks is false; MakeRoot then creates the root with its
                // colour and style, which read back unchanged.
                var root = bm.MakeRoot("Root", "#FF0000", FontStyle.Bold);
                Assert.True(bm.HasRoot);
                var child = bm.AddChild(root, "Chapter 1");
                bm.AddChild(root, "Chapter 2");
                // Links the child to page 3; GetPageNumber reads that page back, and the later
                // rename does not affect it.
                child.SetInternalLink(3, 0, 700);
                child.Title = "Chapter One";
                Assert.Equal("Root", bm.GetFirst().Title);
                Assert.Equal(FontStyle.Bold, root.FontStyle);
                Assert.Equal("#FF0000", root.Color);
                Assert.Equal(3, bm.FindByTitle("Chapter One").GetPageNumber());
                // FindByID returns the child, whose next sibling is Chapter 2; the root has no
                // parent and the child has no first child.
                Assert.Equal("Chapter 2", bm.FindByID(child.ID).GetNext().Title);
                Assert.Equal("Root", child.GetParent().Title);
                Assert.Equal("Chapter One", root.GetFirst().Title);
                Assert.Null(root.GetParent());
                Assert.Null(child.GetFirst());
                // SetColor with no node still reaches the child, while SetFontStyle given the
                // child changes only it, as the root stays Bold.
                bm.SetColor("#00FF00");
                bm.SetFontStyle(FontStyle.Italic, child);
                Assert.Equal("#00FF00", child.Color);
                Assert.Equal(FontStyle.Italic, child.FontStyle);
                Assert.Equal(FontStyle.Bold, root.FontStyle);
                bm.Expanded = true;
                Assert.True(bm.Expanded);
                tk.CloseOutputFile();
            }
            // The written record holds one line starting 'Bookmark ' for each node: the root and
            // its two children give 3.
            Assert.Equal(3, File.ReadAllLines(path).Count(l => l.StartsWith("Bookmark ")));
            using (var tk = new Toolkit())
            {
                var bm = tk.GetBookmarkManager();
                // CopyBookmarks is set before the input opens; 'Chapter One' links to page 3 of a
                // file with one page, and after the copy FindByTitle finds no node by that title.
                bm.CopyBookmarks = true;
                tk.OpenInputFile(path);
                tk.CopyForm(1, 0);
                Assert.True(bm.HasRoot);
                Assert.Null(bm.FindByTitle("Chapter One"));
            }
        }

        [Fact]
        public void InsertsBeforeAndAfterTheFirstAndLastNodes()
        {
            using (var tk = new Toolkit())
            {
                var bm = tk.GetBookmarkManager();
                var b = bm.NewBookmark("B");
                // InsertBefore and InsertAfter return the new node, which can anchor the next
                // insert: the top level ends up 0, A, B, C, D.
                bm.InsertBefore(b, "A");
                var c = bm.InsertAfter(b, "C");
                bm.InsertAfter(c, "D", "#0000FF");
                // Inserting before the current first node makes the new node first, with no
                // previous sibling.
                bm.InsertBefore(bm.GetFirst(), "0", "#000000", FontStyle.Regular);
                Assert.Equal(new[] { "0", "A", "B", "C", "D" }, Titles(bm.GetFirst()));
                // The last node has no next sibling.
                Assert.Null(bm.FindByTitle("D").GetNext());
                Assert.Null(bm.GetFirst().GetPrev());
                Assert.Equal("C", bm.FindByTitle("D").GetPrev().Title);
                Assert.Null(bm.FindByTitle("missing"));
            }
        }

        [Fact]
        public void DeletesByEachFilterWithChildren()
        {
            using (var tk = new Toolkit())
            {
                var bm = tk.GetBookmarkManager();
                var a = bm.NewBookmark("A", "#111111", FontStyle.Bold);
                bm.AddChild(a, "A1");
                var b = bm.NewBookmark("B");
                bm.NewBookmark("C", "#222222");
                bm.NewBookmark("D");
                // The filter text for a style is its enum number as a string; deleting A takes its
                // child A1 with it.
                Assert.True(bm.Delete(BookmarkFilter.BookmarkFontStyle, ((int)FontStyle.Bold).ToString()));
                Assert.Null(bm.FindByTitle("A1"));
                Assert.True(bm.Delete(BookmarkFilter.BookmarkID, b.ID.ToString()));
                Assert.True(bm.Delete(BookmarkFilter.BookmarkColor, "#222222"));
                Assert.True(bm.Delete(BookmarkFilter.BookmarkTitle, "D"));
                // Delete returns false when no node matches, and the tree is then empty.
                Assert.False(bm.Delete(BookmarkFilter.BookmarkTitle, "D"));
                Assert.False(bm.HasBookmarks);
            }
        }

        [Fact]
        public void OlderToolkitCallsAddToTheSameTree()
        {
            string source = temp["source.pdf"];
            using (var tk = new Toolkit())
            {
                tk.OpenOutputFile(source);
                tk.NewPage();
                // 'In source' links to page 2 of this two-page file, and 'Elsewhere' to page 3 of
                // another file.
                tk.GetBookmarkManager().NewBookmark("In source").SetInternalLink(2, 0, 0);
                tk.GetBookmarkManager().NewBookmark("Elsewhere").SetExternalLink("other.pdf", 3, 0, 0);
                tk.CloseOutputFile();
            }
            using (var tk = new Toolkit())
            {
                tk.OpenOutputFile(temp["legacy.pdf"]);
                // After 'Top', GotoNextBookmarkLevel makes the next bookmarks its children, and
                // GotoPreviousBookmarkLevel returns to the top level, so 'Run' and 'Other' become
                // siblings of 'Top'.
                tk.AddTextBookmark("Top");
                tk.GotoNextBookmarkLevel();
                tk.AddURLBookmark("Site", "http://localhost/");
                tk.AddInternalLinkBookmark("Page 2", 2, 0, 0);
                tk.GotoPreviousBookmarkLevel();
                tk.AddLaunchBookmark("Run", "ls");
                tk.AddExternalLinkBookmark("Other", source, 1, 0, 0);
                var bm = tk.GetBookmarkManager();
                Assert.Equal(new[] { "Top", "Run", "Other" }, Titles(bm.GetFirst()));
                Assert.Equal(new[] { "Site", "Page 2" }, Titles(bm.GetFirst().GetFirst()));
                Assert.Equal(2, bm.FindByTitle("Page 2").GetPageNumber());

                tk.NewPage();
                bm.CopyBookmarks = true;
                // With CopyBookmarks on, copying the input brings its bookmarks, and
                // SetInputBookmark adds one more titled 'Source' for the copied input.
                tk.SetInputBookmark = "Source";
                tk.OpenInputFile(source);
                tk.CopyForm(1, 0);
                // The output already has 2 pages, so the copies start at page 3: source page 2
                // becomes 4 and 'Source' points at 3; 'Elsewhere' also reads 3.
                Assert.Equal(4, bm.FindByTitle("In source").GetPageNumber());
                Assert.Equal(3, bm.FindByTitle("Source").GetPageNumber());
                Assert.Equal(3, bm.FindByTitle("Elsewhere").GetPageNumber());
                // Copying page 1 again appends 'Elsewhere' and 'Source' once more after the
                // existing top-level nodes, while 'In source', linked to page 2, is not added
                // again.
                tk.CopyForm(1, 1);
                Assert.Equal(new[] { "Top", "Run", "Other", "In source", "Elsewhere", "Source", "Elsewhere", "Source" }, Titles(bm.GetFirst()));
            }
        }
    }
}
