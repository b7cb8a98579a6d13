using System.Drawing;

namespace GALRIVAN.PrintingDesign
{
    /// <summary>
    /// Shows a table item's fields side by side, each DataField in a column of its Width.
    /// </summary>
    public class TableItemView : AbstractItemView
    {
        public TableItemView(TableItem item) : base(item)
        {
        }

        protected override void PaintItem(Graphics g)
        {
            int x = 0;

            foreach (TableItemField field in ((TableItem)Item).Items)
            {
                g.DrawString(field.DataField, Font, Brushes.Black, new RectangleF(x, 0, field.Width, Height));
                x += field.Width;
                g.DrawLine(Pens.Gray, x, 0, x, Height);
            }
        }
    }
}
