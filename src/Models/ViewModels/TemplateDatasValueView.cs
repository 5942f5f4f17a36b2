namespace JALNOREL.Common.Models.ViewModels
{
    /// <summary>
    /// A key/value setting of a data binding.
    /// </summary>
    public class TemplateDatasValueView
    {
        public int ValueId { get; set; }
        public int DataId { get; set; }
        public string Key { get; set; }
        public string Value { get; set; }
    }
}
