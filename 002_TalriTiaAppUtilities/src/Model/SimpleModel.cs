/*
 * Holds one value and raises ModelChanged, with itself as sender, whenever SetData replaces that
 * value.
 */
using System;

namespace TalriTiaAppUtilities.Model
{
    public class SimpleModel<DataType> : IModel<SimpleModel<DataType>> where DataType : new()
    {
        /// <summary>
        /// Value types start from default(DataType); reference types, whose default is null, start
        /// from a new instance instead.
        /// </summary>
        protected DataType data = null != default(DataType) ? default(DataType) : new DataType();
        
        public event ModelEvent<SimpleModel<DataType>> ModelChanged;

        public SimpleModel() {}

        public DataType GetData()
        {
            return data;
        }

        public void SetData(DataType data)
        {
            this.data = data;
            OnModelChanged();
        }

        private void OnModelChanged()
        {
            if (ModelChanged != null)
                ModelChanged(this, EventArgs.Empty);
        }
    }
}
