using System;
using System.Drawing;
using System.Windows.Forms;

namespace GALRIVAN.PrintingDesign
{
    /// <summary>
    /// Control that shows an item on the PageView at the item's position and size. A mouse press
    /// selects the item, and dragging moves it.
    /// </summary>
    public abstract class AbstractItemView : Control
    {
        private AbstractItem item = null;
        private bool dragging = false;
        private Point dragStart = new Point(0, 0);

        public AbstractItem Item
        {
            get { return item; }
        }

        protected AbstractItemView(AbstractItem item)
        {
            this.item = item;
            SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.ResizeRedraw, true);
            BackColor = Color.Transparent;
            Bounds = new Rectangle(item.Position, new Size(item.Width, item.Height));

            item.PositionChanged += new ValueChanged(item_PositionChanged);
            item.SizeChanged += new ValueChanged(item_SizeChanged);
            item.SelectedChanged += new ValueChanged(item_SelectedChanged);
        }

        void item_PositionChanged(object sender, EventArgs e)
        {
            Location = item.Position;
        }

        void item_SizeChanged(object sender, EventArgs e)
        {
            Size = new Size(item.Width, item.Height);
        }

        void item_SelectedChanged(object sender, EventArgs e)
        {
            Invalidate();
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            dragging = true;
            dragStart = e.Location;
            item.Selected = true;
        }

        /// <summary>
        /// The press point stays under the pointer: the item moves by how far the pointer has left
        /// it.
        /// </summary>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (dragging)
            {
                item.Position = new Point(item.Position.X + e.X - dragStart.X, item.Position.Y + e.Y - dragStart.Y);
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            dragging = false;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            PaintItem(e.Graphics);

            Color border = Color.Gray;
            if (item.Selected)
            {
                border = Color.Red;
            }
            ControlPaint.DrawBorder(e.Graphics, ClientRectangle, border, ButtonBorderStyle.Solid);
        }

        /// <summary>
        /// Draws what the item prints, in the control's client area.
        /// </summary>
        protected abstract void PaintItem(Graphics g);
    }
}
