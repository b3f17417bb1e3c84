/*
 * Carries the brief view of one worker as plain settable properties with no logic of their own;
 * WorkersDictionary returns lists of IShortWorkerInfo from GetWorkersShortInfo.
 */
namespace LANBEREL.OrgStructureInteraction.Entities
{
    /// <summary>
    /// Краткая информация о сотруднике
    /// </summary>
    public class ShortWorkerInfo : IShortWorkerInfo
    {
        #region IShortWorkerInfo Members

        public string FirstName
        {
            get;
            set;
        }

        public string LastName
        {
            get;
            set;
        }

        public string Patronymic
        {
            get;
            set;
        }

        /// <summary>
        /// Spelled Snils and Inn here, while WorkerInfo spells the same data SNILS and INN, so a
        /// mapping between the two cannot rely on matching names.
        /// </summary>
        public string Snils
        {
            get;
            set;
        }

        public string Identifier
        {
            get;
            set;
        }

        public string Inn
        {
            get;
            set;
        }

        public string Post
        {
            get;
            set;
        }
        #endregion
    }
}
