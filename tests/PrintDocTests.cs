/*
 * Prints pages through PrintDoc into PNG bytes and checks the result against prints of simpler
 * pages that should look the same. Helpers build one-column tables and two kinds of page: plain
 * items bound to the page's table, or one table item bound to its own source or to the page's
 * table. The cases cover date formats, fields the table lacks, a cell split into rows, a missing
 * table, and where page pixels land on the sheet.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.IO;
using Xunit;

namespace GALRIVAN.PrintingDesign.Tests
{
    /// <summary>
    /// Prints through PrintDoc into page images (one printer unit a pixel) and compares each with
    /// the print of a page that holds the expected text as it is.
    /// </summary>
    public class PrintDocTests
    {
        /// <summary>
        /// The preview controller keeps each printed page as an image and does not send it to a
        /// printer. Each image is saved as PNG so that sheets can be compared byte for byte.
        /// </summary>
        static List<byte[]> Print(PrintDoc doc)
        {
            PreviewPrintController controller = new PreviewPrintController();
            doc.PrintDocument.PrintController = controller;
            doc.Print();
            List<byte[]> sheets = new List<byte[]>();

            foreach (PreviewPageInfo info in controller.GetPreviewPageInfo())
            {
                MemoryStream stream = new MemoryStream();
                info.Image.Save(stream, ImageFormat.Png);
                sheets.Add(stream.ToArray());
            }
            return sheets;
        }

        static List<byte[]> Print(params Page[] pages)
        {
            return Print(new PrintDoc(new List<Page>(pages)));
        }

        /// <summary>
        /// Each value becomes one row of the single column.
        /// </summary>
        static DataTable Table(string column, Type type, params object[] values)
        {
            DataTable table = new DataTable();
            table.Columns.Add(column, type);

            foreach (object value in values)
            {
                table.Rows.Add(value);
            }
            return table;
        }

        /// <summary>
        /// Items are bound by field name to the page's table and placed 30 px apart, going down
        /// from (40, 40).
        /// </summary>
        static Page ItemPage(DataTable table, params string[] fields)
        {
            Page page = new Page();
            page.DataTable = table;

            for (int i = 0; i < fields.Length; i++)
            {
                Item item = new Item();
                item.DataField = fields[i];
                item.Position = new Point(40, 40 + 30 * i);
                page.AddItem(item);
            }
            return page;
        }

        /// <summary>
        /// ownSource chooses whether the table item reads from its own DataSource and table or from
        /// the page's table.
        /// </summary>
        static Page TablePage(DataTable table, bool ownSource)
        {
            Page page = new Page();
            TableItem tableItem = new TableItem();
            tableItem.Position = new Point(40, 100);
            TableItemField field = new TableItemField();
            field.DataField = "V";
            tableItem.Items.Add(field);
            page.AddItem(tableItem);

            if (ownSource)
            {
                tableItem.DataSourceDesign = new DataSource();
                tableItem.DataTable = table;
            }
            else
            {
                page.DataTable = table;
            }
            return page;
        }

        [Fact]
        public void PrintsEveryPageWithItsValues()
        {
            DataTable header = Table("Date", typeof(DateTime), new DateTime(2026, 3, 14));
            header.Columns.Add("Name");
            header.Rows[0]["Name"] = "Ann";
            // The header's Date column holds a DateTime, and the second page's own source has the
            // single cell a,b,c above d.
            List<byte[]> printed = Print(ItemPage(header, "Date", "Missing", "Name"), TablePage(Table("V", typeof(string), "a,b,c", "d"), true));

            DataTable expected = Table("Date", typeof(string), "2026/03/14");
            expected.Columns.Add("Name");
            expected.Rows[0]["Name"] = "Ann";
            Assert.Equal(2, printed.Count);
            // A DateTime field prints like the string 2026/03/14, and the field the table lacks
            // prints the same way on both pages.
            Assert.Equal(Print(ItemPage(expected, "Date", "Missing", "Name"))[0], printed[0]);
            // The cell a,b,c from the item's own source prints like the separate rows a, b, c from
            // the page's table.
            Assert.Equal(Print(TablePage(Table("V", typeof(string), "a", "b", "c", "d"), false))[0], printed[1]);
        }

        [Fact]
        public void TableDatesTakeTheShortFormatAndNoTablePrintsNothing()
        {
            DateTime date = new DateTime(2026, 3, 14);
            // A DateTime cell in a table prints the same as its short date string.
            Assert.Equal(Print(TablePage(Table("V", typeof(string), date.ToShortDateString()), false)), Print(TablePage(Table("V", typeof(DateTime), date), false)));
            // A table item with its own source but no table prints a sheet identical to an empty
            // page.
            Assert.Equal(Print(new Page()), Print(TablePage(null, true)));
        }

        [Fact]
        public void ScalesPositionsAndStretchesTheBackground()
        {
            Page page = ItemPage(Table("V", typeof(string), "X"), "V");
            page.Items[0].Position = new Point(240, 340);
            // The only dark ink is the X at (240, 340), so the smallest x and y among pixels with
            // red below 128 give its top-left corner. Both start at the sheet size, outside the
            // ranges, so a blank sheet fails.
            Bitmap sheet = new Bitmap(new MemoryStream(Print(page)[0]));
            int left = sheet.Width;
            int top = sheet.Height;

            for (int x = 0; x < sheet.Width; x++)
            {
                for (int y = 0; y < sheet.Height; y++)
                {
                    if (sheet.GetPixel(x, y).R < 128)
                    {
                        left = Math.Min(left, x);
                        top = Math.Min(top, y);
                    }
                }
            }
            // 240 px on a 480-pixel, 210 mm page is 105 mm, 413 hundredths of an inch.
            Assert.InRange(left, 413, 420);
            // The ranges allow for blank space inside the glyph's box.
            Assert.InRange(top, 585, 600);

            // Black pixels two in from opposite corners show that the background is stretched to
            // cover the whole sheet.
            Bitmap black = new Bitmap(1000, 1414);
            Graphics.FromImage(black).Clear(Color.Black);
            page.BackgroundImage = black;
            sheet = new Bitmap(new MemoryStream(Print(page)[0]));
            Assert.Equal(Color.Black.ToArgb(), sheet.GetPixel(2, 2).ToArgb());
            Assert.Equal(Color.Black.ToArgb(), sheet.GetPixel(sheet.Width - 3, sheet.Height - 3).ToArgb());
        }
    }
}
