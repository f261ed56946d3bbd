using System;
using System.Resources;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.Serialization;
using System.Security;
using System.Security.Permissions;
using System.Threading;

namespace CppModuleRuntime 
{    
    /// <summary>
    /// The exception that is thrown when a nested exception was thrown inside a exception handler 
    /// of an exception that was thrown in native code.
    /// </summary>
    [Serializable]
    class ModuleLoadExceptionHandlerException : ModuleLoadException
    {
        /// <summary>
        /// Placeholders are the exception type, the message, the primary (inner) exception text and
        /// the nested exception text, in that order; a null inner or nested exception fills its
        /// block with an empty string.
        /// </summary>
        private const string formatString = "\n{0}: {1}\n--- Start of primary exception ---\n{2}\n" +
                                        "--- End of primary exception ---\n\n--- Start of nested exception ---\n" +
                                        "{3}\n--- End of nested exception ---\n";

        /// <summary> 
        /// The nested exception.
        /// </summary>
        /// <value> 
        /// The nested exception. 
        /// </value> 
        /// <remarks> 
        /// An instance of the nested exception, which occurred inside a exception handler. 
        /// </remarks>
        public Exception NestedException
        {
            get
            {
                return nestedException;
            }
            set
            {
                nestedException = value;
            }
        }
        private Exception nestedException;

        /// <summary> 
        /// Initializes a new instance of the 
        /// ModuleLoadExceptionHandlerException class with serialized data.
        /// </summary>
        /// <param name="info">
        /// The <c>System.Runtime.Serialization.SerializationInfo</c> that holds the serialized 
        /// object data about the exception being thrown. 
        /// </param>
        /// <param name="context">
        /// The <c>System.Runtime.Serialization.StreamingContext</c> that contains contextual 
        /// information about the source or destination. 
        /// </param>
        protected ModuleLoadExceptionHandlerException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
             // The key must match the one written in GetObjectData, or deserialization throws
             // because the entry is not found.
             string str0 = "NestedException" ;
            Type t0 = typeof( System.Exception ) ;
            
            // Goes through the property setter so a deserialized instance holds the nested
            // exception exactly as one built by the public constructor.
            NestedException =  (Exception)( info.GetValue( str0, t0) ) ;
            
            // Keeps this instance reachable until the end of the constructor.
            GC.KeepAlive(this) ;
        }

        /// <summary> 
        /// Initializes a new instance of the 
        /// ModuleLoadExceptionHandlerException class with a specified error 
        /// message and references to the inner exception and the nested exception that are the 
        /// cause of this exception. 
        /// </summary>
        /// <param name="message"> 
        /// The error message that explains the reason for the exception. 
        /// </param>
        /// <param name="innerException">
        /// An instance of primary exception that caused the native code exception to fail. 
        /// </param>
        /// <param name="nestedException">
        /// An instance of nested exception that occurred inside the <p>innerException</p>'s 
        /// exception handler and was not handled. 
        /// </param>
        public ModuleLoadExceptionHandlerException(string message, Exception innerException, Exception nestedException)
            : base(message, innerException)
        {
            this.NestedException = nestedException;
        }

        /// <summary> 
        /// Returns a string representation of the current exception, along side a string 
        /// representation of the <c>InnerException</c> exception, and a string representation of 
        /// the NestedException exception.
        /// </summary>
        /// <returns> 
        /// A string representation of the current exception. 
        /// </returns>
        public override string ToString()
        {
            // Both exceptions are optional, so nulls are turned into empty text rather than
            // letting ToString throw.
            string nestedExceptionStr = NestedException != null ? NestedException.ToString() : String.Empty;
            string innerExceptionStr = InnerException != null ? InnerException.ToString() : String.Empty;
            
            // Message is checked for null as well, so the output always holds all four sections
            // even when nothing was supplied.
            String returnValue = string.Format( formatString, GetType(),  Message != null ? Message : String.Empty,innerExceptionStr, nestedExceptionStr ) ;

            GC.KeepAlive(this) ;
            return returnValue;
        }

