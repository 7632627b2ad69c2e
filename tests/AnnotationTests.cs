/*
 * Tests drive the AnnotationManager from Toolkit.GetAnnotationManager. Add calls return an
 * annotation whose ID, Type, page and geometry read back at once; Load fills the list that Count
 * and GetAt read, filtered by an AnnotationFilter, a text and an optional page; Delete removes by
 * the same filter. An object found by FindByID shares state with the one Add returned. xUnit gives
 * every test in the class the same Temp, whose indexer turns a file name into a path.
 */
using System.Drawing;
using System.IO;
using AlnoNo;
using Xunit;

namespace AlnoNo.Tests
{
    // Job 19: annotations through the AnnotationManager.
    public class AnnotationTests : IClassFixture<Temp>
    {
        readonly Temp temp;
        public AnnotationTests(Temp temp) { this.temp = temp; }

        /// <summary>
        /// Four corners of a 10 by 10 square, reused wherever a point list is needed; its length of
        /// 4 is what the vertex counts below test against.
        /// </summary>
        static readonly PointF[] Quad = { new PointF(0, 0), new PointF(10, 0), new PointF(10, 10), new PointF(0, 10) };

        [Fact]
        public void AddsLoadsFindsChangesAndDeletes()
        {
            string path = temp["annots.pdf"];
            using (var tk = new Toolkit())
            {
                tk.OpenOutputFile(path);
                // The output now has two pages, and the square below goes on page 2.
                tk.NewPage();
                var am = tk.GetAnnotationManager();
                var hl = am.AddHighlight(1, Quad, "#FFFF00", "mark");
                // The third number after the page, 30, is what Width reads back.
                var sq = am.AddSquare(2, 10, 20, 30, 40, Name: "box");
                Assert.Equal(AnnotationType.Highlight, hl.Type);
                Assert.Equal(AnnotationType.Square, sq.Type);
                Assert.Equal("mark", hl.Name);
                Assert.Equal("#FFFF00", hl.BorderColor);
                Assert.Equal(30.0, sq.Width);
                Assert.Equal(2, sq.PageNumber);
                Assert.NotEqual(hl.ID, sq.ID);

                // Filter 0 with empty text matches everything and page -1 spans every page, so
                // both come back in the order added: GetAt(1) is the square.
                Assert.Equal(2, am.Load(0, "", -1));
                Assert.Equal(2, am.Count());
                Assert.Equal(sq.ID, am.GetAt(1).ID);
                // An index past the end gives null, not an exception.
                Assert.Null(am.GetAt(2));
                // Edits through the found object show on hl, so both refer to the same annotation
                // data.
                var found = am.FindByID(hl.ID);
                found.Contents = "changed";
                found.Author = "me";
                found.Locked = true;
                Assert.Equal("changed", hl.Contents);
                Assert.True(hl.Locked);

                // Delete on the annotation itself removes it from the manager, so FindByID then
                // returns null.
                sq.Delete();
                Assert.Null(am.FindByID(sq.ID));
                tk.CloseOutputFile();
            }
            using (var tk = new Toolkit())
            {
                tk.OpenInputFile(path);
                var am = tk.GetAnnotationManager();
                // Reopened, the file holds only the highlight; it matches the Author set through
                // the found object, so those edits were written out with it.
                Assert.Equal(1, am.Load(AnnotationFilter.Author, "me"));
                Assert.Equal("changed", am.GetAt(0).Contents);
                // Highlight vertices are the four Quad points, counted here as eight coordinates.
                Assert.Equal(8, am.GetAt(0).Vertices.Count() * 2);
            }
        }

