/*
 * Saves a template together with its areas and data items in one database transaction, and reads a
 * single template back as a view model. InsertUpdateTemplate looks up the template by id to choose
 * between insert and update. It then passes the resulting id to the area and data helpers before
 * saving and committing.
 */
using JALNOREL.Common.Models.DbModels;
using JALNOREL.Common.Models.ViewModels;
using System;
using System.Collections.Generic;
using System.Linq;

namespace JALNOREL.BOL.Template
{
    public class TemplatesBSO : BSOBase<Templates, JALNORELContext>
    {
        /// <summary>
        /// Returns null when no template has the given id.
        /// </summary>
        public TemplatesView GetTemplate(int TemplateId)
        {
            return this.Context.Templates.Where(t => t.TemplateID == TemplateId)
                .Select(t => new TemplatesView
                {
                    TemplateId = t.TemplateID,
                    TemplateName = t.TemplateName,

                }).FirstOrDefault();
        }

        public void InsertUpdateTemplate(TemplatesView temp, List<TemplateAreaView> tempareas, List<TemplateDatasView> tempdatas)
        {
            // Works as a flag before it holds the id: -1 means no stored template matched
            // temp.TemplateId, and 0 means one did.
            int TemplateId = -1;
            using (var transaction = Context.Database.BeginTransaction())
            {
                try
                {
                    using (TemplatesBSO TemplatesBso = new TemplatesBSO())
                    {
                        Templates templates = Context.Templates
                             .Where(template => template.TemplateID == temp.TemplateId)
                             .FirstOrDefault();
                        // Any id with no stored row leads to a new entity and, below, an insert
                        // rather than an update.
                        if (templates == null)
                        {
                            templates = new Templates();
                        }
                        else
                        {
                            TemplateId = 0;
                        }

                        templates.TemplateName = temp.TemplateName;

                        if (TemplateId == -1)
                        {
                            TemplatesBso.Insert(templates);
                        }
                        else
                        {
                            TemplatesBso.Update(templates);
                        }
                        // From here the flag value is replaced by the entity's own id, which the
                        // area and data rows are written under.
                        TemplateId = templates.TemplateID;
                    }

                    using (TemplateAreaBSO TemplateAreaBso = new TemplateAreaBSO())
                    {
                        TemplateAreaBso.InsertTemplateArea(TemplateId, tempareas);
                    }
                    using (TemplateDatasBSO TemplateDatasBso = new TemplateDatasBSO())
                    {
                        TemplateDatasBso.InsertUpdateTemplateDatas(TemplateId, tempdatas);
                    }

                    // Commit happens only after the areas and data items have been written; an
                    // exception in any step reaches the catch, which rolls back and rethrows.
                    this.Context.SaveChanges();

                    transaction.Commit();
                }
                catch (Exception ex)
                {
                    transaction.Rollback();
                    throw ex;
                }
            }
        }
    }
}
