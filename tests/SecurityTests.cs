/*
 * Checks encryption, signing, fingerprinting, linearizing, links, comments and embedded files
 * through Toolkit. The checks mostly look at integer result codes and at lines of the text record
 * each output holds. Plain writes the unencrypted one-page source, with a field "sig" for the
 * signing tests. Passwords given to SetInputPasswords stay in force for later OpenInputFile calls
 * on the same Toolkit. EncryptionError and InputKeySize reflect the most recent open.
 */
using System.IO;
using System.Linq;
using AlnoNo;
using Xunit;

namespace AlnoNo.Tests
{
    // Jobs 12 to 15: security, signatures and fingerprints, linearizing, links, comments and
    // attachments.
    public class SecurityTests : IClassFixture<Temp>
    {
        readonly Temp temp;
        public SecurityTests(Temp temp) { this.temp = temp; }

        string Plain(string name)
        {
            string path = temp[name];
            using (var tk = new Toolkit())
            {
                tk.OpenOutputFile(path);
                tk.AddField(1, 1, "sig", 10, 10, 100, 30, "Helvetica", 10);
                tk.PrintText(72, 720, "secret");
                tk.CloseOutputFile();
            }
            return path;
        }

        [Fact]
        public void EncryptsAndOpensOnlyWithThePassword()
        {
            string plain = Plain("plain.pdf"), locked = temp["locked.pdf"], open = temp["open.pdf"], ownerOnly = temp["owner.pdf"];
            using (var tk = new Toolkit())
            {
                tk.EncryptMetadata = true;
                // The four booleans grant print, deny edit, grant copy and deny a fourth right.
                // After opening, the Input properties read print 1, edit 0 and copy 1.
                Assert.Equal(1, tk.EncryptPDF(1, plain, locked, "user", "owner", true, false, true, false));
                Assert.Equal(0, tk.EncryptionError);
                // Without a password the locked file can't be opened, re-encrypted or merged; each
                // of these calls returns -3.
                Assert.Equal(-3, tk.OpenInputFile(locked));
                Assert.Equal(-3, tk.EncryptPDF(0, locked, temp["copy.pdf"], "", "", true, true, true, true));
                Assert.Equal(-3, tk.MergeFile(locked, 1, 0));
                // A successful open resets EncryptionError to 0.
                Assert.Equal(0, tk.OpenInputFile(plain));
                Assert.Equal(0, tk.EncryptionError);
                tk.SetInputPasswords("wrong", "");
                Assert.Equal(-3, tk.OpenInputFile(locked));
                Assert.Equal(-3, tk.EncryptionError);
                tk.SetInputPasswords("user", "");
                Assert.Equal(0, tk.OpenInputFile(locked));
                Assert.Equal(1, tk.InputCanPrint);
                Assert.Equal(0, tk.InputCanEdit);
                Assert.Equal(1, tk.InputCanCopy);
                // Mode 1 gives a 256-bit key; mode 0, used further down, gives 128.
                Assert.Equal((short)256, tk.InputKeySize);

                Assert.Equal(-3, tk.DecryptPDF(locked, open, "bad", "bad"));
                // The owner password alone is enough to decrypt; bad passwords give -3.
                Assert.Equal(1, tk.DecryptFile(locked, open, "", "owner"));
                tk.SetInputPasswords("", "");
                Assert.Equal(-3, tk.OpenInputFile(locked));
                // A failed open leaves InputKeySize at 0 rather than keeping the last file's
                // value.
                Assert.Equal((short)0, tk.InputKeySize);
                // With an empty user password the file opens with no password set, yet it still
                // reports a 128-bit key.
                Assert.Equal(1, tk.EncryptPDF(0, open, ownerOnly, "", "owner", true, true, true, true));
                Assert.Equal(0, tk.OpenInputFile(ownerOnly));
                Assert.Equal((short)128, tk.InputKeySize);
                // A missing source gives -1, which is distinct from the -3 of a password failure.
                Assert.Equal(-1, tk.EncryptPDF(1, temp["none.pdf"], locked, "u", "o", true, true, true, true));
            }
            // The record holds both passwords and writes the four permissions as 1 0 1 0.
            Assert.Contains("Encrypt 1 \"user\" \"owner\" 1 0 1 0 0 0 0 0 1", File.ReadAllLines(locked));
        }

        [Fact]
        public void SetPdfSecurityProtectsTheOutputUntilCleared()
        {
            string a = temp["secured.pdf"], b = temp["cleared.pdf"];
            using (var tk = new Toolkit())
            {
                tk.OpenOutputFile(a);
                // Security applies when CloseOutputFile runs. ClearPDFSecurity before the close
                // undoes it, so only a is locked.
                tk.SetPDFSecurity(1, "u", "o", true, true, true, true);
                tk.CloseOutputFile();
                tk.OpenOutputFile(b);
                tk.SetPDFSecurity(1, "u", "o", true, true, true, true);
                tk.ClearPDFSecurity();
                tk.CloseOutputFile();
                Assert.Equal(-3, tk.OpenInputFile(a));
                Assert.Equal(0, tk.OpenInputFile(b));
            }
        }

