/*
 * Exercises reading, writing and merging of form fields through Toolkit. Each test builds small
 * PDF forms on disk, reopens them, and checks values, geometry and the raw text lines of the
 * output. Form builds the shared starting file: a text field "name" with one instance on each of
 * two pages, and a list "choice" on page 1. Paths come from the Temp fixture, and outputs are read
 * back either through a fresh Toolkit or with File.ReadAllLines. The database test also needs the
 * sqlite3 command-line program on the path.
 */
using System.Diagnostics;
using System.IO;
using System.Linq;
using AlnoNo;
using Xunit;

namespace AlnoNo.Tests
{
    // Jobs 10 and 11: form fields, and the database merge.
    public class FieldTests : IClassFixture<Temp>
    {
        /// <summary>
        /// xUnit shares one Temp per class through IClassFixture; indexing it with a file name
        /// gives the path that test writes to.
        /// </summary>
        readonly Temp temp;
        public FieldTests(Temp temp) { this.temp = temp; }

        // A form with a text field "name" (two instances, on pages 1 and 2), and a list "choice".
        string Form(string file)
        {
            string path = temp[file];
            using (var tk = new Toolkit())
            {
                tk.OpenOutputFile(path);
                // Both fields are called "name", so they become two instances of one field. The
                // page-2 instance sits at y 700 with height 20, so its top is 720.
                tk.AddField(1, 1, "name", 100, 600, 200, 20, "Helvetica", 10);
                var list = tk.AddField(1, 6, "choice", 100, 500, 200, 60, "Courier", 9);
                list.ListItems().AddNew("One", "1");
                // The second item has an empty export value; ListItemsAreTheFieldsOwn checks what
                // that reads back as.
                list.ListItems().AddNew("Two", "");
                tk.NewPage();
                tk.AddField(2, 1, "name", 100, 700, 200, 20, "Helvetica", 10);
                tk.CloseOutputFile();
            }
            return path;
        }

        [Fact]
        public void FillsAFormWrittenByAnotherToolkit()
        {
            string form = Form("form.pdf"), filled = temp["filled.pdf"];
            using (var tk = new Toolkit())
            {
                tk.OpenInputFile(form);
                tk.OpenOutputFile(filled);
                // The count is 2, not 3, because the two "name" instances count as one field.
                Assert.Equal((short)2, tk.CountFormFields());
                Assert.Equal("name", tk.GetFormFieldName(1));
                // Setting by name reaches both instances; the page-2 instance's Value is checked
                // just below.
                tk.SetFormFieldData("name", "Ann", 0);
                Assert.Equal("Ann", tk.GetFormFieldDataByName("name"));
                Assert.Equal("Ann", tk.GetFormFieldData(1));
                var second = tk.FieldInfo("name", 2);
                Assert.Equal(2, second.PageNumber);
                Assert.Equal("Ann", second.Value);
                Assert.Equal("Text", second.FieldType);
                // Top is y plus height: 700 + 20 = 720.
                Assert.Equal(720f, second.Top);
                // An instance number past the last one, or an unknown name, gives null rather than
                // throwing.
                Assert.Null(tk.FieldInfo("name", 3));
                Assert.Null(tk.FieldInfo("missing", 1));
                Assert.Equal(second.Width, tk.FieldInfoByID((int)second.ID).Width);
                // Copying the input page into the output is what carries "Ann" into filled.pdf,
                // which the second block reopens.
                Assert.Equal(1, tk.CopyForm(1, 0));
                tk.CloseOutputFile();
            }
            using (var tk = new Toolkit())
            {
                tk.OpenInputFile(filled);
                Assert.Equal("Ann", tk.FieldInfo("name", 2).Value);
                // After reopening, OriginalValue equals Value, because the filled value is now
                // what the file stores.
                Assert.Equal("Ann", tk.FieldInfo("name", 2).OriginalValue);
                // choice exports as an empty element because no data was ever set on it.
                Assert.Equal("<form><name>Ann</name><choice></choice></form>", tk.ExportFormAsXML("form", ","));
            }
        }

