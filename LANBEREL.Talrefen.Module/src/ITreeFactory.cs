namespace LANBEREL.Talrefen.Module
{
    using LANBEREL.Infrastructure.DAL.Entities;
    using LANBEREL.Infrastructure.Interface.Entities;
    using LANBEREL.Talrefen.Module.Views;

    /// <summary>
    /// Create instance for Talrefen tree view
    /// </summary>
    internal interface ITreeFactory
    {
        /// <summary>
        /// Builds the navigation tree view for a single company.
        /// </summary>
        TalrefenTreeView Create(ICompany company);
    }
}
