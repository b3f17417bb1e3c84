/*
 * Prism event for opening a document. The argument groups the form, period, year, view mode,
 * document, connection and the selected licenses and activity areas.
 */
using System.Collections.Generic;
using Microsoft.Practices.Prism.Events;
using LANBEREL.Fsrar.DAL.Entities;
using LANBEREL.Fsrar.DAL.Enums;
using IFsrarFormInfo = LANBEREL.Fsrar.FormInfrastructure.IFsrarFormInfo;
using ViewMode = LANBEREL.FormInfrastructure.ViewMode;

namespace LANBEREL.Fsrar.Module.Events
{
    class FsrarOpenDocumentEvent : CompositePresentationEvent<FsrarOpenDocumentEventArg>
    { }

    /// <summary>
    /// All properties are settable, so the publisher fills only the ones the chosen mode needs.
    /// </summary>
    class FsrarOpenDocumentEventArg
    {
        public IFsrarFormInfo SelectedFormInfo { get; set; }
        public PeriodType SelectedPeriod { get; set; }
        public int SelectedYear { get; set; }
        public ViewMode Mode { get; set; }
        public IDocument Document { get; set; }
        public IConnection Connection { get; set; }
        public IEnumerable<ILicense> SelectedLicenses { get; set; }
        public IEnumerable<IActivityArea> SelectedAreas { get; set; }
    }
}
