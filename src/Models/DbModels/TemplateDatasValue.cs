using System.ComponentModel.DataAnnotations;

namespace JALNOREL.Common.Models.DbModels
{
    /// <summary>
    /// A key/value setting of a data binding.
    /// </summary>
    public class TemplateDatasValue
    {
        [Key]
        public int ValueId { get; set; }
        public int DataId { get; set; }
        public string Key { get; set; }
        public string Value { get; set; }
    }
}
