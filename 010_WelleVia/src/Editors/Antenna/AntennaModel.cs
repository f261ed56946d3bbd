using System.Collections.Generic;

namespace WelleVia.Editors.Antenna
{
    /// <summary>
    /// Holds the measurements of one antenna file and raises change events for the editor views.
    /// </summary>
    public class AntennaModel
    {
        /// <summary>
        /// Delegate for events fired when antenna data model is changed
        /// </summary>
        public delegate void ModelEvent();

        /// <summary>
        /// Delegate for event fired when one specific item in antenna meassruement has changed
        /// </summary>
        public delegate void ItemEvent(int meassurement, int row);

        /// <summary>
        /// Public delegate fields: subscribers assign or combine handlers directly.
        /// </summary>
        public ModelEvent ModelChanged;

        public ModelEvent SelectedMeasurementChanged;

        public ItemEvent ItemChanged;

        /// <summary>
        /// List of antenna meassurements
        /// </summary>
        public List<Measurement> Measurements
        {
            get
            {
                return measurements;
            }
            set
            {
                measurements = value;
                // Every set raises ModelChanged, including Clear and the list the reader assigns.
                OnChanged();
            }
        }

        // actual antenna data
        private List<Measurement> measurements = new List<Measurement>();

        // create new antenna model
        public AntennaModel()
        {

        }

        // create new antenna model from existing meassurements
        public AntennaModel(List<Measurement> measurements)
        {
            Measurements = measurements;
        }

        /// <summary>
        /// Clear current antenna model
        /// </summary>
        public void Clear()
        {
            Measurements = new List<Measurement>();
        }

        /// <summary>
        /// Edit mode for specific meassurement, specific row and specified value
        /// </summary>
        /// <param name="measurement"> Index of measurement to be changed </param>
        /// <param name="row"> Row index of measurement to bx changed </param>
        /// <param name="value"> New value for given measurement and row</param>
        public void Edit(int measurement, int row, double value)
        {
            // Indices out of range are silently ignored, no exception and no event.
            if (MeasurementOutOfRange(measurement))
                return;
            if (row < 0 ||
                row >= measurements[measurement].Data.Count)
                return;

            measurements[measurement].Data[row].Value = value;
            OnItemChanged(measurement, row);
        }

        /// <summary>
        /// Edit all gain values of a given meassurement in a given range to specific value
        /// </summary>
        /// <param name="measurementIndex"> Index of meassurement to be edited </param>
        /// <param name="phi_from"> Lower limit of phi, applied to edition </param>
        /// <param name="phi_to"> Upper limit of phi, applied to edition </param>
        /// <param name="theta_from"> Lower limit of theta, applied to edition </param>
        /// <param name="theta_to"> Upper limit of theta, applied to edition </param>
        /// <param name="value"> New value to be set </param>
        public void EditRange(int measurementIndex, double phi_from, double phi_to, double theta_from, double theta_to, double value)
        {
            if (MeasurementOutOfRange(measurementIndex))
                return;

            Measurement measurement = measurements[measurementIndex];
            foreach (var item in measurement.Data)
            {
                // Both bounds are inclusive; values from a reversed range (from > to) match
                // nothing.
                if ((phi_from <= item.Phi && item.Phi <= phi_to) && (theta_from <= item.Theta && item.Theta <= theta_to))
                {
                    item.Value = value;
                }
            }
            // Raises the selected-measurement event rather than ModelChanged, even when no item
            // matched.
            OnSelectedMeasurementChanged();
        }

        /// <summary>
        /// Set result type for a given measurement
        /// </summary>
        /// <param name="measurement"> Index of measurement </param>
        /// <param name="type"> New type </param>
        public void SetTypeForMeasurement(int measurement, Measurement.ResultType type)
        {
            if (MeasurementOutOfRange(measurement))
                return;
            // No change event is raised for a type change.
            measurements[measurement].Type = type;
        }

        /// <summary>
        /// Remove a given antenna measurement
        /// </summary>
        /// <param name="measurement"> Index of measurement to be removed </param>
        public void RemoveMeasurement(int measurement)
        {
            if (MeasurementOutOfRange(measurement))
                return;

            measurements.RemoveAt(measurement);
            OnChanged();
        }

