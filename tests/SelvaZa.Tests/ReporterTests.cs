/*
 * Tests Reporter, which picks a FastReport template name for a document type from repfiles and
 * shows a report built from a template and a DataTable. Templates inserts repfiles rows, Settings
 * loads program settings from a temporary file, and Frx writes small .frx files beside the
 * program, which Dispose deletes. With custadoption 1, GetRepName asks through a ListSelect even
 * when only one row fits, and printMode rows are picked by the POS, IP and thermal print settings.
 * Show renames template fields for its document type, then displays a preview whose text box lists
 * the template texts, a blank line and the data values.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Text;
using System.Windows.Forms;
using FastReport;
using Xunit;

namespace SelvaZa.Tests
{
    /// <summary>
    /// Choosing a template from repfiles and showing a report through Reporter.
    /// </summary>
    public class ReporterTests : DbTest, IDisposable
    {
        /// <summary>
        /// Paths of every .frx written by Frx, so Dispose can delete them after the test.
        /// </summary>
        private readonly List<string> files = new List<string>();

        public ReporterTests() : base("repfiles")
        {
        }

        public void Dispose()
        {
            foreach (string file in files)
                File.Delete(file);
        }

        private static void Templates(string type, int custadoption, params string[] rows)
        {
            // Each row: "RPTname|rtfilename|printMode".
            foreach (string row in rows)
            {
                string[] f = row.Split('|');
                DataLayer.Execute("INSERT INTO repfiles (repName, repFileType, RPTname, rtfilename, printMode, custadoption) VALUES (@p0, @p0, @p1, @p2, @p3, @p4)",
                    type, f[0], f[1], f[2], custadoption);
            }
        }

        private static void Settings(params string[] lines)
        {
            // The settings are written to a temporary file, loaded through ProgSettings.Load, and
            // the file is deleted once loaded.
            string file = Path.GetTempFileName();
            File.WriteAllLines(file, lines);
            ProgSettings.Load(file);
            File.Delete(file);
        }

        /// <summary>
        /// Writes an .frx template with these text objects beside the program and returns its name.
        /// </summary>
        private string Frx(string name, params string[] texts)
        {
            // A minimal template with one page, one data band and one TextObject for each text;
            // SecurityElement.Escape keeps quotes, ampersands and angle brackets inside the XML
            // attribute.
            StringBuilder sb = new StringBuilder("<?xml version=\"1.0\" encoding=\"utf-8\"?><Report><ReportPage Name=\"Page1\"><DataBand Name=\"Data1\">");
            for (int i = 0; i < texts.Length; i++)
                sb.Append("<TextObject Name=\"Text" + i + "\" Text=\"" + System.Security.SecurityElement.Escape(texts[i]) + "\"/>");
            sb.Append("</DataBand></ReportPage></Report>");
            // Show receives only the file name, so the template is written in the program's base
            // directory.
            string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, name);
            File.WriteAllText(path, sb.ToString());
            files.Add(path);
            return name;
        }

        private static List<string> Texts(Report rep)
        {
            List<string> texts = new List<string>();
            // Texts come back in the report's object order, which the Theory compares against the
            // order Frx wrote them in.
            foreach (object o in rep.AllObjects)
                texts.Add(((TextObject)o).Text);
            return texts;
        }

        [Fact]
        public void GetRepNameTakesTheTemplateAtOnceWithCustadoption0()
        {
            Templates("PO", 0, "Order|po.frx|");
            Templates("DC", 0, "Challan|dc.frx|POS Printing", "Challan 2|dc2.frx|");
            Templates("Service Invoice", 0, "Service|serv.frx|");
            Templates("Journal", 0, "Journal|journal.frx|");

            // PO has a single row, which is taken without asking.
            Assert.Equal("po.frx", Reporter.GetRepName("PO"));
            // DC ignores the print settings: the first row, whatever its print mode.
            Settings("useipprinting=1");
            Assert.Equal("dc.frx", Reporter.GetRepName("DC"));
            Assert.Equal("serv.frx", Reporter.GetRepName("Service Invoice"));
            Assert.Equal(string.Empty, Reporter.GetRepName("Journal"));
            // Quotation has no repfiles row, so the result is string.Empty.
            Assert.Equal(string.Empty, Reporter.GetRepName("Quotation"));
        }

        [Fact]
        public void GetRepNameLetsTheUserPickAmongSeveralAndCancelGivesNone()
        {
            Templates("SO", 1, "Plain|so_plain.frx|", "Fancy|so_fancy.frx|");
            Templates("Payment In", 1, "Receipt|rec.frx|", "Receipt 2|rec2.frx|");
            Templates("FOC Invoice", 1, "Free|foc.frx|");
            List<string> offered = new List<string>();
            // The three ListSelect answers run in order: the first records the names offered and
            // picks index 1, the second cancels, and the third presses OK on the default
            // selection.
            using (new Dialogs()
                .Answer<ListSelect>(f =>
                {
                    foreach (object item in f.choices.Items)
                        offered.Add(item.ToString());
                    f.choices.SelectedIndex = 1;
                    Dialogs.Click(f, "btnOK");
                })
                .Answer<ListSelect>(f => Dialogs.Click(f, "btnCancel"))
                .Answer<ListSelect>(f => Dialogs.Click(f, "btnOK")))
            {
                // Picking index 1 returns the second row's file, so_fancy.frx; the cancelled
                // second call returns string.Empty.
                Assert.Equal("so_fancy.frx", Reporter.GetRepName("SO"));
                Assert.Equal(string.Empty, Reporter.GetRepName("SO"));
                // OK without changing the selection returns the first row's file, rec.frx.
                Assert.Equal("rec.frx", Reporter.GetRepName("Payment In"));
                // A single FOC row is still offered in a ListSelect because custadoption is 1.
                Assert.Equal("foc.frx", Reporter.GetRepName("FOC Invoice"));
            }
            Assert.Equal(new[] { "Plain", "Fancy" }, offered);
        }

        [Fact]
        public void PrintSettingsNarrowTheTemplates()
        {
            Templates("Sales Invoice", 0, "A4|inv.frx|", "POS|inv_pos.frx|POS Printing", "IP|inv_ip.frx|IP Printing");
            Templates("Quotation", 1, "A4|quot.frx|", "POS|quot_pos.frx|POS Printing");
            Templates("Service Invoice", 1, "A4|serv.frx|", "Thermal|serv_th.frx|Thermal Printing");

            // useipprinting picks the row whose printMode is IP Printing, and useposprinting the
            // POS Printing row.
            Settings("useipprinting=1");
            Assert.Equal("inv_ip.frx", Reporter.GetRepName("Sales Invoice"));
            Settings("useposprinting=1");
            Assert.Equal("inv_pos.frx", Reporter.GetRepName("Sales Invoice"));
            Assert.Equal("quot_pos.frx", Reporter.GetRepName("Quotation"));
            Settings("useposprinting=0", "useipprinting=0", "usethermalprinting=1");
            // Sales Invoice has no thermal row, so with thermal printing on it falls back to the
            // A4 row with an empty printMode.
            Assert.Equal("inv.frx", Reporter.GetRepName("Sales Invoice"));
            Assert.Equal("serv_th.frx", Reporter.GetRepName("Service Invoice"));
        }

        [Fact]
        public void ShowConvertsTheTemplateTranslatesLabelsAndShowsTheData()
        {
            // Only texts that are exactly a known field are replaced: [COMPANY_NAME] becomes
            // [Company_Name] and [qty] becomes Quantity, while [nokey] and "Plain [qty]" stay as
            // written.
            string po = Frx("test_po.frx", "[COMPANY_NAME]", "[qty]", "[TypeCust]", "[doccode]", "[nokey]", "Plain [qty]");
            Templates("PO", 0, "Order|test_po.frx|");
            DataTable data = new DataTable();
            data.Columns.Add("itemname");
            data.Rows.Add("Widget");

            string shown = null, caption = null;
            using (new Dialogs().Answer<Form>(f => { shown = Dialogs.Find<TextBox>(f, "text").Text; caption = f.Text; f.Close(); }))
                Reporter.Show(data, po, "Purchase Order");

            // The preview holds the six template texts, then a blank line, then the data row's
            // value, Widget.
            string[] lines = shown.Split(new[] { Environment.NewLine }, StringSplitOptions.None);
            Assert.Equal(new[] { "[Company_Name]", "Quantity", "Customer:", "Document No:", "[nokey]", "Plain [qty]", "", "Widget" }, new[] { lines[0], lines[1], lines[2], lines[3], lines[4], lines[5], lines[6], lines[7] });
            Assert.Equal("Purchase Order", caption);
        }

        [Fact]
        public void DcTemplatesAreConvertedOnlyWhenTheSettingIsOn()
        {
            string dc = Frx("test_dc.frx", "[COMPANY_NAME]");
            string none = Frx("test_none.frx", "[COMPANY_NAME]");
            Templates("DC", 0, "Challan|test_dc.frx|");
            List<string> shown = new List<string>();
            using (new Dialogs()
                .Answer<Form>(f => { shown.Add(Dialogs.Find<TextBox>(f, "text").Lines[0]); f.Close(); })
                .Answer<Form>(f => { shown.Add(Dialogs.Find<TextBox>(f, "text").Lines[0]); f.Close(); })
                .Answer<Form>(f => { shown.Add(Dialogs.Find<TextBox>(f, "text").Lines[0]); f.Close(); }))
            {
                // Without convertdctemplates the DC template is shown unconverted; once it is set
                // the DC template is converted, and the "None" type is still left as it was.
                Reporter.Show(new DataTable(), dc, "DC");
                Settings("convertdctemplates=1");
                Reporter.Show(new DataTable(), dc, "DC");
                Reporter.Show(new DataTable(), none, "None");
            }
            Assert.Equal(new[] { "[COMPANY_NAME]", "[Company_Name]", "[COMPANY_NAME]" }, shown);
        }

        /// <summary>
        /// Calls each public static Change*Fields method on a four-text template: only the exact
        /// field text is converted, while its lowercase form, a prefixed copy and [DATE] stay
        /// unchanged.
        /// </summary>
        [Theory]
        [InlineData("ChangePOFields", "[APPROVEDBY_NAME]", "[ApprovedBy_Name]")]
        [InlineData("ChangeQuotFields", "[TRANSFERTO_SUPPLNAME]", "[TransferTo_SupplName]")]
        [InlineData("ChangeSaleInvFields", "[COMPANY_NAME]", "[Company_Name]")]
        [InlineData("ChangeServInvFields", "[COMPANY_FAX1]", "[Company_fax1]")]
        [InlineData("ChangePayRecFields", "[SUPPLANK_CODE]", "[SupplAnk_Code]")]
        [InlineData("ChangeMatRecFields", "[CHEQUENO2]", "[ChequeNo2]")]
        [InlineData("ChangeDCFields", "[DEBTORBILADDR]1]", "[DebtorBilAdr1]")]
        [InlineData("ChangeFOCInvFields", "[COMPANY_NAME]", "[Company_Name]")]
        [InlineData("ChangeSOFields", "[DOCDATE2]", "[DocDate2]")]
        public void ChangeFieldsConvertsItsCasesAndLeavesOtherTexts(string method, string text, string expected)
        {
            Report rep = new Report();
            // Report.Load needs the full path, unlike Show, which gets only the name.
            rep.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, Frx("test_" + method + ".frx", text, text.ToLower(), "Total " + text, "[DATE]")));

            // A null target is passed because the method is static.
            typeof(Reporter).GetMethod(method).Invoke(null, new object[] { rep });

            Assert.Equal(new[] { expected, text.ToLower(), "Total " + text, "[DATE]" }, Texts(rep));
        }
    }
}
