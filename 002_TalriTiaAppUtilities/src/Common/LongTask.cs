/*
 * Adds progress reporting to a cancelable task. A caller sets a range, which raises
 * TaskProgressInit, then reports values, and only a thinned subset of those raises
 * TaskProgressChanged. The range defaults to 0..100 with step 1.
 */
namespace TalriTiaAppUtilities.Common
{
    public class LongTask : CancelableTask, ILongTask
    {
        private int max = 100;
        private int min;
        private int step = 1;
        private int value;

        public event TaskProgressInitEventHandler TaskProgressInit;
        public event TaskProgressChangedEventHandler TaskProgressChanged;

        public void SetProgressRange(int min, int max)
        {
            this.min = min;
            this.max = max;
            value = min;
            // The step is one hundredth of the range, so about 100 updates get through. For
            // example, 0..1000 gives step 10, while 0..50 gives 0, which is raised to 1.
            step = (max - min) / 100;
            if (step <= 0)
                step = 1;
            if (TaskProgressInit != null)
                TaskProgressInit(min, max);
        }

        /// <summary>
        /// A value passes only if it differs from the last one passed and is either an end of the
        /// range or a whole number of steps above min. With min 0 and step 10, 35 is dropped and 40
        /// passes.
        /// </summary>
        public void UpdateProgress(int value)
        {
            if (step <= 0)
                step = 1;

            // stop abuse and check if value is already set
            if ((this.value != value) &&
                ((value == min) || (value == max) || (((value - min)%step) == 0)))
            {
                this.value = value;
                if (TaskProgressChanged != null)
                    TaskProgressChanged(value);
            }
        }
    }
}