        [Fact]
        public void FieldPropertiesReadBackPerField()
        {
            using (var tk = new Toolkit())
            {
                // f and g differ only in name, so a property set on f that leaked to g would show
                // up in the ReadOnly check.
                var f = tk.AddField(1, 1, "f", 10, 20, 30, 40, "Helvetica", 12);
                var g = tk.AddField(1, 1, "g", 10, 20, 30, 40, "Helvetica", 12);
                f.BackgroundColor = "#FF0000";
                f.BorderColor = "#00FF00";
                f.MouseDownScript = "down()";
                f.OnBlurScript = "blur()";
                f.ReadOnly = true;
                f.MaxLength = 5;
                f.Rotation = 90;
                // RotateField adds to the current rotation: 90 + 180 gives the 270 checked below.
                f.RotateField(180);
                Assert.Equal("#FF0000", f.BackgroundColor);
                Assert.Equal("#00FF00", f.BorderColor);
                Assert.Equal("down()", f.MouseDownScript);
                Assert.Equal("blur()", f.OnBlurScript);
                // A script that was never set reads back as null, not as an empty string.
                Assert.Null(f.OnFocusScript);
                Assert.True(f.ReadOnly);
                Assert.False(g.ReadOnly);
                Assert.Equal((short)5, f.MaxLength);
                Assert.Equal((short)270, f.Rotation);
                Assert.Equal("f", f.Name);
                Assert.Equal(12f, f.FontSize);
                // Top is y plus height: 20 + 40 = 60.
                Assert.Equal(60f, f.Top);
                Assert.Equal(1, f.Type);
            }
        }

        [Fact]
        public void GetInputFieldsInItsThreeOrders()
        {
            string form = Form("orders.pdf");
            using (var tk = new Toolkit())
            {
                tk.OpenInputFile(form);
                // With no argument, the keys are field names in alphabetical order, and each key
                // holds every instance of that name.
                var byName = tk.GetInputFields();
                Assert.Equal(new[] { "choice", "name" }, byName.Names.Cast<string>().ToArray());
                Assert.Equal(2, byName.Item("name").Count);
                Assert.Equal(2, byName.Item("name").Item(2).PageNumber);
                var byPosition = tk.GetInputFields(1);
                // Ordered by position, the keys become generated names rather than field names.
                Assert.Equal(new[] { "Key_00001", "Key_00002" }, byPosition.Names.Cast<string>().ToArray());
                Assert.Equal("name", byPosition.Item("Key_00001").Item(1).Name);
                Assert.Equal("name", tk.GetInputFields(2).Item("Key_00001").Item(1).Name);
                // Page 2's field is added before page 1's; index 1 then names "Color", so indexes
                // follow the order of adding, not page order.
                tk.OpenOutputFile(temp["later.pdf"]);
                tk.NewPage();
                tk.AddField(2, 1, "Color", 0, 0, 10, 10, "Helvetica", 10);
                tk.AddField(1, 1, "LastName", 0, 0, 10, 10, "Helvetica", 10);
                tk.CloseOutputFile();
                tk.OpenInputFile(temp["later.pdf"]);
                Assert.Equal("Color", tk.GetFormFieldName(1));
            }
        }

