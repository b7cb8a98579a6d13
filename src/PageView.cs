/*
 * Shows a Page as a panel whose child controls are the views of the page's items. Assigning a page
 * subscribes to its item, size and background events. Each notification then either adds or
 * removes one item view, or redraws everything through PaintPage. Each item keeps its view in Tag,
 * so the same control is reused on every repaint. Selecting one item deselects the others and
 * passes the choice to the PageControl.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

namespace GALRIVAN.PrintingDesign
{
    public class PageView : Panel
    {
        private Page page = null;

        public Page Page
        {
            get { return page; }
            // Each assignment lets go of the old page and subscribes to the new one.
            set
            {
                // The old page's handlers are removed first, so a replaced page no longer drives
                // this view.
                if (page != null)
                {
                    page.ItemAdded -= new ItemAdded(page_ItemAdded);
                    page.ItemRemoved -= new ItemRemoved(page_ItemRemoved);
                    page.ItemClear -= new ItemClear(page_ItemClear);
                    page.SizeChanged -= new ValueChanged(page_SizeChanged);
                    page.BackgroundImageChanged -= new ValueChanged(page_BackgroundImageChanged);
                }
                page = value;
                LoadInit();
            }
        }

        private PageControl pageControl = null;

        public PageControl PageControl
        {
            get { return pageControl; }
            set { pageControl = value; }
        }

        public PageView()
        {
            page = new Page();
            LoadInit();
        }

        public PageView(Page page)
        {
            this.page = page;
            LoadInit();
        }

        void page_ItemClear(object sender, EventArgs e)
        {
            PaintPage();
        }

        void page_ItemRemoved(object sender, ItemEventArgs e)
        {
            RemoveItem((AbstractItem)e.Item);
        }

        void page_ItemAdded(object sender, ItemEventArgs e)
        {
            AddItem((AbstractItem)e.Item);
        }

        private void RemoveItem(AbstractItem item)
        {
            if (item.Tag != null)
            {
                // Tag is left set, so adding the item back later reuses the same view.
                this.Controls.Remove((Control)item.Tag);
            }
        }

        private void CreateItemView(AbstractItem item)
        {
            // A view is built only once per item, and an item of neither kind keeps a null Tag.
            if (item.Tag == null)
            {

                if (item is Item)
                {
                    item.Tag = new ItemView((Item)item);
                }

                if (item is TableItem)
                {
                    item.Tag = new TableItemView((TableItem)item);
                }
            }
        }

        private void AddItem(AbstractItem item)
        {
            CreateItemView(item);

            // The index check stops a control from being added twice when AddItem runs from both
            // PaintPage and an ItemAdded event.
            if(this.Controls.IndexOf((Control)item.Tag) < 0) this.Controls.Add((Control)item.Tag);

            // Drops the handler before attaching it, so items repainted several times keep one.
            item.SelectedChanged -= new ValueChanged(item_SelectedChanged);
            item.SelectedChanged += new ValueChanged(item_SelectedChanged);
        }

        void item_SelectedChanged(object sender, EventArgs e)
        {
            AbstractItem item = (AbstractItem)sender;

            // Setting the other items to false raises their SelectedChanged as well, but this
            // branch skips them because they are no longer selected. Assigning true again raises
            // nothing, since the value has not changed. PageControl must be set before any item is
            // selected.
            if (item.Selected)
            {
                foreach (AbstractItem i in page.Items)
                {
                    if (i != item) i.Selected = false;
                }

                item.Selected = true;
                pageControl.SelectItem(item);
            }
        }

        public void Reset()
        {
            this.Controls.Clear();
            this.BackgroundImage = null;
        }

        public void PaintPage()
        {
            // Each repaint starts from an empty set of controls, so views of items no longer on
            // the page do not linger.
            this.Controls.Clear();

            if (page != null)
            {
                BorderStyle = BorderStyle.FixedSingle;
                this.Size = new Size(page.Width, page.Height);
                this.BackgroundImage = page.BackgroundImage;
                this.BackgroundImageLayout = ImageLayout.Stretch;

                foreach (AbstractItem item in page.Items)
                {
                    CreateItemView(item);
                    AddItem(item);
                }
            }
            else
            {
                Reset();
            }
        }

        /// <summary>
        /// Both constructors and the Page setter call this. Calling it again on the same page
        /// subscribes its handlers a second time.
        /// </summary>
        public void LoadInit()
        {
            if (page != null)
            {
                page.ItemAdded += new ItemAdded(page_ItemAdded);
                page.ItemRemoved += new ItemRemoved(page_ItemRemoved);
                page.ItemClear += new ItemClear(page_ItemClear);
                page.SizeChanged += new ValueChanged(page_SizeChanged);
                page.BackgroundImageChanged += new ValueChanged(page_BackgroundImageChanged);
            }
            PaintPage();
        }

        void page_BackgroundImageChanged(object sender, EventArgs e)
        {
            PaintPage();
        }

        void page_SizeChanged(object sender, EventArgs e)
        {
            PaintPage();
        }
    }
}
