namespace GALRIVAN.PrintingDesign
{
    /// <summary>
    /// One column of a TableItem; Width is the distance in page pixels to the next field.
    /// </summary>
    public class TableItemField
    {
        private string dataField = null;
        private int width = 75;

        public string DataField
        {
            get { return dataField; }
            set { dataField = value; }
        }

        public int Width
        {
            get { return width; }
            set { width = value; }
        }
    }
}
