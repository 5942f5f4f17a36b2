using System;

namespace JALNOREL.Common.Models.ViewModels
{
    /// <summary>
    /// A role of a user; the raw SQL maps its columns here by name.
    /// </summary>
    public class UserRoleViewModel
    {
        public Guid Id { get; set; }
        public Guid RoleId { get; set; }
        public string RoleSlug { get; set; }
        public Guid UserId { get; set; }
        public DateTime CreateDate { get; set; }
    }
}