        [Fact]
        public void LoadAndDeleteFilterByKindTextAndPage()
        {
            using (var tk = new Toolkit())
            {
                var am = tk.GetAnnotationManager();
                am.AddCircle(1, 0, 0, 5, 5, Name: "c1");
                am.AddCircle(2, 0, 0, 5, 5, Name: "c2");
                am.AddFreeText(2, 0, 0, 50, 20, "note");
                am.AddCaret(3, 0, 0, 5, 5);
                am.AddLine(1, new[] { new PointF(0, 0), new PointF(5, 5) });
                am.AddPolygon(1, Quad);
                am.AddPolyline(1, Quad);
                am.AddStrikeout(1, Quad);
                am.AddUnderline(1, Quad);
                // An empty point list adds nothing and returns null: the unfiltered load of page 1
                // below counts 6 (c1, line, polygon, polyline, strikeout and underline).
                Assert.Null(am.AddHighlight(1, new PointF[0]));

                // Type matches by kind name or by the enum number as text; limited to page 2, only
                // c2 is found.
                Assert.Equal(2, am.Load(AnnotationFilter.Type, "Circle"));
                Assert.Equal(1, am.Load(AnnotationFilter.Type, ((int)AnnotationType.Circle).ToString(), 2));
                Assert.Equal(1, am.Load(AnnotationFilter.Contents, "note"));
                Assert.Equal(6, am.Load(0, "", 1));
                Assert.Equal(0, am.Load(AnnotationFilter.Subject, "none"));
                // Delete returns how many it removed; with c2 gone one circle is left.
                Assert.Equal(1, am.Delete(AnnotationFilter.Name, "c2"));
                Assert.Equal(1, am.Load(AnnotationFilter.Type, "Circle"));
                // Deleting all of page 1 removes its 6, leaving the free text on page 2 and the
                // caret on page 3.
                Assert.Equal(6, am.Delete(0, "", 1));
                Assert.Equal(2, am.Load(0, ""));
            }
        }

        [Fact]
        public void VerticesFollowTheRulesOfEachKind()
        {
            using (var tk = new Toolkit())
            {
                var am = tk.GetAnnotationManager();
                var poly = am.AddPolygon(1, Quad);
                var eight = new PointF[8];
                for (int i = 0; i < 8; i++) eight[i] = new PointF(i, i * 2);
                // A polygon takes any count of points: two, then three, are kept as given.
                poly.Vertices = new PDFPoints(new[] { new PointF(1, 2), new PointF(3, 4) });
                Assert.Equal(new PointF(3, 4), poly.Vertices[1]);
                Assert.Equal(2, poly.Vertices.Count());
                poly.Vertices = new PDFPoints(new[] { new PointF(1, 2), new PointF(3, 4), new PointF(5, 6) });
                Assert.Equal(new PointF(5, 6), poly.Vertices[2]);

                var hl = am.AddHighlight(1, Quad);
                // Highlight vertices go in fours: six points leave a count of 4, while eight are
                // kept whole.
                hl.Vertices = new PDFPoints(new PointF[6]);
                Assert.Equal(4, hl.Vertices.Count());
                hl.Vertices = new PDFPoints(eight);
                Assert.Equal(new PointF(7, 14), hl.Vertices[7]);
                // Writing an element of the returned PDFPoints changes what hl.Vertices gives
                // afterwards.
                var points = hl.Vertices;
                points[0] = new PointF(100, 200);
                Assert.Equal(new PointF(100, 200), hl.Vertices[0]);

                var circle = am.AddCircle(1, 0, 0, 5, 5);
                // A circle keeps one point only, the first of those given.
                circle.Vertices = new PDFPoints(Quad);
                Assert.Equal(1, circle.Vertices.Count());
                Assert.Equal(new PointF(0, 0), circle.Vertices[0]);
            }
        }

        [Fact]
        public void PopupRoundTrip()
        {
            using (var tk = new Toolkit())
            {
                var sq = tk.GetAnnotationManager().AddSquare(1, 0, 0, 10, 10);
                double x = 0, y = 0, w = 0, h = 0;
                bool open = false;
                // Before SetPopupInfo, GetPopupInfo returns 0 and PopupID is 0; once SetPopupInfo
                // returns 1, the popup has an ID of its own, different from the square's, and
                // reads back the values given.
                Assert.Equal(0, sq.GetPopupInfo(ref x, ref y, ref w, ref h, ref open));
                Assert.Equal(0, sq.PopupID);
                Assert.Equal(1, sq.SetPopupInfo(5, 6, 70, 80, true));
                Assert.NotEqual(0, sq.PopupID);
                Assert.NotEqual(sq.ID, sq.PopupID);
                Assert.Equal(1, sq.GetPopupInfo(ref x, ref y, ref w, ref h, ref open));
                Assert.Equal(new[] { 5.0, 6, 70, 80 }, new[] { x, y, w, h });
                Assert.True(open);
            }
        }
    }
}
