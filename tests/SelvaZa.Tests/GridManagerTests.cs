/*
 * Tests GridManager, which lays out a FlexCell Grid from comma-separated titles, field names and
 * widths and, when given a BraviTia.Entity, stores the grid's rows as table records. Each test
 * builds a grid with the Lines or Items helpers or by hand, types cells with Row, calls
 * GridManager methods, then checks the grid or the rows read back through DataLayer. The header
 * sits in row 0, or in row 1 with SuperHeader, and data rows follow it. Column 0 carries no field
 * and takes serial numbers from UpdateSrNo.
 */
using System.Data;
using FlexCell;
using Xunit;

namespace SelvaZa.Tests
{
    /// <summary>
    /// GridManager on a FlexCell grid, storing through BraviTia.Entity, as a document form uses it.
    /// </summary>
    public class GridManagerTests : DbTest
    {
        /// <summary>
        /// DbTest empties both tables with RESTART IDENTITY, so every test starts with no rows and
        /// new keys count from 1, which the assertions on expid and invid rely on.
        /// </summary>
        public GridManagerTests() : base("fiitem", "expaccount")
        {
        }

        /// <summary>
        /// Builds an expaccount grid of column 0 plus three field columns, with one header row or
        /// two when SuperHeader is set; rowidx is passed on to GridManager as it stands.
        /// </summary>
        private static GridManager Lines(Grid grid, BraviTia.Entity table, int rowidx, bool superHeader = false)
        {
            grid.Cols = 4;
            grid.Rows = superHeader ? 2 : 1;
            GridManager gm = new GridManager(grid, table, rowidx);
            gm.SuperHeader = superHeader;
            gm.Titles = "Key,Name,Group";
            gm.Columns = "expid,expname,egid";
            gm.Widths = "40,120,60";
            // Init writes titles and field names into the header row before New adds the first
            // blank data row, so a SuperHeader grid has 3 rows when this returns.
            gm.Init();
            gm.New();
            return gm;
        }

        /// <summary>
        /// An item grid of three columns, laid out by Init, with no table behind it.
        /// </summary>
        private static GridManager Items(Grid grid, string titles = "Code,Price,Qty")
        {
            grid.Cols = 4;
            grid.Rows = 1;
            // With no entity the grid can be laid out and validated but not stored; Init is left
            // to the caller so MaxLengths can be set first.
            GridManager gm = new GridManager(grid);
            gm.Titles = titles;
            gm.Columns = "itemcode,price,quantity";
            gm.Widths = "80,60,50";
            return gm;
        }

        /// <summary>
        /// Rows grow only when row is past the end, so a test can type the row just after the last
        /// one; cells fill from column 1, leaving column 0 free.
        /// </summary>
        private static void Row(Grid grid, int row, params string[] cells)
        {
            if (grid.Rows <= row)
                grid.Rows = row + 1;
            for (int c = 0; c < cells.Length; c++)
                grid.Cell(row, c + 1).Text = cells[c];
        }

        [Fact]
        public void SaveStoresEachLineWithTheDocumentKey()
        {
            Grid grid = new Grid();
            grid.Cols = 5;
            grid.Rows = 1;
            // The FIDetail's invid of 7 is copied by Save into every stored fiitem row; five grid
            // columns hold column 0 and four fields.
            GridManager gm = new GridManager(grid, new FIDetail { invid = 7 }, 0);
            gm.Titles = "Code,Price,Qty,Total";
            gm.Columns = "itemcode,price,quantity,totalamt";
            gm.Widths = "80,60,60,60";
            gm.Init();
            gm.New();
            // Cells are typed as text: Save stores "2.5" as 2.5 and "10" as 10.0, which read back
            // as doubles.
            Row(grid, 1, "A01", "2.5", "4", "10");
            Row(grid, 2, "B02", "3", "1", "3");

            Assert.True(gm.Save());

            DataTable dt = DataLayer.GetTable("SELECT invid, itemcode, price, quantity, totalamt FROM fiitem ORDER BY itemcode");
            Assert.Equal(2, dt.Rows.Count);
            Assert.Equal(7, dt.Rows[0]["invid"]);
            Assert.Equal("A01", dt.Rows[0]["itemcode"]);
            Assert.Equal(2.5, dt.Rows[0]["price"]);
            Assert.Equal(10.0, dt.Rows[0]["totalamt"]);
            Assert.Equal(7, dt.Rows[1]["invid"]);
            Assert.Equal(3.0, dt.Rows[1]["price"]);
        }

