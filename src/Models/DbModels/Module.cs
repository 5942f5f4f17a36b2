using System;

namespace JALNOREL.Common.Models.DbModels
{
    /// <summary>
    /// A menu module; a root module has no ParentModuleId.
    /// </summary>
    public class Module
    {
        public Guid Id { get; set; }
        public Guid? ParentModuleId { get; set; }
        public string Name { get; set; }
        public int Order { get; set; }
        public string Icon { get; set; }
        public string Link { get; set; }
    }
}
