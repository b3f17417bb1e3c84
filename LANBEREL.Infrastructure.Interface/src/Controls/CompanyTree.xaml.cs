/*
 * Tree of company entries: AddCompany puts one CompanyControl per company into Host and passes it
 * the connection and counter delegates stored by the setters. Clicking an entry deselects every
 * other entry and reports the company to the select action. Removing and clearing take controls
 * out of Host and dispose them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using LANBEREL.Infrastructure.DAL.Entities;

namespace LANBEREL.Infrastructure.Interface.Controls
{
  /// <summary>
  /// Дерево организаций: по элементу CompanyControl на организацию, подключения модулей
  /// раскрываются под ней. Выбранной остаётся одна организация.
  /// </summary>
  public partial class CompanyTree : UserControl, INavigationTree
  {
    private IEnumerable<Func<ICompany, IConnectionTree>> _addConnectionByModuleFunctions;
    private Func<ICompany, long> _getCounterForCompanyFunc;
    private Action<ICompany> _onSelectCompanyAction;

    public CompanyTree()
    {
      InitializeComponent();
    }

    /// <summary>
    /// The setters must run before AddCompany: each control receives the delegates current at its
    /// creation, and later calls do not reach controls already added.
    /// </summary>
    public void SetAddConnectionsFunctions(IEnumerable<Func<ICompany, IConnectionTree>> addConnectionByModuleFunctions)
    {
      this._addConnectionByModuleFunctions = addConnectionByModuleFunctions;
    }

    public void SetTotalCountersForCompanyFunction(Func<ICompany, long> getCounterForCompanyFunc)
    {
      this._getCounterForCompanyFunc = getCounterForCompanyFunc;
    }

    public void SetSelectCompanyAction(Action<ICompany> onSelectCompanyAction)
    {
      this._onSelectCompanyAction = onSelectCompanyAction;
    }

    public void AddCompany(ICompany company)
    {
      var control = new CompanyControl { Company = company };
      control.SetAddConnectionsFunctions(this._addConnectionByModuleFunctions);
      control.SetTotalCountersForCompanyFunction(this._getCounterForCompanyFunc);
      control.CompanyClicked += OnCompanyClicked;
      this.Host.Items.Add(control);
    }

    /// <summary>
    /// Matches by company identifier, like ConnectionsTree.
    /// </summary>
    public void RemoveCompany(ICompany company)
    {
      // Every entry with an equal Identifier is removed, not only the same object; the matches are
      // copied first because Host.Items changes inside the loop.
      var controls = this.Host.Items.OfType<CompanyControl>().Where(c => c.Company.Identifier == company.Identifier).ToArray();
      foreach (var control in controls)
      {
        this.Host.Items.Remove(control);
        control.Dispose();
      }
    }

    public void Clear()
    {
      // Controls are collected before Items is cleared, then disposed.
      var controls = this.Host.Items.OfType<CompanyControl>().ToArray();
      this.Host.Items.Clear();
      foreach (var control in controls)
        control.Dispose();
    }

    private void OnCompanyClicked(object sender, EventArgs e)
    {
      var clicked = (CompanyControl)sender;
      foreach (var control in this.Host.Items.OfType<CompanyControl>().Where(c => c != clicked))
        control.IsSelected = false;
      // The select action is optional; without it a click only deselects the other entries.
      if (this._onSelectCompanyAction != null)
        this._onSelectCompanyAction(clicked.Company);
    }
  }
}
