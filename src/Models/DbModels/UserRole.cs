using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace JALNOREL.Common.Models.DbModels
{
    /// <summary>
    /// Assigns a role to a user; its key is stored in the column ContentId.
    /// </summary>
    public class UserRole
    {
        [Column("ContentId")]
        public Guid Id { get; set; }
        public Guid RoleId { get; set; }
        public Guid UserId { get; set; }
        public DateTime CreateDate { get; set; }
    }
}
