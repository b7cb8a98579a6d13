/*
 * A page element that prints one column value, chosen by DataField, from its table.
 */
namespace GALRIVAN.PrintingDesign
{
    public class Item : AbstractItem
    {
        private string dataField;

        public string DataField 
        {
            get { return dataField; }
            set { dataField = value; }
        }

        public Item()
        {
        }

        public Item(string name)
        {
            this.Name = name;
        }
    }
}
