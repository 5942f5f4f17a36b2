using System;

namespace JALNOREL.Common.Models.DbModels
{
    /// <summary>
    /// Assigns a role to a module.
    /// </summary>
    public class RoleModule
    {
        public Guid Id { get; set; }
        public Guid ModuleId { get; set; }
        public Guid RoleId { get; set; }
    }
}
