/*
 * Exception type that carries only a message, which it hands to System.Exception.
 */
using System;

namespace DMXGateway2
{
    public class EscException : System.Exception
    {
        public EscException(String sMessage) : base(sMessage)
        {
        }
    }
}
