using System.ComponentModel.DataAnnotations;

namespace JALNOREL.Common.Models.DbModels
{
    /// <summary>
    /// A data binding that links a template to a data source.
    /// </summary>
    public class TemplateDatas
    {
        [Key]
        public int DataId { get; set; }
        public string DataName { get; set; }
        public int DataSourceId { get; set; }
        public int TemplateId { get; set; }
    }
}
