/*
 * Turns exceptions raised around native signal-processing calls into an ApplicationException
 * subtype that carries the original message, except out-of-memory exceptions, which are returned
 * unchanged.
 */
using System;

using DSPL;

namespace Zalrotor.RF.RSA.DSPLWrapper
{
	public class DSPLExceptionCatcher : ApplicationException
	{
        public string FileName;
        public int LineNumber;
        public int ErrorCode;

        public static Exception NewException(Exception e)
        {
            if (e is OutOfMemoryException)
                return e;
            // e is typed Exception here, so overload resolution picks CreateMessage(Exception)
            // even when the runtime object is a DSPLException.
            return new DSPLExceptionCatcher(e, CreateMessage(e));
        }

        private static string CreateMessage(DSPLException e)
        {
            return CreateReleaseMessage(e);
        }

        private static string CreateMessage(Exception e)
        {
            return CreateReleaseMessage(e);
        }

        private static string CreateDebugMessage(Exception e)
        {
            return e.Message + " StackTrace:" + e.StackTrace;
        }

        private static string CreateReleaseMessage(Exception e)
        {
            return e.Message;
        }

        private DSPLExceptionCatcher(Exception e, string message) : base(message)
        {
        }
	}
}
