/*
 * Internal exception type that carries a message and an optional inner exception as its cause.
 */
using System;

namespace WelleVia.Remote.ECall
{
    internal class ECallCommandException : Exception
    {
        public ECallCommandException(string message, Exception inner = null) : base(message, inner)
        {
        }
    }
}