        /// <summary>
        /// Add new meassurement with specified frequency and default value
        /// </summary>
        /// <param name="frequency"> Frequency of new meassurement </param>
        /// <param name="defaultValue"> Default value of measurement </param>
        public void AddMeasurement(double frequency, double defaultValue)
        {
            Measurement newMeasurement = new Measurement();
            newMeasurement.Frequency = frequency;
            // 37 x 37 matches the loops below: theta 0..180 step 5 gives 37, phi 0..360 step 10
            // gives 37.
            newMeasurement.ThetaCount = 37;
            newMeasurement.PhiCount = 37;
            // Phi is the outer loop, so rows are grouped by phi, each holding every theta; the
            // simplify code relies on this order.
            for (int phi = 0; phi <= 360; phi += 10)
            {
                for (int theta = 0; theta <= 180; theta += 5)  
                {
                    newMeasurement.Data.Add(new Item(theta, phi, defaultValue));
                }
            }

            measurements.Add(newMeasurement);
            OnChanged();
        }

        /// <summary>
        /// Copy a given meassurement, but with different frequency
        /// </summary>
        /// <param name="frequency"></param>
        /// <param name="measurementIndex"></param>
        public void CopyMeasurement(double frequency, int measurementIndex)
        {
            if (MeasurementOutOfRange(measurementIndex))
                return;
            // Deep copy, so editing the copy never changes the source measurement.
            Measurement measurement = measurements[measurementIndex].Clone();
            measurement.Frequency = frequency;
            measurements.Add(measurement);
            OnChanged();
        }

        /// <summary>
        /// Get list of frequencies, which are stored in this antenna model
        /// </summary>
        public List<double> GetFrequencies()
        {
            List<double> frequencies = new List<double>();
            foreach (var item in Measurements)
            {
                frequencies.Add(item.Frequency);
            }
            return frequencies;
        }

        /// <summary>
        /// Change theta and phi simplification for all measurements
        /// </summary>
        /// <param name="thetaCount"> Number of theta rows to be shown after simplification </param>
        /// <param name="phiCount"> Number of phi columns to be shown after simplification </param>
        public void SimplifyTo(int thetaCount, int phiCount)
        {
            // Each measurement is reduced by its own counts; ones already at or below the targets
            // are unchanged.
            foreach (var measurement in measurements)
            {
                measurement.SimplifyTo(thetaCount, phiCount);
            }
            OnChanged();
        }

        #region PRIVATE_METHODS

        private bool MeasurementOutOfRange(int measurement)
        {
            return (measurement < 0 || measurement >= measurements.Count);
        }

        private void OnChanged()
        {
            if (ModelChanged != null)
                ModelChanged();
        }

        private void OnSelectedMeasurementChanged()
        {
            if (SelectedMeasurementChanged != null)
                SelectedMeasurementChanged();
        }

        private void OnItemChanged(int measurement, int row)
        {
            if (ItemChanged != null)
                ItemChanged(measurement, row);
        }

        #endregion  // PRIVATE_METHODS

        /// <summary>
        /// Class representing one row of antenna data within one <see cref="Measurement"/>
        /// </summary>
        public class Item
        {
            public double Theta;
            public double Phi;
            public double Value;

            public Item(double theta, double phi, double value)
            {
                Theta = theta;
                Phi = phi;
                Value = value;
            }

            public Item Clone()
            {
                return new Item(Theta, Phi, Value);
            }
        }

        /// <summary>
        /// Class representing antenna measurement
        /// </summary>
        public class Measurement
        {
            public enum ResultType
            {
                Gain, Directivity
            }

            private ResultType type;

            private double frequency;

            private int phiCount;

            private int thetaCount;

            public ResultType Type { get { return type; } set { type = value; } }

            public double Frequency { get { return frequency; } set { frequency = value; } }

            public int PhiCount { get { return phiCount; } set { phiCount = value; } }

            public int ThetaCount { get { return thetaCount; } set { thetaCount = value; } }

            /// <summary> List of measurement rows </summary>
            public List<Item> Data = new List<Item>();

