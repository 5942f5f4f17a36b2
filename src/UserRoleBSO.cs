/*
 * Lists a user's role assignments through raw SQL, using the same joins and columns as
 * UserBSO.GetByUserId, so both return rows of the same shape.
 */
using JALNOREL.Common.Models.DbModels;
using JALNOREL.Common.Models.ViewModels;
using System;
using System.Collections.Generic;
using System.Linq;

namespace JALNOREL.BOL
{
    public class UserRoleBSO : BSOBase<UserRole, JALNORELContext>
    {
        public List<UserRoleViewModel> GetByUserId(Guid id)
        {
            // The column aliases must match UserRoleViewModel property names for the mapping to
            // fill them; id is bound to {0} as a parameter.
            return Context.Database.SqlQuery<UserRoleViewModel>(@"
                  SELECT 
                        Role.Slug AS RoleSlug, 
                        Role.ContentId AS RoleId, UserRole.ContentId as Id, UserRole.CreateDate, [User].ContentId as UserId
                    FROM Role 
                        INNER JOIN UserRole ON Role.ContentId = UserRole.RoleId 
                        INNER JOIN [User] ON UserRole.UserId = [User].ContentId
                    WHERE 
                        [UserRole].UserId = {0}
            ", id).ToList();
        }
    }
}
