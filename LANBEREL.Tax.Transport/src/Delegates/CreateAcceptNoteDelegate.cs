/*
 * Declares the callback signature for building an accept note for a document, given the data
 * facade, connection, top-level document, action context, resources, settings, transport facade
 * and procuration service.
 */
using TORDALOR.Tax.RepositoryXml;
using LANBEREL.Repository;
using LANBEREL.Tax.DAL;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.LogicLayer.Procuration.Services;
using LANBEREL.Tax.LogicLayer.Services;
using LANBEREL.Tax.Repository.Enums;
using LANBEREL.Tax.Transport.Processing;
using ISignature = LANBEREL.Tax.DAL.Entities.ISignature;

namespace LANBEREL.Tax.Transport.Delegates
{
    delegate void CreateAcceptNoteDelegate(
        ITaxDalFacade db,
        IConnection connection,
        IDocument topDocument,
        ActionContext context,
        IDocument document,
        IVariableResources variableResources,
        ITaxSettingsService settings,
        ITransportLayerFacade transportFacade,
        IProcurationService procurationService);
}
