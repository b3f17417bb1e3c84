/*
 * Builds the connection tree for one company.
 */
using LANBEREL.Pribevio.DAL.Entities;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.Interface.Controls;

namespace LANBEREL.Pribevio.Module
{
	public interface ITreeFactory
	{
		IConnectionTree Create(ICompany company);
	}
}
