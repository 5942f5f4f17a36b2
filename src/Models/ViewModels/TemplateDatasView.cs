using System.Collections.Generic;

namespace JALNOREL.Common.Models.ViewModels
{
    /// <summary>
    /// A data binding with its data source, key/value settings and output columns.
    /// </summary>
    public class TemplateDatasView
    {
        public int DataId { get; set; }
        public string DataName { get; set; }
        public int DataSourceId { get; set; }
        public int TemplateId { get; set; }
        public string Title { get; set; }
        public string Query { get; set; }
        public List<TemplateDatasValueView> TemplateDatasValueList { get; set; }
        public List<string> DataOutputParameters { get; set; }
    }
}
