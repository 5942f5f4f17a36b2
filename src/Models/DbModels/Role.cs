using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace JALNOREL.Common.Models.DbModels
{
    /// <summary>
    /// A role; its key is stored in the column ContentId.
    /// </summary>
    public class Role
    {
        [Column("ContentId")]
        public Guid Id { get; set; }
        public string Title { get; set; }
        public string Slug { get; set; }
    }
}
