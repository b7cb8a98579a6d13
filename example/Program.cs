/*
 * Reads a DataSet from the XML file named by the first argument and lays out one Page over it: a
 * single-field Item per column of the first table, and, where a second table exists, one TableItem
 * with a field per column. The page is shown in a PageControl that fills a form, with a Print
 * button that prints it as a one-page list. Main, GetDataTable and the click handler share the
 * static dataSet and page.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace GALRIVAN.PrintingDesign.Example
{
    /// <summary>
    /// Host of the designer: lays out one page over the tables of DATA.xml, shows it in a
    /// PageControl and prints it. Usage: Example.exe DATA.xml [IMAGE]
    /// </summary>
    public class Program
    {
        private static DataSet dataSet = new DataSet();
        private static Page page = new Page();

        [STAThread]
        public static void Main(string[] args)
        {
            // With no argument, args[0] throws; an XML file that yields no table makes Tables[0]
            // throw.
            dataSet.ReadXml(args[0]);
            page.DataTable = dataSet.Tables[0];
            if (args.Length > 1)
            {
                page.BackgroundImage = Image.FromFile(args[1]);
            }

            // Each item sits 25 below the previous one: with three columns they land at 20, 45 and
            // 70, and y ends at 95.
            int y = 20;
            foreach (DataColumn column in dataSet.Tables[0].Columns)
            {
                Item item = new Item(column.ColumnName);
                item.DataField = column.ColumnName;
                item.Position = new Point(20, y);
                item.Height = 15;
                page.AddItem(item);
                y += 25;
            }

            if (dataSet.Tables.Count > 1)
            {
                DataTable table = dataSet.Tables[1];
                TableItem tableItem = new TableItem(table.TableName);
                tableItem.DataSourceDesign = new DataSource();
                tableItem.DataSourceDesign.Name = table.TableName;
                tableItem.DataTable = table;
                // Placed 20 below the next free slot, so with three columns above it the table
                // item starts at y 115.
                tableItem.Position = new Point(20, y + 20);
                tableItem.Height = 15;
                // 75 per column matches the default Width of each TableItemField, so four columns
                // give 300.
                tableItem.Width = 75 * table.Columns.Count;

                foreach (DataColumn column in table.Columns)
                {
                    TableItemField field = new TableItemField();
                    field.DataField = column.ColumnName;
                    tableItem.Items.Add(field);
                }
                page.AddItem(tableItem);
            }

            PageControl pageControl = new PageControl();
            pageControl.Dock = DockStyle.Fill;
            pageControl.GetDataTableDelegate = new GetDataTable(GetDataTable);
            pageControl.Page = page;

            Button printButton = new Button();
            printButton.Text = "Print";
            printButton.Dock = DockStyle.Bottom;
            printButton.Click += new EventHandler(printButton_Click);

            Form form = new Form();
            form.Text = "PrintingDesign example";
            form.Size = new Size(740, 760);
            form.Controls.Add(pageControl);
            // Added after the PageControl, the button is docked first and takes the bottom strip;
            // the Fill control gets the rest.
            form.Controls.Add(printButton);
            Application.Run(form);
        }

        /// <summary>
        /// The table that the data source names; the first table where there is none.
        /// </summary>
        static DataTable GetDataTable(DataSource dataSource)
        {
            if (dataSource == null)
            {
                return dataSet.Tables[0];
            }
            // A name with no matching table yields null from the DataTableCollection indexer.
            return dataSet.Tables[dataSource.Name];
        }

        static void printButton_Click(object sender, EventArgs e)
        {
            List<Page> pages = new List<Page>();
            pages.Add(page);
            new PrintDoc(pages).Print();
        }
    }
}
