/*
 * Contract for building a CalviNiaTreeView for one given company.
 */
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.CalviNia.Module.Views;

namespace LANBEREL.CalviNia.Module
{
    internal interface ITreeFactory
    {
        CalviNiaTreeView Create(ICompany company);
    }
}
