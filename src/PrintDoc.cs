/*
 * Prints a list of Page objects through a PrintDocument, one page per PrintPage callback. Each
 * callback draws the page's background stretched over the sheet. It then draws each Item as one
 * text value and each TableItem as rows of text, scaling design coordinates by the page's Dpm and
 * this object's Dpm. pageIndex carries across callbacks to pick the next page and is reset after
 * the last one. The file also declares the delegate types used for the designer's item and value
 * events.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing.Printing;
using System.Drawing;


namespace GALRIVAN.PrintingDesign
{
    public delegate void ItemAdded(object sender, ItemEventArgs e);
    public delegate void ItemRemoved(object sender, ItemEventArgs e);
    public delegate void ItemClear(object sender, EventArgs e);
    public delegate void ValueChanged(object sender, EventArgs e);

    public class PrintDoc
    {
        private Font defaultFont = new Font("Verdana", 8);
        private Font largerFont = new Font("Verdana", 10);
        private Brush defaultBrush = Brushes.Black;
        /// <summary>
        /// Target units per millimetre: page positions are divided by the page's Dpm and then
        /// multiplied by this value.
        /// </summary>
        private double dpm = 3.937007874;
        private List<Page> pages = new List<Page>();
        private PrintDocument printDocument = new PrintDocument();
        /// <summary>
        /// Index of the page the next PrintPage callback will draw. This state is shared across the
        /// callbacks of one print job.
        /// </summary>
        private int pageIndex = 0;

        public Font DefaultFont
        {
            get { return defaultFont; }
            set { defaultFont = value; }
        }

        public Font LargerFont
        {
            get { return largerFont; }
            set { largerFont = value; }
        }

        public Brush DefaultBrush
        {
            get { return defaultBrush; }
            set { defaultBrush = value; }
        }

        public double Dpm
        {
            get { return dpm; }
            set { dpm = value; }
        }

        public List<Page> Pages
        {
            get { return pages; }
            set { pages = value; }
        }

        public PrintDocument PrintDocument
        {
            get { return printDocument; }
        }

        public PrintDoc(List<Page> pages)
        {
            this.pages = pages;
            printDocument.PrintPage += new PrintPageEventHandler(printDocument_PrintPage);
        }

        private Point ConvertToPrintPoint(Page page, Point point)
        {
            // With the default page Dpm of 480 / 210 ≈ 2.2857, an X of 100 becomes 43.75
            // millimetres. Multiplied by 3.937007874 that gives ≈ 172.24, which is truncated to
            // 172.
            int x = (int)(point.X / page.Dpm * dpm);
            int y = (int)(point.Y / page.Dpm * dpm);

            return new Point(x, y);
        }

        void printDocument_PrintPage(object sender, PrintPageEventArgs e)
        {
            Graphics g = e.Graphics;

            // Pages must hold at least one page when printing starts, because this index is read
            // before any check.
            Page page = pages[pageIndex];

            if (page.BackgroundImage != null)
            {
                g.DrawImage(page.BackgroundImage, e.PageBounds, new Rectangle(new Point(0, 0), page.BackgroundImage.Size), GraphicsUnit.Pixel);
            }

            foreach (AbstractItem item in page.Items)
            {
                if (item is Item)
                {
                    // An item with its own DataSourceDesign prints from its own DataTable; any
                    // other item uses the page's table.
                    DataTable dataTable = page.DataTable;

                    if (item.DataSourceDesign != null)
                    {
                        dataTable = item.DataTable;
                    }

                    Item innerItem = (Item)item;
                    string value = "";

                    // Only the first row is read. A missing table, column or row ends in the empty
                    // catch, and the empty string is still drawn. DateTime columns are reformatted
                    // with the application's DateFormat setting.
                    try
                    {
                        if (dataTable.Columns[innerItem.DataField].DataType.ToString().IndexOf("DateTime") >= 0)
                        {
                            value = GALRIVAN.Commons.Common.StringDate(GALRIVAN.Commons.Common.ParseDateTime("" + dataTable.Rows[0][innerItem.DataField]), GALRIVAN.Commons.Common.GetAppKey("DateFormat"));
                        }
                        else
                        {
                            value = "" + dataTable.Rows[0][innerItem.DataField];
                        }
                    }
                    catch
                    {
                    }

                    g.DrawString(value, defaultFont, defaultBrush, ConvertToPrintPoint(page, innerItem.Position));
                }

                if (item is TableItem)
                {
                    DataTable dataTable = page.DataTable;

                    if (item.DataSourceDesign != null)
                    {
                        dataTable = item.DataTable;
                    }

                    if (dataTable != null)
                    {
                        TableItem tableItem = (TableItem)item;
                        int x = tableItem.Position.X;
                        int y = tableItem.Position.Y;
                        int dy = 0;
                        int maxDy = 0;

                        foreach (DataRow row in dataTable.Rows)
                        {
                            foreach (TableItemField field in tableItem.Items)
                            {
                                string value = "";

                                try
                                {
                                    // A date cell prints as a single short-date line and leaves dy
                                    // at whatever the previous field set.
                                    if (dataTable.Columns[field.DataField].DataType + "" == "System.DateTime")
                                    {
                                        value = GALRIVAN.Commons.Common.ParseDateTime("" + row[field.DataField]).ToShortDateString();
                                        g.DrawString(value, defaultFont, defaultBrush, ConvertToPrintPoint(page, new Point(x, y)));
                                    }
                                    else
                                    {
                                        // A cell value is split at each comma into lines stacked
                                        // one row height apart. dy starts at minus the height, so
                                        // the first line sits at offset 0, and after n lines dy
                                        // equals (n - 1) times the height.
                                        string[] lines = (row[field.DataField] + "").Split(',');
                                        dy = -tableItem.Height;

                                        foreach (string line in lines)
                                        {
                                            dy += tableItem.Height;
                                            g.DrawString(line.Trim(), defaultFont, defaultBrush, ConvertToPrintPoint(page, new Point(x, y + dy)));
                                        }
                                    }

                                    maxDy = Math.Max(maxDy, dy);
                                }
                                catch
                                {
                                }

                                x += field.Width;
                            }

                            x = tableItem.Position.X;
                            // The next row moves down by one row height plus this row's tallest
                            // stack. With a height of 10 and a three-line cell, y moves down by 10
                            // + 20 = 30.
                            y += tableItem.Height + maxDy;
                            dy = 0;
                            maxDy = 0;
                        }
                    }
                }
            }

            // Resetting pageIndex after the last page lets the same PrintDoc print again starting
            // from the first page.
            if (pageIndex < pages.Count - 1)
            {
                pageIndex++;
                e.HasMorePages = true;
            }
            else
            {
                e.HasMorePages = false;
                pageIndex = 0;
            }
        }

        public void Print()
        {
            printDocument.Print();
        }
    }
}