        [Fact]
        public void EditLoadsStoredRowsAndUpdateInsertsNewOnesAndUpdatesTheOthers()
        {
            Grid grid = new Grid();
            // A key of "0" in the expid column marks a row as not yet stored, so Save inserts both
            // rows and the database numbers them 1 and 2.
            GridManager gm = Lines(grid, new ExpAccount { compid = 1 }, 1);
            Row(grid, 1, "0", "Taxi", "3");
            Row(grid, 2, "0", "Fuel", "3");
            gm.Save();

            Grid grid2 = new Grid();
            int extra = 0;
            GridManager gm2 = Lines(grid2, new ExpAccount { compid = 1 }, 1);
            // EditGridExtra fires once for each loaded row with that row's index, so rows 1 and 2
            // add up to 3.
            gm2.EditGridExtra += delegate (object sender, int row) { extra += row; };
            // Edit loads every expaccount row whose compid is 1, putting its key in column 1, so
            // the grid holds the header and the two stored rows.
            gm2.Edit("expid", "compid", 1);
            Assert.Equal(3, grid2.Rows);
            Assert.Equal("1", grid2.Cell(1, 1).Text);
            Assert.Equal("Taxi", grid2.Cell(1, 2).Text);
            Assert.Equal("Fuel", grid2.Cell(2, 2).Text);
            Assert.Equal(3, extra);

            // Row 1 keeps key 1 and is updated to Cab, row 2 is updated unchanged, and the new row
            // 3 with key 0 is inserted as key 3, taking compid 1 from the entity.
            grid2.Cell(1, 2).Text = "Cab";
            Row(grid2, 3, "0", "Rail", "4");
            gm2.Update();

            DataTable dt = DataLayer.GetTable("SELECT expid, expname, egid, compid FROM expaccount ORDER BY expid");
            Assert.Equal(3, dt.Rows.Count);
            Assert.Equal("Cab", dt.Rows[0]["expname"]);
            Assert.Equal("Fuel", dt.Rows[1]["expname"]);
            Assert.Equal("Rail", dt.Rows[2]["expname"]);
            Assert.Equal(4, dt.Rows[2]["egid"]);
            Assert.Equal(1, dt.Rows[2]["compid"]);

            // With no match the grid keeps its rows.
            gm2.Edit("expid", "compid", 9);
            Assert.Equal(4, grid2.Rows);
        }

        [Fact]
        public void DeleteRowDeletesTheStoredRecordAndLeavesABlankRowAtTheEnd()
        {
            Grid grid = new Grid();
            GridManager gm = Lines(grid, new ExpAccount { compid = 1 }, 1);
            Row(grid, 1, "0", "Taxi", "3");
            Row(grid, 2, "0", "Fuel", "3");
            gm.Save();
            // Reloading puts the stored keys 1 and 2 into the grid, and DeleteRow uses them to
            // find the record to delete.
            gm.Edit("expid", "compid", 1);

            // Deleting row 1 removes the Taxi record and its row, so Fuel moves up and the grid
            // keeps the header plus one row.
            gm.DeleteRow(1);
            Assert.Equal(2, grid.Rows);
            Assert.Equal("Fuel", grid.Cell(1, 2).Text);
            Assert.Equal(1, DataLayer.GetTable("SELECT * FROM expaccount").Rows.Count);

            // Deleting the last data row still leaves one blank row after the header, so the grid
            // stays at 2 rows.
            gm.DeleteRow(1);
            Assert.Equal(0, DataLayer.GetTable("SELECT * FROM expaccount").Rows.Count);
            Assert.Equal(2, grid.Rows);
            Assert.Equal(string.Empty, grid.Cell(1, 2).Text);

            // A row never stored (key 0) leaves the database alone.
            ExpAccount other = new ExpAccount { expname = "Kept", compid = 1 };
            // The identity is not reset, so this record gets key 3 and no grid row refers to it.
            other.Insert();
            // Row 1 now carries key 0, so deleting it touches no stored record and the count stays
            // at 1.
            Row(grid, 1, "0", "New", "1");
            gm.DeleteRow(1);
            Assert.Equal(1, DataLayer.GetTable("SELECT * FROM expaccount").Rows.Count);
        }

