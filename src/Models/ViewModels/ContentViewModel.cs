using System;

namespace JALNOREL.Common.Models.ViewModels
{
    /// <summary>
    /// The summary of a content item.
    /// </summary>
    public class ContentViewModel
    {
        public Guid Id { get; set; }
        public Guid? TaskId { get; set; }
        public bool IsLive { get; set; }
        public Guid? LiveBundleGuid { get; set; }
    }
}
