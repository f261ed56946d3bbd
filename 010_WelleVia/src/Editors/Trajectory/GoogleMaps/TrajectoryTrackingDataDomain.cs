/*
 * Event argument types for trajectory tracking: one for an added detection, carrying its actual
 * data plus an opaque id and metadata; one for a changed prediction; and one for a deleted
 * detection identified by its id. All their fields are readonly and are set once in the
 * constructors.
 */
using System;
using TortaNia.BaseTypes;

namespace WelleVia.Editors.Trajectory.GoogleMaps
{
    public class DetectionAddedEventArgs : EventArgs
    {
        public readonly EstimatorActualData ActualData;
        public readonly object DetectionId;
        public readonly object DetectionMetadata;

        public DetectionAddedEventArgs(EstimatorActualData data, object detectionId, object detectionMetadata)
        {
            this.ActualData = data;
            this.DetectionId = detectionId;
            this.DetectionMetadata = detectionMetadata;
        }
    }    

    public class PredictionChangedEventArgs : EventArgs
    {
        public readonly EstimatorPredictionData Prediction;

        public PredictionChangedEventArgs(EstimatorPredictionData data)
        {
            this.Prediction = data;
        }
    }

    public class DetectionDeletedEventArgs : EventArgs
    {
        public readonly object DetectionId;

        public DetectionDeletedEventArgs(object detectionId)
        {
            this.DetectionId = detectionId;
        }
    }    
}
