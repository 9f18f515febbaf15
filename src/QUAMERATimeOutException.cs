/*
 * Exception type for timeouts, with an optional message passed to the base Exception.
 */
using System;

namespace QUAMERA
{
    public class QUAMERATimeOutException:Exception
    {
        public QUAMERATimeOutException(string msg)
            : base(msg)
        { 
        
        }

        public QUAMERATimeOutException()
        { 
        
        }
    }
}
