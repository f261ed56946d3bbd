/*
 * Collects actual-data samples and publishes them two ways: each sample at once through
 * NewDataHighFreq, and all buffered samples as one array through NewData. The batch goes out when
 * Process finds that the interval tracker's interval has passed, or when Flush is called directly.
 * Both paths share the one buffer.
 */
using System;
using System.Collections.Generic;
using TalriTiaAppUtilities.Time;

namespace WelleVia.Editors.Trajectory.GoogleMaps
{    
    public class ActualDataNotificationOptimizer
    {
        public event Action<EstimatorActualData> NewDataHighFreq;
        public event Action<EstimatorActualData[]> NewData;
        public bool Enabled { get; set; }
        
        private readonly List<EstimatorActualData> dataBuffer = new List<EstimatorActualData>();
        private readonly TimeIntervalTracker notificationIntervalTimer;

        public ActualDataNotificationOptimizer(double intervalSeconds)
        {
            this.notificationIntervalTimer = new TimeIntervalTracker(intervalSeconds);
            Enabled = true;
        }

        public void PushNotification(EstimatorActualData data)
        {
            dataBuffer.Add(data);
            if (NewDataHighFreq != null)
            {
                NewDataHighFreq(data);
                // With Enabled false and a high-frequency subscriber present, each push flushes
                // the buffer at once instead of waiting for Process.
                if (!Enabled)
                    Flush();
            }
        }

        public void Process(DateTime currentTime)
        {
            if (notificationIntervalTimer.CheckInterval(currentTime))
                Flush();
        }

        public void Flush()
        {
            if (dataBuffer.Count > 0)
            {
                // ToArray gives subscribers a new array, so the Clear below does not empty what
                // they received; an empty buffer raises nothing.
                NewData?.Invoke(dataBuffer.ToArray());
                dataBuffer.Clear();
            }
        }
    }

}
