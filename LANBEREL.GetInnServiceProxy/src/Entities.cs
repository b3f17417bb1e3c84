// Data contracts of the tax number (INN) lookup service: the members that its callers use.
using System;
using System.Runtime.Serialization;

namespace LANBEREL.GetInnServiceProxy.Entities
{
    /// <summary>
    /// Two serializable data contracts: a search request with a person's name, birth date and
    /// identity document details, and a reply with a success flag, a tax number and an error
    /// message.
    /// </summary>
    [DataContract]
    public class SearchInnParams
    {
        [DataMember] public string LastName { get; set; }
        [DataMember] public string FirstName { get; set; }
        [DataMember] public string MiddleName { get; set; }
        /// <summary>
        /// Nullable, so an unknown date can be left out instead of sending a default date.
        /// </summary>
        [DataMember] public DateTime? BirthDate { get; set; }
        [DataMember] public string DocumentType { get; set; }
        [DataMember] public string DocumentNumber { get; set; }
        [DataMember] public DateTime? DocumentIssueDate { get; set; }
    }

    [DataContract]
    public class SearchInnResult
    {
        [DataMember] public bool IsSuccess { get; set; }
        [DataMember] public string Inn { get; set; }
        [DataMember] public string ErrorMessage { get; set; }
    }
}
