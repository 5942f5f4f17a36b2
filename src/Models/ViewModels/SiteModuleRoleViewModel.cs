using System;

namespace JALNOREL.Common.Models.ViewModels
{
    /// <summary>
    /// A role assigned to a module, with the role's name.
    /// </summary>
    public class SiteModuleRoleViewModel
    {
        public Guid Id { get; set; }
        public Guid ModuleId { get; set; }
        public Guid RoleId { get; set; }
        public string RoleName { get; set; }
    }
}
