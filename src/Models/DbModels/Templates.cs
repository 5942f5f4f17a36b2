/*
 * Entity for a page template, with TemplateID as its integer key, which callers read back after
 * saving.
 */
using System.ComponentModel.DataAnnotations;

namespace JALNOREL.Common.Models.DbModels
{
    /// <summary>
    /// A page template.
    /// </summary>
    public class Templates
    {
        [Key]
        public int TemplateID { get; set; }
        public string TemplateName { get; set; }
    }
}
