/*
 * Reads role-to-module assignments and pairs each with its role's title through an inner join on
 * the role id. It returns them as view models, either every assignment for one module or a single
 * assignment looked up by its own id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using JALNOREL.Common.Models.DbModels;
using JALNOREL.Common.Models.ViewModels;

namespace JALNOREL.BOL
{
    public class ModuleRoleBSO : BSOBase<RoleModule, JALNORELContext>
    {
        /// <summary>
        /// Returns an empty list when the module has no assignments; any assignment whose role id
        /// matches no role is dropped by the join.
        /// </summary>
        public List<SiteModuleRoleViewModel> GetRoleByModuleId(Guid moduleId)
        {
            return (from smr in Context.RoleModules
                    join r in Context.Roles on smr.RoleId equals r.Id
                    where smr.ModuleId == moduleId
                    select new SiteModuleRoleViewModel
                    {
                        Id = smr.Id,
                        ModuleId = smr.ModuleId,
                        RoleId = smr.RoleId,
                        RoleName = r.Title
                    }).ToList();
        }

        /// <summary>
        /// SingleOrDefault gives null when nothing matches and throws if the join yields more than
        /// one row.
        /// </summary>
        public SiteModuleRoleViewModel GetSiteModuleRoleById(Guid id)
        {
            return (from smr in Context.RoleModules
                    join r in Context.Roles on smr.RoleId equals r.Id
                    where smr.Id == id
                    select new SiteModuleRoleViewModel
                    {
                        Id = smr.Id,
                        ModuleId = smr.ModuleId,
                        RoleId = smr.RoleId,
                        RoleName = r.Title
                    }).SingleOrDefault();
        }
    }
}
