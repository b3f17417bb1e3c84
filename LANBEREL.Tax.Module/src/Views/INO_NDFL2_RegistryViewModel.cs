/*
 * Declares the view model for a registry view, which offers an error dialog request and a report
 * form and is set up through Initialize.
 */
using System.Windows;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Utility.Collections;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Tax.Module.Views
{
    /// <summary>
    /// Описывает требования к модели представления для реестра НДФЛ
    /// </summary>
    public interface INO_NDFL2_RegistryViewModel : IWithCommandsViewModel, INotifyCanCloseChanged
    {
        UserDialogRequest ErrorDialog { get; }
        /// <summary>
        /// Exposes a ready WPF UIElement rather than data, so a view can place the report form
        /// directly in its visual tree.
        /// </summary>
        UIElement VisualReportForm { get; }

        /// <summary>
        /// Receives a parameter catalog of objects together with the document to show.
        /// </summary>
        void Initialize(IParamsCatalog<object> catalog, IDocument document);
    }
}
