// Stand-in for the native GeoSim engine's C interface (RsgInterface), which can't be had. It does
// the engine's kinematics on the WGS84 ellipsoid: commands set since the last update take effect
// at the time of the next update, after the motion up to that time has been integrated.
using System;
using System.Runtime.InteropServices;

namespace GeoSim
{
    /// <summary>
    /// Functions on the engine objects. Angles are in radians, everything else in SI units; the
    /// make functions allocate unmanaged memory that the matching delete function frees.
    /// </summary>
    public static unsafe class RsgInterface
    {
        /// <summary>Longest integration step, in seconds.</summary>
        const double MaxStep = 0.1;

        internal const uint CmdPositionLla = 1 << 0;
        internal const uint CmdPositionEcef = 1 << 1;
        internal const uint CmdVelocityEnu = 1 << 2;
        internal const uint CmdVelocityEcef = 1 << 3;
        internal const uint CmdSpeedOverGround = 1 << 4;
        internal const uint CmdVerticalSpeed = 1 << 5;
        internal const uint CmdHeading = 1 << 6;
        internal const uint CmdAccelerationEnu = 1 << 7;
        internal const uint CmdAccelerationEcef = 1 << 8;
        internal const uint CmdAccelerationOverGround = 1 << 9;
        internal const uint CmdVerticalAcceleration = 1 << 10;
        internal const uint CmdHeadingRate = 1 << 11;
        internal const uint CmdTurningRadius = 1 << 12;
        internal const uint CmdPitch = 1 << 13;
        internal const uint CmdRoll = 1 << 14;
        internal const uint CmdYaw = 1 << 15;
        internal const uint CmdPitchRate = 1 << 16;
        internal const uint CmdRollRate = 1 << 17;
        internal const uint CmdYawRate = 1 << 18;

        #region Objects

        static T* Make<T>(T value) where T : unmanaged
        {
            T* p = (T*)Marshal.AllocHGlobal(sizeof(T));
            *p = value;
            return p;
        }

        public static RsgEngine* rsgmake_RsgEngineClass()
        {
            RsgEngine* engine = Make(new RsgEngine());
            rsginitialize(engine);
            return engine;
        }

        public static void rsgdelete_RsgEngineClass(RsgEngine* engine) => Marshal.FreeHGlobal((IntPtr)engine);

        public static RsgEngineState* rsgmake_RsgEngineState(RsgEngineState* state) => Make(*state);

        public static void rsgdelete_RsgEngineState(RsgEngineState* state) => Marshal.FreeHGlobal((IntPtr)state);

        public static RsgState* rsgmake_RsgState(RsgState* state) => Make(*state);

        public static void rsgdelete_RsgState(RsgState* state) => Marshal.FreeHGlobal((IntPtr)state);

        public static Triple* rsgmake_triple_d(double a, double b, double c) => Make(new Triple(a, b, c));

        public static Triple* rsgmake_triple() => Make(new Triple());

        public static void rsgdelete_RsgTriple(Triple* triple) => Marshal.FreeHGlobal((IntPtr)triple);

        public static double rsgget_v_triple(Triple* triple, int index)
        {
            switch (index)
            {
                case 0: return triple->x;
                case 1: return triple->y;
                case 2: return triple->z;
                default: throw new IndexOutOfRangeException();
            }
        }

        #endregion

        #region Engine

        /// <summary>
        /// Resets to time zero at latitude, longitude and height zero, at rest, with no commands.
        /// </summary>
        public static void rsginitialize(RsgEngine* engine)
        {
            engine->full = new RsgEngineState();
            Refresh(&engine->full);
        }

        /// <summary>
        /// Integrates the motion up to the time (seconds), then applies the pending commands. An
        /// earlier time only sets the clock.
        /// </summary>
        public static void rsgupdate_d(RsgEngine* engine, double time)
        {
            RsgEngineState* s = &engine->full;
            if (time > s->state.time)
                Integrate(s, time - s->state.time);
            s->state.time = time;
            ApplyPending(s);
            Refresh(s);
        }

