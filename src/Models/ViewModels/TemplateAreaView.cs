namespace JALNOREL.Common.Models.ViewModels
{
    /// <summary>
    /// A named area of a template.
    /// </summary>
    public class TemplateAreaView
    {
        public string AreaName { get; set; }
    }
}
