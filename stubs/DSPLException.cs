// Stand-in for the native DSPL library's exception, which its native calls throw on failure: the
// message and the DSPLErrorCode of the failure.
using System;
using Zalrotor.RF.Lancer.DSPLExceptionW;

namespace DSPL
{
	public class DSPLException : Exception
	{
		public DSPLErrorCode ErrorCode { get; }

		public DSPLException(string message, DSPLErrorCode errorCode) : base(message)
		{
			ErrorCode = errorCode;
		}
	}
}
