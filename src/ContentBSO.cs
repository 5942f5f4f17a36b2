/*
 * Looks up one content record by its identifier and returns a view model holding only its id,
 * task, live flag and live bundle identifier.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Data.Entity;
using JALNOREL.Common.Models.DbModels;
using JALNOREL.Common.Models.ViewModels;

namespace JALNOREL.BOL
{
    /// <summary>
    /// The Business Service Object for Content
    /// </summary>
    public class ContentBSO : BSOBase<Content, JALNORELContext>
    {
        /// <summary>
        /// To Get Content By Id
        /// </summary>
        public ContentViewModel GetContentById(Guid id)
        {
            // Reads from the Masters set; the Select projection becomes part of the query, so only
            // these four columns are fetched, and SingleOrDefault gives null when no row matches
            // but throws if several do.
            return Context.Masters
               .Where(m => m.Id == id)
               .Select(m => new ContentViewModel
               {
                   Id = m.Id,
                   TaskId = m.TaskId,
                   IsLive = m.IsLive,
                   LiveBundleGuid = m.LiveBundleGuid
               }).SingleOrDefault();
        }
    }
}
