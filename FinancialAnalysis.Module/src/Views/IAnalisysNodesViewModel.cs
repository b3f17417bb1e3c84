/*
 * Contract for a company's analysis-node view model: Initialize supplies the company and Commands
 * holds commands keyed by TreeNodes. TreeNodesFactory calls Initialize right after resolving,
 * before the view receives the model, which is also disposable.
 */
using System.ComponentModel;
using System;
using LANBEREL.Utility.MVVM;
using LANBEREL.Infrastructure.DAL.Entities;
using FinancialAnalysis.Module.Enums;
using LANBEREL.Infrastructure.Interface.Entities;
using LANBEREL.Utility.WPF;

namespace FinancialAnalysis.Module.Views
{
    public interface IAnalisysNodesViewModel : IViewModel, INotifyPropertyChanged, ICompanyConnectionInfo, IDisposable
    {
        void Initialize(ICompany company);

        /// <summary>
        /// Полчение набора команд ViewModel
        /// </summary>
        ICommandCollection<TreeNodes> Commands { get; }

        /// <summary>
        /// Получение компании.
        /// </summary>
        ICompany Company { get; }
    }
}
