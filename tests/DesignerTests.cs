/*
 * xUnit tests that drive a PageControl shown in a form, using the Designer helpers to send mouse
 * events to item views and to find controls by name. They check that PageView mirrors the page's
 * items and size, that a click selects one item and a drag moves it, and that both editors write
 * straight into the items. Lookup stands in for the host's table lookup and records what it was
 * asked for; Fail makes the lookup throw.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Xunit;

namespace GALRIVAN.PrintingDesign.Tests
{
    public class DesignerTests
    {
        /// <summary>
        /// Set by Lookup, so a test can check which data source the editor asked for.
        /// </summary>
        private DataSource asked = null;

        /// <summary>
        /// Each call builds a fresh table whose two columns are Number and then Notes, so Notes is
        /// at index 1.
        /// </summary>
        DataTable Lookup(DataSource dataSource)
        {
            asked = dataSource;
            DataTable table = new DataTable();
            table.Columns.Add("Number");
            table.Columns.Add("Notes");
            return table;
        }

        DataTable Fail(DataSource dataSource)
        {
            throw new InvalidOperationException("no such source");
        }

        static Item NewItem(string name, int x, int y)
        {
            Item item = new Item(name);
            item.Position = new Point(x, y);
            // Number is a column of Lookup's table, so the item's field is among those the combo
            // box lists.
            item.DataField = "Number";
            return item;
        }

        [Fact]
        public void PageViewMirrorsThePage()
        {
            Page page = new Page();
            Item item = NewItem("a", 30, 40);
            item.Height = 12;
            page.AddItem(item);
            PageView view = Designer.Find<PageView>(Designer.Show(page, null), "pageView");

            Assert.Equal(new Size(480, 680), view.Size);
            Assert.IsType<ItemView>(item.Tag);
            Assert.Same(view, ((Control)item.Tag).Parent);
            // Width is never set on the item, so the 75 here is its default width.
            Assert.Equal(new Rectangle(30, 40, 75, 12), ((Control)item.Tag).Bounds);

            TableItem table = new TableItem("t");
            page.AddItem(table);
            Assert.IsType<TableItemView>(table.Tag);
            Assert.Same(view, ((Control)table.Tag).Parent);
            page.RemoveItem(item);
            // Removing an item takes its view off the PageView, while the item keeps the view in
            // its Tag.
            Assert.Null(((Control)item.Tag).Parent);
            page.Clear();
            Assert.Empty(view.Controls);

            page.BackgroundImage = new Bitmap(1000, 1000);
            Assert.Equal(new Size(680, 680), view.Size);
            Assert.Same(page.BackgroundImage, view.BackgroundImage);
            page.Height = 700;
            // The view's size is checked only after RaiseSizeChanged, which is raised by hand
            // after Height is set.
            page.RaiseSizeChanged();
            Assert.Equal(new Size(680, 700), view.Size);

            page.AddItem(item);
            // Clearing Page takes every item view and the background off the view.
            view.Page = null;
            Assert.Empty(view.Controls);
            Assert.Null(view.BackgroundImage);
        }

        [Fact]
        public void ClickSelectsOneItemAndDragMovesIt()
        {
            Page page = new Page();
            Item a = NewItem("a", 10, 10);
            Item b = NewItem("b", 10, 50);
            page.AddItem(a);
            page.AddItem(b);
            PageControl control = Designer.Show(page, null);

            Designer.Click(a);
            Assert.True(a.Selected);
            Assert.Same(a, Designer.Find<ItemProperty>(control, "ItemProperty").Entity);
            Designer.Click(b);
            Assert.False(a.Selected);
            Assert.True(b.Selected);
            Assert.Same(b, Designer.Find<ItemProperty>(control, "ItemProperty").Entity);

            Designer.Mouse(b, "OnMouseDown", 5, 5);
            // Press at (5,5) and move to (25,15): the offset (20,10) moves b from (10,50) to
            // (30,60), and its view moves with it.
            Designer.Mouse(b, "OnMouseMove", 25, 15);
            Assert.Equal(new Point(30, 60), b.Position);
            Assert.Equal(new Point(30, 60), ((Control)b.Tag).Location);
            // Moving back to the press point gives an offset of zero, so nothing moves.
            Designer.Mouse(b, "OnMouseMove", 5, 5);
            Designer.Mouse(b, "OnMouseUp", 5, 5);
            // After the button is released, moves no longer drag.
            Designer.Mouse(b, "OnMouseMove", 40, 40);
            Assert.Equal(new Point(30, 60), b.Position);
        }

        [Fact]
        public void ItemEditorPicksTheDataFieldFromTheHostsTable()
        {
            Page page = new Page();
            Item item = NewItem("a", 10, 10);
            item.DataSourceDesign = new DataSource();
            page.AddItem(item);
            PageControl control = Designer.Show(page, new GetDataTable(Lookup));

            Designer.Click(item);
            // Clicking makes the editor resolve the item's DataSourceDesign through the host
            // delegate.
            Assert.Same(item.DataSourceDesign, asked);
            ComboBox box = Designer.Find<ComboBox>(control, "dataFieldBox");
            Assert.Equal(2, box.Items.Count);
            Assert.Equal("Notes", box.Items[1]);
            Assert.Equal("Number", box.Text);
            box.Text = "Notes";
            Assert.Equal("Notes", item.DataField);

            // A new page resets the editor, so later edits in the box no longer reach the old
            // item.
            control.Page = new Page();
            box.Text = "Number";
            Assert.Equal("Notes", item.DataField);

            Item other = NewItem("b", 10, 10);
            page.AddItem(other);
            // Fail throws on lookup; the click is still expected to finish with an empty column
            // list.
            control.GetDataTableDelegate = new GetDataTable(Fail);
            control.Page = page;
            Designer.Click(other);
            Assert.Empty(Designer.Find<ComboBox>(control, "dataFieldBox").Items);
        }

        [Fact]
        public void TableEditorSetsHeightAndFields()
        {
            Page page = new Page();
            TableItem table = new TableItem("t");
            TableItemField kept = new TableItemField();
            kept.DataField = "Number";
            table.Items.Add(kept);
            page.AddItem(table);
            PageControl control = Designer.Show(page, new GetDataTable(Lookup));
            Designer.Click(table);

            Designer.Find<NumericUpDown>(control, "heightBox").Value = 20;
            Assert.Equal(20, table.Height);
            Assert.Equal(20, ((Control)table.Tag).Height);

            // Add appends a field and selects it, so the combo box lists the two columns of
            // Lookup's table.
            Designer.Find<Button>(control, "addButton").PerformClick();
            ComboBox box = Designer.Find<ComboBox>(control, "dataFieldBox");
            Assert.Equal(2, box.Items.Count);
            Assert.Equal("Notes", box.Items[1]);
            box.Text = "Notes";
            Designer.Find<NumericUpDown>(control, "widthBox").Value = 120;
            Assert.Equal(2, table.Items.Count);
            Assert.Equal("Notes", table.Items[1].DataField);
            Assert.Equal(120, table.Items[1].Width);
            Assert.Equal("Notes", Designer.Find<ListBox>(control, "fieldList").GetItemText(table.Items[1]));

            Designer.Find<ListBox>(control, "fieldList").SelectedIndex = 0;
            // Removing the first, selected field leaves only the added one, with its Notes
            // DataField.
            Designer.Find<Button>(control, "removeButton").PerformClick();
            Assert.Single(table.Items);
            Assert.Equal("Notes", table.Items[0].DataField);
        }
    }
}