        public static void rsgset_s_fullState(RsgEngine* engine, RsgEngineState* state) => engine->full = *state;

        public static RsgEngineState rsgget_s_fullState(RsgEngine* engine) => engine->full;

        public static double rsgget_v_time(RsgEngineState* state) => state->state.time;

        #endregion

        #region Setters (pending until the next update)

        static void SetPending(RsgEngine* engine, uint command, uint replaces)
        {
            engine->full.pending = (engine->full.pending & ~replaces) | command;
        }

        public static void rsgset_v_positionLla(RsgEngine* engine, Triple* lla)
        {
            engine->full.pendingPosition = *lla;
            SetPending(engine, CmdPositionLla, CmdPositionEcef);
        }

        public static void rsgset_v_positionEcef(RsgEngine* engine, Triple* ecef)
        {
            engine->full.pendingPosition = *ecef;
            SetPending(engine, CmdPositionEcef, CmdPositionLla);
        }

        public static void rsgset_v_velocityEnu(RsgEngine* engine, Triple* enu)
        {
            engine->full.pendingVelocity = *enu;
            SetPending(engine, CmdVelocityEnu, CmdVelocityEcef);
        }

        public static void rsgset_v_velocityEcef(RsgEngine* engine, Triple* ecef)
        {
            engine->full.pendingVelocity = *ecef;
            SetPending(engine, CmdVelocityEcef, CmdVelocityEnu);
        }

        public static void rsgset_v_accelerationEnu(RsgEngine* engine, Triple* enu)
        {
            engine->full.pendingAcceleration = *enu;
            SetPending(engine, CmdAccelerationEnu, CmdAccelerationEcef);
        }

        public static void rsgset_v_accelerationEcef(RsgEngine* engine, Triple* ecef)
        {
            engine->full.pendingAcceleration = *ecef;
            SetPending(engine, CmdAccelerationEcef, CmdAccelerationEnu);
        }

        public static void rsgset_v_speedOverGround(RsgEngine* engine, double value)
        {
            engine->full.pendingSpeedOverGround = value;
            SetPending(engine, CmdSpeedOverGround, 0);
        }

        public static void rsgset_v_verticalSpeed(RsgEngine* engine, double value)
        {
            engine->full.pendingVerticalSpeed = value;
            SetPending(engine, CmdVerticalSpeed, 0);
        }

        public static void rsgset_v_heading(RsgEngine* engine, double value)
        {
            engine->full.pendingHeading = value;
            SetPending(engine, CmdHeading, 0);
        }

        public static void rsgset_v_accelerationOverGround(RsgEngine* engine, double value)
        {
            engine->full.pendingAccelerationOverGround = value;
            SetPending(engine, CmdAccelerationOverGround, 0);
        }

        public static void rsgset_v_verticalAcceleration(RsgEngine* engine, double value)
        {
            engine->full.pendingVerticalAcceleration = value;
            SetPending(engine, CmdVerticalAcceleration, 0);
        }

        /// <summary>Constant rate of heading change; ends a turn given by radius.</summary>
        public static void rsgset_v_headingRate(RsgEngine* engine, double value)
        {
            engine->full.pendingHeadingRate = value;
            SetPending(engine, CmdHeadingRate, CmdTurningRadius);
        }

        /// <summary>The course turns at this rate: the same motion as a heading rate.</summary>
        public static void rsgset_v_turningRate(RsgEngine* engine, double value) => rsgset_v_headingRate(engine, value);

        /// <summary>Turn on a circle of this signed radius (positive to the right); zero ends it.</summary>
        public static void rsgset_v_turningRadius(RsgEngine* engine, double value)
        {
            engine->full.pendingTurningRadius = value;
            SetPending(engine, CmdTurningRadius, CmdHeadingRate);
        }

