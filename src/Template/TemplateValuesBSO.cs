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
        /// Replaces values: every stored row whose ValueId matches an incoming item is deleted
        /// first, then each item is inserted again under DataId.
        /// </summary>
        public void InsertUpdateTemplateDatas(int DataId, List<TemplateDatasValueView> tempdatasValue)
        {
            using (TemplateValuesBSO templatedetailsBso = new TemplateValuesBSO())
            {
                // Items with no matching stored row delete nothing and are still inserted below.
                foreach (var value in tempdatasValue)
                {
                    var valueToDelete = this.Context.TemplateDatasValue
                                           .Where(willdeletevalue => willdeletevalue.ValueId == value.ValueId)
                                           .FirstOrDefault();
                    if (valueToDelete != null)
                    {
                        templatedetailsBso.Delete(valueToDelete);
                    }
                }

                foreach (TemplateDatasValueView temptedValue in tempdatasValue)
                {

                    // A new row is built for each item, so its stored ValueId comes from the
                    // insert, not from the view.
                    var templatedatavalue = new TemplateDatasValue
                    {
                        DataId = DataId,
                        Key = temptedValue.Key,
                        Value = temptedValue.Value
                    };
                    templatedetailsBso.Insert(templatedatavalue);

                }

            }
        }
    }
}