        [Fact]
        public void SignsWithAFoundCertificateOnly()
        {
            string plain = Plain("tosign.pdf");
            using (var tk = new Toolkit())
            {
                // Before any certificate exists, lookup fails and signing with handle 1 gives -1.
                Assert.Equal(-1, tk.FindCertificate("Signer", "MyStore", 0));
                Assert.Equal(-1, tk.InvisiblySignFile(1, plain, temp["no.pdf"], "here", "why", "me", 0));
                // An issuer "No CA" that can't be found in store "CAs" gives -2; with no issuer
                // named, the next call succeeds.
                Assert.Equal(-2, tk.CreateCertificate("Signer", "", "", "", "", "", "", 0, "MyStore", 12, 0, "No CA", "CAs"));
                Assert.Equal(1, tk.CreateCertificate("Signer", "OU", "Org", "City", "ST", "US", "a@b", 0, "MyStore", 12, 0, "", ""));
                int sig = tk.FindCertificate("Signer", "MyStore", 0);
                Assert.Equal(1, sig);
                // Matches are picked by index from 0, and only one "Signer" exists, so index 1
                // gives -1.
                Assert.Equal(-1, tk.FindCertificate("Signer", "MyStore", 1));
                tk.SetEPMParams(sig, "user", "pass");
                // Time-stamping settings stay on the Toolkit, so every later signature carries the
                // timestamp URL.
                tk.TimeStamping = true;
                tk.TrustedServerURL = "http://127.0.0.1/tsa";
                Assert.Equal(1, tk.VisiblySignFile(sig, plain, temp["visible.pdf"], "Here", "Approval", "me@x", "look", 0, "", "", 0, 10, 10, 100, 50, 1, 0));
                Assert.Equal(1, tk.InvisiblySignFile(sig, plain, temp["invisible.pdf"], "Here", "Why", "me", 0));
                // A missing input file gives -2, and a field name that is not in the file gives
                // -3.
                Assert.Equal(-2, tk.InvisiblySignFile(sig, temp["missing.pdf"], temp["x.pdf"], "", "", "", 0));
                Assert.Equal(1, tk.SignExistingField(sig, plain, temp["field.pdf"], "sig", "Here", "Why", "me", "look", 0, "", "", 0, 0));
                Assert.Equal(-3, tk.SignExistingField(sig, plain, temp["field.pdf"], "nope", "", "", "", "", 0, "", "", 0, 0));

                tk.OpenOutputFile(temp["signed.pdf"]);
                // SignOutputFile marks the open output for signing; the signature is recorded when
                // CloseOutputFile runs.
                tk.SignOutputFile(sig, "Desk", "Done", "me", 0);
                tk.CloseOutputFile();
            }
            // A visible signature records an empty field name, page 1 and the rectangle 10 10 100
            // 50.
            Assert.Contains("Signature \"Signer\" field=\"\" location=\"Here\" reason=\"Approval\" contact=\"me@x\" appearance=\"look\" page=1 rect=\"10 10 100 50\" flags=0 alt=\"\" altfont=\"\" 0 timestamp=\"http://127.0.0.1/tsa\"",
                File.ReadAllLines(temp["visible.pdf"]));
            Assert.Contains(File.ReadAllLines(temp["field.pdf"]), l => l.StartsWith("Signature \"Signer\" field=\"sig\""));
            Assert.Contains(File.ReadAllLines(temp["signed.pdf"]), l => l.EndsWith("timestamp=\"http://127.0.0.1/tsa\""));
        }

        [Fact]
        public void FingerprintsTellWhetherAFileChanged()
        {
            string path = temp["print.pdf"], other = Plain("other.pdf");
            using (var tk = new Toolkit())
            {
                tk.OpenOutputFile(path);
                // Set after OpenOutputFile, the fingerprint is written when the file is closed.
                tk.FingerprintOutputFile = 1;
                tk.PrintText(1, 1, "x");
                tk.CloseOutputFile();
                Assert.Equal(1, tk.IsFingerprintValid(path));
                // Swapping "x" for "y" keeps the length but changes the content, so the check
                // gives 0. A file with no fingerprint gives -2, and a missing file gives -1.
                File.WriteAllText(path, File.ReadAllText(path).Replace("\"x\"", "\"y\""));
                Assert.Equal(0, tk.IsFingerprintValid(path));
                Assert.Equal(-2, tk.IsFingerprintValid(other));
                // WriteFingerprint adds a fingerprint to an existing file in place.
                tk.WriteFingerprint(other);
                Assert.Equal(1, tk.IsFingerprintValid(other));
                Assert.Equal(-1, tk.IsFingerprintValid(temp["none.pdf"]));
            }
        }

