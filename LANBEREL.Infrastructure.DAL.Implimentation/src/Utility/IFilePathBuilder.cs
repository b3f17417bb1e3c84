namespace LANBEREL.Infrastructure.DAL.Implimentation.Utility
{
    /// <summary>
    /// Builds the paths of the files kept beside the database.
    /// </summary>
    internal interface IFilePathBuilder
    {
        /// <summary>
        /// The path of the documents archive of a company certificate history record.
        /// </summary>
        string GetPathForCertificateDocument(string companyIdentifier, string historyIdentifier);
    }
}
