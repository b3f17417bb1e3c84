/*
 * Code-behind for a WPF view that receives an IFsrarDocumentViewModel through its constructor and
 * passes it to BaseView, which it extends; apart from that it only loads its XAML.
 */
using System.Linq.Expressions;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Controls;

using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.Prism.Regions;

using LANBEREL.Utility.WPF;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Interactions;
using LANBEREL.FormInfrastructure.Interfaces;
using LANBEREL.FormInfrastructure.Services;
using LANBEREL.Repository.DAL.Entities;
using LANBEREL.Repository.Enums;
using LANBEREL.TalmetraCore.Entities;
using LANBEREL.Fsrar.LogicLayer;
using LANBEREL.Fsrar.DAL.Entities;
using LANBEREL.Fsrar.Transport;
using LANBEREL.Fsrar.FormInfrastructure.Talmetra;

namespace LANBEREL.Fsrar.Module.Views
{
    internal partial class FsrarDocumentView : BaseView<IFsrarDocumentViewModel>
    {
        /// <summary>
        /// The view model is a required dependency. It is handed to the base class before
        /// InitializeComponent loads the markup.
        /// </summary>
        public FsrarDocumentView(IFsrarDocumentViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();
        }
    }
}
