using LANBEREL.Infrastructure.Interface;
using LANBEREL.Pfr.DAL;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.Resources.Infrastructure;

namespace LANBEREL.Pfr.LogicLayer.Activities
{
  /// <summary>
  /// Активца для обработки участников.
  /// </summary>
  public sealed class NameMemberActivity : ForCompanyActivity
  {
   #region Protected Members

    /// <summary>
    /// Сервис Unit of Work для ПФР.
    /// </summary>
    private IPfrUoWService _uowService;

    /// <summary>
    /// Фабрика для ПФР.
    /// </summary>
    private IPfrDalFacade _dalFacade;

    /// <summary>
    /// Stored but not read by the shown code.
    /// </summary>
    private bool _isBackground;

    #endregion

    #region Class Lifecycle

    #region Конструкторы

    /// <summary>
    /// Новый объект активности <see cref="NameMemberActivity"/>.
    /// </summary>
    public NameMemberActivity(IPfrDalFacade dalFacade, IPfrUoWService uowService, bool isBackground)
      : base()
    {
      _dalFacade = dalFacade;
      _uowService = uowService;
      _isBackground = isBackground;
    }

    #endregion

    #endregion

    #region Protected methods

    /// <summary>
    /// Only writes a progress header with the company title and the module name, and does no other
    /// work.
    /// </summary>
    protected override void InnerRun(IProgressReport progress)
    {
      progress.ReportHeader(string.Format(Text.StarExchangeMail, _company.TitleWithComment, "ПФР"));
    }
    #endregion
  }
}
