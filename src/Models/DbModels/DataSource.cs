namespace JALNOREL.Common.Models.DbModels
{
    /// <summary>
    /// A data source; Query is a JSON object whose Columns name its output.
    /// </summary>
    public class DataSource
    {
        public int Id { get; set; }
        public string Title { get; set; }
        public string Query { get; set; }
    }
}
