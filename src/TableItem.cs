using System.Collections.Generic;

namespace GALRIVAN.PrintingDesign
{
    /// <summary>
    /// Item printed once per row of its table: the fields side by side, one Height apart per row.
    /// </summary>
    public class TableItem : AbstractItem
    {
        private List<TableItemField> items = new List<TableItemField>();

        public List<TableItemField> Items
        {
            get { return items; }
        }

        public TableItem()
        {
        }

        public TableItem(string name)
        {
            this.Name = name;
        }
    }
}
