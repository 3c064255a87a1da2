/*
 * Turns a stored report template into a report on screen, and picks which template file a document
 * should use. Show loads the file. CheckReportFile finds the template's repfiles row and, by its
 * repFileType, runs one of the Change...Fields methods, which rename whole-text placeholders from
 * capital spellings to mixed-case ones. ChangeLocaleText then swaps bracketed labels for resource
 * strings, and the data is registered before the preview opens. GetRepName works from a document
 * name to a template file name, narrowing by print-mode settings and asking the user when several
 * templates fit. Text spliced into queries goes through SqlText first.
 */
using System;
using System.Data;
using System.Text;
using System.Windows.Forms;
using FastReport;
using System.Reflection;
using System.Resources;



namespace SelvaZa
{
    /// <summary>
    /// Has no fields. All state lives in the Report object passed between methods and in the
    /// repfiles table, so the only call order that matters is the one Show fixes.
    /// </summary>
    public static class Reporter
    {
        /// <summary>
        /// Fits a value inside a single-quoted SQL literal by doubling each apostrophe, so it's
        /// becomes it''s and the database reads one quote rather than the end of the string.
        /// </summary>
        private static String SqlText(String value)
        {
            // A null passes through as null, and the callers' string concatenation turns that into
            // an empty literal, ''.
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Loads the template file report (a relative name is taken from the program's folder),
        /// converts its placeholders by the repFileType of its repfiles row, replaces its bracketed
        /// labels from the resources, registers data under title and shows the report.
        /// </summary>
        public static void Show(DataTable data, String report, String title)
        {
            // A new Report is built on each call and nothing is cached, so every Show reloads and
            // reconverts the template file from disk.
            Report rep = new Report();
            // Path.Combine returns report unchanged when it is rooted, so an absolute path is used
            // as given while a bare file name is resolved against the program's base directory. A
            // missing or unreadable file makes Load throw before any conversion runs.
            rep.Load(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, report));
            // The repfiles lookup uses report exactly as the caller passed it, not the combined
            // path. The order matters: in a Quotation template, [DOCAMT] first becomes
            // [labDocAmt], which the locale switch does not list. Run the other way round,
            // [DOCAMT] would be replaced by the docamt resource text and the conversion would find
            // nothing to rename.
            CheckReportFile(report, ref rep);
            // Only texts still starting with [ after the conversion are candidates. Mixed-case
            // names written by the conversion, such as [Company_Name] or [DocDate1], lower to
            // forms the locale switch does not list, so they stay as data placeholders.
            ChangeLocaleText(ref rep);
            // The table is registered under title, so data bands and expressions in the template
            // find their columns only when they refer to that same name. The text edits above do
            // not depend on the data and are finished before registration.
            rep.RegisterData(data, title);
            // Opens the preview of the prepared report. The edits live only in this Report object;
            // the template file on disk is not written here.
            rep.Show();
        }

        /// <summary>
        /// Picks the placeholder conversion for a loaded template from the repFileType in its
        /// repfiles row, matched on rtfilename. A template with no row is left as loaded and only
        /// gets the locale pass in Show. The type is compared whole and case-sensitively, so a
        /// value such as Sales invoice, or one with a trailing space, matches no branch.
        /// </summary>
        private static void CheckReportFile(String ReportFile, ref Report rep)
        {
            // The file name is escaped by SqlText before it is spliced into the WHERE clause. When
            // several rows share the name, the row GetRow returns decides the type.
            DataRow repRow = DataLayer.GetRow("SELECT * from repfiles where rtfilename = '" + SqlText(ReportFile) + "'");
            // No row means no conversion. This also covers a template opened under a name that
            // differs from the stored rtfilename, for example with a folder prefix the row does
            // not have.
            if (repRow == null)
                return;

            // ToString turns a DBNull column into an empty string, which matches none of the
            // branches below, so a row with no type behaves like a missing row.
            String type = repRow["repFileType"].ToString();
            // These are separate ifs rather than else-ifs. Because the type strings they test all
            // differ, at most one conversion runs per template.
            if (type == "PO")
            {
                ChangePOFields(rep);
            }
            // Quotation templates get the widest set of total-caption spellings, including
            // mixed-case ones such as [labSubttl], all folded into [labDocAmt].
            if (type == "Quotation")
            {
                ChangeQuotFields(rep);
            }
            // Two type spellings share the sales-invoice conversion. GetRepName treats them
            // differently: Sales Invoice sits under the POS and IP print-mode filters, and
            // SInvoice sits in the unfiltered group.
            if (type == "Sales Invoice" || type == "SInvoice")
            {
                ChangeSaleInvFields(rep);
            }
            // Sales orders use ChangeSOFields, which has no due-date, paid-amount,
            // [POPROJECTCODE_NAME], [JOBSLOT_CODE] or total-caption cases. Those placeholders keep
            // their capitals in SO templates.
            if (type == "SO")
            {
                ChangeSOFields(rep);
            }
            // DC is the only type gated by a setting. Unless ConvertDCTemplates returns 1, the
            // template keeps its capital placeholders and the locale pass sees them unchanged.
            if (ProgSettings.ConvertDCTemplates() == 1 && type == "DC")
            {
                ChangeDCFields(rep);
            }
            if (type == "Material Receipt")
            {
                ChangeMatRecFields(rep);
            }
            // Service invoices have their own table. It sends [BEFTAX_AMT] to [labDocAmt] rather
            // than to [DocTax_Amt] as the sales and FOC tables do.
            if (type == "Service Invoice")
            {
                ChangeServInvFields(rep);
            }
            // Payment In and Payment Out share the small cheque and bank table. Their company and
            // date placeholders are not renamed at all.
            if (type == "Payment In" || type == "Payment Out")
            {
                ChangePayRecFields(rep);
            }
            // Besides renaming placeholders, the FOC conversion rewrites the text of any object
            // named ArwahDescr, whatever that text is.
            if (type == "FOC Invoice")
            {
                ChangeFOCInvFields(rep);
            }

        }

        /// <summary>
        /// Replaces each TextObject whose whole text is a known bracketed tag with a label from the
        /// rptrans or rptrans2 resources, matching the tag regardless of letter case. Texts that do
        /// not start with [ are skipped, and unknown tags are written back unchanged. Many tags
        /// share one key, and most field labels get a colon appended.
        /// </summary>
        private static void ChangeLocaleText(ref Report rep)
        {
            // Both managers read embedded resources from the executing assembly. GetString with
            // only a name uses the current UI culture, so labels follow the thread's culture when
            // Show runs. If a base name has no embedded resources at all, the first lookup a
            // matching tag triggers throws MissingManifestResourceException instead of returning
            // null.
            ResourceManager resmngr = new ResourceManager("rptrans", System.Reflection.Assembly.GetExecutingAssembly());
            // The second set supplies only the labels for [typecust], [typeorg], [typestaff] and
            // [typesuppl]; every other tag reads from the first set.
            ResourceManager resmngr2 = new ResourceManager("rptrans2", System.Reflection.Assembly.GetExecutingAssembly());
            // AllObjects walks the objects of every page and band, so a tag is translated wherever
            // it sits in the template.
            foreach (object o in rep.AllObjects)
            {
                // Only TextObject instances are examined; every other report object is passed over
                // unchanged.
                if (o is TextObject)
                {
                    TextObject textObj = o as TextObject;
                    // The length check keeps Substring from throwing on an empty text, and the
                    // first-character test lets plain text skip the switch. The switch still needs
                    // an exact whole-text match, so a text such as [qty] each starts with [ but
                    // stays as written.
                    if (textObj.Text.Length > 0 && textObj.Text.Substring(0, 1) == "[")
                    {
                        // Starting from the original text means a tag the switch does not list is
                        // written back exactly as it was, letter case included.
                        String result = textObj.Text;

                        // Lowering the text makes the match case-insensitive: [CompanyName],
                        // [COMPANYNAME] and [companyname] all take the repname string.
                        switch (textObj.Text.ToLower())
                        {
                            // Both company-name tags read the same repname key, so a template that
                            // uses either one, or both, shows the same text in each place.
                            case "[companyname]":
                            case "[companyname2]":
                                result = resmngr.GetString("repname");
                                break;
                            case "[companyaddress1]":
                            case "[companyaddress2]":
                                result = resmngr.GetString("branchaddress");
                                break;
                            case "[companyaddress3]":
                            case "[companyaddress4]":
                                result = resmngr.GetString("branchcountry");
                                break;
                            // Phone, fax, e-mail and website follow the same pattern: the 1 and 2
                            // variants read one key, and no colon is added.
                            case "[companytel1]":
                            case "[companytel2]":
                                result = resmngr.GetString("branchtel");
                                break;
                            case "[companyfax1]":
                            case "[companyfax2]":
                                result = resmngr.GetString("branchfax");
                                break;
                            case "[companyemail1]":
                            case "[companyemail2]":
                                result = resmngr.GetString("repemail");
                                break;
                            case "[companywebsite1]":
                            case "[companywebsite2]":
                                result = resmngr.GetString("repwebsite");
                                break;
                            // These four are the only tags read from rptrans2. If a key is
                            // missing, GetString returns null, and null + ":" gives just the
                            // colon.
                            case "[typecust]":
                                result = resmngr2.GetString("typecust") + ":";
                                break;
                            case "[typeorg]":
                                result = resmngr2.GetString("typeorg") + ":";
                                break;
                            case "[typestaff]":
                                result = resmngr2.GetString("typestaff") + ":";
                                break;
                            case "[typesuppl]":
                                result = resmngr2.GetString("typesuppl") + ":";
                                break;

                            // From here most field-label tags get a colon appended. For example,
                            // with a resource value of Doc Code, [doccode] becomes Doc Code:.
                            case "[doccode]":
                                result = resmngr.GetString("doccode") + ":";
                                break;
                            // This tag reads the docdate key. The tag text is matched exactly as
                            // spelled in this case label.
                            case "[docate]":
                                result = resmngr.GetString("docdate") + ":";
                                break;
                            case "[duedate]":
                                result = resmngr.GetString("duedate") + ":";
                                break;
                            case "[stocklocation]":
                                result = resmngr.GetString("stkloc") + ":";
                                break;

                            // The ten custom field tags map one to one onto keys field1 to
                            // field10, each followed by a colon.
                            case "[field1]":
                                result = resmngr.GetString("field1") + ":";
                                break;
                            case "[field2]":
                                result = resmngr.GetString("field2") + ":";
                                break;
                            case "[field3]":
                                result = resmngr.GetString("field3") + ":";
                                break;
                            case "[field4]":
                                result = resmngr.GetString("field4") + ":";
                                break;
                            case "[field5]":
                                result = resmngr.GetString("field5") + ":";
                                break;
                            case "[field6]":
                                result = resmngr.GetString("field6") + ":";
                                break;
                            case "[field7]":
                                result = resmngr.GetString("field7") + ":";
                                break;
                            case "[field8]":
                                result = resmngr.GetString("field8") + ":";
                                break;
                            case "[field9]":
                                result = resmngr.GetString("field9") + ":";
                                break;
                            case "[field10]":
                                result = resmngr.GetString("field10") + ":";
                                break;


                            // Four code tags share the code key, so item, debtor and supplier code
                            // captions all show the same word with a colon.
                            case "[code]":
                            case "[itemcode]":
                            case "[debtorcode]":
                            case "[supplcode]":
                                result = resmngr.GetString("code") + ":";
                                break;
                            // The four name tags share the name key in the same way; the order of
                            // the case labels makes no difference to the match.
                            case "[name]":
                            case "[itemname]":
                            case "[supplname]":
                            case "[debtorname]":
                                result = resmngr.GetString("name") + ":";
                                break;
                            // The description and item description tags both read the desc key.
                            case "[description]":
                            case "[itemdesc]":
                                result = resmngr.GetString("desc") + ":";
                                break;


                            case "[address]":
                            case "[supplbiladdr1]":
                            case "[debtorbiladdr1]":
                                result = resmngr.GetString("addr") + ":";
                                break;
                            case "[supplbiladdr2]":
                            case "[debtorbiladdr2]":
                                result = "";
                                break;
                            case "[supplbiladdr3]":
                            case "[debtorbiladdr3]":
                                result = "";
                                break;
                            case "[supplbiladdr4]":
                            case "[debtorbiladdr4]":
                                result = resmngr.GetString("country") + ":";
                                break;

                            // Unlike the billing lines, each shipping line has its own key,
                            // shipaddr1 to shipaddr4, and all four get a colon.
                            case "[supplshipaddr1]":
                            case "[debtorshipaddr1]":
                                result = resmngr.GetString("shipaddr1") + ":";
                                break;
                            case "[supplshipaddr2]":
                            case "[debtorshipaddr2]":
                                result = resmngr.GetString("shipaddr2") + ":";
                                break;
                            case "[supplshipaddr3]":
                            case "[debtorshipaddr3]":
                                result = resmngr.GetString("shipaddr3") + ":";
                                break;
                            case "[supplshipaddr4]":
                            case "[debtorshipaddr4]":
                                result = resmngr.GetString("shipaddr4") + ":";
                                break;

                            // Header and footer text are used exactly as the resource gives them.
                            // From here on, no case appends a colon.
                            case "[headertext]":
                                result = resmngr.GetString("headertext");
                                break;
                            case "[footertext]":
                                result = resmngr.GetString("footertext");
                                break;


                            // Grouping captions for by-date, by-year, by-month and by-week
                            // layouts, each read from a key of the same name.
                            case "[bydate]":
                                result = resmngr.GetString("bydate");
                                break;
                            case "[byyear]":
                                result = resmngr.GetString("byyear");
                                break;
                            case "[bymonth]":
                                result = resmngr.GetString("bymonth");
                                break;
                            case "[byweek]":
                                result = resmngr.GetString("byweek");
                                break;
                            // Plain labels whose keys are spelled like their tags.
                            case "[date]":
                                result = resmngr.GetString("date");
                                break;
                            case "[printby]":
                                result = resmngr.GetString("printby");
                                break;
                            case "[page]":
                                result = resmngr.GetString("page");
                                break;
                            case "[balamt]":
                                result = resmngr.GetString("balamt");
                                break;

                            // Month tags by abbreviation read keys of the same spelling, jan
                            // through dec.
                            case "[jan]":
                                result = resmngr.GetString("jan");
                                break;
                            case "[feb]":
                                result = resmngr.GetString("feb");
                                break;
                            case "[mar]":
                                result = resmngr.GetString("mar");
                                break;
                            case "[apr]":
                                result = resmngr.GetString("apr");
                                break;
                            case "[may]":
                                result = resmngr.GetString("may");
                                break;
                            case "[jun]":
                                result = resmngr.GetString("jun");
                                break;
                            case "[jul]":
                                result = resmngr.GetString("jul");
                                break;
                            case "[aug]":
                                result = resmngr.GetString("aug");
                                break;
                            case "[sep]":
                                result = resmngr.GetString("sep");
                                break;
                            case "[oct]":
                                result = resmngr.GetString("oct");
                                break;
                            case "[nov]":
                                result = resmngr.GetString("nov");
                                break;
                            case "[dec]":
                                result = resmngr.GetString("dec");
                                break;

                            // Week columns 1 to 5 read week1 to week5. There is no case for a
                            // sixth week, so [week6] would stay as written.
                            case "[week1]":
                                result = resmngr.GetString("week1");
                                break;
                            case "[week2]":
                                result = resmngr.GetString("week2");
                                break;
                            case "[week3]":
                                result = resmngr.GetString("week3");
                                break;
                            case "[week4]":
                                result = resmngr.GetString("week4");
                                break;
                            case "[week5]":
                                result = resmngr.GetString("week5");
                                break;
                            // Numbered months reuse the abbreviation keys: [month1] reads jan and
                            // [month12] reads dec, so both naming styles print the same text.
                            case "[month1]":
                                result = resmngr.GetString("jan");
                                break;
                            case "[month2]":
                                result = resmngr.GetString("feb");
                                break;
                            case "[month3]":
                                result = resmngr.GetString("mar");
                                break;
                            case "[month4]":
                                result = resmngr.GetString("apr");
                                break;
                            case "[month5]":
                                result = resmngr.GetString("may");
                                break;
                            case "[month6]":
                                result = resmngr.GetString("jun");
                                break;
                            case "[month7]":
                                result = resmngr.GetString("jul");
                                break;
                            case "[month8]":
                                result = resmngr.GetString("aug");
                                break;
                            case "[month9]":
                                result = resmngr.GetString("sep");
                                break;
                            case "[month10]":
                                result = resmngr.GetString("oct");
                                break;
                            case "[month11]":
                                result = resmngr.GetString("nov");
                                break;
                            case "[month12]":
                                result = resmngr.GetString("dec");
                                break;

                            // Quantity and unit headings. The eight numbered unit tags read keys
                            // unit1 to unit8 with no colon.
                            case "[qty]":
                                result = resmngr.GetString("qty");
                                break;
                            case "[unit]":
                                result = resmngr.GetString("unit");
                                break;
                            case "[unit1]":
                                result = resmngr.GetString("unit1");
                                break;
                            case "[unit2]":
                                result = resmngr.GetString("unit2");
                                break;
                            case "[unit3]":
                                result = resmngr.GetString("unit3");
                                break;
                            case "[unit4]":
                                result = resmngr.GetString("unit4");
                                break;
                            case "[unit5]":
                                result = resmngr.GetString("unit5");
                                break;
                            case "[unit6]":
                                result = resmngr.GetString("unit6");
                                break;
                            case "[unit7]":
                                result = resmngr.GetString("unit7");
                                break;
                            case "[unit8]":
                                result = resmngr.GetString("unit8");
                                break;
                            // The plain unit-price tag reads its own key. The numbered ones below
                            // place the number differently in the key.
                            case "[unitprice]":
                                result = resmngr.GetString("unitprice");
                                break;
                            // In the key, the number sits after unit: [unitprice3] reads
                            // unit3price, not unitprice3.
                            case "[unitprice1]":
                                result = resmngr.GetString("unit1price");
                                break;
                            case "[unitprice2]":
                                result = resmngr.GetString("unit2price");
                                break;
                            case "[unitprice3]":
                                result = resmngr.GetString("unit3price");
                                break;
                            case "[unitprice4]":
                                result = resmngr.GetString("unit4price");
                                break;
                            case "[unitprice5]":
                                result = resmngr.GetString("unit5price");
                                break;
                            case "[unitprice6]":
                                result = resmngr.GetString("unit6price");
                                break;
                            case "[unitprice7]":
                                result = resmngr.GetString("unit7price");
                                break;
                            case "[unitprice8]":
                                result = resmngr.GetString("unit8price");
                                break;
                            // Amount, subtotal and tax captions, each read from a key of the same
                            // spelling, without a colon.
                            case "[grossamt]":
                                result = resmngr.GetString("grossamt");
                                break;
                            case "[subtotal1]":
                                result = resmngr.GetString("subtotal1");
                                break;
                            case "[subtotal2]":
                                result = resmngr.GetString("subtotal2");
                                break;
                            // [docamt] reads its own docamt key, while [docamt1] and [docamt2]
                            // below are routed to other keys.
                            case "[docamt]":
                                result = resmngr.GetString("docamt");
                                break;
                            case "[taxrate]":
                                result = resmngr.GetString("taxrate");
                                break;
                            // [docamt1] and [docamtfore] share the docamt1 key.
                            case "[docamt1]":
                            case "[docamtfore]":
                                result = resmngr.GetString("docamt1");
                                break;
                            case "[taxamt]":
                                result = resmngr.GetString("taxamt");
                                break;
                            // Three tags end on the totalamt key: [docamt2], [totalamt] and
                            // [totalamt2].
                            case "[docamt2]":
                            case "[totalamt]":
                            case "[totalamt2]":
                                result = resmngr.GetString("totalamt");
                                break;
                            // From here to [orderby], each case reads a key spelled like its tag
                            // without the brackets.
                            case "[ex]":
                                result = resmngr.GetString("ex");
                                break;
                            case "[ex1]":
                                result = resmngr.GetString("ex1");
                                break;
                            case "[date1]":
                                result = resmngr.GetString("date1");
                                break;
                            case "[date2]":
                                result = resmngr.GetString("date2");
                                break;
                            case "[remark]":
                                result = resmngr.GetString("remark");
                                break;
                            case "[paywith]":
                                result = resmngr.GetString("paywith");
                                break;
                            case "[seller]":
                                result = resmngr.GetString("seller");
                                break;
                            // The key for this tag contains the dots exactly as the tag does.
                            case "[i.c.]":
                                result = resmngr.GetString("i.c.");
                                break;
                            case "[refno]":
                                result = resmngr.GetString("refno");
                                break;
                            case "[postdate]":
                                result = resmngr.GetString("postdate");
                                break;
                            case "[tran_date]":
                                result = resmngr.GetString("tran_date");
                                break;
                            case "[delcharges]":
                                result = resmngr.GetString("delcharges");
                                break;
                            case "[invno]":
                                result = resmngr.GetString("invno");
                                break;
                            // Two short tags, each read from a key of the same spelling.
                            case "[ap]":
                                result = resmngr.GetString("ap");
                                break;
                            case "[ar]":
                                result = resmngr.GetString("ar");
                                break;
                            case "[sendby]":
                                result = resmngr.GetString("sendby");
                                break;
                            case "[supddoc]":
                                result = resmngr.GetString("supddoc");
                                break;
                            case "[warranty]":
                                result = resmngr.GetString("warranty");
                                break;
                            case "[orderby]":
                                result = resmngr.GetString("orderby");
                                break;
                            // Three total tags, the FOC header one included, all read the thetotal
                            // key.
                            case "[thetotal]":
                            case "[total]":
                            case "[head_foc_total]":
                                result = resmngr.GetString("thetotal");
                                break;
                            case "[subttl]":
                                result = resmngr.GetString("subttl");
                                break;
                            // The FOC body subtotal has its own key, separate from the subttl key
                            // used just above.
                            case "[body_foc_subttl]":
                                result = resmngr.GetString("body_foc_subttl");
                                break;
                            case "[foc]":
                                result = resmngr.GetString("foc");
                                break;
                            // The remaining cases each read a key spelled like the tag, without a
                            // colon.
                            case "[totalba]":
                                result = resmngr.GetString("totalba");
                                break;
                            case "[netamt]":
                                result = resmngr.GetString("netamt");
                                break;
                            case "[amt]":
                                result = resmngr.GetString("amt");
                                break;
                            case "[chequeno]":
                                result = resmngr.GetString("chequeno");
                                break;
                            case "[docno]":
                                result = resmngr.GetString("docno");
                                break;
                            case "[amtpayable]":
                                result = resmngr.GetString("amtpayable");
                                break;
                            case "[balance]":
                                result = resmngr.GetString("balance");
                                break;
                            case "[accuamt]":
                                result = resmngr.GetString("accuamt");
                                break;
                            case "[tran_code]":
                                result = resmngr.GetString("tran_code");
                                break;
                            case "[custpr]":
                                result = resmngr.GetString("custpr");
                                break;
                            case "[balacc]":
                                result = resmngr.GetString("balacc");
                                break;


                        }

                        // The text is written back for every bracketed object, matched or not. If
                        // a key is absent from an existing resource set, GetString returns null,
                        // so a no-colon tag such as [page] leaves the object with a null text.
                        textObj.Text = result;
                    }
                   
                }
            }
        }

        /// <summary>
        /// Renames the placeholders of a purchase-order template from all-capital spellings to
        /// mixed-case forms, one TextObject at a time. Only an exact, case-sensitive whole-text
        /// match is renamed, so [company_name], or [COMPANY_NAME] with a trailing space, stays as
        /// it is. Each replacement differs in letter case from every case label, so a second run
        /// changes nothing.
        /// </summary>
        public static void ChangePOFields(Report repsrc)
        {
            // AllObjects covers every page and band, so placeholders in headers, footers and data
            // bands are renamed alike.
            foreach (object o in repsrc.AllObjects)
            {
                // After the is test the as cast cannot give null, so textObj is always usable.
                // Other object kinds are skipped.
                if (o is TextObject)
                {
                    TextObject textObj = o as TextObject;
                    // Unlike ChangeLocaleText, the text is not lowered here, so the template's
                    // capitals must match the case labels exactly.
                    switch (textObj.Text)
                    {
                        // This block of names, from TRANSFERTO_SUPPLNAME to JOBSLOT_CODE, recurs
                        // in the quotation, invoice, receipt, DC and FOC tables, and in part in
                        // the SO table.
                        case "[TRANSFERTO_SUPPLNAME]":
                            textObj.Text = "[TransferTo_SupplName]";
                            break;
                        case "[APPROVEDBY_NAME]":
                            textObj.Text = "[ApprovedBy_Name]";
                            break;
                        case "[BILLTOCUST_NAME]":
                            textObj.Text = "[BillToCust_Name]";
                            break;
                        case "[SHIPTOCUST_NAME]":
                            textObj.Text = "[ShipToCust_Name]";
                            break;
                        case "[ITEMLOCATION_CODE]":
                            textObj.Text = "[ItemLocation_Code]";
                            break;
                        case "[ITEMBATCHNO_CODE]":
                            textObj.Text = "[ItemBatchNo_Code]";
                            break;
                        case "[WORKERS_CODE]":
                            textObj.Text = "[Workers_Code]";
                            break;
                        case "[MACHINERY_CODE]":
                            textObj.Text = "[Machinery_Code]";
                            break;
                        case "[POPROJECTCODE_CODE]":
                            textObj.Text = "[POProjectCode_Code]";
                            break;
                        case "[POPROJECTCODE_NAME]":
                            textObj.Text = "[POProjectCode_Name]";
                            break;
                        case "[JOBSLOT_CODE]":
                            textObj.Text = "[JobSlot_Code]";
                            break;
                        // The DC distribution fields appear only in the PO table. Their
                        // replacements keep the prefix in capitals and change only the tail, so
                        // [DCDIST_RECDQTY] becomes [DCDIST_RECDqty].
                        case "[DCDIST_RECDQTY]":
                            textObj.Text = "[DCDIST_RECDqty]";
                            break;
                        case "[DCDIST_REJDQTY]":
                            textObj.Text = "[DCDIST_REJDqty]";
                            break;
                        // Here the prefix changes case as well: [DCDIST_FIELD1] becomes
                        // [DCDist_field1].
                        case "[DCDIST_FIELD1]":
                            textObj.Text = "[DCDist_field1]";
                            break;
                        case "[DCDIST_FIELD2]":
                            textObj.Text = "[DCDist_field2]";
                            break;
                        // Company header fields. Fax gets a lower-case f in its replacement,
                        // [Company_fax1], while the other company fields keep a capital after the
                        // underscore.
                        case "[COMPANY_NAME]":
                            textObj.Text = "[Company_Name]";
                            break;
                        case "[COMPANY_ADDRESS1]":
                            textObj.Text = "[Company_Address1]";
                            break;
                        case "[COMPANY_ADDRESS2]":
                            textObj.Text = "[Company_Address2]";
                            break;
                        case "[COMPANY_ADDRESS3]":
                            textObj.Text = "[Company_Address3]";
                            break;
                        case "[COMPANY_ADDRESS4]":
                            textObj.Text = "[Company_Address4]";
                            break;
                        case "[COMPANY_TEL1]":
                            textObj.Text = "[Company_Tel1]";
                            break;
                        case "[COMPANY_TEL2]":
                            textObj.Text = "[Company_Tel2]";
                            break;
                        case "[COMPANY_FAX1]":
                            textObj.Text = "[Company_fax1]";
                            break;
                        case "[COMPANY_FAX2]":
                            textObj.Text = "[Company_fax2]";
                            break;
                        case "[COMPANY_WEBSITE1]":
                            textObj.Text = "[Company_Website1]";
                            break;
                        case "[COMPANY_WEBSITE2]":
                            textObj.Text = "[Company_Website2]";
                            break;
                        case "[SUPPLBILADR4]":
                            textObj.Text = "[SupplBilAdr4]";
                            break;
                        // The table ends with the document-date and due-date pairs. Any text not
                        // listed keeps its capitals.
                        case "[DOCDATE1]":
                            textObj.Text = "[DocDate1]";
                            break;
                        case "[DOCDATE2]":
                            textObj.Text = "[DocDate2]";
                            break;
                        case "[DUEDATE1]":
                            textObj.Text = "[DueDate1]";
                            break;
                        case "[DUEDATE2]":
                            textObj.Text = "[DueDate2]";
                            break;




                    }
                }

            }
        }

        /// <summary>
        /// Renames quotation placeholders in the same way. In place of the PO's DC distribution and
        /// supplier fields, it has debtor billing address, currency, sales agent and payment terms
        /// names, and it folds a long list of subtotal, tax and total spellings into one
        /// [labDocAmt] placeholder.
        /// </summary>
        public static void ChangeQuotFields(Report repsrc)
        {
            foreach (object o in repsrc.AllObjects)
            {
                if (o is TextObject)
                {
                    TextObject textObj = o as TextObject;

                    // The match is case-sensitive, which is why several captions further down are
                    // listed in both capital and mixed-case spellings.
                    switch (textObj.Text)
                    {
                        case "[TRANSFERTO_SUPPLNAME]":
                            textObj.Text = "[TransferTo_SupplName]";
                            break;
                        case "[APPROVEDBY_NAME]":
                            textObj.Text = "[ApprovedBy_Name]";
                            break;
                        case "[BILLTOCUST_NAME]":
                            textObj.Text = "[BillToCust_Name]";
                            break;
                        case "[SHIPTOCUST_NAME]":
                            textObj.Text = "[ShipToCust_Name]";
                            break;
                        case "[ITEMLOCATION_CODE]":
                            textObj.Text = "[ItemLocation_Code]";
                            break;
                        case "[ITEMBATCHNO_CODE]":
                            textObj.Text = "[ItemBatchNo_Code]";
                            break;
                        case "[WORKERS_CODE]":
                            textObj.Text = "[Workers_Code]";
                            break;
                        case "[MACHINERY_CODE]":
                            textObj.Text = "[Machinery_Code]";
                            break;
                        case "[POPROJECTCODE_CODE]":
                            textObj.Text = "[POProjectCode_Code]";
                            break;
                        case "[POPROJECTCODE_NAME]":
                            textObj.Text = "[POProjectCode_Name]";
                            break;
                        case "[JOBSLOT_CODE]":
                            textObj.Text = "[JobSlot_Code]";
                            break;
                        case "[DEBTORBILADDR]1]":
                            textObj.Text = "[DebtorBilAdr1]";
                            break;
                        case "[DEBTORBILADDR]2]":
                            textObj.Text = "[DebtorBilAdr2]";
                            break;
                        case "[DEBTORBILADDR]3]":
                            textObj.Text = "[DebtorBilAdr3]";
                            break;
                        case "[DEBTORBILADDR]4]":
                            textObj.Text = "[DebtorBilAdr4]";
                            break;
                        // Currency and sales-agent names are renamed only in the quotation table.
                        case "[CURRENCY_CODE]":
                            textObj.Text = "[Currency_Code]";
                            break;
                        case "[SALAGENT_NAME]":
                            textObj.Text = "[SalAgent_Name]";
                            break;

                        // Payment terms are renamed here and in the service-invoice table, but not
                        // in the sales-invoice table.
                        case "[PAYTERMS_CODE]":
                            textObj.Text = "[PayTerms_Code]";
                            break;

                        case "[COMPANY_NAME]":
                            textObj.Text = "[Company_Name]";
                            break;
                        case "[COMPANY_ADDRESS1]":
                            textObj.Text = "[Company_Address1]";
                            break;
                        case "[COMPANY_ADDRESS2]":
                            textObj.Text = "[Company_Address2]";
                            break;
                        case "[COMPANY_ADDRESS3]":
                            textObj.Text = "[Company_Address3]";
                            break;
                        case "[COMPANY_ADDRESS4]":
                            textObj.Text = "[Company_Address4]";
                            break;
                        case "[COMPANY_TEL1]":
                            textObj.Text = "[Company_Tel1]";
                            break;
                        case "[COMPANY_TEL2]":
                            textObj.Text = "[Company_Tel2]";
                            break;
                        case "[COMPANY_FAX1]":
                            textObj.Text = "[Company_fax1]";
                            break;
                        case "[COMPANY_FAX2]":
                            textObj.Text = "[Company_fax2]";
                            break;
                        case "[COMPANY_WEBSITE1]":
                            textObj.Text = "[Company_Website1]";
                            break;
                        case "[COMPANY_WEBSITE2]":
                            textObj.Text = "[Company_Website2]";
                            break;

                        // Two source spellings end at [DebtorBilAdr4]: this one and
                        // [DEBTORBILADDR]4] above, so either form in a template yields the same
                        // field name.
                        case "[DEBTORBILADR4]":
                            textObj.Text = "[DebtorBilAdr4]";
                            break;
                        case "[DOCDATE1]":
                            textObj.Text = "[DocDate1]";
                            break;
                        case "[DOCDATE2]":
                            textObj.Text = "[DocDate2]";
                            break;
                        case "[DUEDATE1]":
                            textObj.Text = "[DueDate1]";
                            break;
                        case "[DUEDATE2]":
                            textObj.Text = "[DueDate2]";
                            break;
                        // Eighteen spellings, capital and mixed-case, become [labDocAmt]. The
                        // locale switch does not list [labdocamt], so the result passes through
                        // ChangeLocaleText unchanged. [labDocAmt] itself is not a case label, so a
                        // second run leaves it alone.
                        case "[DOC_SUBTTL]":
                        case "[labSubttl]":
                        case "[SUBTTL]":
                        case "[BODY_SUBTTL]":
                        case "[DOCNET_TTL]":
                        case "[labdocamt]":
                        case "[DOCAMT]":
                        case "[labDocAmtFore]":
                        case "[LABDOCAMTFORE]":
                        case "[DOCTAXAMT]":
                        case "[DOCTAX_AMT]":
                        case "[labTaxAmt]":
                        case "[LABTAXAMT]":
                        case "[labTotalAmt]":
                        case "[LABTOTALAMT]":
                        case "[DOCAMTFORE]":
                        case "[labeltotal]":
                        case "[LABELTOTAL]":
                            textObj.Text = "[labDocAmt]";
                            break;
                    }
                }

            }
        }

        /// <summary>
        /// Renames sales-invoice placeholders. It covers the shared name block, debtor billing and
        /// shipping addresses, the invoice and ship-via names, the sales amount and its caption,
        /// company fields, dates and paid amounts, and folds the total captions into [labDocAmt].
        /// </summary>
        public static void ChangeSaleInvFields(Report repsrc)
        {
            foreach (object o in repsrc.AllObjects)
            {
                if (o is TextObject)
                {
                    TextObject textObj = o as TextObject;

                    switch (textObj.Text)
                    {
                        case "[TRANSFERTO_SUPPLNAME]":
                            textObj.Text = "[TransferTo_SupplName]";
                            break;
                        case "[APPROVEDBY_NAME]":
                            textObj.Text = "[ApprovedBy_Name]";
                            break;
                        case "[BILLTOCUST_NAME]":
                            textObj.Text = "[BillToCust_Name]";
                            break;
                        case "[SHIPTOCUST_NAME]":
                            textObj.Text = "[ShipToCust_Name]";
                            break;
                        case "[ITEMLOCATION_CODE]":
                            textObj.Text = "[ItemLocation_Code]";
                            break;
                        case "[ITEMBATCHNO_CODE]":
                            textObj.Text = "[ItemBatchNo_Code]";
                            break;
                        case "[WORKERS_CODE]":
                            textObj.Text = "[Workers_Code]";
                            break;
                        case "[MACHINERY_CODE]":
                            textObj.Text = "[Machinery_Code]";
                            break;
                        case "[POPROJECTCODE_CODE]":
                            textObj.Text = "[POProjectCode_Code]";
                            break;
                        case "[POPROJECTCODE_NAME]":
                            textObj.Text = "[POProjectCode_Name]";
                            break;
                        case "[JOBSLOT_CODE]":
                            textObj.Text = "[JobSlot_Code]";
                            break;
                        // [SALES_INVOICE] and [SHIPVIA_CODE] are renamed only in the sales-invoice
                        // table.
                        case "[SALES_INVOICE]":
                            textObj.Text = "[Sales_Invoice]";
                            break;
                        case "[SHIPVIA_CODE]":
                            textObj.Text = "[ShipVia_Code]";
                            break;
                        case "[DEBTORBILADDR]1]":
                            textObj.Text = "[DebtorBilAdr1]";
                            break;
                        case "[DEBTORBILADDR]2]":
                            textObj.Text = "[DebtorBilAdr2]";
                            break;
                        case "[DEBTORBILADDR]3]":
                            textObj.Text = "[DebtorBilAdr3]";
                            break;
                        case "[DEBTORBILADDR]4]":
                            textObj.Text = "[DebtorBilAdr4]";
                            break;
                        // Shipping-address lines follow the billing pattern, so [DEBTORSHIPADDR]2]
                        // becomes [DebtorShipAdr2].
                        case "[DEBTORSHIPADDR]1]":
                            textObj.Text = "[DebtorShipAdr1]";
                            break;
                        case "[DEBTORSHIPADDR]2]":
                            textObj.Text = "[DebtorShipAdr2]";
                            break;
                        case "[DEBTORSHIPADDR]3]":
                            textObj.Text = "[DebtorShipAdr3]";
                            break;
                        case "[DEBTORSHIPADDR]4]":
                            textObj.Text = "[DebtorShipAdr4]";
                            break;
                        // The sales amount and its caption are renamed separately: [SALAMT]
                        // becomes [SalAmt], and the two caption spellings below both become
                        // [labelAmt].
                        case "[SALAMT]":
                            textObj.Text = "[SalAmt]";
                            break;
                        case "[LABELAMT]":
                        case "[LABELEMT]":
                            textObj.Text = "[labelAmt]";
                            break;

                        case "[COMPANY_NAME]":
                            textObj.Text = "[Company_Name]";
                            break;
                        case "[COMPANY_ADDRESS1]":
                            textObj.Text = "[Company_Address1]";
                            break;
                        case "[COMPANY_ADDRESS2]":
                            textObj.Text = "[Company_Address2]";
                            break;
                        case "[COMPANY_ADDRESS3]":
                            textObj.Text = "[Company_Address3]";
                            break;
                        case "[COMPANY_ADDRESS4]":
                            textObj.Text = "[Company_Address4]";
                            break;
                        case "[COMPANY_TEL1]":
                            textObj.Text = "[Company_Tel1]";
                            break;
                        case "[COMPANY_TEL2]":
                            textObj.Text = "[Company_Tel2]";
                            break;
                        case "[COMPANY_FAX1]":
                            textObj.Text = "[Company_fax1]";
                            break;
                        case "[COMPANY_FAX2]":
                            textObj.Text = "[Company_fax2]";
                            break;
                        case "[COMPANY_WEBSITE1]":
                            textObj.Text = "[Company_Website1]";
                            break;
                        case "[COMPANY_WEBSITE2]":
                            textObj.Text = "[Company_Website2]";
                            break;

                        case "[DEBTORBILADR4]":
                            textObj.Text = "[DebtorBilAdr4]";
                            break;
                        case "[DEBTORSHIPADR4]":
                            textObj.Text = "[DebtorShipAdr4]";
                            break;
                        case "[DOCDATE1]":
                            textObj.Text = "[DocDate1]";
                            break;
                        case "[DOCDATE2]":
                            textObj.Text = "[DocDate2]";
                            break;
                        case "[DUEDATE1]":
                            textObj.Text = "[DueDate1]";
                            break;
                        case "[DUEDATE2]":
                            textObj.Text = "[DueDate2]";
                            break;
                        // Paid-amount pairs are renamed in the sales, service, DC and FOC tables
                        // only.
                        case "[INVPAID1]":
                            textObj.Text = "[InvPaid1]";
                            break;
                        case "[INVPAID2]":
                            textObj.Text = "[InvPaid2]";
                            break;
                        // Here the before-tax placeholder becomes [DocTax_Amt] rather than joining
                        // the [labDocAmt] group, while [DOCTAXAMT] below does join it. The FOC
                        // table does the same; the service table does not.
                        case "[BEFTAX_AMT]":
                            textObj.Text = "[DocTax_Amt]";
                            break;
                        // Ten capital spellings collapse into [labDocAmt]. Unlike the quotation
                        // table there are no mixed-case variants, so [labSubttl] in an invoice
                        // template stays as written.
                        case "[SUBTTL]":
                        case "[DOCNET_TTL]":
                        case "[LABDOCAMT]":
                        case "[DOCAMT]":
                        case "[LABDOCAMTFORE]":
                        case "[DOCTAXAMT]":
                        case "[LABTAXAMT]":
                        case "[LABTOTALAMT]":
                        case "[DOCAMTFORE]":
                        case "[LABELTOTAL]":
                            textObj.Text = "[labDocAmt]";
                            break;
                    }
                }

            }
        }

        /// <summary>
        /// Renames service-invoice placeholders. To the shared invoice names it adds debtor code,
        /// item code, payment terms and card fields, but it has no sales amount, ship-via or
        /// invoice-name cases.
        /// </summary>
        public static void ChangeServInvFields(Report repsrc)
        {
            foreach (object o in repsrc.AllObjects)
            {
                if (o is TextObject)
                {
                    TextObject textObj = o as TextObject;
                    switch (textObj.Text)
                    {
                        case "[TRANSFERTO_SUPPLNAME]":
                            textObj.Text = "[TransferTo_SupplName]";
                            break;
                        case "[APPROVEDBY_NAME]":
                            textObj.Text = "[ApprovedBy_Name]";
                            break;
                        case "[BILLTOCUST_NAME]":
                            textObj.Text = "[BillToCust_Name]";
                            break;
                        case "[SHIPTOCUST_NAME]":
                            textObj.Text = "[ShipToCust_Name]";
                            break;
                        case "[ITEMLOCATION_CODE]":
                            textObj.Text = "[ItemLocation_Code]";
                            break;
                        case "[ITEMBATCHNO_CODE]":
                            textObj.Text = "[ItemBatchNo_Code]";
                            break;
                        case "[WORKERS_CODE]":
                            textObj.Text = "[Workers_Code]";
                            break;
                        case "[MACHINERY_CODE]":
                            textObj.Text = "[Machinery_Code]";
                            break;
                        case "[POPROJECTCODE_CODE]":
                            textObj.Text = "[POProjectCode_Code]";
                            break;
                        case "[POPROJECTCODE_NAME]":
                            textObj.Text = "[POProjectCode_Name]";
                            break;
                        case "[JOBSLOT_CODE]":
                            textObj.Text = "[JobSlot_Code]";
                            break;
                        case "[DEBTORBILADDR]1]":
                            textObj.Text = "[DebtorBilAdr1]";
                            break;
                        case "[DEBTORBILADDR]2]":
                            textObj.Text = "[DebtorBilAdr2]";
                            break;
                        case "[DEBTORBILADDR]3]":
                            textObj.Text = "[DebtorBilAdr3]";
                            break;
                        case "[DEBTORBILADDR]4]":
                            textObj.Text = "[DebtorBilAdr4]";
                            break;
                        case "[DEBTORSHIPADDR]1]":
                            textObj.Text = "[DebtorShipAdr1]";
                            break;
                        case "[DEBTORSHIPADDR]2]":
                            textObj.Text = "[DebtorShipAdr2]";
                            break;
                        case "[DEBTORSHIPADDR]3]":
                            textObj.Text = "[DebtorShipAdr3]";
                            break;
                        case "[DEBTORSHIPADDR]4]":
                            textObj.Text = "[DebtorShipAdr4]";
                            break;
                        case "[PAYTERMS_CODE]":
                            textObj.Text = "[PayTerms_Code]";
                            break;
                        // Debtor and item codes are renamed only in the service-invoice table.
                        case "[DEBTOR_CODE]":
                            textObj.Text = "[Debtor_Code]";
                            break;
                        case "[ITEM_CODE]":
                            textObj.Text = "[Item_Code]";
                            break;
                        // Card fields accept several spellings, each giving [RECcard] plus the
                        // digit. For 1 and 2 the bracket sits before the digit, as in [RECARD]1];
                        // for 3 and 4, both the [RECARD3] and [RECARD]3] forms are listed.
                        case "[RECARD]1]":
                            textObj.Text = "[RECcard1]";
                            break;
                        case "[RECARD]2]":
                            textObj.Text = "[RECcard2]";
                            break;
                        case "[RECARD4]":
                        case "[RECARD]4":
                            textObj.Text = "[RECcard4]";
                            break;
                        case "[RECARD3]":
                        case "[RECARD]3":
                            textObj.Text = "[RECcard3]";
                            break;


                        case "[COMPANY_NAME]":
                            textObj.Text = "[Company_Name]";
                            break;
                        case "[COMPANY_ADDRESS1]":
                            textObj.Text = "[Company_Address1]";
                            break;
                        case "[COMPANY_ADDRESS2]":
                            textObj.Text = "[Company_Address2]";
                            break;
                        case "[COMPANY_ADDRESS3]":
                            textObj.Text = "[Company_Address3]";
                            break;
                        case "[COMPANY_ADDRESS4]":
                            textObj.Text = "[Company_Address4]";
                            break;
                        case "[COMPANY_TEL1]":
                            textObj.Text = "[Company_Tel1]";
                            break;
                        case "[COMPANY_TEL2]":
                            textObj.Text = "[Company_Tel2]";
                            break;
                        case "[COMPANY_FAX1]":
                            textObj.Text = "[Company_fax1]";
                            break;
                        case "[COMPANY_FAX2]":
                            textObj.Text = "[Company_fax2]";
                            break;
                        case "[COMPANY_WEBSITE1]":
                            textObj.Text = "[Company_Website1]";
                            break;
                        case "[COMPANY_WEBSITE2]":
                            textObj.Text = "[Company_Website2]";
                            break;

                        case "[DEBTORBILADR4]":
                            textObj.Text = "[DebtorBilAdr4]";
                            break;
                        case "[DEBTORSHIPADR4]":
                            textObj.Text = "[DebtorShipAdr4]";
                            break;
                        case "[DOCDATE1]":
                            textObj.Text = "[DocDate1]";
                            break;
                        case "[DOCDATE2]":
                            textObj.Text = "[DocDate2]";
                            break;
                        case "[DUEDATE1]":
                            textObj.Text = "[DueDate1]";
                            break;
                        case "[DUEDATE2]":
                            textObj.Text = "[DueDate2]";
                            break;
                        case "[INVPAID1]":
                            textObj.Text = "[InvPaid1]";
                            break;
                        case "[INVPAID2]":
                            textObj.Text = "[InvPaid2]";
                            break;
                        // Eleven spellings fold into [labDocAmt], [BEFTAX_AMT] among them, so in a
                        // service invoice the before-tax placeholder ends with the same name as
                        // the totals.
                        case "[SUBTTL]":
                        case "[DOCNET_TTL]":
                        case "[LABDOCAMT]":
                        case "[DOCAMT]":
                        case "[LABDOCAMTFORE]":
                        case "[BEFTAX_AMT]":
                        case "[DOCTAXAMT]":
                        case "[LABTAXAMT]":
                        case "[LABTOTALAMT]":
                        case "[DOCAMTFORE]":
                        case "[LABELTOTAL]":
                            textObj.Text = "[labDocAmt]";
                            break;
                    }
                }

            }
        }

        /// <summary>
        /// Renames only five placeholders in payment templates: two cheque numbers, the
        /// receipt-payment code, the bank code and the supplier-bank code. Every other text,
        /// company and date fields included, keeps its spelling.
        /// </summary>
        public static void ChangePayRecFields(Report repsrc)
        {
            foreach (object o in repsrc.AllObjects)
            {
                if (o is TextObject)
                {
                    TextObject textObj = o as TextObject;
                    switch (textObj.Text)
                    {
                        // Cheque numbers come as a pair, 1 and 2, each renamed separately.
                        case "[CHEQUENO1]":
                            textObj.Text = "[ChequeNo1]";
                            break;
                        case "[CHEQUENO2]":
                            textObj.Text = "[ChequeNo2]";
                            break;
                        case "[RECPYMT_CODE]":
                            textObj.Text = "[Recpymt_Code]";
                            break;
                        case "[BANK_CODE]":
                            textObj.Text = "[Bank_Code]";
                            break;
                        // The replacement keeps the letters of the source and changes only their
                        // case, [SUPPLANK_CODE] to [SupplAnk_Code].
                        case "[SUPPLANK_CODE]":
                            textObj.Text = "[SupplAnk_Code]";
                            break;


                    }
                }

            }
        }

        /// <summary>
        /// Renames material-receipt placeholders: the five payment names from ChangePayRecFields
        /// first, then the same entries as the PO table without its DC distribution fields.
        /// </summary>
        public static void ChangeMatRecFields(Report repsrc)
        {
            foreach (object o in repsrc.AllObjects)
            {
                if (o is TextObject)
                {
                    TextObject textObj = o as TextObject;
                    switch (textObj.Text)
                    {
                        case "[CHEQUENO1]":
                            textObj.Text = "[ChequeNo1]";
                            break;
                        case "[CHEQUENO2]":
                            textObj.Text = "[ChequeNo2]";
                            break;
                        case "[RECPYMT_CODE]":
                            textObj.Text = "[Recpymt_Code]";
                            break;
                        case "[BANK_CODE]":
                            textObj.Text = "[Bank_Code]";
                            break;
                        case "[SUPPLANK_CODE]":
                            textObj.Text = "[SupplAnk_Code]";
                            break;
                        case "[TRANSFERTO_SUPPLNAME]":
                            textObj.Text = "[TransferTo_SupplName]";
                            break;
                        case "[APPROVEDBY_NAME]":
                            textObj.Text = "[ApprovedBy_Name]";
                            break;
                        case "[BILLTOCUST_NAME]":
                            textObj.Text = "[BillToCust_Name]";
                            break;
                        case "[SHIPTOCUST_NAME]":
                            textObj.Text = "[ShipToCust_Name]";
                            break;
                        case "[ITEMLOCATION_CODE]":
                            textObj.Text = "[ItemLocation_Code]";
                            break;
                        case "[ITEMBATCHNO_CODE]":
                            textObj.Text = "[ItemBatchNo_Code]";
                            break;
                        case "[WORKERS_CODE]":
                            textObj.Text = "[Workers_Code]";
                            break;
                        case "[MACHINERY_CODE]":
                            textObj.Text = "[Machinery_Code]";
                            break;
                        case "[POPROJECTCODE_CODE]":
                            textObj.Text = "[POProjectCode_Code]";
                            break;
                        case "[POPROJECTCODE_NAME]":
                            textObj.Text = "[POProjectCode_Name]";
                            break;
                        case "[JOBSLOT_CODE]":
                            textObj.Text = "[JobSlot_Code]";
                            break;

                        case "[COMPANY_NAME]":
                            textObj.Text = "[Company_Name]";
                            break;
                        case "[COMPANY_ADDRESS1]":
                            textObj.Text = "[Company_Address1]";
                            break;
                        case "[COMPANY_ADDRESS2]":
                            textObj.Text = "[Company_Address2]";
                            break;
                        case "[COMPANY_ADDRESS3]":
                            textObj.Text = "[Company_Address3]";
                            break;
                        case "[COMPANY_ADDRESS4]":
                            textObj.Text = "[Company_Address4]";
                            break;
                        case "[COMPANY_TEL1]":
                            textObj.Text = "[Company_Tel1]";
                            break;
                        case "[COMPANY_TEL2]":
                            textObj.Text = "[Company_Tel2]";
                            break;
                        case "[COMPANY_FAX1]":
                            textObj.Text = "[Company_fax1]";
                            break;
                        case "[COMPANY_FAX2]":
                            textObj.Text = "[Company_fax2]";
                            break;
                        case "[COMPANY_WEBSITE1]":
                            textObj.Text = "[Company_Website1]";
                            break;
                        case "[COMPANY_WEBSITE2]":
                            textObj.Text = "[Company_Website2]";
                            break;
                        case "[SUPPLBILADR4]":
                            textObj.Text = "[SupplBilAdr4]";
                            break;
                        case "[DOCDATE1]":
                            textObj.Text = "[DocDate1]";
                            break;
                        case "[DOCDATE2]":
                            textObj.Text = "[DocDate2]";
                            break;
                        case "[DUEDATE1]":
                            textObj.Text = "[DueDate1]";
                            break;
                        case "[DUEDATE2]":
                            textObj.Text = "[DueDate2]";
                            break;
                    }
                }

            }
        }


        /// <summary>
        /// Renames DC template placeholders. It runs only when CheckReportFile finds type DC and
        /// ConvertDCTemplates returns 1. The table starts with debtor billing and shipping
        /// addresses, then company fields, dates and paid amounts, and ends with the shared name
        /// block.
        /// </summary>
        public static void ChangeDCFields(Report repsrc)
        {
            foreach (object o in repsrc.AllObjects)
            {
                if (o is TextObject)
                {

                    TextObject textObj = o as TextObject;

                    // The case order makes no difference: each text equals at most one label, so
                    // one branch or none runs.
                    switch (textObj.Text)
                    {
                        // The bracket-in-the-middle address spellings come first; the short line-4
                        // forms follow after the company fields.
                        case "[DEBTORBILADDR]1]":
                            textObj.Text = "[DebtorBilAdr1]";
                            break;
                        case "[DEBTORBILADDR]2]":
                            textObj.Text = "[DebtorBilAdr2]";
                            break;
                        case "[DEBTORBILADDR]3]":
                            textObj.Text = "[DebtorBilAdr3]";
                            break;
                        case "[DEBTORBILADDR]4]":
                            textObj.Text = "[DebtorBilAdr4]";
                            break;
                        case "[DEBTORSHIPADDR]1]":
                            textObj.Text = "[DebtorShipAdr1]";
                            break;
                        case "[DEBTORSHIPADDR]2]":
                            textObj.Text = "[DebtorShipAdr2]";
                            break;
                        case "[DEBTORSHIPADDR]3]":
                            textObj.Text = "[DebtorShipAdr3]";
                            break;
                        case "[DEBTORSHIPADDR]4]":
                            textObj.Text = "[DebtorShipAdr4]";
                            break;
                        case "[COMPANY_NAME]":
                            textObj.Text = "[Company_Name]";
                            break;
                        case "[COMPANY_ADDRESS1]":
                            textObj.Text = "[Company_Address1]";
                            break;
                        case "[COMPANY_ADDRESS2]":
                            textObj.Text = "[Company_Address2]";
                            break;
                        case "[COMPANY_ADDRESS3]":
                            textObj.Text = "[Company_Address3]";
                            break;
                        case "[COMPANY_ADDRESS4]":
                            textObj.Text = "[Company_Address4]";
                            break;
                        case "[COMPANY_TEL1]":
                            textObj.Text = "[Company_Tel1]";
                            break;
                        case "[COMPANY_TEL2]":
                            textObj.Text = "[Company_Tel2]";
                            break;
                        case "[COMPANY_FAX1]":
                            textObj.Text = "[Company_fax1]";
                            break;
                        case "[COMPANY_FAX2]":
                            textObj.Text = "[Company_fax2]";
                            break;
                        case "[COMPANY_WEBSITE1]":
                            textObj.Text = "[Company_Website1]";
                            break;
                        case "[COMPANY_WEBSITE2]":
                            textObj.Text = "[Company_Website2]";
                            break;
                        case "[DEBTORBILADR4]":
                            textObj.Text = "[DebtorBilAdr4]";
                            break;
                        case "[DEBTORSHIPADR4]":
                            textObj.Text = "[DebtorShipAdr4]";
                            break;
                        case "[DOCDATE1]":
                            textObj.Text = "[DocDate1]";
                            break;
                        case "[DOCDATE2]":
                            textObj.Text = "[DocDate2]";
                            break;
                        case "[DUEDATE1]":
                            textObj.Text = "[DueDate1]";
                            break;
                        case "[DUEDATE2]":
                            textObj.Text = "[DueDate2]";
                            break;
                        // Paid amounts are renamed for DC templates as they are for invoices.
                        case "[INVPAID1]":
                            textObj.Text = "[InvPaid1]";
                            break;
                        case "[INVPAID2]":
                            textObj.Text = "[InvPaid2]";
                            break;
                        case "[TRANSFERTO_SUPPLNAME]":
                            textObj.Text = "[TransferTo_SupplName]";
                            break;
                        case "[APPROVEDBY_NAME]":
                            textObj.Text = "[ApprovedBy_Name]";
                            break;
                        case "[BILLTOCUST_NAME]":
                            textObj.Text = "[BillToCust_Name]";
                            break;
                        case "[SHIPTOCUST_NAME]":
                            textObj.Text = "[ShipToCust_Name]";
                            break;
                        case "[ITEMLOCATION_CODE]":
                            textObj.Text = "[ItemLocation_Code]";
                            break;
                        case "[ITEMBATCHNO_CODE]":
                            textObj.Text = "[ItemBatchNo_Code]";
                            break;
                        case "[WORKERS_CODE]":
                            textObj.Text = "[Workers_Code]";
                            break;
                        case "[MACHINERY_CODE]":
                            textObj.Text = "[Machinery_Code]";
                            break;
                        case "[POPROJECTCODE_CODE]":
                            textObj.Text = "[POProjectCode_Code]";
                            break;
                        case "[POPROJECTCODE_NAME]":
                            textObj.Text = "[POProjectCode_Name]";
                            break;
                        case "[JOBSLOT_CODE]":
                            textObj.Text = "[JobSlot_Code]";
                            break;

                    }

                }
            }
        }

        /// <summary>
        /// Renames FOC invoice placeholders using the sales-invoice table without its invoice and
        /// ship-via names. Before that, it wraps the text of any TextObject named ArwahDescr.
        /// </summary>
        public static void ChangeFOCInvFields(Report repsrc)
        {
            foreach (object o in repsrc.AllObjects)
            {
                if (o is TextObject)
                {
                    TextObject textObj = o as TextObject;
                    // The object's design-time name, not its text, decides whether the text gets
                    // wrapped.
                    String objName = textObj.Name;

                    // The name must match exactly, letter case included. Every object with this
                    // name is wrapped.
                    if (objName != null && objName == "ArwahDescr")
                    {
                        // The wrapped text begins with Arwah and a space, so it can no longer
                        // equal any case label below. A bracketed placeholder in this object stays
                        // inside the new text, and each call to the method wraps it once more.
                        textObj.Text = "Arwah " + textObj.Text + " (Fi Rahamatillahi Taala)";
                    }

                    // The switch reads the text after the wrap, so the named object skips every
                    // rename.
                    switch (textObj.Text)
                    {
                        case "[TRANSFERTO_SUPPLNAME]":
                            textObj.Text = "[TransferTo_SupplName]";
                            break;
                        case "[APPROVEDBY_NAME]":
                            textObj.Text = "[ApprovedBy_Name]";
                            break;
                        case "[BILLTOCUST_NAME]":
                            textObj.Text = "[BillToCust_Name]";
                            break;
                        case "[SHIPTOCUST_NAME]":
                            textObj.Text = "[ShipToCust_Name]";
                            break;
                        case "[ITEMLOCATION_CODE]":
                            textObj.Text = "[ItemLocation_Code]";
                            break;
                        case "[ITEMBATCHNO_CODE]":
                            textObj.Text = "[ItemBatchNo_Code]";
                            break;
                        case "[WORKERS_CODE]":
                            textObj.Text = "[Workers_Code]";
                            break;
                        case "[MACHINERY_CODE]":
                            textObj.Text = "[Machinery_Code]";
                            break;
                        case "[POPROJECTCODE_CODE]":
                            textObj.Text = "[POProjectCode_Code]";
                            break;
                        case "[POPROJECTCODE_NAME]":
                            textObj.Text = "[POProjectCode_Name]";
                            break;
                        case "[JOBSLOT_CODE]":
                            textObj.Text = "[JobSlot_Code]";
                            break;
                        case "[DEBTORBILADDR]1]":
                            textObj.Text = "[DebtorBilAdr1]";
                            break;
                        case "[DEBTORBILADDR]2]":
                            textObj.Text = "[DebtorBilAdr2]";
                            break;
                        case "[DEBTORBILADDR]3]":
                            textObj.Text = "[DebtorBilAdr3]";
                            break;
                        case "[DEBTORBILADDR]4]":
                            textObj.Text = "[DebtorBilAdr4]";
                            break;
                        case "[DEBTORSHIPADDR]1]":
                            textObj.Text = "[DebtorShipAdr1]";
                            break;
                        case "[DEBTORSHIPADDR]2]":
                            textObj.Text = "[DebtorShipAdr2]";
                            break;
                        case "[DEBTORSHIPADDR]3]":
                            textObj.Text = "[DebtorShipAdr3]";
                            break;
                        case "[DEBTORSHIPADDR]4]":
                            textObj.Text = "[DebtorShipAdr4]";
                            break;
                        case "[SALAMT]":
                            textObj.Text = "[SalAmt]";
                            break;
                        case "[LABELAMT]":
                        case "[LABELEMT]":
                            textObj.Text = "[labelAmt]";
                            break;

                        case "[COMPANY_NAME]":
                            textObj.Text = "[Company_Name]";
                            break;
                        case "[COMPANY_ADDRESS1]":
                            textObj.Text = "[Company_Address1]";
                            break;
                        case "[COMPANY_ADDRESS2]":
                            textObj.Text = "[Company_Address2]";
                            break;
                        case "[COMPANY_ADDRESS3]":
                            textObj.Text = "[Company_Address3]";
                            break;
                        case "[COMPANY_ADDRESS4]":
                            textObj.Text = "[Company_Address4]";
                            break;
                        case "[COMPANY_TEL1]":
                            textObj.Text = "[Company_Tel1]";
                            break;
                        case "[COMPANY_TEL2]":
                            textObj.Text = "[Company_Tel2]";
                            break;
                        case "[COMPANY_FAX1]":
                            textObj.Text = "[Company_fax1]";
                            break;
                        case "[COMPANY_FAX2]":
                            textObj.Text = "[Company_fax2]";
                            break;
                        case "[COMPANY_WEBSITE1]":
                            textObj.Text = "[Company_Website1]";
                            break;
                        case "[COMPANY_WEBSITE2]":
                            textObj.Text = "[Company_Website2]";
                            break;

                        case "[DEBTORBILADR4]":
                            textObj.Text = "[DebtorBilAdr4]";
                            break;
                        case "[DEBTORSHIPADR4]":
                            textObj.Text = "[DebtorShipAdr4]";
                            break;
                        case "[DOCDATE1]":
                            textObj.Text = "[DocDate1]";
                            break;
                        case "[DOCDATE2]":
                            textObj.Text = "[DocDate2]";
                            break;
                        case "[DUEDATE1]":
                            textObj.Text = "[DueDate1]";
                            break;
                        case "[DUEDATE2]":
                            textObj.Text = "[DueDate2]";
                            break;
                        case "[INVPAID1]":
                            textObj.Text = "[InvPaid1]";
                            break;
                        case "[INVPAID2]":
                            textObj.Text = "[InvPaid2]";
                            break;
                        // As in the sales table, the before-tax placeholder becomes [DocTax_Amt]
                        // rather than [labDocAmt].
                        case "[BEFTAX_AMT]":
                            textObj.Text = "[DocTax_Amt]";
                            break;
                        case "[SUBTTL]":
                        case "[DOCNET_TTL]":
                        case "[LABDOCAMT]":
                        case "[DOCAMT]":
                        case "[LABDOCAMTFORE]":
                        case "[DOCTAXAMT]":
                        case "[LABTAXAMT]":
                        case "[LABTOTALAMT]":
                        case "[DOCAMTFORE]":
                        case "[LABELTOTAL]":
                            textObj.Text = "[labDocAmt]";
                            break;
                    }
                }

            }
        }

        public static void ChangeSOFields(Report repsrc)
        {
            foreach (object o in repsrc.AllObjects)
            {
                if (o is TextObject)
                {

                    TextObject textObj = o as TextObject;

                    switch (textObj.Text)
                    {
                        case "[TRANSFERTO_SUPPLNAME]":
                            textObj.Text = "[TransferTo_SupplName]";
                            break;
                        case "[APPROVEDBY_NAME]":
                            textObj.Text = "[ApprovedBy_Name]";
                            break;
                        case "[BILLTOCUST_NAME]":
                            textObj.Text = "[BillToCust_Name]";
                            break;
                        case "[SHIPTOCUST_NAME]":
                            textObj.Text = "[ShipToCust_Name]";
                            break;
                        case "[ITEMLOCATION_CODE]":
                            textObj.Text = "[ItemLocation_Code]";
                            break;
                        case "[ITEMBATCHNO_CODE]":
                            textObj.Text = "[ItemBatchNo_Code]";
                            break;
                        case "[WORKERS_CODE]":
                            textObj.Text = "[Workers_Code]";
                            break;
                        case "[MACHINERY_CODE]":
                            textObj.Text = "[Machinery_Code]";
                            break;
                        // This is the last shared-block name here; [POPROJECTCODE_NAME] and
                        // [JOBSLOT_CODE] are not renamed in SO templates.
                        case "[POPROJECTCODE_CODE]":
                            textObj.Text = "[POProjectCode_Code]";
                            break;
                        case "[DEBTORBILADDR]1]":
                            textObj.Text = "[DebtorBilAdr1]";
                            break;
                        case "[DEBTORBILADDR]2]":
                            textObj.Text = "[DebtorBilAdr2]";
                            break;
                        case "[DEBTORBILADDR]3]":
                            textObj.Text = "[DebtorBilAdr3]";
                            break;
                        case "[DEBTORBILADDR]4]":
                            textObj.Text = "[DebtorBilAdr4]";
                            break;
                        case "[DEBTORSHIPADDR]1]":
                            textObj.Text = "[DebtorShipAdr1]";
                            break;
                        case "[DEBTORSHIPADDR]2]":
                            textObj.Text = "[DebtorShipAdr2]";
                            break;
                        case "[DEBTORSHIPADDR]3]":
                            textObj.Text = "[DebtorShipAdr3]";
                            break;
                        case "[DEBTORSHIPADDR]4]":
                            textObj.Text = "[DebtorShipAdr4]";
                            break;
                        case "[COMPANY_NAME]":
                            textObj.Text = "[Company_Name]";
                            break;
                        case "[COMPANY_ADDRESS1]":
                            textObj.Text = "[Company_Address1]";
                            break;
                        case "[COMPANY_ADDRESS2]":
                            textObj.Text = "[Company_Address2]";
                            break;
                        case "[COMPANY_ADDRESS3]":
                            textObj.Text = "[Company_Address3]";
                            break;
                        case "[COMPANY_ADDRESS4]":
                            textObj.Text = "[Company_Address4]";
                            break;
                        case "[COMPANY_TEL1]":
                            textObj.Text = "[Company_Tel1]";
                            break;
                        case "[COMPANY_TEL2]":
                            textObj.Text = "[Company_Tel2]";
                            break;
                        case "[COMPANY_FAX1]":
                            textObj.Text = "[Company_fax1]";
                            break;
                        case "[COMPANY_FAX2]":
                            textObj.Text = "[Company_fax2]";
                            break;
                        case "[COMPANY_WEBSITE1]":
                            textObj.Text = "[Company_Website1]";
                            break;
                        case "[COMPANY_WEBSITE2]":
                            textObj.Text = "[Company_Website2]";
                            break;
                        // Only the short billing line-4 spelling is listed here; [DEBTORSHIPADR4]
                        // is not.
                        case "[DEBTORBILADR4]":
                            textObj.Text = "[DebtorBilAdr4]";
                            break;
                        // Only the document dates are renamed; [DUEDATE1] and [DUEDATE2] stay as
                        // written.
                        case "[DOCDATE1]":
                            textObj.Text = "[DocDate1]";
                            break;
                        case "[DOCDATE2]":
                            textObj.Text = "[DocDate2]";
                            break;
                    }

                }
            }
        }

        /// <summary>
        /// Maps a document name such as Quotation or PO to the rtfilename of the template to print,
        /// or returns an empty string. The name is first looked up by repName. If the first row's
        /// custadoption is 0, a single template is loaded through RepTemplate. Otherwise every
        /// fitting row is counted, and the user picks by RPTname when there are several. Print-mode
        /// settings narrow the search for the sales, purchase and service groups.
        /// </summary>
        public static String GetRepName(String sparent)
        {
            // Every path that finds nothing, including a cancelled choice, returns this empty
            // string.
            String res = string.Empty;
            // This query matches on repName only. The later ones also need repFileType to equal
            // the same name, so a row whose type differs counts here but is never chosen.
            var repfileT = DataLayer.GetTable("SELECT * from repfiles where repName = '" + SqlText(sparent) +"'");
            // With no row for the name, the method returns empty before custadoption is read.
            if (repfileT.Rows.Count == 0)
                return res ;

            // Only the first row's custadoption decides the mode, even when several rows share the
            // repName. Convert.ToInt32 throws InvalidCastException on a DBNull value, so the
            // column must be filled.
            int custadoption = Convert.ToInt32(repfileT.Rows[0]["custadoption"]);
            // One RepTemplate serves whichever branch loads a template; its rtfilename is read
            // straight after LoadTemplate.
            RepTemplate template = new RepTemplate();
            // sparent is matched case-sensitively. A name outside these cases returns the empty
            // string even though a repfiles row exists for it.
            switch (sparent)
            {
                // Quotation, SO, Sales Invoice and PO honour the POS and IP print-mode settings.
                case "Quotation":
                case "SO":
                case "Sales Invoice":
                case "PO":
                    // With custadoption 0 the user is never asked. Which row is used when several
                    // fit is left to RepTemplate.LoadTemplate.
                    if (custadoption == 0)
                    {
                        // POS printing is tested first, so when both settings are 1 only rows with
                        // printMode POS Printing qualify. When neither is 1, every print mode
                        // qualifies.
                        if (ProgSettings.UsePOSPrinting() == 1)
                            template.LoadTemplate ( "Select * from repfiles where repFileType = '" + SqlText(sparent) + "' and repName = '" + SqlText(sparent) + "' and printMode = 'POS Printing'");
                        else if (ProgSettings.UseIPPrinting == 1)
                            template.LoadTemplate ( "Select * from repfiles where repFileType = '" + SqlText(sparent) + "' and repName = '" + SqlText(sparent) + "' and printMode = 'IP Printing'");
                        else
                            template.LoadTemplate ( "Select * from repfiles where repFileType = '" + SqlText(sparent) + "' and repName = '" + SqlText(sparent) + "'");
                        
                        // The result is whatever rtfilename RepTemplate holds after loading; it is
                        // not checked for being empty.
                        res = template.rtfilename;
                    }
                    else
                    {
                        // Holds the candidate rows; each branch below assigns it before it is
                        // counted.
                        DataTable repfiles = null;
                        // These are the same print-mode filters as above, but here every fitting
                        // row is fetched so the rows can be counted.
                        if (ProgSettings.UsePOSPrinting() == 1)
                        {
                            repfiles = DataLayer.GetTable("Select * from repfiles where repFileType = '"
                                                          + SqlText(sparent) + "' and repName = '"
                                                          + SqlText(sparent) + "' and printMode = 'POS Printing'");
                        }
                        else if (ProgSettings.UseIPPrinting == 1)
                        {
                            repfiles = DataLayer.GetTable("Select * from repfiles where repFileType = '"
                                                          + SqlText(sparent) + "' and repName = '"
                                                          + SqlText(sparent) + "' and printMode = 'IP Printing'");
                        }
                        else
                        {
                            repfiles = DataLayer.GetTable("Select * from repfiles where repFileType = '"
                                                         + SqlText(sparent) + "' and repName = '"
                                                         + SqlText(sparent) + "'");
                        }
                        // With two or more candidates the user chooses by RPTname from a list.
                        if (repfiles.Rows.Count > 1)//more than 1 template found
                        {
                            // A new ListSelect is built for each choice and disposed once the
                            // choice is read.
                            ListSelect rptypes = new ListSelect();
                            foreach (DataRow dr in repfiles.Rows)
                            {
                                // Rows are added in the order the query returns them, one entry
                                // per row, including duplicates of the same RPTname.
                                rptypes.choices.Items.Add(dr["RPTname"].ToString());
                            }
                            // The first entry is preselected, so pressing OK without changing
                            // anything picks the first row.
                            rptypes.choices.SelectedIndex = 0;
                            // ShowDialog blocks until the list is closed; its DialogResult is read
                            // afterwards.
                            rptypes.ShowDialog();

                            // Any result other than OK leaves res empty, so the caller gets no
                            // file name.
                            if (rptypes.DialogResult == DialogResult.OK)
                            {
                                // The chosen text is looked up again. This lookup adds RPTname to
                                // the type and name filters but has no printMode condition.
                                DataRow repfileTR = DataLayer.GetRow("Select * from repfiles where repFileType = '"
                                                               + SqlText(sparent) + "' and repName = '"
                                                               + SqlText(sparent) + "' and RPTname = '" + SqlText(rptypes.choices.Text) + "'");
                                // A chosen name with no row leaves res empty.
                                if (repfileTR != null)
                                    res = repfileTR["rtfilename"].ToString();
                            }

                            // The list is disposed whether or not OK was pressed.
                            rptypes.Dispose();
                        }
                        else if (repfiles.Rows.Count == 1)
                        {
                            // With exactly one candidate no dialog is shown, and the row is loaded
                            // through RepTemplate with the same print-mode filter. With no
                            // candidate at all, res stays empty.
                            if (ProgSettings.UsePOSPrinting() == 1)
                                template.LoadTemplate ( "Select * from repfiles where repFileType = '" + SqlText(sparent) + "' and repName = '" + SqlText(sparent) + "' and printMode = 'POS Printing'");
                            else if (ProgSettings.UseIPPrinting == 1)
                                template.LoadTemplate ( "Select * from repfiles where repFileType = '" + SqlText(sparent) + "' and repName = '" + SqlText(sparent) + "' and printMode = 'IP Printing'");
                            else
                                template.LoadTemplate ( "Select * from repfiles where repFileType = '" + SqlText(sparent) + "' and repName = '" + SqlText(sparent) + "'");
                            
                            // As in the custadoption 0 path, res takes RepTemplate's rtfilename as
                            // is.
                            res = template.rtfilename;
                        }

                    }
                    break;
                // DC, Material Receipt, FOC Invoice, the SInvoice spelling and both payment types
                // ignore the print-mode settings.
                case "DC":
                case "Material Receipt":
                case "FOC Invoice":
                case "SInvoice":
                case "Payment Out":
                case "Payment In":
                    // custadoption 0 again loads a single template without asking the user.
                    if (custadoption == 0)
                    {
                        // Only type and name filter this load; printMode plays no part.
                        template.LoadTemplate ( "Select * from repfiles where repFileType = '" + SqlText(sparent) + "' and repName = '" + SqlText(sparent) + "'");
                        
                        res = template.rtfilename;
                    }
                    else
                    {
                        // Every row with this type and name is a candidate, whatever its
                        // printMode.
                        DataTable repfiles = DataLayer.GetTable ( "Select * from repfiles where repFileType = '"
                                                          + SqlText(sparent) + "' and repName = '"
                                                          + SqlText(sparent) + "'");
                        // The choosing flow is the same as in the first group: a list when there
                        // are several, a direct load for one, and an empty result for none.
                        if (repfiles.Rows.Count > 1)//more than 1 template found
                        {
                            ListSelect rptypes = new ListSelect();
                            foreach (DataRow dr in repfiles.Rows)
                            {
                                rptypes.choices.Items.Add(dr["RPTname"].ToString());
                            }
                            rptypes.choices.SelectedIndex = 0;
                            rptypes.ShowDialog();

                            if (rptypes.DialogResult == DialogResult.OK)
                            {
                                // The follow-up lookup uses type, name and the chosen RPTname.
                                DataRow repfileTR = DataLayer.GetRow("Select * from repfiles where repFileType = '"
                                                               + SqlText(sparent) + "' and repName = '"
                                                               + SqlText(sparent) + "' and RPTname = '" + SqlText(rptypes.choices.Text) + "'");
                                if (repfileTR != null)
                                    res = repfileTR["rtfilename"].ToString();
                            }
                            // The list is disposed whether the user pressed OK or not.
                            rptypes.Dispose();
                        }
                        else if (repfiles.Rows.Count == 1)
                        {
                            // A single candidate is loaded directly with the same unfiltered
                            // query.
                            template.LoadTemplate ( "Select * from repfiles where repFileType = '" + SqlText(sparent) + "' and repName = '" + SqlText(sparent) + "'");
                            
                            res = template.rtfilename;
                        }
                    }
                    break;
                // Service Invoice uses a thermal-printing filter in place of the POS and IP ones.
                case "Service Invoice":
                    if (custadoption == 0)
                    {
                        // When UseThermalPrinting returns 1, only rows with printMode Thermal
                        // Printing qualify; otherwise every print mode does.
                        if (ProgSettings.UseThermalPrinting() == 1)
                            template.LoadTemplate ( "Select * from repfiles where repFileType = '" + SqlText(sparent) + "' and repName = '" + SqlText(sparent) + "' and printMode = 'Thermal Printing'");
                        else
                            template.LoadTemplate ( "Select * from repfiles where repFileType = '" + SqlText(sparent) + "' and repName = '" + SqlText(sparent) + "'");
                        
                        res = template.rtfilename;
                    }
                    else
                    {
                        DataTable repfiles = null;
                        // The candidate list uses the same thermal filter, so the count below
                        // reflects it.
                        if (ProgSettings.UseThermalPrinting() == 1)
                        {
                            repfiles = DataLayer.GetTable ( "Select * from repfiles where repFileType = '"
                                                          + SqlText(sparent) + "' and repName = '"
                                                          + SqlText(sparent) + "' and printMode = 'Thermal Printing'");
                        }
                        else
                        {
                            repfiles = DataLayer.GetTable ( "Select * from repfiles where repFileType = '"
                                                          + SqlText(sparent) + "' and repName = '"
                                                          + SqlText(sparent) + "'");
                        }
                        // Same choosing flow as the other groups, now over the thermal-filtered
                        // rows.
                        if (repfiles.Rows.Count > 1)//more than 1 template found
                        {
                            ListSelect rptypes = new ListSelect();
                            foreach (DataRow dr in repfiles.Rows)
                            {
                                rptypes.choices.Items.Add(dr["RPTname"].ToString());
                            }
                            rptypes.choices.SelectedIndex = 0;
                            rptypes.ShowDialog();

                            if (rptypes.DialogResult == DialogResult.OK)
                            {
                                // As in the other groups, this follow-up lookup has no printMode
                                // condition.
                                DataRow repfileTR = DataLayer.GetRow("Select * from repfiles where repFileType = '"
                                                               + SqlText(sparent) + "' and repName = '"
                                                               + SqlText(sparent) + "' and RPTname = '" + SqlText(rptypes.choices.Text) + "'");
                                if (repfileTR != null)
                                    res = repfileTR["rtfilename"].ToString();
                            }
                            rptypes.Dispose();
                        }
                        else if (repfiles.Rows.Count == 1)
                        {
                            // A single candidate is loaded with the same thermal filter used to
                            // count it.
                            if (ProgSettings.UseThermalPrinting() == 1)
                                template.LoadTemplate ( "Select * from repfiles where repFileType = '" + SqlText(sparent) + "' and repName = '" + SqlText(sparent) + "' and printMode = 'Thermal Printing'");
                            else
                                template.LoadTemplate ( "Select * from repfiles where repFileType = '" + SqlText(sparent) + "' and repName = '" + SqlText(sparent) + "'");
                            
                            res = template.rtfilename;
                        }
                    }
                    break;
            }
            // res is empty for names outside the switch, for empty candidate sets and for
            // cancelled or unmatched choices.
            return res;
        }
    }
}
