using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using GeoSim;

namespace GeoSimDotNet
{
    /// <summary>
    /// Owns a native copy made from the given state pointer; the caller keeps ownership of that
    /// pointer.
    /// </summary>
    public unsafe class RsgState : IDisposable
    {
        GeoSim.RsgState* instance;

        public RsgState(GeoSim.RsgState* state)
        {
            instance = RsgInterface.rsgmake_RsgState(state);
            GC.KeepAlive(this);
        }

        void ReleaseInstance()
        {
            DisposeUnmanaged();
        }

        void DisposeUnmanaged()
        {
            GeoSim.RsgState* ptr = instance;
            // Null after the first release, so a second Dispose does not delete twice.
            if (ptr != null)
            {
                RsgInterface.rsgdelete_RsgState(instance);
                instance = null;
            }
        }

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool A_0)
        {
            if (A_0)
                ReleaseInstance();
            else
            {
                DisposeUnmanaged();
            }
        }
        public void Dispose() 
        {
            Dispose(true);
            GC.SuppressFinalize(this);
            GC.KeepAlive(this);
        }
    }
}
