/*
 * Status message that pairs text with a ProtocolMessageStatus and a receive time.
 */
using System;
using LANBEREL.Infrastructure.Interface;
using LANBEREL.Infrastructure.Interface.Enums;

namespace LANBEREL.Infrastructure.LogicLayer.Entities
{
	public class ProtocolMessage : IStatusMessage<ProtocolMessageStatus>
	{
		/// <summary>
		/// This constructor leaves ReceiveTime at its default value, which ToString never shows
		/// because Info messages print as bare text.
		/// </summary>
		public ProtocolMessage(string message)
		{
			Message = message;
			Status = ProtocolMessageStatus.Info;
		}

		public ProtocolMessage(string message, ProtocolMessageStatus status)
		{
			Message = message;
			Status = status;
			ReceiveTime = DateTime.Now;
		}

		public ProtocolMessageStatus Status { get; private set; }

		public string Message { get; private set; }

		public DateTime ReceiveTime { get; private set; }

		public override string ToString()
		{
			// Messages with any status other than Info are prefixed with ReceiveTime, shown to
			// hundredths of a second, and a colon.
			return Status == ProtocolMessageStatus.Info ? Message : string.Format("{0} : {1}", ReceiveTime.ToString("dd/MM/yyyy HH:mm:ss.ff"), Message);
		}
	}
}
