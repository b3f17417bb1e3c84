namespace LANBEREL.Tax.Repository.Entities
{
    /// <summary>
    /// Name data of a document's attachment: the original file name and the number and date
    /// (yyyyMMdd) of the document it carries.
    /// </summary>
    public class AttachName
    {
        public string AttachOriginalName { get; set; }

        public string DocumentNumber { get; set; }

        public string CreationDate { get; set; }
    }
}
