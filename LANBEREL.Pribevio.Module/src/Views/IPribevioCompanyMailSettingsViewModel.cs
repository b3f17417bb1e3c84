/*
 * Extends the company mail settings view model with a sequence of Pribevio connections.
 */
using System.Collections.Generic;
using LANBEREL.Pribevio.DAL.Entities;
using LANBEREL.Infrastructure.Interface;

namespace LANBEREL.Pribevio.Module.Views
{
	public interface IPribevioCompanyMailSettingsViewModel : ICompanyMailSettingsViewModel
	{
		IEnumerable<IConnection> Connections { get; }
	}
}
