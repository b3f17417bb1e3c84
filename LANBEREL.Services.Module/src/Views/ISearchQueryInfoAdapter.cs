/*
 * Wraps one search result for display. It keeps the original org, person or IP info, a mutable
 * Status and CreationDate with change events, a command, and a way to apply abbreviations.
 */
using System;
using System.Windows.Input;
using LANBEREL.DictionaryRepository;
using LANBEREL.Services.LogicLayer.EGRUL;
using LANBEREL.Services.Module.Enums;

namespace LANBEREL.Services.Module.Views
{
    public interface ISearchQueryInfoAdapter
    {
        /// <summary>
        /// Three originals, one per result kind, matching the result properties of EgrulRequestArg.
        /// </summary>
        ISearchQueryOrgInfo OriginalInfo { get; }
        OrgInfoStatus Status { get; set; }
        ISearchQueryPersonInfo OriginalIndividualInfo { get; }
        ISearchIPInfo OriginalIPInfo { get; }
        string Ogrn { get; }
        string Inn { get; }
        string FullName { get; }
        /// <summary>
        /// Фамилия + инициалы
        /// </summary>
        string FIO { get; }
        ICommand GetCommand { get; }
        DateTime? CreationDate { get; set; }
        /// <summary>
        /// Raised on Status and CreationDate changes so listeners can refresh.
        /// </summary>
        event EventHandler StatusChanged;
        event EventHandler DateChanged;

        /// <summary>
        /// Returns an ISearchQueryInfoAdapter with the abbreviations dictionary applied.
        /// </summary>
        ISearchQueryInfoAdapter WithApplyAbbreviations(IXmlDictionary abbreviations);
    }
}
