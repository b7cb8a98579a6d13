/*
 * Checks that Page raises its item events in call order, and that a background image and a width
 * in millimetres set its size and scale.
 */
using System;
using System.Drawing;
using Xunit;

namespace GALRIVAN.PrintingDesign.Tests
{
    public class PageTests
    {
        /// <summary>
        /// Each handler appends to this text, so it records which events fired and in what order.
        /// </summary>
        private string events = "";

        void page_ItemAdded(object sender, ItemEventArgs e)
        {
            events += "added " + ((AbstractItem)e.Item).Name + ";";
        }

        void page_ItemRemoved(object sender, ItemEventArgs e)
        {
            events += "removed " + ((AbstractItem)e.Item).Name + ";";
        }

        void page_ItemClear(object sender, EventArgs e)
        {
            events += "clear;";
        }

        [Fact]
        public void LaysOutItemsAndFitsTheBackgroundAndScale()
        {
            Page page = new Page();
            page.ItemAdded += new ItemAdded(page_ItemAdded);
            page.ItemRemoved += new ItemRemoved(page_ItemRemoved);
            page.ItemClear += new ItemClear(page_ItemClear);
            Item a = new Item("a");
            page.AddItem(a);
            page.AddItem(new TableItem("t"));
            page.RemoveItem(a);
            Assert.Single(page.Items);
            // Clear raises only ItemClear and no removal for the item still on the page, as the
            // expected log shows.
            page.Clear();
            Assert.Empty(page.Items);
            Assert.Equal("added a;added t;removed a;clear;", events);

            // A 1000 x 1414 image gives a 480 x 680 page, which keeps the aspect ratio near 0.707.
            page.BackgroundImage = new Bitmap(1000, 1414);
            Assert.Equal(480, page.Width);
            Assert.Equal(680, page.Height);
            // 480 px across 120 mm gives 4.0 px per millimetre.
            page.WidthInMilimeter = 120;
            Assert.Equal(4.0, page.Dpm);
        }
    }
}
