using System.Collections.Generic;
using System.ComponentModel;
using System.Security.Cryptography.X509Certificates;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.WPF;

namespace LANBEREL.Infrastructure.Module.Views
{
  /// <summary>
  /// Интерфейс ViewModel для носителей ключей
  /// </summary>
  public interface IKeyCarrierViewModel : IViewModel, INotifyPropertyChanged, INotifyCanCloseChanged
  {
    /// <summary>
    /// Выбранная строка
    /// </summary>
    IRowAdapter SelectedRow { get; set; }
    /// <summary>
    /// Информация о сертификатах
    /// </summary>
    IEnumerable<IRowAdapter> CertificateInfoStore { get; }
    /// <summary>
    /// Идет обработка
    /// </summary>
    bool IsBusy { get; }
    /// <summary>
    /// Режим выбора
    /// </summary>
    bool SelectMode { get; set; }
    /// <summary>
    /// Выбранный сертификат
    /// </summary>
    X509Certificate2 SelectedCertificate { get; set; }
  }
}
