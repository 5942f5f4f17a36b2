using System;

namespace JALNOREL.Common.Models.DbModels
{
    /// <summary>
    /// A content item; ContentBSO reads its summary.
    /// </summary>
    public class Content
    {
        public Guid Id { get; set; }
        public Guid? TaskId { get; set; }
        public bool IsLive { get; set; }
        public Guid? LiveBundleGuid { get; set; }
    }
}