        [Fact]
        public void ListItemsAreTheFieldsOwn()
        {
            using (var tk = new Toolkit())
            {
                tk.OpenInputFile(Form("list.pdf"));
                var list = tk.FieldInfo("choice", 1);
                Assert.Equal("One", list.GetFirstDisplayName);
                var items = list.ListItems();
                Assert.Equal(2, items.Count);
                // Items are indexed from 0. The second item was added with an empty export value,
                // and its export value is expected to read as "Two".
                Assert.Equal("Two", items.Item(1).ExportValue);
                items.AddNew("Three", "3");
                var three = items.Item("Three");
                // three was fetched before this removal and must still read its own export value
                // afterwards.
                items.RemoveItem("One");
                Assert.Equal(2, items.Count);
                Assert.Equal("3", three.ExportValue);
                // A new FieldInfo shows the addition and the removal, so the collection edits the
                // field's own items rather than a copy.
                var fresh = tk.FieldInfo("choice", 1).ListItems();
                Assert.Equal(new[] { "Two", "Three" }, Enumerable.Range(0, fresh.Count).Select(i => fresh.Item(i).DisplayItem).ToArray());
                // Removing index 1 drops "Three", leaving one item.
                fresh.RemoveItem(1);
                Assert.Equal(1, tk.FieldInfo("choice", 1).ListItems().Count);
            }
        }

        [Fact]
        public void DataStreamsXmlResetAndDeletion()
        {
            using (var tk = new Toolkit())
            {
                tk.OpenInputFile(Form("data.pdf"));
                // "=" splits each name from its value and "|" separates the pairs; "other" names
                // no field in this form. The flag 1 also makes the filled field read-only,
                // including its page-2 instance.
                tk.ParseDataStream("name=Bo|other=Two", "=", "|", 1);
                Assert.Equal("Bo", tk.GetFormFieldDataByName("name"));
                Assert.True(tk.FieldInfo("name", 2).ReadOnly);
                // The call returns 1 for the one field it set, and &amp; is decoded, so the stored
                // value is "One & more".
                Assert.Equal(1, tk.XMLSetFormFieldData("<data><choice>One &amp; more</choice></data>", 1, 0, ","));
                Assert.Equal("One & more", tk.GetFormFieldDataByName("choice"));
                Assert.True(tk.FieldInfo("choice", 1).ReadOnly);
                // After the reset, name reads back as an empty string, not null.
                tk.ResetFormFields();
                Assert.Equal("", tk.GetFormFieldDataByName("name"));
                var id = tk.FieldInfo("name", 1).ID;
                // Deleting by ID removes only that instance. The same ID then fails, and the
                // page-2 instance becomes instance 1.
                Assert.True(tk.DeleteFormFieldByID((int)id));
                Assert.False(tk.DeleteFormFieldByID((int)id));
                Assert.Equal(2, tk.FieldInfo("name", 1).PageNumber);
                tk.DeleteFormField("name");
                Assert.Equal((short)1, tk.CountFormFields());
                // The XMP view reports the list as a ListBox with both items. Display values are
                // indexed from 0, so index 1 is "Two".
                var xmp = tk.GetXMPManager().GetXMPFieldInfo("choice");
                Assert.Equal("ListBox", xmp.Type);
                Assert.Equal(2, xmp.ItemsSize);
                Assert.Equal("Two", xmp.GetDisplayValue(1));
            }
        }

        [Fact]
        public void FlattenedFieldsAreWrittenAsText()
        {
            string path = temp["flat.pdf"];
            using (var tk = new Toolkit())
            {
                tk.OpenInputFile(Form("toflatten.pdf"));
                tk.OpenOutputFile(path);
                // Rotation, font and the flatten flag are all set before CopyForm, which is where
                // the fields get written.
                tk.SetFlattenedRotation(90);
                tk.SetFormFieldData("name", "Cy", 0);
                tk.FlattenRemainingFormFields = 1;
                tk.SetFlattenedFont("Courier", 8);
                tk.CopyForm(1, 1);
                tk.CloseOutputFile();
            }
            string[] record = File.ReadAllLines(path);
            // The flattened field leaves a text line with its name, its value and its position 100
            // 600 in place of a field record.
            Assert.Contains("  FlattenedField \"name\" \"Cy\" 100 600", record);
            Assert.Contains("SetFlattenedFont \"Courier\" 8", record);
            // CopyForm(1, 1) yields one page, and no Field line remains once every field is
            // flattened.
            Assert.Single(record, l => l.StartsWith("page "));
            Assert.DoesNotContain(record, l => l.TrimStart().StartsWith("Field"));
        }