        public static void rsgset_v_pitch(RsgEngine* engine, double value)
        {
            engine->full.pendingAttitude.x = value;
            SetPending(engine, CmdPitch, 0);
        }

        public static void rsgset_v_roll(RsgEngine* engine, double value)
        {
            engine->full.pendingAttitude.y = value;
            SetPending(engine, CmdRoll, 0);
        }

        public static void rsgset_v_yaw(RsgEngine* engine, double value)
        {
            engine->full.pendingAttitude.z = value;
            SetPending(engine, CmdYaw, 0);
        }

        public static void rsgset_v_pitchRate(RsgEngine* engine, double value)
        {
            engine->full.pendingAttitudeRate.x = value;
            SetPending(engine, CmdPitchRate, 0);
        }

        public static void rsgset_v_rollRate(RsgEngine* engine, double value)
        {
            engine->full.pendingAttitudeRate.y = value;
            SetPending(engine, CmdRollRate, 0);
        }

        public static void rsgset_v_yawRate(RsgEngine* engine, double value)
        {
            engine->full.pendingAttitudeRate.z = value;
            SetPending(engine, CmdYawRate, 0);
        }

        #endregion

        #region Getters

        /// <summary>
        /// Only the body centre is modelled: a lever arm (body-frame offset) is refused.
        /// </summary>
        static RsgState* Output(RsgEngine* engine, Triple* leverArm)
        {
            if (leverArm != null)
                throw new NotSupportedException("Only the body centre is modelled.");
            return &engine->full.state;
        }

        public static double rsgget_t_time(RsgEngine* engine, PositionType type) => engine->full.state.time;

        public static RsgState rsgget_o_state(RsgEngine* engine, PositionType type, Triple* leverArm) => *Output(engine, leverArm);

        public static Triple rsgget_o_positionLla(RsgEngine* engine, PositionType type, Triple* leverArm) => Output(engine, leverArm)->positionLla;

        public static Triple rsgget_o_velocityEcef(RsgEngine* engine, PositionType type, Triple* leverArm) => Output(engine, leverArm)->velocityEcef;

        public static double rsgget_o_speedOverGround(RsgEngine* engine, PositionType type, Triple* leverArm) => Output(engine, leverArm)->speedOverGround;

        public static double rsgget_o_verticalSpeed(RsgEngine* engine, PositionType type, Triple* leverArm) => Output(engine, leverArm)->verticalSpeed;

        public static double rsgget_o_heading(RsgEngine* engine, PositionType type, Triple* leverArm) => Output(engine, leverArm)->heading;

        public static Triple rsgget_v_positionLla(RsgState* state) => state->positionLla;

        public static double rsgget_v_speedOverGround(RsgState* state) => state->speedOverGround;

        public static double rsgget_v_accelerationOverGround(RsgState* state) => state->accelerationOverGround;

        public static double rsgget_v_verticalSpeed(RsgState* state) => state->verticalSpeed;

        public static double rsgget_v_heading(RsgState* state) => state->heading;

        /// <summary>
        /// Geoid height above the ellipsoid. No geoid model is available to the stand-in, so it
        /// always fails.
        /// </summary>
        public static bool rsgget_geoidSeparation(double lat, double lon, out double separation)
        {
            separation = double.NaN;
            return false;
        }

        #endregion

        #region Kinematics

