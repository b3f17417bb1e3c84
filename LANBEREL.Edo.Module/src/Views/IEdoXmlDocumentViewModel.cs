/*
 * Contract for a view model that shows a document as XML text and as a content Stream. Through
 * IConfirmNavigationRequest it is asked before navigation leaves it.
 */
using System.IO;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Edo.Module.Views
{
    public interface IEdoXmlDocumentViewModel : IWithCommandsViewModel, IRegionMemberLifetime, IConfirmNavigationRequest, INavigationAware, INotifyCanCloseChanged
    {
        /// <summary>
        /// Получает документ Xml
        /// </summary>
        string XmlReport { get; }

        /// <summary>
        /// Получает содержимое документа
        /// </summary>
        Stream Content { get; }
    }
}
