namespace GALRIVAN.PrintingDesign
{
    /// <summary>
    /// Design-time data source; the host's GetDataTable delegate resolves it by Name to a table.
    /// </summary>
    public class DataSource
    {
        private string name = null;

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        public override string ToString()
        {
            return name;
        }
    }
}
