/*
 * Builds navigation trees wired to ITreeViewNodeService, giving both kinds the same set of
 * per-module connection factories. The companies tree also gets a counter function and the
 * caller's selection callback. The factories are lambdas that capture this instance, so the
 * service is queried only when a tree later calls them for a company.
 */
using System;
using System.Collections.Generic;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.Interface.Entities;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Repository.Enums;

namespace LANBEREL.Infrastructure.Interface.Controls
{
  public class NavigationTreeFactory : INavigationTreeFactory
  {
    private readonly ITreeViewNodeService _treeConFactory;

    public NavigationTreeFactory(ITreeViewNodeService treeConFactory)
    {
      this._treeConFactory = treeConFactory;
    }

    public INavigationTree CreateCompaniesTree(Action<ICompany> onSelectCompanyAction)
    {
      var tree = new CompanyTree();
      // The counter lambda always asks the service for TreeType.Infrastructure counts.
      Func<ICompany, long> getTotalCountersForCompany = (company) => this._treeConFactory.GetCountersForCompany(company, TreeType.Infrastructure);
      tree.SetAddConnectionsFunctions(GetConnectionsTreeFunc());
      tree.SetTotalCountersForCompanyFunction(getTotalCountersForCompany);
      tree.SetSelectCompanyAction(onSelectCompanyAction);
      return tree;
    }

    public INavigationTree CreateConnectionsTree(bool isGroupingByCompanies)
    {
      // Without grouping, ConnectionsTree orders the resulting module trees by priority; with
      // grouping, it keeps the order of the factories built below.
      var tree = new ConnectionsTree(isGroupingByCompanies);
      tree.SetAddConnectionsFunctions(GetConnectionsTreeFunc());
      return tree;
    }

    /// <summary>
    /// Each call builds a new array of delegates, so every tree holds its own set. All ten differ
    /// only in the ModuleType passed to GetInfrastructureTreeConnectionView.
    /// </summary>
    private IEnumerable<Func<ICompany, IConnectionTree>> GetConnectionsTreeFunc()
    {
      Func<ICompany, IConnectionTree> addSprConnection = (company) => this._treeConFactory.GetInfrastructureTreeConnectionView(company, ModuleType.Infrastructure);
      Func<ICompany, IConnectionTree> addBoConnection = (company) => this._treeConFactory.GetInfrastructureTreeConnectionView(company, ModuleType.Pribevio);
      Func<ICompany, IConnectionTree> addFsgsConnection = (company) => this._treeConFactory.GetInfrastructureTreeConnectionView(company, ModuleType.Fsgs);
      Func<ICompany, IConnectionTree> addPfrConnection = (company) => this._treeConFactory.GetInfrastructureTreeConnectionView(company, ModuleType.Pfr);
      Func<ICompany, IConnectionTree> addUsrConnection = (company) => this._treeConFactory.GetInfrastructureTreeConnectionView(company, ModuleType.OrgStructure);
      Func<ICompany, IConnectionTree> addEdoConnection = (company) => this._treeConFactory.GetInfrastructureTreeConnectionView(company, ModuleType.Edo);
      Func<ICompany, IConnectionTree> addTaxConnection = (company) => this._treeConFactory.GetInfrastructureTreeConnectionView(company, ModuleType.Tax);
      Func<ICompany, IConnectionTree> addFsrarConnection = (company) => this._treeConFactory.GetInfrastructureTreeConnectionView(company, ModuleType.Fsrar);
      Func<ICompany, IConnectionTree> addCalviNiaConnection = (company) => this._treeConFactory.GetInfrastructureTreeConnectionView(company, ModuleType.CalviNia);
      Func<ICompany, IConnectionTree> addTalrefenConnection = (company) => this._treeConFactory.GetInfrastructureTreeConnectionView(company, ModuleType.Talrefen);
      // AddCompany calls the factories in array order, not declaration order (Edo comes before
      // OrgStructure here). That order decides placement in grouped mode and among equal-priority
      // modules otherwise.
      return new[] { addSprConnection, addBoConnection, addFsgsConnection, addPfrConnection, addEdoConnection, addUsrConnection, addTaxConnection, addFsrarConnection, addCalviNiaConnection, addTalrefenConnection };
    }
  }
}
