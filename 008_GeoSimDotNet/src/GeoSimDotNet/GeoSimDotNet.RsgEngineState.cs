/*
 * Owns one native engine-state object, created by rsgmake_RsgEngineState from a state pointer and
 * deleted by rsgdelete_RsgEngineState on Dispose or finalization. RsgEngine.saveFullState builds
 * these, and RsgEngine.loadFullState reads the pointer back through getStatePtr; Time turns the
 * stored seconds into a TimeSpan.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using GeoSim;

namespace GeoSimDotNet
{
    public unsafe class RsgEngineState : IDisposable
    {
        GeoSim.RsgEngineState* instance;

        public RsgEngineState(GeoSim.RsgEngineState* state)
        {
            instance = RsgInterface.rsgmake_RsgEngineState(state);
            GC.KeepAlive(this);
        }

        ~RsgEngineState()
        {
            Dispose(false);
        }

        void ReleaseInstance()
        {
            DisposeUnmanaged();
        }

        void DisposeUnmanaged()
        {
            GeoSim.RsgEngineState* ptr = instance;
            if (ptr != null)
            {
                // Because the pointer is nulled after deletion, Dispose followed by the finalizer
                // frees the object only once.
                RsgInterface.rsgdelete_RsgEngineState(instance);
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
        public TimeSpan Time
        {
            get
            {
                TimeSpan _ret_0_ = TimeUtils.TimeSpanFromSeconds(RsgInterface.rsgget_v_time(instance));
                GC.KeepAlive(this);
                return _ret_0_;
            }

        }
        /// <summary>
        /// Returns the raw pointer while this wrapper still frees it; after Dispose it is null.
        /// </summary>
        internal GeoSim.RsgEngineState* getStatePtr()
        {
            return instance;

        }
    }
}
