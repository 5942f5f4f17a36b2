using JALNOREL.Common.Models.DbModels;
using JALNOREL.Common.Models.ViewModels;
using System.Collections.Generic;
using System.Linq;

namespace JALNOREL.BOL.Template
{
    /// <summary>
    /// Business operations for the named areas of a template.
    /// </summary>
    public class TemplateAreaBSO : BSOBase<TemplateArea, JALNORELContext>
    {
        /// <summary>
        /// Replaces the template's areas: its stored areas are deleted, then each given area is
        /// inserted under TemplateId.
        /// </summary>
        public void InsertTemplateArea(int TemplateId, List<TemplateAreaView> tempareas)
        {
            foreach (var oldarea in Context.TemplateAreas.Where(area => area.TemplateId == TemplateId).ToList())
            {
                Delete(oldarea);
            }

            foreach (var temparea in tempareas)
            {
                Insert(new TemplateArea { TemplateId = TemplateId, AreaName = temparea.AreaName });
            }
        }
    }
}
