/*
 * Worker picker: Init takes candidate workers, a callback receiving a sequence of workers and a
 * cancel callback, and Workers exposes choice adapters; as a Prism region member its lifetime
 * after navigation is controlled through KeepAlive.
 */
using System.Collections.Generic;
using LANBEREL.OrgStructureInteraction.Entities;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;
using Microsoft.Practices.Prism.Regions;

namespace LANBEREL.Pribevio.Module.Views
{
	public interface IPribevioChooseWorkersViewModel : IWithCommandsViewModel, IRegionMemberLifetime, INotifyCanCloseChanged
	{
		IEnumerable<IWorkerChooseAdapter> Workers { get; }

		void Init(System.Collections.Generic.IEnumerable<IShortWorkerInfo> workers, System.Action<System.Collections.Generic.IEnumerable<IShortWorkerInfo>> onSelectWorkersAction, System.Action cancelAction);
    }
}
