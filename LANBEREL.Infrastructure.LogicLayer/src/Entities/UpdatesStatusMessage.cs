/*
 * Status message for updates, stamped with the local time when it is created. UpdatesCount starts
 * at zero and grows by each AddUpdates amount.
 */
using System;
using LANBEREL.Infrastructure.Interface;
using LANBEREL.Infrastructure.LogicLayer.Enums;

namespace LANBEREL.Infrastructure.LogicLayer.Entities
{
	public class UpdatesStatusMessage : IStatusMessage<UpdatesStatus>
	{
		private int _updatesCount;

		public UpdatesStatusMessage(string message, UpdatesStatus status)
		{
			Message = message;
			Status = status;
			ReceiveTime = DateTime.Now;
		}

		public int UpdatesCount
		{
			get { return _updatesCount; }
		}

		public UpdatesStatus Status { get; private set; }

		public string Message { get; private set; }

		public void AddUpdates(int count)
		{
			// No bounds are checked, so a negative count lowers the total.
			_updatesCount += count;
		}

		public DateTime ReceiveTime { get; private set; }
	}
}
