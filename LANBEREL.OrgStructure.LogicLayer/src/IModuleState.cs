/*
 * Holds the company currently selected in the module, readable and replaceable by any holder.
 */
using LANBEREL.Infrastructure.DAL.Entities;

namespace LANBEREL.OrgStructure.LogicLayer
{
	public interface IModuleState
	{
		ICompany SelectedCompany { get; set; }
	}
}