        [Fact]
        public void LinearizedFilesAreMarked()
        {
            string plain = Plain("lin.pdf");
            using (var tk = new Toolkit())
            {
                Assert.False(tk.IsFileLinearized(plain));
                // The linearized copy is marked as linearized, while the source stays unmarked.
                Assert.Equal(1, tk.LinearizeFile(plain, temp["lin2.pdf"], ""));
                Assert.True(tk.IsFileLinearized(temp["lin2.pdf"]));
                tk.OpenOutputFile(temp["lin3.pdf"]);
                // Setting OutputLinearized on an open output makes the close write a linearized
                // file.
                tk.OutputLinearized = 1;
                Assert.Equal(1, tk.OutputLinearized);
                tk.CloseOutputFile();
                Assert.True(tk.IsFileLinearized(temp["lin3.pdf"]));
            }
        }

        [Fact]
        public void LinksCommentsAndAttachmentsAreRecordedOnTheirPage()
        {
            string path = temp["links.pdf"], attachment = temp["data.txt"];
            File.WriteAllText(attachment, "12345");
            using (var tk = new Toolkit())
            {
                tk.OpenOutputFile(path);
                // NewPage adds a second page, so links and comments can go on pages 1 and 2.
                tk.NewPage();
                tk.AddHyperlink(1, 0, 0, 10, 10, "http://localhost/", 0);
                tk.AddInternalLink(1, 0, 0, 10, 10, 2, 0, 700, 0);
                tk.AddExternalLink(2, 0, 0, 10, 10, "other.pdf", 1, 0, 0, 0);
                tk.AddLaunchLink(2, 0, 0, 10, 10, "ls", 0);
                tk.AddComment(10, 10, 50, 50, "first note", "n1", 0, 0, "#FFFF00", true, 1, "Ann", "Review");
                // This overload has no author or subject, which are written as empty strings. Its
                // four extra numbers follow the rectangle in the record.
                tk.AddComment(10, 10, 50, 50, "second note", "n2", 0, 0, "#FFFF00", false, 2, 100, 100, 200, 100);
                // Setting this while writing leaves links already added in place; the record below
                // still holds the Hyperlink.
                tk.RemoveHyperLinks = LinkType.External;
                Assert.Equal(LinkType.External, tk.RemoveHyperLinks);
                // Only the given page's comments are returned, wrapped in an element carrying the
                // page number.
                Assert.Equal("<comments page=\"1\"><comment name=\"n1\" author=\"Ann\" subject=\"Review\">first note</comment></comments>", tk.ExportComments(1));
                // The attachment's record ends with its size: 5 bytes for "12345". A missing file
                // gives -1 from both embed calls.
                Assert.Equal(1, tk.EmbedAnyFile(10, 10, attachment, 0, 0, "#000000", 2, "Ann"));
                Assert.Equal(-1, tk.EmbedAnyFile(10, 10, temp["missing.txt"], 0, 0, "#000000", 2));
                Assert.Equal(-1, tk.EmbedFlashFile(temp["missing.swf"], 0, 0, 10, 10, "r", "a", 0, "", 1));
                tk.CloseOutputFile();
            }
            // Splitting on "\npage " puts the text before page 1 at index 0, so pages[1] and
            // pages[2] are pages 1 and 2.
            var pages = string.Join("\n", File.ReadAllLines(path)).Split(new[] { "\npage " }, System.StringSplitOptions.None);
            Assert.Contains("Hyperlink 0 0 10 10 \"http://localhost/\" 0", pages[1]);
            Assert.Contains("Comment \"n2\" \"\" \"\" \"second note\" 0 10 10 50 50 100 100 200 100", pages[2]);
            Assert.Contains("EmbeddedFile \"" + attachment + "\" 5", pages[2]);
            using (var tk = new Toolkit())
            {
                tk.OpenInputFile(path);
                Assert.Contains("second note", tk.ExportComments(2));
                Assert.DoesNotContain("first note", tk.ExportComments(2));
                // On copy, External drops hyperlinks, external links and launch links but keeps
                // internal links.
                tk.RemoveHyperLinks = LinkType.External;
                tk.OpenOutputFile(temp["unlinked.pdf"]);
                tk.CopyForm(1, 0);
                tk.CloseOutputFile();
            }
            string copied = File.ReadAllText(temp["unlinked.pdf"]);
            Assert.Contains("InternalLink", copied);
            Assert.DoesNotContain("Hyperlink", copied);
            Assert.DoesNotContain("ExternalLink", copied);
            Assert.DoesNotContain("LaunchLink", copied);
        }
    }
}
