/*
 * Adapts an IFactorySchemaInfo to IGetFormsInfo, passing both calls straight to the factory
 * without caching or filtering.
 */
using System.Collections.Generic;
using LANBEREL.Tax.FormInfrastructure.Forms.Entities;

namespace LANBEREL.Tax.FormInfrastructure.Forms
{
    public class GetFormsInfo : IGetFormsInfo
    {
        private readonly IFactorySchemaInfo _infoFactory;

        public GetFormsInfo(IFactorySchemaInfo infoFactory)
        {
            _infoFactory = infoFactory;
        }

        /// <summary>
        /// Explicit implementation, so it is reachable only through the IGetFormsInfo interface.
        /// </summary>
        IEnumerable<IFormInfo> IGetFormsInfo.GetFormsInfo()
        {
            return _infoFactory.GetAll();
        }

        IEnumerable<ITaxReportingInfo> IGetFormsInfo.GetReportingInfos()
        {
            return _infoFactory.GetAllReportingInfos();
        }
    }
}
