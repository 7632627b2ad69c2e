/*
 * Exercises Toolkit through xUnit facts, each on its own instance. Values are set through
 * properties and methods, then read back or looked for in OutputByteStream. The stream is checked
 * only after an output file named "MEMORY" is opened, written and closed. GarbageCollect is
 * expected to clear earlier settings, and managers fetched after it must act on the new state.
 */
using System;
using AlnoNo;
using Xunit;

namespace AlnoNo.Tests
{
    // Jobs 1 and 2: starting and releasing a toolkit, document info and settings.
    public class ToolkitTests
    {
        [Fact]
        public void StartsAnEngineAndReleasesIt()
        {
            var tk = new Toolkit();
            Assert.StartsWith("APT.DLL stand-in", tk.ToolkitVersion);
            Assert.Equal(ADuplexMode.ADuplexMode_Simplex, tk.GetDuplexMode());
            Assert.Equal(0, tk.ExtendedErrorCode);
            Assert.Null(tk.ExtendedErrorDescription);
            tk.RuntimeKey = "any key";
            tk.OEMString("a", "b", "c");
            // The second Dispose call shows that releasing an already released toolkit does not
            // throw.
            tk.Dispose();
            tk.Dispose();
        }

        [Fact]
        public void GarbageCollectStartsAFreshEngineInstance()
        {
            using (var tk = new Toolkit())
            {
                tk.Title = "before";
                tk.DebugMode = 3;
                // After the reset, Title reads back as null and DebugMode as 0, yet setters still
                // work.
                tk.GarbageCollect();
                Assert.Null(tk.Title);
                Assert.Equal(0, tk.DebugMode);
                tk.Title = "after";
                Assert.Equal("after", tk.Title);
            }
        }

        [Fact]
        public void ManagersAfterGarbageCollectWorkOnTheNewInstance()
        {
            using (var tk = new Toolkit())
            {
                // Fetching all three managers before GarbageCollect sets up the case where they
                // existed when the engine was replaced.
                tk.GetAnnotationManager(); tk.GetBookmarkManager(); tk.GetInitialViewInfo();
                tk.GarbageCollect();
                tk.OpenOutputFile("MEMORY");
                Assert.NotNull(tk.GetAnnotationManager().AddSquare(1, 0, 0, 10, 10));
                Assert.NotNull(tk.GetBookmarkManager().MakeRoot("Top"));
                tk.GetInitialViewInfo().PageLayout = IVPageLayout.IVPageLayout_SinglePage;
                Assert.Equal(IVPageLayout.IVPageLayout_SinglePage, tk.GetInitialViewInfo().PageLayout);
                tk.CloseOutputFile();
                // Both the initial view setting and the square annotation made after the reset
                // must show up in the closed output.
                Assert.Contains("InitialView", tk.OutputByteStream);
                Assert.Contains("Annot ", tk.OutputByteStream);
            }
        }

        [Fact]
        public void DocumentInfoAndSettingsReadBackWhatWasSet()
        {
            using (var tk = new Toolkit())
            {
                Assert.Null(tk.Author);
                tk.SetInfo("T", "S", "A", "K");
                Assert.Equal(new[] { "T", "S", "A", "K" }, new[] { tk.Title, tk.Subject, tk.Author, tk.Keywords });
                tk.Creator = "C"; tk.CreateDate = "D:20240101"; tk.ModDate = "D:20240202"; tk.Producer = "P";
                Assert.Equal(new[] { "C", "D:20240101", "D:20240202", "P" }, new[] { tk.Creator, tk.CreateDate, tk.ModDate, tk.Producer });
                // An empty string reads back as empty, not as null.
                tk.Author = "";
                Assert.Equal("", tk.Author);

                tk.SetCustomDocInfo("Project", "Alpha");
                Assert.Equal("Alpha", tk.GetCustomDocInfo("Project"));
                Assert.Equal("Alpha", tk.CustomDocInfo("Project"));
                // An unknown custom key reads back as null rather than throwing.
                Assert.Null(tk.GetCustomDocInfo("Missing"));
                tk.SetPDFCompression(2);
                tk.OpenOutputFile("MEMORY");
                // Custom info set before the output file was opened can still be read once it is
                // open.
                Assert.Equal("Alpha", tk.GetCustomDocInfo("Project"));
                tk.CloseOutputFile();
                Assert.Contains("custom \"Project\" \"Alpha\"", tk.OutputByteStream);
                Assert.Contains("Set 3178 2", tk.OutputByteStream);

                tk.CompressImages = 7; tk.FormNumbering = 2; tk.WordSpacing = 1.5f; tk.EncryptMetadata = true; tk.PDFVersion = "1.7";
                Assert.Equal(7, tk.CompressImages);
                // The cast to short keeps both arguments of Assert.Equal the same type.
                Assert.Equal((short)2, tk.FormNumbering);
                Assert.Equal(1.5f, tk.WordSpacing);
                Assert.True(tk.EncryptMetadata);
                Assert.Equal("1.7", tk.PDFVersion);

                string unique = tk.GetUniqueFileName();
                // The name is not yet on disk, and a second call gives a different name.
                Assert.False(System.IO.File.Exists(unique));
                Assert.NotEqual(unique, tk.GetUniqueFileName());
            }
        }
    }
}
