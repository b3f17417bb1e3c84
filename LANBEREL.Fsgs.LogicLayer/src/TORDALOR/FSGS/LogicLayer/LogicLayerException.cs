/*
 * Exception for logic-layer errors whose second constructor builds the message with string.Format.
 */
using System;

namespace TORDALOR.FSGS.LogicLayer
{
	public class LogicLayerException : Exception
	{
		public LogicLayerException(string message) : base(message) { }
		public LogicLayerException(string format, params object[] args) : base(string.Format(format, args)) { }
	}
}
