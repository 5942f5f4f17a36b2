using System;

namespace JALNOREL.Common.Models.ViewModels
{
    /// <summary>
    /// A module with its Level in the module tree, 0 for a root.
    /// </summary>
    public class ModuleViewModel
    {
        public int Level { get; set; }
        public Guid Id { get; set; }
        public Guid? ParentModuleId { get; set; }
        public string Name { get; set; }
        public int Order { get; set; }
        public string Icon { get; set; }
        public string Link { get; set; }
    }
}
