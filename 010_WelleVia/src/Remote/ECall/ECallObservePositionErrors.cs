/*
 * Gathers receiver and simulator position fixes during a running scenario into a position
 * difference model, and mirrors that model onto the test control's position error view. BeginCmd
 * stores the test control, resets the filler and opens the view. Acks are then routed by their
 * runtime type to the ProcessAck overloads. The model's Updated and Cleared events push updates to
 * the view or reopen it. The command returns true when a status ack reports that the scenario has
 * stopped, and the error statistics are read from the same model.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using WelleVia.Editors.Trajectory.GoogleMaps;

namespace WelleVia.Remote.ECall
{
    internal class ECallObservePositionErrors : ECallCommandBase
    {
        /// <summary>
        /// The params overload copies the monitors into a list and hands over to the IEnumerable
        /// constructor.
        /// </summary>
        public ECallObservePositionErrors(IECallLogger logger, double maxAbsoluteError, params IECallMonitor[] monitors) :
            this(logger, maxAbsoluteError, monitors.ToList()) { }

        /// <summary>
        /// Sigma multiplier sent, together with maxAbsoluteError, in every PositionErrorViewSetup.
        /// </summary>
        private const double sigmaCount = 2;

        /// <summary>
        /// Only the first three time jumps are logged; later ones are still counted and can still
        /// clear the model.
        /// </summary>
        private const int maxTimeJumpNotifications = 3;

        private bool reportReceiverTime;

        private readonly double maxAbsoluteError;

        private bool clearPositionErrorModelOnTimeJump;

        public bool ClearPositionErrorModelOnTimeJump
        {
            get { return clearPositionErrorModelOnTimeJump; }
            set { clearPositionErrorModelOnTimeJump = value; }
        }

        /// <summary>
        /// One model is shared by the filler, the statistics getters and the view handlers; the
        /// field initializer creates it before the private constructor builds the filler over it.
        /// </summary>
        private readonly ECallPositionDiffModel positionDiffModel = new ECallPositionDiffModel();

        private readonly PositionDiffModelFiller modelsFiller;

        /// <summary>
        /// Chains through the private constructor, so the filler and monitors exist before the
        /// bound is stored and the model handlers are attached.
        /// </summary>
        public ECallObservePositionErrors(
            IECallLogger logger,
            double maxAbsoluteError,
            IEnumerable<IECallMonitor> monitors
            )
            : this(logger, monitors)
        {
            this.maxAbsoluteError = maxAbsoluteError;

            positionDiffModel.Cleared += OnPositionDiffModelCleared;
            positionDiffModel.Updated += OnPositionDiffModelUpdate;
        }

        private ECallObservePositionErrors(
            IECallLogger logger,
            IEnumerable<IECallMonitor> monitors) :
            base(logger)
        {
            this.modelsFiller = new PositionDiffModelFiller(this.positionDiffModel);
            this.AddMonitors(monitors);
        }


        /// <summary>
        /// Counts every time jump since BeginCmd, including those past the notification limit.
        /// </summary>
        private int timeJumpNotificationIndex;

        private ECallTestControl testControl;

        /// <summary>
        /// testControl is stored first because InitPositionErrorView and both model event handlers
        /// go through it; this returns false, and true comes only from the scenario-stopped ack.
        /// </summary>
        protected override bool BeginCmd(ECallTestControl testControl)
        {
            this.testControl = testControl;
            Log("Collecting position errors...");
            this.modelsFiller.Reset();
            this.timeJumpNotificationIndex = 0;
            this.InitPositionErrorView();
            return false;
        }

        protected override bool ProcessAckEvent(IECallCommandAck ack)
        {
            // Casting to dynamic picks the ProcessAck overload by the ack's runtime type; any type
            // without its own overload falls through to the IECallCommandAck one, which returns
            // false.
            return ProcessAck(ack as dynamic);
        }

        public ECallPositionDiffModel.Statistics GetPositionErrorStatistics()
        {
            return this.positionDiffModel.GetPositionErrorStatistics();
        }

        public ECallPositionDiffModel.Unr144Statistics GetUnr144ErrorStatistics()
        {
            return this.positionDiffModel.GetUnr144PositionErrorStatistics();
        }

        /// <summary>
        /// Acks without a Point are dropped; receiver points and GSG points feed separate sides of
        /// the filler, and any other source is ignored.
        /// </summary>
        private bool ProcessAck(PositionUpdateAck ack)
        {
            if (ack.Point != null)
            {
                if (ack.Source == PositionUpdateAck.PositionSource.Receiver)
                {
                    this.modelsFiller.AddReceiverPoint(ack.Point);
                }
                else if (ack.Source == PositionUpdateAck.PositionSource.Gsg)
                {
                    this.modelsFiller.AddLiveSkyPoint(ack.Point);
                }
            }
            return false;
        }

        private bool ProcessAck(ScenarioRunStatusAck scenarioStatusAck)
        {
            if (!scenarioStatusAck.Data.IsRunning)
            {
                Log("Scenario stopped");
                // Tells the view that collection is over before returning true, the only true
                // result this command gives.
                testControl.CompletePositionErrorView(new PositionErrorViewComplete());
                return true;
            }
            return false;
        }

        private bool ProcessAck(ReceiverTimeJumpAck timeJumpInfo)
        {
            // With the limit of 3: jumps 0 to 2 log the jump and the time step, jump 0 adds the
            // leap-second hint, jump 2 adds the "too many" notice, and jump 3 onward log nothing.
            if (this.timeJumpNotificationIndex < maxTimeJumpNotifications)
            {

                string message = "Time on receiver jumped back";

                if (this.reportReceiverTime)
                {
                    message += ", " + String.Format("rcv time: {0} UTC", timeJumpInfo.Info.TimeJump.ReceiverTime);
                }

                Log(timeJumpInfo.Info.MonotonicTimestamp, ECallLogRecordType.Warning, message);
                Log(ECallLogRecordType.Warning, "Time step between two consecutive NMEA epochs is {0:0.0} seconds, but >0 seconds expected.",
                    timeJumpInfo.Info.TimeJump.TimeDiff.TotalSeconds);

                //Report only first time jump
                if (timeJumpNotificationIndex == 0)
                {
                    Log(ECallLogRecordType.Warning, "This can be due to default leap seconds number in receiver is less than in simulated scenario");
                    Log(ECallLogRecordType.Warning, "Leap seconds number difference seems to be {0:0}", timeJumpInfo.Info.TimeJump.PresumableLeapSecondsDiff);
                }
                if (timeJumpNotificationIndex + 1 >= maxTimeJumpNotifications)
                {
                    Log(ECallLogRecordType.Warning, "Too many time jumps, no more notifications will be made");
                }
            }

            // Clearing does not depend on the notification limit; it happens on every jump while
            // the property is set.
            if (this.clearPositionErrorModelOnTimeJump)
            {
                Log(ECallLogRecordType.Warning, "Clearing all previous position data.");
                this.modelsFiller.Reset();
            }

            this.timeJumpNotificationIndex++;

            return false;
        }

        private bool ProcessAck(IECallCommandAck ack)
        {
            return false;
        }

        private void InitPositionErrorView()
        {
            testControl.InitPositionErrorView(new PositionErrorViewSetup(maxAbsoluteError, sigmaCount));
        }

        /// <summary>
        /// Reopens the view with the same bound and sigma count whenever the model is emptied, so
        /// the display starts again from nothing.
        /// </summary>
        private void OnPositionDiffModelCleared()
        {
            InitPositionErrorView();
        }

        private void OnPositionDiffModelUpdate(ECallPositionDiffModel.UpdateInfo info)
        {
            testControl.UpdatePositionErrorView(info);
        }
    }
}
