/*
 * Compares the local СОНО dictionary and the ОКАТО and ОКТМО dictionaries with the update server
 * through one service proxy, which is disposed when the run ends. A СОНО difference raises
 * UpdatesCount, and the dictionary is saved only in Update mode.
 */
namespace LANBEREL.Infrastructure.LogicLayer.Activities
{
    using System.IO;
    using System.Linq;

    using LANBEREL.Infrastructure.LogicLayer.Entities;
    using LANBEREL.Repository.Enums;
    using LANBEREL.Repository.ProgressReport;

    internal sealed partial class UpdateDictionariesActivity
    {
        /// <summary>
        /// Обновляет справочник СОНО и справочники ОКАТО и ОКТМО с сервера обновлений
        /// </summary>
        private void RunDictionariesUpdate(IProgressReport progress)
        {
            using (var proxyHelper = this._wcfFactory.CreateUpdateServiceProxy())
            {
                proxyHelper.Proxy.Open();

                progress.ReportProgress(string.Format(Resources.Infrastructure.Text.Update_Dictionaries_Check, "СОНО"));
                // Duplicates are removed with SonoDictionaryElementCompare before comparing, so
                // repeated server entries do not count as a change.
                var sono = proxyHelper.Proxy.GetTaxAllDepartmentCodes().Distinct(new SonoDictionaryElementCompare()).ToList();
                var dictionary = this._dictionaryService.GetDictionaryForEdit("SONO.xml");
                var current = dictionary.EntriesCollection.Select(i => i.Key + "|" + i.Label).ToList();
                // Entries are compared as ordered "key|label" strings, so a change in order alone
                // also counts as an update.
                if (!current.SequenceEqual(sono.Select(e => e.key + "|" + e.label)))
                {
                    this.UpdatesCount++;
                    if (this.UpdateMode == UpdateMode.Update)
                        this.ConfigureAndSaveDictionary(sono, dictionary);
                }

                foreach (var name in new[] { "OKATO", "OKTMO" })
                {
                    // The path joins the store folder for the dictionary's store type with its
                    // bare name. Hash and content are fetched through delegates that reuse the
                    // proxy while it is still open.
                    var path = Path.Combine(this._dictionaryRepository.GetPathToDoctionaries(this._dictionaryRepository.GetDictionaryStoreType(name)), name);
                    this.UpdateOKATOorOKTMODictionary(
                        progress, name, path, () => proxyHelper.Proxy.GetDictionaryHash(name), () => proxyHelper.Proxy.GetDictionaryContent(name));
                }
            }
        }
    }
}
