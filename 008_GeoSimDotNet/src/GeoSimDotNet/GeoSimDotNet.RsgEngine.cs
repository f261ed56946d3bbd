/*
 * Wraps one native engine reached through a pointer that the constructor gets from
 * rsgmake_RsgEngineClass and that Dispose or the finalizer passes to rsgdelete_RsgEngineClass.
 * Setters push motion values into the native engine, update advances it by a time in seconds, and
 * getters read values with PositionType.POST_UPDATE. Angles cross the native boundary in radians,
 * so the degree-named methods multiply by π/180 on the way in and by 180/π on the way out. Triple,
 * RsgEngineState and RsgState are themselves wrappers over native objects, and their pointers go
 * straight into the native calls.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using GeoSim;

namespace GeoSimDotNet
{
    public unsafe class RsgEngine : IDisposable
    {
        /// <summary>
        /// Owned native engine, set by the constructor and cleared to null once released.
        /// </summary>
        GeoSim.RsgEngine* rsgEngine;

        public RsgEngine()
        {
            rsgEngine = RsgInterface.rsgmake_RsgEngineClass();
            // Each native call in this class is followed by GC.KeepAlive(this), so the wrapper
            // stays reachable until the call returns; without it the finalizer could delete the
            // engine while native code is still using the pointer.
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Deletes only when the pointer is non-null and then nulls it, so repeated Dispose calls,
        /// or Dispose followed by the finalizer, free the engine just once.
        /// </summary>
        void DisposeUnmanaged()
        {
            GeoSim.RsgEngine* ptr = rsgEngine;
            if (ptr != null)
            {
                RsgInterface.rsgdelete_RsgEngineClass(rsgEngine);
                rsgEngine = null;
            }
        }

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool A_0)
        {
            if (A_0)
                DisposeUnmanaged();
            else
            {
                DisposeUnmanaged();
            }
        }
        /// <summary>
        /// Releases the engine at once and suppresses the finalizer, which would have nothing left
        /// to free.
        /// </summary>
        public void Dispose() 
        {
            Dispose(true);
            GC.SuppressFinalize(this);
            GC.KeepAlive(this);
        }
        
        public void initialize()
        {
            RsgInterface.rsginitialize(rsgEngine);
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Takes fractional seconds from the TimeSpan and uses the same native call as
        /// update(double): 1500 ms becomes 1.5.
        /// </summary>
        public void update(TimeSpan time)
        {
            double timeValue;
            timeValue = time.TotalSeconds;
            RsgInterface.rsgupdate_d(rsgEngine, timeValue);
            GC.KeepAlive(this);
            GC.KeepAlive(this);
        }

        public void update(double time)
        {
            RsgInterface.rsgupdate_d(rsgEngine, time);
            GC.KeepAlive(this);
        }

        ~RsgEngine()
        {
            Dispose(false);
        }

        public void Update(TimeSpan time)
        {
            update(time);
        }

        public void setSpeedOverGround(double speedOverGround)
        {
            RsgInterface.rsgset_v_speedOverGround(rsgEngine, speedOverGround);
            GC.KeepAlive(this);
        }

        public void setVerticalSpeed(double verticalSpeed)
        {
            RsgInterface.rsgset_v_verticalSpeed(rsgEngine, verticalSpeed);
            GC.KeepAlive(this);
        }

        public void setAccelerationOverGround(double accelerationOverGround)
        {
            RsgInterface.rsgset_v_accelerationOverGround(rsgEngine, accelerationOverGround);
            GC.KeepAlive(this);
        }

        public void setVerticalAcceleration(double verticalAcceleration)
        {
            RsgInterface.rsgset_v_verticalAcceleration(rsgEngine, verticalAcceleration);
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Degrees become radians before the native call: 90 × π / 180 ≈ 1.5708. The other Deg and
        /// DegPerSec setters use the same factor, while the speed, acceleration and radius setters
        /// pass their values through unchanged.
        /// </summary>
        public void setHeadingDeg(double headingDeg)
        {
            RsgInterface.rsgset_v_heading(rsgEngine, headingDeg * Math.PI / 180.0);
            GC.KeepAlive(this);
        }

        public void setHeadingRateDegPerSec(double headingRateDegPerSec)
        {
            RsgInterface.rsgset_v_headingRate(rsgEngine, headingRateDegPerSec * Math.PI / 180.0);
            GC.KeepAlive(this);
        }

        public void setTurningRateDegPerSec(double turningRateDegPerSec)
        {
            RsgInterface.rsgset_v_turningRate(rsgEngine, turningRateDegPerSec * Math.PI / 180.0);
            GC.KeepAlive(this);
        }

        public void setTurningRadius(double turningRadius)
        {
            RsgInterface.rsgset_v_turningRadius(rsgEngine, turningRadius);
            GC.KeepAlive(this);
        }

        public void setPitchDeg(double pitchDeg)
        {
            RsgInterface.rsgset_v_pitch(rsgEngine, pitchDeg * Math.PI / 180.0);
            GC.KeepAlive(this);
        }

        public void setRollDeg(double rollDeg)
        {
            RsgInterface.rsgset_v_roll(rsgEngine, rollDeg * Math.PI / 180.0);
            GC.KeepAlive(this);
        }

        public void setYawDeg(double yawDeg)
        {
            RsgInterface.rsgset_v_yaw(rsgEngine, yawDeg * Math.PI / 180.0);
            GC.KeepAlive(this);
        }

        public void setPitchRateDegPerSec(double pitchRateDegPerSec)
        {
            RsgInterface.rsgset_v_pitchRate(rsgEngine, pitchRateDegPerSec * Math.PI / 180.0);
            GC.KeepAlive(this);
        }

        public void setRollRateDegPerSec(double rollRateDegPerSec)
        {
            RsgInterface.rsgset_v_rollRate(rsgEngine, rollRateDegPerSec * Math.PI / 180.0);
            GC.KeepAlive(this);
        }

        public void setYawRateDegPerSec(double yawRateDegPerSec)
        {
            RsgInterface.rsgset_v_yawRate(rsgEngine, yawRateDegPerSec * Math.PI / 180.0);
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Reads the post-update time in seconds and rounds it to TimeSpan ticks through
        /// TimeUtils.TimeSpanFromSeconds.
        /// </summary>
        public TimeSpan getTime()
        {
            TimeSpan _ret_0_ = TimeUtils.TimeSpanFromSeconds(RsgInterface.rsgget_t_time(rsgEngine, PositionType.POST_UPDATE));
            GC.KeepAlive(this);
            return _ret_0_;
        }

        /// <summary>
        /// Hands the engine the native pointer held by the state wrapper, which is the kind of
        /// object saveFullState produces.
        /// </summary>
        public void loadFullState(RsgEngineState state)
        {
            RsgInterface.rsgset_s_fullState(rsgEngine, state.getStatePtr());
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Latitude and longitude in degrees, altitude in metres.
        /// </summary>
        public void setPositionLla(Triple positionLla)
        {
            // Dereferencing copies the struct, so the caller's Triple keeps its degrees. Only x
            // (latitude) and y (longitude) are scaled, so 45 becomes about 0.7854 rad, and z
            // passes through as metres.
            GeoSim.Triple lla = *positionLla.getTriplePtr();
            lla.x *= Math.PI / 180.0;
            lla.y *= Math.PI / 180.0;
            RsgInterface.rsgset_v_positionLla(rsgEngine, &lla);
            // Keeps the caller's Triple reachable, so its finalizer cannot free the native triple
            // before the copy above has been taken.
            GC.KeepAlive(positionLla);
            GC.KeepAlive(this);
        }

        public void setPositionEcef(Triple positionEcef)
        {
            // Unlike setPositionLla, this passes the Triple's native storage directly with no unit
            // conversion; the KeepAlive calls stop either wrapper's finalizer from freeing memory
            // during the call.
            RsgInterface.rsgset_v_positionEcef(rsgEngine, positionEcef.getTriplePtr());
            GC.KeepAlive(positionEcef);
            GC.KeepAlive(this);
        }

        /// <summary>
        /// East, north and up speeds in m/s.
        /// </summary>
        public void setVelocityEnu(Triple velocityEnu)
        {
            RsgInterface.rsgset_v_velocityEnu(rsgEngine, velocityEnu.getTriplePtr());
            GC.KeepAlive(velocityEnu);
            GC.KeepAlive(this);
        }

        public void setVelocityEcef(Triple velocityEcef)
        {
            RsgInterface.rsgset_v_velocityEcef(rsgEngine, velocityEcef.getTriplePtr());
            GC.KeepAlive(velocityEcef);
            GC.KeepAlive(this);
        }

        public void setAccelerationEnu(Triple accelerationEnu)
        {
            RsgInterface.rsgset_v_accelerationEnu(rsgEngine, accelerationEnu.getTriplePtr());
            GC.KeepAlive(accelerationEnu);
            GC.KeepAlive(this);
        }

        public void setAccelerationEcef(Triple accelerationEcef)
        {
            RsgInterface.rsgset_v_accelerationEcef(rsgEngine, accelerationEcef.getTriplePtr());
            GC.KeepAlive(accelerationEcef);
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Snapshot of the whole engine; loadFullState resumes from it.
        /// </summary>
        public RsgEngineState saveFullState()
        {
            // The native call returns the state by value. Its address goes to the RsgEngineState
            // constructor, which passes it to rsgmake_RsgEngineState and keeps the returned
            // pointer, so the result owns that native object.
            GeoSim.RsgEngineState state = RsgInterface.rsgget_s_fullState(rsgEngine);
            GC.KeepAlive(this);
            return new RsgEngineState(&state);
        }

        public RsgState getBodyCenterState()
        {
            // Fetches the post-update state with a null Triple pointer and wraps it in an RsgState
            // in the same way saveFullState wraps engine state.
            GeoSim.RsgState state = RsgInterface.rsgget_o_state(rsgEngine, PositionType.POST_UPDATE, (GeoSim.Triple*)null);
            GC.KeepAlive(this);
            return new RsgState(&state);
        }

        /// <summary>
        /// Latitude and longitude in degrees, altitude in metres.
        /// </summary>
        public Triple getPositionLla()
        {
            GeoSim.Triple lla = RsgInterface.rsgget_o_positionLla(rsgEngine, PositionType.POST_UPDATE, (GeoSim.Triple*)null);
            GC.KeepAlive(this);
            // Latitude and longitude come back in radians and are converted to degrees, so 0.7854
            // becomes about 45; altitude z is kept as is, and the new Triple allocates its own
            // native triple.
            return new Triple(lla.x * 180.0 / Math.PI, lla.y * 180.0 / Math.PI, lla.z);
        }

        public Triple getVelocityEcef()
        {
            GeoSim.Triple v = RsgInterface.rsgget_o_velocityEcef(rsgEngine, PositionType.POST_UPDATE, (GeoSim.Triple*)null);
            GC.KeepAlive(this);
            return new Triple(v.x, v.y, v.z);
        }

        public double getSpeedOverGround()
        {
            double _ret_1_ = RsgInterface.rsgget_o_speedOverGround(rsgEngine, PositionType.POST_UPDATE, (GeoSim.Triple*)null);
            GC.KeepAlive(this);
            return _ret_1_;
        }
        
        public double getVerticalSpeed()
        {
            double _ret_2_ = RsgInterface.rsgget_o_verticalSpeed(rsgEngine, PositionType.POST_UPDATE, (GeoSim.Triple*)null);
            GC.KeepAlive(this);
            return _ret_2_;
        }

        public double getHeadingDeg()
        {
            double _ret_3_ = RsgInterface.rsgget_o_heading(rsgEngine, PositionType.POST_UPDATE, (GeoSim.Triple*)null);
            GC.KeepAlive(this);
            // Heading comes back in radians and is converted to degrees: π/2 becomes 90.
            return _ret_3_ * 180.0 / Math.PI;
        }
    }
}
