/*
 * Flies an RSG model through a GeoSimDotNet RsgEngine and hands the resulting points to a
 * pluggable backend. Trace restores the latest engine snapshot the backend holds at or before the
 * requested time and trims later snapshots. It then walks the model from the snapshot's item
 * index: each reference point's items go to the engine through an RsgInputGenerator, engine time
 * advances, and points the walker marks for rendering are emitted. One backend buffers points into
 * a WaypointModel and keeps snapshots for resuming, one raises an event per point, and one wraps
 * another backend to report only the final engine state and point index. A cancelled trace drops
 * the snapshots it saved and skips Render.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using GeoSimDotNet;
using TortaNia.BaseTypes;
using WelleVia.Editors.Trajectory.GoogleMaps;

namespace WelleVia.Editors.Trajectory.Rsg
{
    /// <summary>
    /// This class takes a RSG model and creates a trajectory which can be shown on a Google map.
    /// </summary>
    /// <remarks>
    /// The tracer object communicates with a RsgEngine object (from GeoSimDotNet) to fly the trajectory
    /// resulting from the model.
    /// </remarks>
    public class RsgTracer
    {
        #region Public definitions

        /// <summary>
        /// Snapshot of the engine taken before a model item is applied. It also holds the
        /// trajectory index its next point takes and the model item index the walker resumes from.
        /// </summary>
        public class RsgStateInfo
        {
            public RsgEngineState State;
            public int PointIndex;
            public int RsgModelItemIndex;
        }

        /// <summary>
        /// Backend without history: LoadHistory returns null, so every trace restarts at the
        /// model's start, and each point is only forwarded through NewPointCreated.
        /// </summary>
        public class RsgEnginePointsNotifierTracerBackend : TracerBackend
        {
            #region Public properties

            public TimeSpan RenderingTimeStep
            {
                get => renderingTimeStep;
                set => renderingTimeStep = value;
            }

            #endregion

            /// <summary>
            /// Notifies when the engine has computed a valid new point to be added to the trajectory.
            /// </summary>
            public event Action< RsgEngine > NewPointCreated;

            #region TracerBackend interface implementation

            #region Private fields

            private TimeSpan renderingTimeStep = new TimeSpan( 0, 0, 1 );

            #endregion

            public RsgStateInfo LoadHistory( TimeSpan time )
            {
                return null;
            }

            public void ClearHistoryAfter( TimeSpan startingTime )
            {
            }

            public void SaveHistory( RsgEngine engine, int initialPointIndexInTrajectory, int rsgItemIndex )
            {
            }

            public void NewPoint( RsgEngine engine )
            {
                if (NewPointCreated != null)
                    NewPointCreated( engine );
            }

            public void Render( int startTrajectoryPoint )
            {
            }

            /// <summary>
            /// Both walker factories copy the backend's rendering step, one second by default, into
            /// the walker.
            /// </summary>
            public RsgModelWalker CreateWalker( RsgModel model )
            {
                return new RsgModelWalker( model )
                {
                    RenderingTimeStep = RenderingTimeStep
                };
            }

            #endregion
        }

        /// <summary>
        /// Buffers points during a trace and writes them into a WaypointModel in Render. It keeps a
        /// time-ordered list of engine snapshots so a later trace can resume mid-model instead of
        /// replaying from the start.
        /// </summary>
        public class TrajectoryTracerBackend : TracerBackend
        {
            #region Private fields

            private WaypointModel trajectoryModel;
            private List<RsgStateInfo> stateHistory = new List<RsgStateInfo>();

            private List<GisWaypoint> points = new List<GisWaypoint>();

            private TimeSpan renderingTimeStep = new TimeSpan( 0, 0, 1 );

            #endregion

            #region Public properties

            public TimeSpan RenderingTimeStep
            {
                get => renderingTimeStep;
                set => renderingTimeStep = value;
            }

            #endregion

            #region Private methods

            /// <summary>
            /// Relies on stateHistory being ascending in time, as Trace appends snapshots in walk
            /// order. Returns the exact match, else the last snapshot before time, or the last
            /// entry when time is beyond it. Returns -1 for an empty list or a time before the
            /// first entry. With times 0, 10 and 20 s: 15 s gives 1, 25 s gives 2, and 10 s gives
            /// 1.
            /// </summary>
            private static int FindStateInHistory( List<RsgStateInfo> stateHistory, TimeSpan time )
            {
                if (stateHistory.Count == 0)
                    return -1;

                if (time > stateHistory[stateHistory.Count - 1].State.Time)
                    return stateHistory.Count - 1;

                int historyIndex = -1;
                for (int i = 0; i < stateHistory.Count; i++)
                {
                    RsgStateInfo info = stateHistory[i];
                    if (info.State.Time == time)
                    {
                        historyIndex = i;
                        break;
                    }

                    if (info.State.Time > time)
                    {
                        if (i <= 0)
                            break;

                        historyIndex = i - 1;
                        break;
                    }
                }

                return historyIndex;
            }

            private void SaveState( RsgEngineState state, int associatedPointIndexInTrajectory, int rsgItemIndex )
            {
                RsgStateInfo info = new RsgStateInfo
                {
                    State = state,
                    PointIndex = associatedPointIndexInTrajectory,
                    RsgModelItemIndex = rsgItemIndex
                };

                stateHistory.Add( info );
            }

            /// <summary>
            /// Speed is the length of the ECEF velocity vector. The LLA triple is read in latitude,
            /// longitude, altitude order, the same order PrepareRsgEngine passes to setPositionLla.
            /// </summary>
            private static GisWaypoint CreatePointToAdd( RsgEngine engine )
            {
                Triple velocity = engine.getVelocityEcef();
                OrthoPoint vE = new OrthoPoint( velocity[0], velocity[1], velocity[2] );

                Triple lla = engine.getPositionLla();

                var point = new GisWaypoint( lla[0], lla[1], lla[2], vE.GetLength(), engine.getTime() );
                return point;
            }

            #endregion

            #region TracerBackend implementation

            public TrajectoryTracerBackend( WaypointModel trajectoryModel )
            {
                this.trajectoryModel = trajectoryModel;
            }

            public RsgStateInfo LoadHistory( TimeSpan time )
            {
                // A new trace begins here, so points left in the buffer by a cancelled trace are dropped.
                points.Clear();
                int historyIndex = FindStateInHistory( stateHistory, time );
                RsgStateInfo info = historyIndex < 0 ? null : stateHistory[historyIndex];
                return info;
            }

            public void ClearHistoryAfter( TimeSpan startingTime )
            {
                // Keeps snapshots up to and including the one FindStateInHistory returns and drops
                // the rest, or clears all of them when it returns -1. With times 0, 10 and 20 s
                // and startingTime 15 s, two entries remain.
                int saveStart = FindStateInHistory( stateHistory, startingTime );
                int itemsToKeep = saveStart < 0 ? 0 : saveStart + 1;
                if (itemsToKeep < stateHistory.Count)
                    stateHistory.RemoveRange( itemsToKeep, stateHistory.Count - itemsToKeep );
            }

            public void SaveHistory( RsgEngine engine, int initialPointIndexInTrajectory, int rsgItemIndex )
            {
                RsgEngineState state = engine.saveFullState();

                var info = new RsgStateInfo()
                {
                    State = state,
                    PointIndex = initialPointIndexInTrajectory + points.Count,
                    RsgModelItemIndex = rsgItemIndex
                };

                stateHistory.Add( info );
            }

            public void NewPoint( RsgEngine engine )
            {
                points.Add( CreatePointToAdd( engine ) );
            }

            public void Render( int startTrajectoryPoint )
            {
                // Trajectory points from startTrajectoryPoint on are replaced by the new points.
                // DeleteTail is only called when the model has a point at that index.
                if (startTrajectoryPoint < trajectoryModel.Count)
                    trajectoryModel.DeleteTail( startTrajectoryPoint );

                trajectoryModel.Append( points );
                points.Clear();
            }

            public RsgModelWalker CreateWalker( RsgModel model )
            {
                return new RsgModelWalker( model )
                {
                    RenderingTimeStep = RenderingTimeStep
                };
            }

            #endregion
        }

        public class RsgStateTracerInfo
        {
            public RsgState State;
            public int RenderedPointIndex;
        }

        /// <summary>
        /// Probes the engine at a target time. It reads the wrapped backend's history to start from
        /// but saves and clears nothing there; after the trace, State holds the last body-centre
        /// state and its point index.
        /// </summary>
        public class RsgStateTracerBackend : TracerBackend
        {
            public RsgStateTracerInfo State => finalState;

            #region Construction and destruction

            public RsgStateTracerBackend( TracerBackend trajectoryBackend, TimeSpan targetTime, int insertionIndex, bool keepGoingsRenderingEnabled )
            {
                this.trajectoryBackend = trajectoryBackend;
                this.targetTime = targetTime;
                this.insertionIndex = insertionIndex;
                this.keepGoingsRenderingEnabled = keepGoingsRenderingEnabled;
            }

            #endregion

            #region TracerBackend willfull implementation

            public RsgStateInfo LoadHistory( TimeSpan time )
            {
                return trajectoryBackend.LoadHistory( time );
            }
            
            public void ClearHistoryAfter( TimeSpan time )
            {
            }

            public void SaveHistory( RsgEngine engine, int trajectoryPoint, int rsgItemIndex )
            {
            }

            public RsgModelWalker CreateWalker( RsgModel model )
            {
                RsgModelWalker walker = trajectoryBackend.CreateWalker( model );
                walker.TargetTime = targetTime;
                // GetEngineState passes false because it only needs the final state.
                // GetPointTrajectoryIndex passes true to keep the wrapped step and so count
                // rendered points.
                if (!keepGoingsRenderingEnabled)
                    walker.RenderingTimeStep = TimeSpan.MaxValue;
                walker.TargetIndex = insertionIndex;
                return walker;
            }

            public void NewPoint( RsgEngine engine )
            {
                // Only the most recent state is kept. The counter gives the number of points this
                // trace rendered.
                currState = engine.getBodyCenterState();
                renderedPointsCount++;
            }

            public void Render( int startTrajectoryPoint )
            {
                finalState = new RsgStateTracerInfo();
                finalState.State = currState;
                // Index of the last point rendered in this trace: starting at 40 with 3 points
                // gives 42. With no points it is start - 1 and State stays null.
                finalState.RenderedPointIndex = startTrajectoryPoint - 1 + renderedPointsCount;
                currState = null;
                renderedPointsCount = 0;
            }

            #endregion

            #region Private fields

            private readonly RsgTracer.TracerBackend trajectoryBackend;
            private readonly TimeSpan targetTime;
            private readonly int insertionIndex;
            private readonly bool keepGoingsRenderingEnabled;
            private int renderedPointsCount;

            private RsgState currState;

            private RsgTracer.RsgStateTracerInfo finalState;

            #endregion
        }

        /// <summary>
        /// Trace calls LoadHistory, then ClearHistoryAfter and CreateWalker, then SaveHistory and
        /// NewPoint per reference point, and Render once at the end unless cancelled.
        /// PrepareRsgEngine may also call NewPoint before ClearHistoryAfter.
        /// </summary>
        public interface TracerBackend
        {
            RsgModelWalker CreateWalker( RsgModel model );

            RsgStateInfo LoadHistory( TimeSpan time );
            void ClearHistoryAfter( TimeSpan startingTime );

            void SaveHistory( RsgEngine engine, int trajectoryPoint, int rsgItemIndex );

            void NewPoint( RsgEngine engine );
            void Render( int startTrajectoryPoint );
        }

        #endregion

        #region Constructors

        public RsgTracer( RsgModel rsgModel )
        {
            this.rsgModel = rsgModel;
        }

        #endregion

        #region model/view accessors

        public RsgModel Model => rsgModel;

        #endregion

        #region private methods

        /// <summary>
        /// Resets the engine and restores the snapshot, if there is one. At time zero the model's
        /// start position is set and the engine is updated to time zero. An empty model then yields
        /// its single point there.
        /// </summary>
        private void PrepareRsgEngine( RsgEngineState initialState, RsgTracer.TracerBackend backend )
        {
            TimeSpan initialTime = initialState == null ? new TimeSpan() : initialState.Time;

            engine.initialize();
            if (initialState != null)
                engine.loadFullState( initialState );
            if (initialTime.TotalSeconds == 0.0)
            {
                engine.setPositionLla( new Triple( rsgModel.StartPosition.Latitude, rsgModel.StartPosition.Longitude, rsgModel.StartPosition.Altitude ) );
                engine.Update( TimeSpan.Zero );

                if(rsgModel.Count == 0)
                    backend.NewPoint( engine );
            }
        }

        #endregion

        #region public methods
        public BackgroundWorker CreateTraceBackgroundWorker( TimeSpan time, RsgTracer.TracerBackend backend )
        {
            BackgroundWorker worker = new BackgroundWorker();
            worker.WorkerReportsProgress = true;
            worker.WorkerSupportsCancellation = true;
            // The handler runs Trace on the worker thread and passes the worker itself for
            // progress reports and cancellation checks. The caller starts the worker.
            worker.DoWork += (bw, doWorkArgs) => { Trace( time, backend, worker, doWorkArgs ); };

            return worker;
        }

        public void Trace( TimeSpan time, RsgTracer.TracerBackend backend, BackgroundWorker progress = null, DoWorkEventArgs doWorkArgs = null )
        {
            RsgTracer.RsgStateInfo history = backend.LoadHistory(time);
            int rsgModelItemIndex = history == null ? 0 : history.RsgModelItemIndex;
            int initialPointIndexInTrajectory = history == null ? 0 : history.PointIndex;
            // A missing history or snapshot state counts as time zero, which PrepareRsgEngine
            // treats as a fresh start.
            TimeSpan historyTime = history == null || history.State == null ? TimeSpan.Zero : history.State.Time;

            PrepareRsgEngine( history == null ? null : history.State, backend );

            if (progress != null)
                progress.ReportProgress( 0 );

            // Drops snapshots later than the one resumed from. The same call on cancellation also
            // removes the ones saved during this run.
            backend.ClearHistoryAfter( historyTime );

            int insertedPointsCount = 0;

            var rsgInputGenerator = new RsgInputGenerator( engine );

            RsgModelWalker walker = backend.CreateWalker( rsgModel );
            foreach (RsgModelWalker.ReferencePoint model in walker.Walk( rsgModelItemIndex ))
            {
                if (progress != null)
                {
                    if (progress.CancellationPending)
                    {
                        if (doWorkArgs != null)
                            doWorkArgs.Cancel = true;
                        // Render is skipped on cancel, so no buffered points reach the backend's
                        // output.
                        backend.ClearHistoryAfter( historyTime );
                        return;
                    }
                }

                if (model.RsgItems != null)
                {
                    // The snapshot taken before applying items is skipped at the resumed time,
                    // where it already exists in history.
                    if (engine.getTime() != historyTime)
                    {
                        backend.SaveHistory( engine, initialPointIndexInTrajectory, model.Index );
                    }

                    foreach (RsgModelItem item in model.RsgItems)
                        item.AcceptVisitor( rsgInputGenerator );

                    engine.Update( model.Time );

                    if (model.Render)
                        backend.NewPoint( engine );

                    insertedPointsCount += model.RsgItems.Count;

                    if (progress != null)
                    {
                        // Percentage of the model's length reached: 30 s of 120 s gives 25. Values
                        // above 100, and the NaN or infinity from a zero length, fail the check
                        // and are not reported.
                        double progressPercent = model.Time.TotalSeconds / rsgModel.TimeLength.TotalSeconds * 100d;
                        if (progressPercent <= 100)
                            progress.ReportProgress( (int) progressPercent );
                    }
                }
                else
                {
                    engine.Update( model.Time );

                    if (model.Render)
                        backend.NewPoint( engine );

                    if (progress != null)
                    {
                        double progressPercent = model.Time.TotalSeconds / rsgModel.TimeLength.TotalSeconds * 100d;
                        if (progressPercent <= 100)
                            progress.ReportProgress( (int) progressPercent );
                    }
                }
            }

            // Points are written from the index the resumed snapshot recorded, or from 0 for a
            // fresh trace.
            backend.Render( initialPointIndexInTrajectory );
        }

        #endregion

        #region private members
        private RsgModel rsgModel;
        /// <summary>
        /// One engine is shared by every Trace on this tracer, and each Trace reinitializes it.
        /// </summary>
        private RsgEngine engine = new RsgEngine();
        #endregion
    }
}
