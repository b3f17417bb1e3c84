/*
 * Creates one settings object per page when constructed and exposes each through its interface
 * with a private setter, so the set of objects never changes after construction. The main,
 * reporting and documents pages get their own richer types, the settings page gets the base type
 * with no Show switch, and four pages share SwitchedPageSettings.
 */
using Microsoft.Practices.Unity;
using Microsoft.Practices.Prism.Events;
using LANBEREL.Infrastructure.Interface;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Infrastructure.DAL.Enums;
using LANBEREL.Infrastructure.Module.Views;

namespace LANBEREL.Infrastructure.Module.UIParameters {
  internal class UISettings: IUISettings {
    public UISettings() {
      MainPageSettings= new MainPageSettings();
      ReportingPageSettings = new ReportingPageSettings();
      DocumentsPageSettings = new DocumentsPageSettings();
      // Each switched page gets its own instance, so toggling Show on one never changes another,
      // and every flag starts as false.
      AnalysisPageSettings = new SwitchedPageSettings();
      CompaniesPageSettings = new SwitchedPageSettings();
      SettingsPageSettings = new UIPageSettings();
      ContractorsPageSettings = new SwitchedPageSettings();
      ServicesPageSettings = new SwitchedPageSettings();
    }
    public IMainPageSettings MainPageSettings { get; private set; }
    public IReportingPageSettings ReportingPageSettings { get; private set; }
    public IDocumentsPageSettings DocumentsPageSettings { get; private set; }
    public ISwitchedPageSettings AnalysisPageSettings { get; private set; }
    public ISwitchedPageSettings CompaniesPageSettings { get; private set; }
    public IUIPageSettings SettingsPageSettings { get; private set; }
    public ISwitchedPageSettings ContractorsPageSettings { get; private set; }
    public ISwitchedPageSettings ServicesPageSettings { get; private set; }
  }
}
