/*
 * Exception types for failures during module start-up. ModuleLoadException carries a message and
 * an optional cause. ModuleLoadExceptionHandlerException adds a second exception in
 * NestedException and writes it to, and reads it back from, serialization data under one shared
 * key.
 */
using System;
using System.Runtime.Serialization;

namespace CrtImplementationDetails
{
    /// <summary>
    /// Thrown when a stage of the module's start-up fails; the message names the stage.
    /// </summary>
    [Serializable]
    internal class ModuleLoadException : Exception
    {
        public ModuleLoadException(string message) : base(message)
        {
        }

        public ModuleLoadException(string message, Exception innerException) : base(message, innerException)
        {
        }

        protected ModuleLoadException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }

    /// <summary>
    /// A second failure while cleaning up after the first; keeps both.
    /// </summary>
    [Serializable]
    internal class ModuleLoadExceptionHandlerException : ModuleLoadException
    {
        public Exception NestedException;

        public ModuleLoadExceptionHandlerException(string message, Exception innerException, Exception nestedException) : base(message, innerException)
        {
            NestedException = nestedException;
        }

        protected ModuleLoadExceptionHandlerException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
            // This constructor reads the "NestedException" key that GetObjectData writes, so the
            // two key strings must stay identical for a round trip to restore the nested
            // exception.
            NestedException = (Exception)info.GetValue("NestedException", typeof(Exception));
        }

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("NestedException", NestedException, typeof(Exception));
        }

        public override string ToString()
        {
            string inner = InnerException != null ? InnerException.ToString() : "";
            string nested = NestedException != null ? NestedException.ToString() : "";
            // Produces "Type: message", then the inner exception's text, then "Nested: " and the
            // nested exception's text. A missing inner or nested exception yields an empty line
            // rather than a failure.
            return GetType() + ": " + Message + "\n" + inner + "\n" + "Nested: " + nested;
        }
    }
}
