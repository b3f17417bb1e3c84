/*
 * Code-behind for the certificate choice view: the container injects its view model, the
 * constructor passes it to the base constructor, and InitializeComponent then loads the XAML
 * markup.
 */
using System.Windows;

using LANBEREL.Infrastructure.DAL;
using LANBEREL.Infrastructure.DAL.Entities;

using LANBEREL.Repository.Enums;

using LANBEREL.Utility.MVVM;


namespace LANBEREL.Services.Module.Views
{
    /// <summary>
    /// Логика взаимодействия для ChooseCertForEgrulView.xaml
    /// </summary>
    internal partial class ChooseCertForEgrulView
    {
        public ChooseCertForEgrulView(IChooseCertForEgrulViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();
        }
    }
}
