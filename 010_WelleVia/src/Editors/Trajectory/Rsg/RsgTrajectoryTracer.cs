/*
 * Pairs an RsgTracer with one fixed backend, by default a TrajectoryTracerBackend over a
 * WaypointModel, and exposes tracing plus engine-state queries. Each query runs a full trace
 * through an RsgStateTracerBackend that wraps the fixed backend. The query therefore resumes from
 * the backend's saved snapshots without adding to or clearing them. The nested provider exposes
 * these queries through IRsgEngineStateProvider.
 */
using System;
using System.ComponentModel;
using TortaNia.BaseTypes;
using GeoSimDotNet;
using WelleVia.Editors.Trajectory.GoogleMaps;

namespace WelleVia.Editors.Trajectory.Rsg
{
    public class RsgTrajectoryTracer
    {
        #region Private fields

        private readonly RsgTracer tracer;
        private readonly RsgTracer.TracerBackend backend;

        #endregion

        #region Model

        public RsgModel Model => tracer.Model;

        #endregion

        #region Construction and destruction

        public RsgTrajectoryTracer( RsgModel rsgModel, WaypointModel trajectoryModel )
            : this( rsgModel, new RsgTracer.TrajectoryTracerBackend( trajectoryModel ) )
        {
        }

        public RsgTrajectoryTracer( RsgModel rsgModel, RsgTracer.TracerBackend tracerBackend )
        {
            tracer = new RsgTracer( rsgModel );
            backend = tracerBackend;
        }

        #endregion

        #region Public methods

        public BackgroundWorker CreateTraceBackgroundWorker( TimeSpan time )
        {
            return tracer.CreateTraceBackgroundWorker( time, backend );
        }

        public void TraceFromTime( TimeSpan time, BackgroundWorker progress = null )
        {
            tracer.Trace( time, backend, progress );
        }

        /// <summary>
        /// Rendering is suppressed because only the final body-centre state is needed. The result
        /// is null when no final state or no point was recorded.
        /// </summary>
        private RsgState GetEngineState( TimeSpan time, int insertionIndex )
        {
            var stateTracer = new RsgTracer.RsgStateTracerBackend( backend, time, insertionIndex, false );

            tracer.Trace( time, stateTracer );

            if (stateTracer.State == null)
                return null;

            return stateTracer.State.State;
        }

        /// <summary>
        /// Rendering at the wrapped backend's step keeps the point count. The result is the index
        /// of the last point the trace reaches, or -1 without a final state.
        /// </summary>
        private int GetPointTrajectoryIndex( TimeSpan time, int itemIndex )
        {
            var stateTracer = new RsgTracer.RsgStateTracerBackend( backend, time, itemIndex, true );

            tracer.Trace( time, stateTracer );

            RsgTracer.RsgStateTracerInfo state = stateTracer.State;

            if (state == null)
                return -1;

            return state.RenderedPointIndex;
        }

        public IRsgEngineStateProvider CreateEngineStateProvider()
        {
            return new RsgEngineStateProvider( this );
        }

        #endregion

        #region RsgEngineStateProvider class definition

        private class RsgEngineStateProvider : IRsgEngineStateProvider
        {
            public RsgEngineStateProvider( RsgTrajectoryTracer tracer )
            {
                this.tracer = tracer;
            }

            public RsgState GetEngineState( TimeSpan time, int virtualInsertionIndex )
            {
                return tracer.GetEngineState( time, virtualInsertionIndex );
            }

            public RsgState GetEngineState( TimeSpan time )
            {
                // Without an explicit index, the insertion index comes from the model's
                // GetBestInsertIndex for that time.
                return tracer.GetEngineState( time, tracer.Model.GetBestInsertIndex( time ) );
            }

            public int GetPointTrajectoryIndex( TimeSpan time, int itemIndex )
            {
                return tracer.GetPointTrajectoryIndex( time, itemIndex );
            }

            #region Private fields

            private RsgTrajectoryTracer tracer;

            #endregion
        }

        #endregion
    }
}
