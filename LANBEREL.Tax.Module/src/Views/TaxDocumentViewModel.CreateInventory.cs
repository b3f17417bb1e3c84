/*
 * Creates a common inventory for the current document and optionally opens it. CreateInventory
 * shows a yes/no dialog. Both answers call AutoCreateInventory with the document's original name
 * as attachment name, its identifier as initial document and NeedOpenAfterCreation set to false.
 * On yes, GetRelatedInventory fetches the newest inventory on the document's route, and a
 * ViewDocumentEvent opens it in edit mode; on no, a success message is shown.
 */
using System;
using System.Linq;
using LANBEREL.FormInfrastructure;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Repository.Activities;
using LANBEREL.Resources.Tax;
using LANBEREL.Tax.LogicLayer;
using LANBEREL.Repository.DAL.Repositories;
using LANBEREL.Tax.DAL;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.DAL.Enums;
using LANBEREL.Tax.DAL.QueryObjects;
using LANBEREL.Tax.DAL.Repositories;
using LANBEREL.Tax.FormInfrastructure.Forms.Entities;
using LANBEREL.Tax.LogicLayer.Enums;
using LANBEREL.Tax.Module.Constants;
using LANBEREL.Tax.Module.Events;
using LANBEREL.Tax.Module.Views;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Interactions;

namespace LANBEREL.Tax.Module.Views
{
    public sealed partial class TaxDocumentViewModel
    {
        private void CreateInventory()
        {
            // The question is shown before the inventory exists; creation happens only inside the
            // branch the user picks.
            ConfirmYesNoDialog.Raise("Опись добавлена в черновики. Открыть?", CommandInfo.GetInfo(
                "utility:OKCommand",
                () =>
                {
                    AutoCreateInventory(new InventoryCreateEvent()
                    {
                        AttachmentName = _document.OriginalName,
                        InventoryType = InventoryType.Common,
                        NeedOpenAfterCreation = false,
                        InitialDocumentIdentifier = _document.Identifier.ToString()
                    });

                    var doc = GetRelatedInventory();
                    // The opened inventory gets the current connection, the form info for
                    // inventoryKND and its own route.
                    _eventAggregator.GetEvent<ViewDocumentEvent>().Publish(new ViewDocumentEventArg(doc, ViewMode.Edit, _connection, _schemasFacade.GetFormInfo(inventoryKND, 5.01M), doc.RelatedRoute));
                }),
                CommandInfo.GetInfo(
                "utility:CancelCommand",
                () =>
                {
                    AutoCreateInventory(new InventoryCreateEvent()
                    {
                        AttachmentName = _document.OriginalName,
                        InventoryType = InventoryType.Common,
                        NeedOpenAfterCreation = false,
                        InitialDocumentIdentifier = Convert.ToString(_document.Identifier)
                    });
                    InfoDialog.Raise(Text.CreatingInventorySuccess);
                }));
        }

        /// <summary>
        /// Queries documents on the same route with either the old or the current inventory KND,
        /// including route, tax, signatures and content, and takes the newest by CreationDate. With
        /// no match the result is null. The list is materialized before FirstOrDefault, so every
        /// match is loaded.
        /// </summary>
        private IDocument GetRelatedInventory()
        {
            using (_uowService.GetScope(UnitOfWorkScopeTransactionOptions.RequiresNew))
            {
                var documentsRepository = _dalFacade.Repositories.DocumentRepository;
                var arguments = new TaxDocumentQueryParam
                {
                    WithRoute = true,
                    ByTaxRouteIdentifier = _document.RelatedRoute.Identifier,
                    KndCollection = new[] { oldInventoryKND, inventoryKND }
                };
                var include = _dalFacade.Includes.DocumentIncludes
                    .IncludeRoute.With(_dalFacade.Includes.DocumentIncludes.IncludeTax)
                    .With(_dalFacade.Includes.DocumentIncludes.IncludeSignatures)
                    .With(_dalFacade.Includes.DocumentIncludes.IncludeContent);
                return documentsRepository.Query(arguments, include).OrderByDescending(i => i.CreationDate).ToList().FirstOrDefault();
            }
        }
    }
}
