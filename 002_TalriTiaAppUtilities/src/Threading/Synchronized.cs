/*
 * Guards a single value with a lock, so reads and writes of Value from several threads never
 * interleave; a read followed by a write is still not atomic as a whole. Instances built with a
 * shared lock object all use that one lock.
 */
namespace TalriTiaAppUtilities.Threading
{
    public class Synchronized<T>
    {
        object locker = new object();
        T value;

        public T Value
        {
            get
            {
                lock (locker)
                {
                    return value;
                }
            }
            set
            {
                lock (locker)
                {
                    this.value = value;
                }
            }
        }

        public Synchronized() {}

        public Synchronized(T initialValue)
            : this()
        {
            this.value = initialValue;
        }

        public Synchronized(T value, object lockerObject)
        {
            this.locker = lockerObject;
            this.Value = value;
        }

        /// <summary>
        /// The implicit conversion reads under the lock, so an instance can be used wherever a T is
        /// expected.
        /// </summary>
        public static implicit operator T(Synchronized<T> value)
        {
            return value.Value;
        }
    }
}