        [Fact]
        public void SuperHeaderMovesHeaderToRow1AndDataToRow2()
        {
            Grid grid = new Grid();
            GridManager gm = Lines(grid, new ExpAccount { compid = 1 }, 1, true);
            Assert.Equal("Name", grid.Cell(1, 2).Text);
            // The header row's Tag holds the field name, while Text holds the title.
            Assert.Equal("expname", grid.Cell(1, 2).Tag);
            Assert.Equal(3, grid.Rows);
            Row(grid, 2, "0", "Taxi", "3");
            Row(grid, 3, "0", "Fuel", "3");
            gm.Save();

            Grid grid2 = new Grid();
            GridManager gm2 = Lines(grid2, new ExpAccount { compid = 1 }, 1, true);
            gm2.Edit("expid", "compid", 1);
            Assert.Equal(4, grid2.Rows);
            Assert.Equal("Taxi", grid2.Cell(2, 2).Text);
            // GetTotal sums column 3 (egid) over the data rows only, 3 + 3 = 6.0; the title row
            // above them is not added.
            Assert.Equal(6.0, gm2.GetTotal(3));
            // With SuperHeader the serial numbers come out as 2 and 3, the same as the grid row
            // indexes, where the grid without SuperHeader below gets 1 and 2.
            gm2.UpdateSrNo(0);
            Assert.Equal("2", grid2.Cell(2, 0).Text);
            Assert.Equal("3", grid2.Cell(3, 0).Text);

            grid2.Cell(3, 2).Text = "Rail";
            gm2.Update();
            // Deleting row 2 removes Taxi (key 1) and moves Rail up; the second delete removes the
            // last data row and leaves a blank, so 2 header rows plus 1 remain.
            gm2.DeleteRow(2);
            Assert.Equal("Rail", DataLayer.GetRow("SELECT expname FROM expaccount")[0]);
            gm2.DeleteRow(2);
            Assert.Equal(3, grid2.Rows);
        }

        [Fact]
        public void LoadReadsOneRecordByItsKeyAsPaymentsDoes()
        {
            // invheader is not among the tables DbTest empties, so it is truncated here to make
            // the two inserts return keys 1 and 2.
            DataLayer.Execute("TRUNCATE invheader RESTART IDENTITY");
            InvHeader first = new InvHeader { netamount = 250.5 };
            InvHeader second = new InvHeader { netamount = 99 };
            Assert.Equal(1, first.Insert());
            Assert.Equal(2, second.Insert());

            InvHeader loaded = new InvHeader();
            loaded.Load(2);
            Assert.Equal(99.0, loaded.netamount);
            loaded.Load(1);
            Assert.Equal(250.5, loaded.netamount);
            // No record has key 7, so Load leaves the values from the last load in place and
            // netamount stays 250.5.
            loaded.Load(7);
            Assert.Equal(250.5, loaded.netamount);
        }

        [Fact]
        public void InitLaysOutTheColumnsAndStopsWithAWarningWhenCountsDiffer()
        {
            Grid grid = new Grid();
            GridManager gm = Items(grid);
            // Set before Init, so Init applies one maximum length to each field column: 10, 8 and
            // 6 to columns 1, 2 and 3.
            gm.MaxLengths = "10,8,6";
            gm.Init();
            Assert.Equal("Price", grid.Cell(0, 2).Text);
            Assert.Equal("quantity", grid.Cell(0, 3).Tag);
            // Widths map to columns from 1, so the first width, 80, goes to column 1.
            Assert.Equal(80, grid.Column(1).Width);
            Assert.Equal(6, grid.Column(3).MaxLength);

            // SetType sets column 2's mask, decimal length and format, and the column also turns
            // right-aligned.
            gm.SetType(2, MaskEnum.Double, 2, "0.00");
            gm.SetLocked(3, true);
            Assert.Equal(MaskEnum.Double, grid.Column(2).Mask);
            Assert.Equal(2, grid.Column(2).DecimalLength);
            Assert.Equal("0.00", grid.Column(2).FormatString);
            Assert.Equal(AlignmentEnum.RightCenter, grid.Column(2).Alignment);
            Assert.True(grid.Column(3).Locked);

            Grid bad = new Grid();
            // Two titles for three columns: Init shows one warning and stops before writing the
            // header, so cell (0, 1) stays unset.
            GridManager gmBad = Items(bad, "Code,Price");
            // AnswerMessage queues one handler that closes the next message box and keeps its text
            // in Messages.
            using (Dialogs d = new Dialogs().AnswerMessage())
            {
                gmBad.Init();
                Assert.Equal("gridettings are not correct", d.Messages[0]);
            }
            Assert.Equal(string.Empty, bad.Cell(0, 1).Text);
        }

