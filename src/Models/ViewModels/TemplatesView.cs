namespace JALNOREL.Common.Models.ViewModels
{
    /// <summary>
    /// A page template.
    /// </summary>
    public class TemplatesView
    {
        public int TemplateId { get; set; }
        public string TemplateName { get; set; }
    }
}
