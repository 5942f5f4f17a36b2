/*
 * Reads the role assignments of one user with a raw SQL query that joins Role, UserRole and User,
 * mapping each row to a UserRoleViewModel.
 */
using JALNOREL.Common.Models.DbModels;
using JALNOREL.Common.Models.ViewModels;
using System;
using System.Collections.Generic;
using System.Linq;

namespace JALNOREL.BOL
{
    public class UserBSO : BSOBase<User, JALNORELContext>
    {
        public List<UserRoleViewModel> GetByUserId(Guid userId)
        {
            // {0} is filled from userId as a query parameter; the inner joins drop assignments
            // whose role or user row is missing, and a user without roles gives an empty list.
            return Context.Database.SqlQuery<UserRoleViewModel>(@"
               SELECT 
                        Role.Slug AS RoleSlug, 
                        Role.ContentId AS RoleId, UserRole.ContentId As Id, UserRole.CreateDate, [User].ContentId as UserId
                    FROM Role 
                        INNER JOIN UserRole ON Role.ContentId = UserRole.RoleId 
                        INNER JOIN [User] ON UserRole.UserId = [User].ContentId
                    WHERE 
                        [UserRole].UserId = {0}", userId).ToList();
        }
    }
}
