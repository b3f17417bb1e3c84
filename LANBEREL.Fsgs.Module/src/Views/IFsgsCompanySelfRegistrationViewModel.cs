namespace LANBEREL.Fsgs.Module.Views
{
    /// <summary>
    /// Company edit for a company registered by itself.
    /// </summary>
    public interface IFsgsCompanySelfRegistrationViewModel : IFsgsCompanyEditViewModel
    {
    }
}
