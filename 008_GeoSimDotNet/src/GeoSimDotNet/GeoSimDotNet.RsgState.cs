/*
 * Owns a native RsgState built by rsgmake_RsgState from a pointer, as RsgEngine.getBodyCenterState
 * does, and releases it through rsgdelete_RsgState on Dispose or in the finalizer; the null check
 * in DisposeUnmanaged means the release happens once. Properties read single values from the
 * native state, and GC.KeepAlive(this) holds the wrapper until each read returns so the finalizer
 * cannot free the state mid-call.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using GeoSim;

namespace GeoSimDotNet
{
    public unsafe class RsgState : IDisposable
    {
        GeoSim.RsgState* instance;

        public RsgState(GeoSim.RsgState* state)
        {
            instance = RsgInterface.rsgmake_RsgState(state);
            GC.KeepAlive(this);
        }

        ~RsgState()
        {
            Dispose(false);
        }

        void ReleaseInstance()
        {
            DisposeUnmanaged();
        }

        void DisposeUnmanaged()
        {
            GeoSim.RsgState* ptr = instance;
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

        /// <summary>
        /// Latitude and longitude in degrees, altitude in metres.
        /// </summary>
        public Triple PositionLla
        {
            get
            {
                GeoSim.Triple lla = RsgInterface.rsgget_v_positionLla(instance);
                GC.KeepAlive(this);
                // Latitude and longitude are stored in radians and scaled by 180/π, so π/4 becomes
                // 45, while altitude z passes through. Each read allocates a new native Triple.
                return new Triple(lla.x * 180.0 / Math.PI, lla.y * 180.0 / Math.PI, lla.z);
            }
        }

        public double SpeedOverGround
        {
            get
            {
                // Speeds and accelerations are returned without unit conversion.
                double _ret_0_ = RsgInterface.rsgget_v_speedOverGround(instance);
                GC.KeepAlive(this);
                return _ret_0_;
            }
        }

        /// <summary>
        /// Rate of change of the speed over ground, m/s².
        /// </summary>
        public double AccelerationOverGround
        {
            get
            {
                double _ret_1_ = RsgInterface.rsgget_v_accelerationOverGround(instance);
                GC.KeepAlive(this);
                return _ret_1_;
            }
        }

        public double VerticalSpeed
        {
            get
            {
                double _ret_2_ = RsgInterface.rsgget_v_verticalSpeed(instance);
                GC.KeepAlive(this);
                return _ret_2_;
            }
        }

        /// <summary>
        /// Unlike PositionLla and RsgEngine.getHeadingDeg, this returns the native radians
        /// unconverted: a heading of 90 degrees reads as about 1.5708.
        /// </summary>
        public double HeadingRadians
        {
            get
            {
                double _ret_3_ = RsgInterface.rsgget_v_heading(instance);
                GC.KeepAlive(this);
                return _ret_3_;
            }
        }
    }
}
