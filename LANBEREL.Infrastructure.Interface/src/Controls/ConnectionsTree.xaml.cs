/*
 * Keeps an observable list of per-module connection trees, bound to the host control, and fills it
 * one company at a time. Each factory passed to SetAddConnectionsFunctions is asked for a tree for
 * the company. Returned trees are appended or inserted by module priority, depending on the mode
 * fixed at construction. SetAddConnectionsFunctions must be called before AddCompany.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Repository.Enums;
using LANBEREL.Utility.Reflection;
using LANBEREL.Utility.Reflection.Attributes;

namespace LANBEREL.Infrastructure.Interface.Controls
{
  public partial class ConnectionsTree : UserControl, INavigationTree
  {
    private readonly System.Collections.ObjectModel.ObservableCollection<IConnectionTree> _connectionsTrees = new System.Collections.ObjectModel.ObservableCollection<IConnectionTree>();
    private IEnumerable<Func<ICompany, IConnectionTree>> _addConnectionByModuleFunctions;
    private readonly bool _isGroupingByCompanies;

    public ConnectionsTree(bool isGroupingByCompanies)
    {
      InitializeComponent();
      // Binding the host to this same collection lets later Add, Insert, Remove and Clear calls
      // update the view without rebinding.
      this.Host.ItemsSource = this._connectionsTrees;
      this._isGroupingByCompanies = isGroupingByCompanies;
    }

    public void SetAddConnectionsFunctions(IEnumerable<Func<ICompany, IConnectionTree>> addConnectionByModuleFunctions)
    {
      this._addConnectionByModuleFunctions = addConnectionByModuleFunctions;
    }

    public void RemoveCompany(ICompany company)
    {
      // Matches by Identifier rather than by reference, and ToArray materializes the matches so
      // removing does not change the sequence being enumerated.
      var connections = this._connectionsTrees.Where(c => c.Company.Identifier == company.Identifier).ToArray();
      foreach (var connection in connections)
        this._connectionsTrees.Remove(connection);
    }

    public void AddCompany(ICompany company)
    {
      if (this._addConnectionByModuleFunctions == null)
        throw new Exception("Не заданы функции получения подключений");

      foreach (var tree in this._addConnectionByModuleFunctions)
      {
        var moduleTree = tree(company);
        if (moduleTree != null)
        {
          if (moduleTree is IConfigurableTree)
           ((IConfigurableTree)moduleTree).Configure(false);
          if (!this._isGroupingByCompanies)
          {
            int index = 0;
            var priority = SortOrderPriorityAttribute.GetPriorityFor<ModuleType>(moduleTree.Module);
            // The index ends one past the last tree whose priority is not above the new one: with
            // priorities [1,3,5] and a new 3, the index becomes 2, after the existing 3. Since
            // this mode only inserts this way, the list stays ordered by priority, with ties kept
            // in arrival order.
            for (int i = 0; i < this._connectionsTrees.Count; i++)
            {
              if (SortOrderPriorityAttribute.GetPriorityFor<ModuleType>(this._connectionsTrees[i].Module) <= priority)
                index = i + 1;
            }
            this._connectionsTrees.Insert(index, moduleTree);
          }
          else
          {
            this._connectionsTrees.Add(moduleTree);  
          }
        }
      }
    }

    public void Clear()
    {
      this._connectionsTrees.Clear();
    }
  }
}
