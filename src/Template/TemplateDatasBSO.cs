/*
 * Manages the data entries attached to a template, each entry linked to a data source.
 * GetTemplateData joins entries to their data sources, nests each entry's key/value rows, and
 * fills in output parameter names by parsing the source's JSON query with DataOutput.
 * InsertUpdateTemplateDatas syncs a template's stored entries to a submitted list, then hands each
 * entry's value list to TemplateValuesBSO.
 */
using JALNOREL.Common.Models.DbModels;
using JALNOREL.Common.Models.ViewModels;
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Data.Entity;
using System.Dynamic;
using System.Linq;

namespace JALNOREL.BOL.Template
{
   public class TemplateDatasBSO : BSOBase<TemplateDatas, JALNORELContext>
    {
        /// <summary>
        /// Reads the query as JSON and collects the Name of each element in its Columns array, in
        /// order. If the JSON has no Columns property, the list comes back empty.
        /// </summary>
        public List<string> DataOutput (string Query)
        {
            List<string> data = new List<string>();
            dynamic QueryObject = JsonConvert.DeserializeObject<dynamic>(Query);
            if (QueryObject["Columns"] != null)
            {
                for (int i = 0; QueryObject["Columns"].Count > i; i++)
                {
                    string item = QueryObject["Columns"][i]["Name"];
                    data.Add(item);
                }
            }
            return data;

        }
        public List<TemplateDatasView> GetTemplateData(int TemplateId)
        {
            List<TemplateDatasView> TemplatesDatas = new List<TemplateDatasView>();
            // This is an inner join on DataSourceId, so an entry whose data source row is missing
            // is left out of the result. The nested value query is filtered by the entry's DataId.
            var results = Context.TemplateDatas
                                  .Join(Context.DataSources,
                                  t => t.DataSourceId,
                                  ds => ds.Id,
                                  (t, ds) => new { t, ds })
                                    .Where(h => h.t.TemplateId == TemplateId)
                                    .Select(h => new TemplateDatasView()
                                    {
                                        DataId = h.t.DataId,
                                        DataName = h.t.DataName,
                                        DataSourceId = h.t.DataSourceId,
                                        TemplateId = h.t.TemplateId,
                                        Title = h.ds.Title,
                                        Query = h.ds.Query,
                                        TemplateDatasValueList = Context.TemplateDatasValue
                                                .Where(dsv => dsv.DataId == h.t.DataId)
                                                .Select(dsv => new TemplateDatasValueView()
                                                {
                                                    DataId = dsv.DataId,
                                                    Key = dsv.Key,
                                                    Value = dsv.Value,
                                                    ValueId = dsv.ValueId
                                                }).ToList()
                                    }).ToList();
            // Output parameters are filled after ToList, because DataOutput parses JSON and runs
            // in memory, not in the database query.
            foreach (TemplateDatasView dataviews in results)
            {
                 dataviews.DataOutputParameters =DataOutput(dataviews.Query);
                
            }
            return results;

        }
        /// <summary>
        /// Existing entries are matched to submitted ones by DataId alone. For example, if the
        /// template stores DataIds 1, 2 and 3 and the list holds 2 and 5, then 1 and 3 are deleted.
        /// Entry 2 is updated. Entry 5 is inserted if no row has that DataId; otherwise that row is
        /// updated and set to this template.
        /// </summary>
        public void InsertUpdateTemplateDatas(int TemplateId, List<TemplateDatasView> tempdatas)
        {
            using (TemplateDatasBSO tempdatasBso = new TemplateDatasBSO())
            {
                // This pass deletes the stored entries of this template that are absent from the
                // submitted list.
                foreach (var oldtempdata in Context.TemplateDatas.Where(oldtempdata => oldtempdata.TemplateId == TemplateId))
                {
                    var containsOrNot = tempdatas.Where(x => x.DataId == oldtempdata.DataId).ToList();
                    if (containsOrNot.Count == 0)
                    {
                        var deletedata = Context.TemplateDatas.Where(willdeletedata => willdeletedata.DataId == oldtempdata.DataId).FirstOrDefault();
                        tempdatasBso.Delete(deletedata);
                    }
                }

                foreach (var tempData in tempdatas)
                {
                    var action = 0;
                    var templatedata = Context.TemplateDatas.Where(templatedatas => templatedatas.DataId == tempData.DataId).FirstOrDefault();
                    // An entry with no matching row is built new and marked with action 1, so it
                    // is inserted rather than updated below.
                    if (templatedata == null)
                    { templatedata = new TemplateDatas(); action = 1; };
                    templatedata.DataName = tempData.DataName;
                    templatedata.DataSourceId = tempData.DataSourceId;
                    templatedata.TemplateId = TemplateId;
                    if (action == 1)
                    {
                        tempdatasBso.Insert(templatedata);

                    }
                    else
                    {
                        tempdatasBso.Update(templatedata);

                    }
                    // Values are saved under templatedata.DataId after the insert or update, so a
                    // new entry's values use the Id that the insert set.
                    using (TemplateValuesBSO TempValueBSO = new TemplateValuesBSO())
                    {
                        TempValueBSO.InsertUpdateTemplateDatas(templatedata.DataId, tempData.TemplateDatasValueList);
                    }
                }
            }
        }
    }
}
