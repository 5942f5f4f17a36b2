using JALNOREL.Common.Models.DbModels;
using JALNOREL.Common.Models.ViewModels;
using System.Collections.Generic;
using System.Linq;

namespace JALNOREL.BOL.Template
{
    /// <summary>
    /// Business operations for the key/value pairs belonging to a template data item.
    /// </summary>
    public class TemplateValuesBSO:BSOBase<TemplateDatasValue,JALNORELContext>
    {
        /// <summary>
        /// Replaces values: every stored row of DataId is deleted first, so settings removed from
        /// the list go too, then each item is inserted again under DataId.
        /// </summary>
        public void InsertUpdateTemplateDatas(int DataId, List<TemplateDatasValueView> tempdatasValue)
        {
            using (TemplateValuesBSO templateValuesBso = new TemplateValuesBSO())
            {
                foreach (var valueToDelete in this.Context.TemplateDatasValue
                                       .Where(willdeletevalue => willdeletevalue.DataId == DataId)
                                       .ToList())
                {
                    templateValuesBso.Delete(valueToDelete);
                }

                foreach (TemplateDatasValueView tempValue in tempdatasValue)
                {

                    // A new row is built for each item, so its stored ValueId comes from the
                    // insert, not from the view.
                    var templatedatavalue = new TemplateDatasValue
                    {
                        DataId = DataId,
                        Key = tempValue.Key,
                        Value = tempValue.Value
                    };
                    templateValuesBso.Insert(templatedatavalue);

                }

            }
        }
    }
}
