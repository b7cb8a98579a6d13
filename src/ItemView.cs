using System.Drawing;

namespace GALRIVAN.PrintingDesign
{
    /// <summary>
    /// Shows a single-field item by its Name.
    /// </summary>
    public class ItemView : AbstractItemView
    {
        public ItemView(Item item) : base(item)
        {
        }

        protected override void PaintItem(Graphics g)
        {
            g.DrawString(Item.Name, Font, Brushes.Black, 0, 0);
        }
    }
}
