using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace JALNOREL.Common.Models.DbModels
{
    /// <summary>
    /// A user; its key is stored in the column ContentId.
    /// </summary>
    public class User
    {
        [Column("ContentId")]
        public Guid Id { get; set; }
    }
}