        /// <summary>
        /// Starts the sqlite3 shell on db and pipes the SQL into its standard input. Closing that
        /// stream ends the session, and WaitForExit has to come before ExitCode is read. A non-zero
        /// exit fails the test at once.
        /// </summary>
        static void Sql(string db, string sql)
        {
            var p = Process.Start(new ProcessStartInfo("sqlite3", db) { RedirectStandardInput = true, UseShellExecute = false });
            p.StandardInput.Write(sql);
            p.StandardInput.Close();
            p.WaitForExit();
            Assert.Equal(0, p.ExitCode);
        }

        [Fact]
        public void MergesDatabaseRowsIntoForms()
        {
            string db = temp["people.db"], map = temp["people.map"], output = temp["merged.pdf"];
            // Ann (id 1) owns two pets and Bob owns one, so the related query yields a multi-row
            // value only for Ann.
            Sql(db, "create table people(id integer, fullname text);"
                + "insert into people values (1, 'Ann'), (2, 'Bob');"
                + "create table pets(owner integer, pet text);"
                + "insert into pets values (1, 'cat'), (1, 'dog'), (2, 'fish');");
            // Each map line pairs a form field with a query column.
            File.WriteAllText(map, "name=fullname\nchoice=pet\n");
            string form = Form("template.pdf");
            string conn = "Driver=SQLite3;Database=" + db;
            using (var tk = new Toolkit())
            {
                // Error codes are checked before any valid setup: -2 for a database that can't be
                // opened, -3 for a failing query, and -1 for a missing map file.
                Assert.Equal(-2, tk.SetMasterQuery("Database=" + temp["none.db"], "", "", 0, "select 1"));
                Assert.Equal(-3, tk.SetMasterQuery(conn, "", "", 0, "select * from nothing"));
                Assert.Equal(-1, tk.LoadDBMapFile(temp["none.map"]));
                Assert.Equal(1, tk.SetMasterQuery(conn, "", "", 0, "select id, fullname from people order by id"));
                // :id binds to the master row's id. true marks a multi-row result, which is joined
                // by the separator set below.
                Assert.Equal(1, tk.AddRelatedQuery(conn, "", "", 0, "select pet from pets where owner = :id order by pet", true));
                Assert.Equal(1, tk.LoadDBMapFile(map));
                tk.SetDBInputTemplate(form);
                tk.SetDBMultiRowSeparator(",");
                tk.OpenOutputFile(output);
                // Flag 1 makes the merged fields read-only, which the reopened file confirms.
                tk.SetDefaultDBMergeFlag(1);
                // Returns the number of rows merged; each row gets its own copy of the two-page
                // template.
                Assert.Equal(2, tk.DBToForm(true));
                tk.CloseOutputFile();
                tk.ClearQueries();
                // With the queries cleared there is no master query, so the merge returns -1.
                Assert.Equal(-1, tk.DBToForm(true));
            }
            using (var tk = new Toolkit())
            {
                tk.OpenInputFile(output);
                // Two rows times two template pages gives four pages.
                Assert.Equal(4, tk.NumPages(""));
                Assert.Equal(new[] { "Ann", "Ann", "Bob", "Bob" }, Enumerable.Range(1, 4).Select(i => tk.FieldInfo("name", (short)i).Value).ToArray());
                // choice appears once per template copy. Instance 1 holds Ann's pets joined as
                // "cat,dog", and instance 2 holds Bob's.
                Assert.Equal("cat,dog", tk.FieldInfo("choice", 1).Value);
                Assert.Equal("fish", tk.FieldInfo("choice", 2).Value);
                Assert.True(tk.FieldInfo("choice", 2).ReadOnly);
            }
        }
    }
}
