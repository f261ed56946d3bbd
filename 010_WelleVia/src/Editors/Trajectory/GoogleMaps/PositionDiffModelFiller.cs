/*
 * Feeds reference and receiver fixes into two private waypoint models that a PositionPairsDetector
 * watches, and mirrors the detector's output into the injected position-diff model. An Invalidated
 * event clears that model, and each found batch of time-matched pairs is added to it. The live-sky
 * model is the detector's true-position source and the receiver model its estimated one.
 */
using System.Linq;
using TortaNia.BaseTypes;

namespace WelleVia.Editors.Trajectory.GoogleMaps
{
    internal class PositionDiffModelFiller
    {
        private readonly IPositionDiffModel positionDiffModel;
        private WaypointModel liveSkyModel = new WaypointModel();
        private WaypointModel receiverModel = new WaypointModel();
        private readonly PositionPairsDetector pairsDetector = new PositionPairsDetector();
        

        public PositionDiffModelFiller(IPositionDiffModel positionDiffModel)
        {
            this.positionDiffModel = positionDiffModel;

            liveSkyModel.ConsistencyChecksDisabled = true;
            receiverModel.ConsistencyChecksDisabled = true;
            pairsDetector.SetModels(liveSkyModel, receiverModel);
            pairsDetector.Invalidated += (o, e) => { positionDiffModel.Clear(); };
            pairsDetector.PositionPairsFound += (o, e) => { positionDiffModel.Add(e.Pairs); };
        }

        public void Reset()
        {
            liveSkyModel.Clear();
            receiverModel.Clear();
        }

        public void AddLiveSkyPoint(GisNmeaPoint point)
        {
            AddPoint(liveSkyModel, point);
        }

        public void AddReceiverPoint(GisNmeaPoint point)
        {
            AddPoint(receiverModel, point);
        }

        private void AddPoint(WaypointModel model, GisNmeaPoint point)
        {
            // Each model's first point sets its BaseDateTime, and every appended point stores its
            // time relative to that base. A missing speed is stored as 0.
            if (!model.BaseDateTime.HasValue)
                model.BaseDateTime = point.Time;
            model.Append(point.Pos, point.SpeedOverGround ?? 0, time: point.Time - model.BaseDateTime);
        }
        
    }
}
