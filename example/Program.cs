/*
 * The first Toolkit only writes the temp file; the second holds that file as input and another
 * file as output at the same time, so CopyForm reads from one and writes to the other. Each
 * Toolkit is disposed by its using block, and the second output is closed before it is counted and
 * printed.
 */
using System;
using System.IO;
using AlnoNo;

// Writes a two-page document, reads it back, and copies its pages into a second document.
class Program
{
    static void Main()
    {
        string first = Path.Combine(Path.GetTempPath(), "example-first.pdf");
        string second = Path.Combine(Path.GetTempPath(), "example-second.pdf");

        using (var tk = new Toolkit())
        {
            tk.OpenOutputFile(first);
            tk.SetInfo("Quarterly report", "Sales", "Example", "report");
            tk.SetFont("Helvetica", 12);
            tk.PrintText(72, 720, "Page one");
            tk.NewPage();
            tk.PrintText(72, 720, "Page two");
            tk.CloseOutputFile();
        }

        using (var tk = new Toolkit())
        {
            tk.OpenInputFile(first);
            tk.GetPDFInfo(first);
            Console.WriteLine("pages: " + tk.NumPages(first) + ", title: " + tk.Title);

            tk.OpenOutputFile(second);
            // A last page of 0 copies through the input's final page, and the value printed is
            // CopyForm's result.
            Console.WriteLine("copied: " + tk.CopyForm(1, 0));
            tk.CloseOutputFile();
            Console.WriteLine("second has " + tk.NumPages(second) + " pages:");
            Console.Write(File.ReadAllText(second));
        }
    }
}