            #region PUBLIC_METHODS

            /// <summary>
            /// Change theta and phi simplification for this measurements
            /// </summary>
            /// <param name="thetaCount"> Number of theta rows to be shown after simplification </param>
            /// <param name="phiCount"> Number of phi columns to be shown after simplification </param>
            public void SimplifyTo(int thetaCount, int phiCount)
            {
                // Theta first, then phi; each pass of the loops works on the grid left by the
                // previous one.
                SimplifyThetaTo(thetaCount);
                SimplifyPhiTo(phiCount);
            }

            #endregion  // PUBLIC_METHODS

            #region PRIVATE_METHODS

            private void SimplifyThetaTo(int thetaCount)
            {
                // Each pass roughly halves the theta count while keeping the end samples,
                // repeating until at or below the target, or until a pass no longer reduces
                // the count, since the ends are always kept.
                while (this.thetaCount > thetaCount)
                {
                    int before = this.thetaCount;
                    SimplifyTheta();
                    if (this.thetaCount >= before)
                        break;
                }
            }

            private void SimplifyTheta()
            {
                List<Item> newData = new List<Item>();
                // Data is laid out as phiCount blocks of thetaCount items, so index = phi *
                // thetaCount + theta.
                for (int phi = 0; phi < phiCount; phi++)    // Foreach row
                {
                    for (int theta = 0; theta < thetaCount; theta++)        // Foreach column in row
                    {
                        int index = (phi * thetaCount) + theta;
                        Item firstCell = Data[index];
                        // The first theta and the last sample or two are copied as they are; the
                        // rest are averaged in adjacent pairs. Example with 37: 1 + 17 pairs + 1 =
                        // 19 columns.
                        if (theta == 0 || theta + 2 >= ThetaCount)
                        {
                            newData.Add(firstCell);
                        }
                        else
                        {
                            Item secondCell = Data[index + 1];
                            Item average = new Item((firstCell.Theta + secondCell.Theta) / 2, firstCell.Phi, (firstCell.Value + secondCell.Value) / 2);
                            newData.Add(average);
                            // Skips the second cell of the pair just averaged.
                            theta++;
                        }
                    }
                }
                Data = newData;
                // Integer division; every phi row yields the same number of items, so this is
                // exact.
                thetaCount = newData.Count / phiCount;
            }

            private void SimplifyPhiTo(int phiCount)
            {
                // Same halving as for theta but across phi rows; stops once a pass no longer
                // reduces the count.
                while (this.phiCount > phiCount)
                {
                    int before = this.phiCount;
                    SimplifyPhi();
                    if (this.phiCount >= before)
                        break;
                }
            }

            private void SimplifyPhi()
            {
                List<Item> newData = new List<Item>();
                for (int phi = 0; phi < phiCount; phi++)    // Foreach row
                {
                    for (int theta = 0; theta < thetaCount; theta++)    // Foreach column in row
                    {
                        int index = (phi * thetaCount) + theta;
                        Item firstCell = Data[index];
                        // The first and last one or two phi rows are kept as they are; other rows
                        // are averaged with the next row at the same theta.
                        if (phi == 0 || phi + 2 >= PhiCount)
                        {
                            newData.Add(firstCell);
                        }
                        else
                        {
                            Item secondCell = Data[index + thetaCount];
                            Item average = new Item(firstCell.Theta, (firstCell.Phi + secondCell.Phi) / 2, (firstCell.Value + secondCell.Value) / 2);
                            newData.Add(average);
                        }
                    }
                    // Skips the row that was merged into this one.
                    if (phi != 0 && phi + 2 < PhiCount)
                    {
                        phi++;
                    }
                }
                Data = newData;
                phiCount = newData.Count / thetaCount;
            }
            
            #endregion // PRIVATE_METHODS

            public Measurement Clone()
            {
                Measurement measurement = new Measurement();
                measurement.type = type;
                measurement.frequency = frequency;
                measurement.phiCount = phiCount;
                measurement.thetaCount = thetaCount;
                foreach (Item item in Data)
                {
                    measurement.Data.Add(item.Clone());
                }
                return measurement;
            }
        }
    }
}
