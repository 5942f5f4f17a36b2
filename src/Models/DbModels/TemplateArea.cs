using System.ComponentModel.DataAnnotations;

namespace JALNOREL.Common.Models.DbModels
{
    /// <summary>
    /// A named area of a template.
    /// </summary>
    public class TemplateArea
    {
        [Key]
        public int AreaId { get; set; }
        public int TemplateId { get; set; }
        public string AreaName { get; set; }
    }
}
