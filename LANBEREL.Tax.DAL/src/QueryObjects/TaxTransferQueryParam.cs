using System;
using TORDALOR.Utility.Misc;
using LANBEREL.Tax.DAL.Enums;

namespace LANBEREL.Tax.DAL.QueryObjects
{
    /// <summary>
    /// Параметры поиска трансферов
    /// </summary>
    public class TaxTransferQueryParam
    {
        /// <summary>
        /// Идентификатор трансфера
        /// </summary>
        public Guid? Identifier { get; set; }

        /// <summary>
        /// Сообщения, для которых стоит запрашивать
        /// </summary>
        public Guid[] ForMessages { get; set; }

        /// <summary>
        /// These are connection identifiers held as strings in an array, not the List&lt;string&gt;
        /// used by the message and notice parameters.
        /// </summary>
        public string[] RelatedConnectionsIdentifiers { get; set; }

        /// <summary>
        /// Фильтр по наличию флага
        /// </summary>
        public TORDALOR.Utility.Misc.Tuple<MessageFlags, bool> WithMessageFlags { get; set; }
    }
}