        static void ApplyPending(RsgEngineState* s)
        {
            uint p = s->pending;
            RsgState* st = &s->state;
            s->pending = 0;
            if ((p & CmdPositionLla) != 0)
                st->positionLla = s->pendingPosition;
            if ((p & CmdPositionEcef) != 0)
                st->positionLla = Wgs84.EcefToLla(s->pendingPosition);
            if ((p & (CmdVelocityEnu | CmdVelocityEcef)) != 0)
            {
                Triple v = (p & CmdVelocityEcef) != 0 ? Wgs84.EcefToEnu(s->pendingVelocity, st->positionLla) : s->pendingVelocity;
                st->speedOverGround = Math.Sqrt(v.x * v.x + v.y * v.y);
                if (st->speedOverGround > 0)
                    st->heading = Math.Atan2(v.x, v.y);
                st->verticalSpeed = v.z;
            }
            if ((p & CmdSpeedOverGround) != 0)
                st->speedOverGround = s->pendingSpeedOverGround;
            if ((p & CmdVerticalSpeed) != 0)
                st->verticalSpeed = s->pendingVerticalSpeed;
            if ((p & CmdHeading) != 0)
                st->heading = s->pendingHeading;
            if ((p & (CmdAccelerationEnu | CmdAccelerationEcef)) != 0)
            {
                s->acceleration = s->pendingAcceleration;
                s->accelerationIsEcef = (p & CmdAccelerationEcef) != 0;
            }
            if ((p & CmdAccelerationOverGround) != 0)
                s->accelerationOverGround = s->pendingAccelerationOverGround;
            if ((p & CmdVerticalAcceleration) != 0)
                s->verticalAcceleration = s->pendingVerticalAcceleration;
            if ((p & CmdHeadingRate) != 0)
            {
                s->headingRate = s->pendingHeadingRate;
                s->turningRadius = 0;
            }
            if ((p & CmdTurningRadius) != 0)
            {
                s->turningRadius = s->pendingTurningRadius;
                s->headingRate = 0;
            }
            if ((p & CmdPitch) != 0) st->attitude.x = s->pendingAttitude.x;
            if ((p & CmdRoll) != 0) st->attitude.y = s->pendingAttitude.y;
            if ((p & CmdYaw) != 0) st->attitude.z = s->pendingAttitude.z;
            if ((p & CmdPitchRate) != 0) st->attitudeRate.x = s->pendingAttitudeRate.x;
            if ((p & CmdRollRate) != 0) st->attitudeRate.y = s->pendingAttitudeRate.y;
            if ((p & CmdYawRate) != 0) st->attitudeRate.z = s->pendingAttitudeRate.z;
            // A negative speed means moving the other way.
            if (st->speedOverGround < 0)
            {
                st->speedOverGround = -st->speedOverGround;
                st->heading += Math.PI;
            }
            st->heading = Wrap2Pi(st->heading);
        }

        /// <summary>The commanded acceleration vector in ENU at the current position.</summary>
        static Triple AccelerationEnu(RsgEngineState* s)
        {
            return s->accelerationIsEcef ? Wgs84.EcefToEnu(s->acceleration, s->state.positionLla) : s->acceleration;
        }

        /// <summary>
        /// Rates of change of speed over ground, heading and vertical speed for the given speed and
        /// heading: along-track and vertical accelerations, the turn, and the acceleration vector's
        /// along-track, cross-track and vertical parts.
        /// </summary>
        static void Rates(RsgEngineState* s, Triple acc, double speed, double heading, out double dSpeed, out double dHeading, out double dVertical)
        {
            double sin = Math.Sin(heading), cos = Math.Cos(heading);
            double turn = s->turningRadius != 0 ? speed / s->turningRadius : s->headingRate;
            double cross = acc.x * cos - acc.y * sin;
            dSpeed = s->accelerationOverGround + acc.x * sin + acc.y * cos;
            dHeading = turn + (Math.Abs(speed) > 1e-9 ? cross / speed : 0);
            dVertical = s->verticalAcceleration + acc.z;
        }

