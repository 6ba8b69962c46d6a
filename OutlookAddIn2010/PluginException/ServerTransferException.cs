/*
 * Exception type for server transfer cases: the parameterless constructor uses a fixed default
 * message, and the others pass the given message and inner exception to Exception.
 */
using System;
using OutlookAddIn2010.Langeuage;
using System.Runtime.Serialization;

namespace OutlookAddIn2010.PluginException
{

    class ServerTransferException : Exception
    {
        static readonly string DefaultMessage = "Server Transfer";

        public ServerTransferException()
            : base(DefaultMessage)
        {
        }

        public ServerTransferException(string message)
            : base(message)
        {
        }

        public ServerTransferException(string message, Exception inner)
            : base(message, inner)
        {
        }
        protected ServerTransferException(SerializationInfo info, StreamingContext context) { }

    }
}
