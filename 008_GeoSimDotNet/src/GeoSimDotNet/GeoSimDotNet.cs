/*
 * Declares an exception type that carries only a message, and Triple, which owns a native
 * three-component value created by rsgmake_triple_d or rsgmake_triple and freed by
 * rsgdelete_RsgTriple on Dispose or finalization. RsgEngine takes Triple pointers through
 * getTriplePtr and reads or writes that native storage directly.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using GeoSim;

namespace GeoSimDotNet
{
    public class AltitudeConvertionError : System.Exception
    {
        public AltitudeConvertionError(string description)
            : base(description)
        {
        }
    }

    public unsafe class Triple : IDisposable
    {
        GeoSim.Triple* instance;

        public Triple(double a, double b, double c)
        {
            instance = RsgInterface.rsgmake_triple_d(a, b, c);
            GC.KeepAlive(this);
        }

        public Triple()
        {
            instance = RsgInterface.rsgmake_triple();
            GC.KeepAlive(this);
        }

        ~Triple()
        {
            Dispose(false);
        }

        public double this[int index]
        {
            get
            {
                // The index is passed to rsgget_v_triple as given; no managed range check is made.
                double _ret_0_ = RsgInterface.rsgget_v_triple(instance, index);
                GC.KeepAlive(this);
                return _ret_0_;
            }
        }

        internal GeoSim.Triple* getTriplePtr()
        {
            return instance;
        }

        void ReleaseInstance()
        {
            DisposeUnmanaged();
        }

        unsafe void DisposeUnmanaged()
        {
            GeoSim.Triple* ptr = instance;
            if (ptr != null)
            {
                // The pointer is nulled after deletion, so a later finalizer run does not delete
                // it again.
                RsgInterface.rsgdelete_RsgTriple(instance);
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