        /// <summary>
        /// Midpoint steps of at most MaxStep: speed, heading and vertical speed follow their rates,
        /// and the position moves over the ellipsoid along the midpoint velocity.
        /// </summary>
        static void Integrate(RsgEngineState* s, double dt)
        {
            RsgState* st = &s->state;
            while (dt > 0)
            {
                double h = Math.Min(dt, MaxStep);
                dt -= h;
                Triple acc = AccelerationEnu(s);
                // From rest, a horizontal acceleration sets the course.
                if (Math.Abs(st->speedOverGround) < 1e-9 && (acc.x != 0 || acc.y != 0))
                    st->heading = Math.Atan2(acc.x, acc.y);
                double dSpeed, dHeading, dVertical;
                Rates(s, acc, st->speedOverGround, st->heading, out dSpeed, out dHeading, out dVertical);
                double speed = st->speedOverGround + dSpeed * h / 2;
                double heading = st->heading + dHeading * h / 2;
                Rates(s, acc, speed, heading, out dSpeed, out dHeading, out dVertical);
                double up = (st->verticalSpeed + dVertical * h / 2) * h;
                bool overPole = Move(&st->positionLla, speed * Math.Sin(heading) * h, speed * Math.Cos(heading) * h, up);

                st->speedOverGround += dSpeed * h;
                st->heading += dHeading * h + (overPole ? Math.PI : 0);
                st->verticalSpeed += dVertical * h;
                // Slowing through zero reverses the course; the acceleration keeps its direction.
                if (st->speedOverGround < 0)
                {
                    st->speedOverGround = -st->speedOverGround;
                    st->heading += Math.PI;
                    s->accelerationOverGround = -s->accelerationOverGround;
                }
                st->heading = Wrap2Pi(st->heading);
                st->attitude.x = WrapPi(st->attitude.x + st->attitudeRate.x * h);
                st->attitude.y = WrapPi(st->attitude.y + st->attitudeRate.y * h);
                st->attitude.z = WrapPi(st->attitude.z + st->attitudeRate.z * h);
            }
        }

        /// <summary>
        /// Moves the LLA position by a small east, north and up displacement (metres). Returns true
        /// when the move crossed a pole, which turns the heading round.
        /// </summary>
        static bool Move(Triple* lla, double east, double north, double up)
        {
            double alt = lla->z;
            double latMid = lla->x + north / (2 * (Wgs84.MeridianRadius(lla->x) + alt));
            double lat = lla->x + north / (Wgs84.MeridianRadius(latMid) + alt);
            double lon = lla->y + east / ((Wgs84.PrimeVerticalRadius(latMid) + alt) * Math.Max(Math.Cos(latMid), 1e-12));
            bool overPole = Math.Abs(lat) > Math.PI / 2;
            if (overPole)
            {
                lat = Math.Sign(lat) * Math.PI - lat;
                lon += Math.PI;
            }
            *lla = new Triple(lat, WrapPi(lon), alt + up);
            return overPole;
        }

        /// <summary>Derives ECEF position, ENU/ECEF velocity and acceleration and the rates.</summary>
        static void Refresh(RsgEngineState* s)
        {
            RsgState* st = &s->state;
            double dSpeed, dHeading, dVertical;
            Rates(s, AccelerationEnu(s), st->speedOverGround, st->heading, out dSpeed, out dHeading, out dVertical);
            double sin = Math.Sin(st->heading), cos = Math.Cos(st->heading), v = st->speedOverGround;
            st->accelerationOverGround = dSpeed;
            st->headingRate = dHeading;
            st->positionEcef = Wgs84.LlaToEcef(st->positionLla);
            st->velocityEnu = new Triple(v * sin, v * cos, st->verticalSpeed);
            st->velocityEcef = Wgs84.EnuToEcef(st->velocityEnu, st->positionLla);
            st->accelerationEnu = new Triple(dSpeed * sin + v * dHeading * cos, dSpeed * cos - v * dHeading * sin, dVertical);
            st->accelerationEcef = Wgs84.EnuToEcef(st->accelerationEnu, st->positionLla);
        }

        static double WrapPi(double a) => Math.IEEERemainder(a, 2 * Math.PI);

        static double Wrap2Pi(double a)
        {
            a %= 2 * Math.PI;
            return a < 0 ? a + 2 * Math.PI : a;
        }

        #endregion
    }
}