        [Fact]
        public void ValidataRefusesNoRowsAndEmptyMandatoryCellsNamingTheColumn()
        {
            Grid grid = new Grid();
            GridManager gm = Items(grid);
            gm.Init();
            gm.SetType(2, MaskEnum.Double, 0, string.Empty);
            gm.SetMandatory(new int[] { 1, 2 });
            // One row means only the header, so both validators report that no row exists, one
            // message each.
            grid.Rows = 1;

            using (Dialogs d = new Dialogs().AnswerMessage().AnswerMessage())
            {
                Assert.False(gm.Validata());
                Assert.False(gm.ValidataNoCheck());
                Assert.Equal(new[] { "no row exists", "no row exists" }, d.Messages);
            }

            gm.New();
            // Price "0" in the Double column 2 counts as empty, so the message names Price after
            // its fixed text, followed by a comma.
            Row(grid, 1, "A01", "0", "1");
            using (Dialogs d = new Dialogs().AnswerMessage().AnswerMessage())
            {
                Assert.False(gm.Validata());
                Assert.False(gm.ValidataNoCheck());
                Assert.Equal("Following columns contains empty rowPrice,", d.Messages[0]);
                Assert.Equal(d.Messages[0], d.Messages[1]);
            }

            // A Code of one space counts as empty for ValidataNoCheck, which then names Code.
            Row(grid, 1, " ", "2.5", "1");
            using (Dialogs d = new Dialogs().AnswerMessage())
            {
                Assert.False(gm.ValidataNoCheck());
                Assert.Equal("Following columns contains empty rowCode,", d.Messages[0]);
            }

            // Qty may stay empty because only columns 1 and 2 are mandatory.
            Row(grid, 1, "A01", "2.5", "");
            Assert.True(gm.Validata());
            Assert.True(gm.ValidataNoCheck());

            // Without mandatory[0], Validata checks the first row's column 2; NoCheck does not.
            Grid grid2 = new Grid();
            GridManager gm2 = Items(grid2);
            gm2.Init();
            gm2.New();
            // Column 2 of the first row is empty: Validata reports that no row exists, while
            // ValidataNoCheck, with no mandatory columns set, passes.
            Row(grid2, 1, "A01", "", "1");
            using (Dialogs d = new Dialogs().AnswerMessage())
            {
                Assert.False(gm2.Validata());
                Assert.Equal("no row exists", d.Messages[0]);
            }
            Assert.True(gm2.ValidataNoCheck());
        }

        [Fact]
        public void FillRowsGetTotalExistsFillAndUpdateSrNoWorkOnTheDataRows()
        {
            Grid grid = new Grid();
            grid.Cols = 4;
            // No titles and no Init: the grid has only the row that New leaves.
            GridManager gm = new GridManager(grid);
            gm.New();
            DataTable dt = new DataTable();
            dt.Columns.Add("itemcode");
            dt.Columns.Add("price", typeof(double));
            dt.Rows.Add("A01", 2.5);
            dt.Rows.Add("B02", 4.0);

            // Each table row fills one grid row, itemcode into column 1 and price into column 3,
            // replacing the blank row, so the grid has the header plus 2 rows and column 3 totals
            // 2.5 + 4.0 = 6.5.
            gm.FillRows(dt, "1,3", "itemcode,price");
            Assert.Equal(3, grid.Rows);
            Assert.Equal("B02", grid.Cell(2, 1).Text);
            Assert.Equal(6.5, gm.GetTotal(3));

            // Exists pairs each column with a value: column 1 "B02" with column 3 "4" matches the
            // stored 4.0, and "2.5" does not; given fewer values than columns, it returns true and
            // shows one message.
            Assert.True(gm.Exists("1,3", "B02,4"));
            Assert.False(gm.Exists("1,3", "B02,2.5"));
            using (Dialogs d = new Dialogs().AnswerMessage())
            {
                Assert.True(gm.Exists("1,3", "B02"));
                Assert.Single(d.Messages);
            }

            // Fill(2, ...) writes into column 2 of every data row and leaves the header alone;
            // Fill(1, 2, ...) then overwrites just row 1.
            gm.Fill(2, "kg");
            gm.Fill(1, 2, "box");
            Assert.Equal("box", grid.Cell(1, 2).Text);
            Assert.Equal("kg", grid.Cell(2, 2).Text);
            Assert.Equal(string.Empty, grid.Cell(0, 2).Text);

            gm.UpdateSrNo(0);
            Assert.Equal("1", grid.Cell(1, 0).Text);
            Assert.Equal("2", grid.Cell(2, 0).Text);

            // An empty table leaves only the header row.
            gm.FillRows(new DataTable(), "1", "itemcode");
            Assert.Equal(1, grid.Rows);
        }
    }
}