        /// <summary> 
        /// Sets the <c>SerializationInfo</c> with information about the exception.
        /// </summary>
        /// <param name="info">
        /// The <c>System.Runtime.Serialization.SerializationInfo</c> that holds the serialized 
        /// object data about the exception being thrown.
        /// </param>
        /// <param name="context">
        /// The <c>System.Runtime.Serialization.StreamingContext</c> that contains contextual 
        /// information about the source or destination. 
        /// </param>
        [SecurityCritical]
        public override void GetObjectData(SerializationInfo info,
            StreamingContext context)
        {
            // The base call must run first so the standard exception fields are stored alongside
            // the nested exception.
            base.GetObjectData(info, context);

            Type t0 = typeof( System.Exception ) ;
            Exception value = NestedException;
            
            // Stored under the declared type Exception, so any derived nested exception
            // round-trips through the constructor that reads it back as Exception.
            info.AddValue( "NestedException", value, t0) ;
            
            GC.KeepAlive(this) ;
        }
    }

    /// <summary> 
    /// An exception that indicates a failure when loading the module.
    /// </summary>
    [Serializable]
    class ModuleLoadException : Exception
    {
        /// <summary>
        /// A message that informs the user that a nested exception is encountered.
        /// </summary>
        public const string Nested = "A nested exception occurred after the primary exception that caused the C++ module to fail to load.\n";

        /// <summary> 
        /// Initializes a new instance of the ModuleLoadException class with
        /// serialized data.
        /// </summary>
        /// <param name="info">
        /// The <c>System.Runtime.Serialization.SerializationInfo</c> that holds the serialized 
        /// object data about the exception being thrown. 
        /// </param>
        /// <param name="context">
        /// The <c>System.Runtime.Serialization.StreamingContext</c> that contains contextual 
        /// information about the source or destination. 
        /// </param>
        protected ModuleLoadException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }

        /// <summary> 
        /// Initializes a new instance of the ModuleLoadException class with a 
        /// specified error message and references to the inner exception that is the cause of
        /// this exception. 
        /// </summary>
        /// <param name="message"> 
        /// The error message that explains the reason for the exception. 
        /// </param>
        /// <param name="innerException"> 
        /// The exception that is the cause of this exception.
        /// </param>
        public ModuleLoadException(string message, Exception innerException): 
            base(message, innerException)
        {
        }

        /// <summary> 
        /// Initializes a new instance of the <c>ModuleLoadException</c> class with a 
        /// specified error message. 
        /// </summary>
        /// <param name="message"> 
        /// The error message that explains the reason for the exception. 
        /// </param>
        public ModuleLoadException(string message): 
            base(message)
        {
        }
    }

    /// <summary>
    /// Enforces the CLC++ module's unitializers to be executed when the AppDomain that loaded the 
    /// module is unloaded (including the process). 
    /// </summary>
    /// <remarks> 
    /// This class inherits from System.Collections.Stack, holding a stack of events (each of type 
    /// System.EventHandler) that must be executed on an unload event is registed for it. System.AppDomain.DomainUnload
    /// or System.AppDomain.ProcessExit is the source of unload event. 
    /// </remarks>
    class ModuleUninitializer : System.Collections.Stack
    {
        /// <summary>
        /// Single shared instance, created once by the static constructor; handlers are added to it
        /// and never removed.
        /// </summary>
        internal static ModuleUninitializer _ModuleUninitializer;

        /// <summary>
        /// One lock guards both pushing handlers and running them, so a handler cannot be added
        /// while the unload pass is enumerating the stack.
        /// </summary>
        private static object @lock = new object() ;

        /// <summary>
        /// Add a termination delegate, which will be executed during DomainUnload event.
        /// </summary>
        /// <param name="handler">Delegate of the initializer</param>
        [SecuritySafeCritical]
        internal void AddHandler(EventHandler handler)
        {
            bool lockWasTaken = false;
            // Marks the following try/finally as a constrained region so the finally, which
            // releases the lock, is prepared ahead of time and can still run under resource
            // pressure.
            System.Runtime.CompilerServices.RuntimeHelpers.PrepareConstrainedRegions() ;
            try
            {
                System.Runtime.CompilerServices.RuntimeHelpers.PrepareConstrainedRegions() ;
                // The ref overload sets lockWasTaken only once the lock is really held, so the
                // finally never exits a lock it does not own.
                System.Threading.Monitor.Enter(@lock, ref lockWasTaken) ;
                // Prepares the handler now so it can run during unload without needing to be
                // compiled at that point.
                System.Runtime.CompilerServices.RuntimeHelpers.PrepareDelegate(handler);

                // Stack order means the handler added last runs first at unload, the reverse of
                // registration.
                Push(handler);
            }
            finally
            {
                // Exit only when Enter succeeded; an exception before the lock was taken must not
                // release it.
                if (lockWasTaken) Monitor.Exit(@lock);
            }
        }

        /// <summary>
        /// Static constructor runs once per AppDomain, so the unload hooks are attached exactly
        /// once.
        /// </summary>
        [SecurityCritical]
        static ModuleUninitializer() 
        {
            _ModuleUninitializer = new ModuleUninitializer();
        }
        
        //Constructor has to be private, since we only publish singleton instance.
        [SecuritySafeCritical]
        private ModuleUninitializer()
        {
            EventHandler uninitializer;
            uninitializer = new EventHandler(SingletonDomainUnload);
            // The same delegate is attached to both events; whichever fires first, and the other
            // if it also fires, runs the whole stack again.
            System.AppDomain.CurrentDomain.DomainUnload += uninitializer;

            // Binds an event to DomainUnload event of the AppDomain to keep track of which 
            // initializers needs to be executed when the module is not referenced by any AppDomain.
            // This case is covered, no matter the AppDomain (not just the default AppDomain) 
            // unloads this module or the process itself unloads this module for the last time.
            System.AppDomain.CurrentDomain.ProcessExit += uninitializer;
        }

        /// <summary>
        /// Runs every registered handler when the AppDomain unloads or the process exits.
        /// </summary>
        /// <param name="source">Caller of this DomainUnload event</param>
        /// <param name="arguments">Arguments of this unload event. Always empty</param>
        [SecurityCritical]
        [PrePrepareMethod]
        private void SingletonDomainUnload(object source, EventArgs arguments)
        {
            // Same lock pattern as AddHandler: the flag records whether the lock was really
            // acquired.
            bool lockTaken = false;
            System.Runtime.CompilerServices.RuntimeHelpers.PrepareConstrainedRegions();
            try
            {
                System.Runtime.CompilerServices.RuntimeHelpers.PrepareConstrainedRegions();
                System.Threading.Monitor.Enter(@lock, ref lockTaken);
                // Run every registered handler.
                System.Collections.IEnumerator myEnumerator = this.GetEnumerator();
                try
                {
                    // Enumerating a Stack yields the most recently pushed handler first; a handler
                    // that throws stops the rest from running.
                    while (myEnumerator.MoveNext())
                    {
                        ((System.EventHandler)(myEnumerator.Current))(source, arguments);
                    }
                }
                finally
                {
                    // The enumerator is disposed only if it implements IDisposable, and even when
                    // a handler throws.
                    IDisposable disposableEnumerator = myEnumerator as System.IDisposable;
                    if (disposableEnumerator != null) disposableEnumerator.Dispose();
                }
            }
            finally
            {
                // Releases the lock even when a handler throws during the unload pass.
                if (lockTaken) Monitor.Exit(@lock);
            }
        }
    }

}
