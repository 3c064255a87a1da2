/*
 * Builds a stock-movement report for one item. A parameter dialog supplies the item, the date
 * range and an optional store, then one query per kind of source document fills a shared report
 * table: goods received, transfers, sales, purchase returns, sales entries, adjustments, POS and
 * takeaway. Each query runs through MyTable.GetData, and each returned row is copied into the
 * table with the company name, the item's code and name, the document number, the date formatted
 * by ProgSettings.datefmt and a fixed document-type label. Which sources are read depends on
 * whether a store was chosen and on the ProgSettings flags indversion and ulti. The filled table
 * is sorted by date and passed to Reporter.Show, or a warning is shown when nothing matched.
 */
using System;
using SelvaZa.OleDb;
using CraveLibrary;
using System.Windows.Forms;
using System.Data;
using Elegant.Ui;


namespace SelvaZa
{
    public partial class Reportmethods
    {
        /// <summary>
        /// Runs the whole report in one call: it asks for parameters, reads every source, and shows
        /// either the report or a warning. It returns nothing and keeps no state between calls.
        /// </summary>
        public static void ReportStockMove()
        {
            DataTable dt_rep;

            // The report table is named and shaped from the rp_generalstockmove constants, so the
            // column names here must match what Reporter.Show expects for this table name. Each
            // column type comes from a type-name string in rp_fldtype, resolved by Type.GetType.
            dt_rep = new DataTable(rp_generalstockmove.TABLENAME);
            dt_rep.Columns.Add(rp_generalstockmove.COMPNAME, Type.GetType(rp_fldtype.string_typ));
            dt_rep.Columns.Add(rp_generalstockmove.ITEMID, Type.GetType(rp_fldtype.int_typ));
            dt_rep.Columns.Add(rp_generalstockmove.ITEMCODE, Type.GetType(rp_fldtype.string_typ));
            dt_rep.Columns.Add(rp_generalstockmove.ITEMNAME, Type.GetType(rp_fldtype.string_typ));
            dt_rep.Columns.Add(rp_generalstockmove.DOCNO, Type.GetType(rp_fldtype.string_typ));
            dt_rep.Columns.Add(rp_generalstockmove.DOCDATE, Type.GetType(rp_fldtype.time_typ));
            dt_rep.Columns.Add(rp_generalstockmove.DOCTYPE, Type.GetType(rp_fldtype.string_typ));
            dt_rep.Columns.Add(rp_generalstockmove.TRANQTY, Type.GetType(rp_fldtype.double_typ));
            dt_rep.Columns.Add(rp_generalstockmove.TRANUNITCOST, Type.GetType(rp_fldtype.double_typ));


            // The dialog must be shown and accepted before any of its properties (dfrom, dto,
            // storename, itemid, periodtext) are read. Any result other than OK skips straight to
            // Close.
            frmRepParam frmpar = new frmRepParam();
            frmpar.ShowDlg("ParDisplayTransactions");
            if (frmpar.DialogResult == DialogResult.OK)
            {
                DateTime dtf = frmpar.dfrom;
                DateTime dtt = frmpar.dto;
                string wh = frmpar.storename;
                // Single quotes in the store name are doubled so the name can sit inside a quoted
                // SQL literal, for example Main's becomes Main''s. A null store name becomes an
                // empty string here, but null is not equal to string.Empty, so a null wh still
                // takes the store-filtered branches below and compares against an empty name.
                string whsql = wh == null ? string.Empty : wh.Replace("'", "''");
                Double bal = 0, bfd = 0;

                // The item is loaded once, and its itemcode and itemname are copied into every
                // report row, whatever source the row comes from.
                Item it = new Item();
                it.Open(frmpar.itemid);
                DataTable dt = new DataTable();
                bal = bfd; // add so that beginning balance is added later on end
                //stock received
                if (wh == string.Empty)
                {
                    // Every query follows the same header/line join pattern: the document header
                    // (d) is joined to its line table (t) on the shared id, limited to the chosen
                    // item and date range. The end date is formatted with 23:59:59, so entries
                    // made at any time on the last day still fall inside the BETWEEN. This receipt
                    // query filters on the header column named by att_fld.INDATE but reports
                    // entrydate as tdate, so the filter date and the shown date can be different
                    // columns.
                    dt = MyTable.GetData(@"Select d.entrydate as tdate, d.refno as docno, d.remarks, t.unitcost, t.inqty 
                    from inheader as d, intrans as t 
                    where d.intranid=t.intranid and d." + att_fld.INDATE + " between '" + dtf.ToString("yyyy-MM-dd") + "' and '" + dtt.ToString("yyyy-MM-dd 23:59:59") + "' and t.itemid=" + frmpar.itemid);
                }
                else
                {
                    // Same receipt query, narrowed to rows whose header dowho equals the escaped
                    // store name.
                    dt = MyTable.GetData(@"Select d.entrydate as tdate, d.refno as docno, d.remarks, t.unitcost, t.inqty 
                    from inheader as d, intrans as t 
                    where d.intranid=t.intranid and d." + att_fld.INDATE + " between '" + dtf.ToString("yyyy-MM-dd") + "' and '" + dtt.ToString("yyyy-MM-dd 23:59:59") + "' and t.itemid=" + frmpar.itemid + " and d.dowho='" + whsql + "'");
                }
                // An empty result simply adds no rows. The loop would also do nothing at zero
                // rows, so the Count check only guards the loop.
                if (dt.Rows.Count > 0)
                {
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        // The casts on inqty and tdate throw InvalidCastException if the database
                        // returns DBNull or a non-double or non-DateTime value, which aborts the
                        // whole report.
                        bal += (Double)dt.Rows[i]["inqty"];
                        DataRow dr = dt_rep.NewRow();
                        DateTime dtx = (DateTime)dt.Rows[i]["tdate"];

                        dr[rp_generalstockmove.COMPNAME] = ProgSettings.compname;
                        dr[rp_generalstockmove.ITEMID] = frmpar.itemid;
                        dr[rp_generalstockmove.ITEMCODE] = it.itemcode;
                        dr[rp_generalstockmove.ITEMNAME] = it.itemname;
                        dr[rp_generalstockmove.DOCNO] = dt.Rows[i]["docno"];
                        // The date is written as text in ProgSettings.datefmt rather than as the
                        // DateTime itself.
                        dr[rp_generalstockmove.DOCDATE] = dtx.ToString(ProgSettings.datefmt);
                        dr[rp_generalstockmove.DOCTYPE] = "GOODS-RECEIVED";
                        dr[rp_generalstockmove.TRANQTY] = dt.Rows[i]["inqty"];
                        // Receipts carry their quantity in TRANQTY with TRANUNITCOST set to zero.
                        // Outgoing movements further down do the reverse, so the two columns split
                        // incoming from outgoing quantities.
                        dr[rp_generalstockmove.TRANUNITCOST] = 0;
                        dt_rep.Rows.Add(dr);
                    }
                }

                // transfers only with department
                //stock transfer in
                if (wh != string.Empty)
                {
                    // Transfers are read only when a store is chosen, so a report without a store
                    // lists no transfer rows. Incoming transfers match the store against the
                    // header's towho. The query aliases its date and number columns to the
                    // rp_generalstockmove.DOCDATE and DOCNO names, so the loop reads them through
                    // those constants instead of tdate and docno.
                    dt = MyTable.GetData(@"Select d.itemdate as " + rp_generalstockmove.DOCDATE + ", d.docketno as " + rp_generalstockmove.DOCNO + @", t.unitcost, t.qty 
                    from tindent as d, titrans as t 
                    where d.tindentid=t.tindentid and d." + att_fld.TRDATE + " between '" + dtf.ToString("yyyy-MM-dd") + "' and '" + dtt.ToString("yyyy-MM-dd 23:59:59") + "' and t.itemid=" + frmpar.itemid + " and d.towho='" + whsql + "'");
                    if (dt.Rows.Count > 0)
                    {
                        for (int i = 0; i < dt.Rows.Count; i++)
                        {
                            bal += (Double)dt.Rows[i]["qty"];
                            DataRow dr = dt_rep.NewRow();
                            DateTime dtx = (DateTime)dt.Rows[i][rp_generalstockmove.DOCDATE];

                            dr[rp_generalstockmove.COMPNAME] = ProgSettings.compname;
                            dr[rp_generalstockmove.ITEMID] = frmpar.itemid;
                            dr[rp_generalstockmove.ITEMCODE] = it.itemcode;
                            dr[rp_generalstockmove.ITEMNAME] = it.itemname;
                            dr[rp_generalstockmove.DOCNO] = dt.Rows[i][rp_generalstockmove.DOCNO];
                            dr[rp_generalstockmove.DOCDATE] = dtx.ToString(ProgSettings.datefmt);
                            // Transfer-in rows are laid out like receipts: the quantity goes into
                            // TRANQTY and TRANUNITCOST is zero.
                            dr[rp_generalstockmove.DOCTYPE] = "TRANSFER-IN";
                            dr[rp_generalstockmove.TRANQTY] = dt.Rows[i]["qty"];
                            dr[rp_generalstockmove.TRANUNITCOST] = 0;
                            dt_rep.Rows.Add(dr);
                        }
                    }
                }

                //stock transfer out
                if (wh != string.Empty)
                {
                    // The same transfer tables are queried again for outgoing transfers, this time
                    // matching the store against fromwho. A single transfer between two stores
                    // therefore shows as TRANSFER-IN in one store's report and TRANSFER-OUT in the
                    // other's.
                    dt = MyTable.GetData(@"Select d.itemdate as " + rp_generalstockmove.DOCDATE + ", d.docketno as " + rp_generalstockmove.DOCNO + @", t.unitcost, t.qty 
                    from tindent as d, titrans as t 
                    where d.tindentid=t.tindentid and d." + att_fld.TRDATE + " between '" + dtf.ToString("yyyy-MM-dd") + "' and '" + dtt.ToString("yyyy-MM-dd 23:59:59") + "' and t.itemid=" + frmpar.itemid + " and d.fromwho='" + whsql + "'");
                    if (dt.Rows.Count > 0)
                    {
                        for (int i = 0; i < dt.Rows.Count; i++)
                        {
                            bal -= (Double)dt.Rows[i]["qty"];
                            DataRow dr = dt_rep.NewRow();
                            DateTime dtx = (DateTime)dt.Rows[i][rp_generalstockmove.DOCDATE];

                            dr[rp_generalstockmove.COMPNAME] = ProgSettings.compname;
                            dr[rp_generalstockmove.ITEMID] = frmpar.itemid;
                            dr[rp_generalstockmove.ITEMCODE] = it.itemcode;
                            dr[rp_generalstockmove.ITEMNAME] = it.itemname;
                            dr[rp_generalstockmove.DOCNO] = dt.Rows[i][rp_generalstockmove.DOCNO];
                            dr[rp_generalstockmove.DOCDATE] = dtx.ToString(ProgSettings.datefmt);
                            dr[rp_generalstockmove.DOCTYPE] = "TRANSFER-OUT";
                            // For an outgoing transfer, TRANQTY is zero and the quantity is placed
                            // in TRANUNITCOST, the same layout used for every outgoing type below.
                            dr[rp_generalstockmove.TRANQTY] = 0;
                            dr[rp_generalstockmove.TRANUNITCOST] = dt.Rows[i]["qty"];
                            dt_rep.Rows.Add(dr);
                        }
                    }
                }

                //sales
                if (ProgSettings.indversion == 1)
                {
                    // When indversion is 1, the sales queries add an ORDER BY on the sale date.
                    // The other branches run the same join without ordering. Either way the rows
                    // are re-sorted on the report view at the end.
                    if (wh == string.Empty)
                    {
                        dt = MyTable.GetData(@"Select d.SADATE as tdate, d.REFNO as docno, d.acname, t.unitcost, t.qty 
                        from sale as d, saleitems as t 
                        where d.saleid=t.saleid and d." + rp_jb.SV_DATE + " between '" + dtf.ToString("yyyy-MM-dd") + "' and '" + dtt.ToString("yyyy-MM-dd 23:59:59") + "' and t.itemid=" + frmpar.itemid + " order by d." + rp_jb.SV_DATE);
                    }
                    else
                    {
                        dt = MyTable.GetData(@"Select d.SADATE as tdate, d.REFNO as docno, d.acname, t.unitcost, t.qty 
                        from sale as d, saleitems as t 
                        where d.saleid=t.saleid and d." + rp_jb.SV_DATE + " between '" + dtf.ToString("yyyy-MM-dd") + "' and '" + dtt.ToString("yyyy-MM-dd 23:59:59") + "' and t.itemid=" + frmpar.itemid + " and d.dowho='" + whsql + "' order by d." + rp_jb.SV_DATE);
                    }
                }
                else if (wh == string.Empty)
                {
                    // Sales are read for every setting of indversion, so only the ordering differs
                    // between the two blocks.
                    dt = MyTable.GetData(@"Select d.SADATE as tdate, d.REFNO as docno, d.acname, t.unitcost, t.qty 
                    from sale as d, saleitems as t 
                    where d.saleid=t.saleid and d." + rp_jb.SV_DATE + " between '" + dtf.ToString("yyyy-MM-dd") + "' and '" + dtt.ToString("yyyy-MM-dd 23:59:59") + "' and t.itemid=" + frmpar.itemid);
                }
                else
                {
                    dt = MyTable.GetData(@"Select d.SADATE as tdate, d.REFNO as docno, d.acname, t.unitcost, t.qty 
                    from sale as d, saleitems as t 
                    where d.saleid=t.saleid and d." + rp_jb.SV_DATE + " between '" + dtf.ToString("yyyy-MM-dd") + "' and '" + dtt.ToString("yyyy-MM-dd 23:59:59") + "' and t.itemid=" + frmpar.itemid + " and d.dowho='" + whsql + "'");
                }
                // Only the last assignment to dt reaches this loop, and exactly one of the four
                // sales queries above has run, so each sale line is listed once.
                if (dt.Rows.Count > 0)
                {
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        bal -= (Double)dt.Rows[i]["qty"];
                        DataRow dr = dt_rep.NewRow();
                        DateTime dtx = (DateTime)dt.Rows[i]["tdate"];

                        dr[rp_generalstockmove.COMPNAME] = ProgSettings.compname;
                        dr[rp_generalstockmove.ITEMID] = frmpar.itemid;
                        dr[rp_generalstockmove.ITEMCODE] = it.itemcode;
                        dr[rp_generalstockmove.ITEMNAME] = it.itemname;
                        dr[rp_generalstockmove.DOCNO] = dt.Rows[i]["docno"];
                        dr[rp_generalstockmove.DOCDATE] = dtx.ToString(ProgSettings.datefmt);
                        // Sales rows are outgoing: the quantity goes into TRANUNITCOST and TRANQTY
                        // is zero.
                        dr[rp_generalstockmove.DOCTYPE] = "SALES";
                        dr[rp_generalstockmove.TRANQTY] = 0;
                        dr[rp_generalstockmove.TRANUNITCOST] = dt.Rows[i]["qty"];
                        dt_rep.Rows.Add(dr);
                    }
                }

                //purchase returns
                if (wh == string.Empty)
                {
                    // Purchase returns come from the PIRN header and pirnitems lines and are
                    // filtered on the column named by rp_jb.PV_DATE. They are always read, with or
                    // without a store filter.
                    dt = MyTable.GetData(@"Select d.PIRNDATE as tdate, d.REFNO as docno, d.acname, t.unitcost, t.qty 
                    from PIRN as d, pirnitems as t 
                    where d.pirnid=t.pirnid and d." + rp_jb.PV_DATE + " between '" + dtf.ToString("yyyy-MM-dd") + "' and '" + dtt.ToString("yyyy-MM-dd 23:59:59") + "' and t.itemid=" + frmpar.itemid);
                }
                else
                {
                    dt = MyTable.GetData(@"Select d.PIRNDATE as tdate, d.REFNO as docno, d.acname, t.unitcost, t.qty 
                    from PIRN as d, pirnitems as t 
                    where d.pirnid=t.pirnid and d." + rp_jb.PV_DATE + " between '" + dtf.ToString("yyyy-MM-dd") + "' and '" + dtt.ToString("yyyy-MM-dd 23:59:59") + "' and t.itemid=" + frmpar.itemid + " and d.dowho='" + whsql + "'");
                }
                if (dt.Rows.Count > 0)
                {
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        bal -= (Double)dt.Rows[i]["qty"];
                        DataRow dr = dt_rep.NewRow();
                        DateTime dtx = (DateTime)dt.Rows[i]["tdate"];

                        dr[rp_generalstockmove.COMPNAME] = ProgSettings.compname;
                        dr[rp_generalstockmove.ITEMID] = frmpar.itemid;
                        dr[rp_generalstockmove.ITEMCODE] = it.itemcode;
                        dr[rp_generalstockmove.ITEMNAME] = it.itemname;
                        dr[rp_generalstockmove.DOCNO] = dt.Rows[i]["docno"];
                        dr[rp_generalstockmove.DOCDATE] = dtx.ToString(ProgSettings.datefmt);
                        // A purchase return sends stock back out, so it uses the outgoing layout
                        // with the quantity in TRANUNITCOST.
                        dr[rp_generalstockmove.DOCTYPE] = "PURCHASE-RETURN";
                        dr[rp_generalstockmove.TRANQTY] = 0;
                        dr[rp_generalstockmove.TRANUNITCOST] = dt.Rows[i]["qty"];
                        dt_rep.Rows.Add(dr);
                    }
                }

                //sales entries
                if (ProgSettings.indversion == 1)
                {
                    // Sales entries (the SALEENT header joined to accitrans lines) are read only
                    // when indversion is 1. With any other value, this block adds no rows at all.
                    if (wh == string.Empty)
                    {
                        dt = MyTable.GetData(@"Select d.SEDATE as tdate, d.REFNO as docno, d.acname, t.unitcost, t.qty 
                        from SALEENT as d, accitrans as t 
                        where d.sentid=t.sentid and d." + rp_jb.SE_DATE + " between '" + dtf.ToString("yyyy-MM-dd") + "' and '" + dtt.ToString("yyyy-MM-dd 23:59:59") + "' and t.itemid=" + frmpar.itemid);
                    }
                    else
                    {
                        dt = MyTable.GetData(@"Select d.SEDATE as tdate, d.REFNO as docno, d.acname, t.unitcost, t.qty 
                        from SALEENT as d, accitrans as t 
                        where d.sentid=t.sentid and d." + rp_jb.SE_DATE + " between '" + dtf.ToString("yyyy-MM-dd") + "' and '" + dtt.ToString("yyyy-MM-dd 23:59:59") + "' and t.itemid=" + frmpar.itemid + " and d.dowho='" + whsql + "'");
                    }
                    if (dt.Rows.Count > 0)
                    {
                        for (int i = 0; i < dt.Rows.Count; i++)
                        {
                            // Sales-entry quantities are handled like sales, with the quantity in
                            // TRANUNITCOST and TRANQTY at zero.
                            bal -= (Double)dt.Rows[i]["qty"];
                            DataRow dr = dt_rep.NewRow();
                            DateTime dtx = (DateTime)dt.Rows[i]["tdate"];

                            dr[rp_generalstockmove.COMPNAME] = ProgSettings.compname;
                            dr[rp_generalstockmove.ITEMID] = frmpar.itemid;
                            dr[rp_generalstockmove.ITEMCODE] = it.itemcode;
                            dr[rp_generalstockmove.ITEMNAME] = it.itemname;
                            dr[rp_generalstockmove.DOCNO] = dt.Rows[i]["docno"];
                            dr[rp_generalstockmove.DOCDATE] = dtx.ToString(ProgSettings.datefmt);
                            dr[rp_generalstockmove.DOCTYPE] = "SALES-ENTRY";
                            dr[rp_generalstockmove.TRANQTY] = 0;
                            dr[rp_generalstockmove.TRANUNITCOST] = dt.Rows[i]["qty"];
                            dt_rep.Rows.Add(dr);
                        }
                    }
                }

                //stock adjusted
                if (wh == string.Empty)
                {
                    // Adjustment notes come from adjnote and aditem and are filtered on the column
                    // named by att_fld.REFDATE, with drefdate reported as tdate.
                    dt = MyTable.GetData(@"Select d.drefdate as tdate, d.refno as docno, d.remarks, t.unitcost, t.qty 
                    from adjnote as d, aditem as t 
                    where d.adjnid=t.adjnid and d." + att_fld.REFDATE + " between '" + dtf.ToString("yyyy-MM-dd") + "' and '" + dtt.ToString("yyyy-MM-dd 23:59:59") + "' and t.itemid=" + frmpar.itemid);
                }
                else
                {
                    dt = MyTable.GetData(@"Select d.drefdate as tdate, d.refno as docno, d.remarks, t.unitcost, t.qty 
                    from adjnote as d, aditem as t 
                    where d.adjnid=t.adjnid and d." + att_fld.REFDATE + " between '" + dtf.ToString("yyyy-MM-dd") + "' and '" + dtt.ToString("yyyy-MM-dd 23:59:59") + "' and t.itemid=" + frmpar.itemid + " and d.dowho='" + whsql + "'");
                }
                if (dt.Rows.Count > 0)
                {
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        // The adjustment quantity is taken exactly as stored, with its sign, and
                        // written into TRANQTY beside the receipts. A stored negative quantity
                        // therefore appears in TRANQTY as a negative value, not in the outgoing
                        // column.
                        bal += (Double)dt.Rows[i]["qty"];
                        DataRow dr = dt_rep.NewRow();
                        DateTime dtx = (DateTime)dt.Rows[i]["tdate"];

                        dr[rp_generalstockmove.COMPNAME] = ProgSettings.compname;
                        dr[rp_generalstockmove.ITEMID] = frmpar.itemid;
                        dr[rp_generalstockmove.ITEMCODE] = it.itemcode;
                        dr[rp_generalstockmove.ITEMNAME] = it.itemname;
                        dr[rp_generalstockmove.DOCNO] = dt.Rows[i]["docno"];
                        dr[rp_generalstockmove.DOCDATE] = dtx.ToString(ProgSettings.datefmt);
                        dr[rp_generalstockmove.DOCTYPE] = "ADJUSTMENT";
                        dr[rp_generalstockmove.TRANQTY] = dt.Rows[i]["qty"];
                        dr[rp_generalstockmove.TRANUNITCOST] = 0;
                        dt_rep.Rows.Add(dr);
                    }
                }

                //ultimate pos
                if (ProgSettings.ulti == 1)
                {
                    // POS sales (VSO/VSITEMS) and takeaway sales (TAKEAWAY/TAITEMS) are read only
                    // when ulti is 1. The POS query is filtered on rp_jb.VSALES_DATE and the
                    // takeaway query on rp_jb.TASALES_DATE.
                    if (wh == string.Empty)
                    {
                        dt = MyTable.GetData(@"SELECT d.VSODATE AS tdate, d.REFNO AS docno, d.acname, t.unitcost, t.qty 
                        FROM VSO AS d, VSITEMS AS t 
                        WHERE d.vsoid=t.vsoid and d." + rp_jb.VSALES_DATE + " between '" + dtf.ToString("yyyy-MM-dd") + "' and '" + dtt.ToString("yyyy-MM-dd 23:59:59") + "' and t.itemid=" + frmpar.itemid);
                    }
                    else
                    {
                        dt = MyTable.GetData(@"SELECT d.VSODATE AS tdate, d.REFNO AS docno, d.acname, t.unitcost, t.qty 
                        FROM VSO AS d, VSITEMS AS t 
                        WHERE d.vsoid=t.vsoid and d." + rp_jb.VSALES_DATE + " between '" + dtf.ToString("yyyy-MM-dd") + "' and '" + dtt.ToString("yyyy-MM-dd 23:59:59") + "' and t.itemid=" + frmpar.itemid + " and d.dowho='" + whsql + "'");
                    }
                    if (dt.Rows.Count > 0)
                    {
                        for (int i = 0; i < dt.Rows.Count; i++)
                        {
                            bal -= (Double)dt.Rows[i]["qty"];
                            DataRow dr = dt_rep.NewRow();
                            DateTime dtx = (DateTime)dt.Rows[i]["tdate"];

                            dr[rp_generalstockmove.COMPNAME] = ProgSettings.compname;
                            dr[rp_generalstockmove.ITEMID] = frmpar.itemid;
                            dr[rp_generalstockmove.ITEMCODE] = it.itemcode;
                            dr[rp_generalstockmove.ITEMNAME] = it.itemname;
                            dr[rp_generalstockmove.DOCNO] = dt.Rows[i]["docno"];
                            dr[rp_generalstockmove.DOCDATE] = dtx.ToString(ProgSettings.datefmt);
                            // POS rows follow the outgoing layout, with the quantity in
                            // TRANUNITCOST.
                            dr[rp_generalstockmove.DOCTYPE] = "POS";
                            dr[rp_generalstockmove.TRANQTY] = 0;
                            dr[rp_generalstockmove.TRANUNITCOST] = dt.Rows[i]["qty"];
                            dt_rep.Rows.Add(dr);
                        }
                    }
                    //ultimate takeaway
                    if (wh == string.Empty)
                    {
                        // The takeaway query selects cardname where the other sales queries select
                        // acname, but neither column is copied into the report row.
                        dt = MyTable.GetData(@"SELECT d.TADATE AS tdate, d.REFNO AS docno, d.cardname, t.unitcost, t.qty 
                        FROM TAKEAWAY AS d, TAITEMS AS t 
                        WHERE d.taid=t.taid and d." + rp_jb.TASALES_DATE + " between '" + dtf.ToString("yyyy-MM-dd") + "' and '" + dtt.ToString("yyyy-MM-dd 23:59:59") + "' and t.itemid=" + frmpar.itemid);
                    }
                    else
                    {
                        dt = MyTable.GetData(@"SELECT d.TADATE AS tdate, d.REFNO AS docno, d.cardname, t.unitcost, t.qty 
                        FROM TAKEAWAY AS d, TAITEMS AS t 
                        WHERE d.taid=t.taid and d." + rp_jb.TASALES_DATE + " between '" + dtf.ToString("yyyy-MM-dd") + "' and '" + dtt.ToString("yyyy-MM-dd 23:59:59") + "' and t.itemid=" + frmpar.itemid + " and d.dowho='" + whsql + "'");
                    }
                    if (dt.Rows.Count > 0)
                    {
                        for (int i = 0; i < dt.Rows.Count; i++)
                        {
                            bal -= (Double)dt.Rows[i]["qty"];
                            DataRow dr = dt_rep.NewRow();
                            DateTime dtx = (DateTime)dt.Rows[i]["tdate"];

                            dr[rp_generalstockmove.COMPNAME] = ProgSettings.compname;
                            dr[rp_generalstockmove.ITEMID] = frmpar.itemid;
                            dr[rp_generalstockmove.ITEMCODE] = it.itemcode;
                            dr[rp_generalstockmove.ITEMNAME] = it.itemname;
                            dr[rp_generalstockmove.DOCNO] = dt.Rows[i]["docno"];
                            dr[rp_generalstockmove.DOCDATE] = dtx.ToString(ProgSettings.datefmt);
                            // Takeaway rows are outgoing as well: TRANQTY is zero and the quantity
                            // sits in TRANUNITCOST.
                            dr[rp_generalstockmove.DOCTYPE] = "TAKEAWAY";
                            dr[rp_generalstockmove.TRANQTY] = 0;
                            dr[rp_generalstockmove.TRANUNITCOST] = dt.Rows[i]["qty"];
                            dt_rep.Rows.Add(dr);
                        }
                    }
                }

                // Rows were added grouped by source, in the order the queries ran. Sorting the
                // DefaultView on DOCDATE orders them by the stored date value while the underlying
                // Rows collection keeps its insertion order.
                dt_rep.DefaultView.Sort = rp_generalstockmove.DOCDATE;
                // The empty check comes after all sources have been read, so the warning appears
                // only when every enabled query returned nothing for the item, period and store.
                // In that case the method returns before showing the report.
                if (dt_rep.Rows.Count <= 0) { Msg.Warning("No Transactions. Please try another criteria."); return; }

                // The two string arrays are paired by index: the caption "Period" takes the
                // dialog's periodtext and "Store" takes the raw, unescaped store name wh, which
                // may be empty or null when no store was chosen.
                Reporter.Show(dt_rep, rp_generalstockmove.TABLENAME, "Stock Movement", new string[] { "Period", "Store" }, new string[] { frmpar.periodtext, wh });
            }

            // Reached after the report is shown or after the dialog is dismissed without OK, so
            // the dialog is closed on both of those paths.
            frmpar.Close();
        }
    }
}
