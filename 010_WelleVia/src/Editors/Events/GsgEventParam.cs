using System;

namespace WelleVia.Editors.Events
{
    /// <summary>
    /// Definition of an abstract GSG event parameter.
    /// </summary>
    public abstract class GsgEventParam : ICloneable
    {
        /// <summary>
        /// Set only by a successful parse, a Set call or a clone; Clear and failed parses reset it.
        /// </summary>
        protected bool isOk = false;


        /// <summary>
        /// Determines wheter the parameter is set.
        /// </summary>
        public bool Ok { get { return (isOk); } }

        /// <summary>
        /// Parses the GSG event parameter from the given parameter array.
        /// Upon success, the given index will be moved to the next unparsed element.
        /// </summary>
        /// <param name="parameters">Array of parameters.</param>
        /// <param name="index">Index of the first unparsed element in the parameter array.</param>
        /// <returns>True on succes otherwise false.</returns>
        public bool Parse(string[] parameters, ref int index)
        {
            // Clears first so a failed parse never leaves a value from a previous parse and Ok
            // stays false.
            Clear();
            // Index past the end counts as failure, so optional trailing parameters can be probed
            // safely.
            if ((index < 0) || (index >= parameters.Length)) return (false);
            isOk = ParseImpl(parameters, ref index);
            // A subclass may have partly changed its value before failing; clearing restores the
            // default.
            if (!isOk) Clear();
            return (isOk);
        }

        /// <summary>
        /// Returns a string representation of the GSG event parameter.
        /// </summary>
        /// <returns>Returns a string representation or string.Empty if Ok is false.</returns>
        public override string ToString()
        {
            // An unset parameter writes nothing, even though it still holds its default value.
            return ((isOk) ? ToStringImpl() : string.Empty);
        }

        /// <summary>
        /// Clear all parameter values.
        /// </summary>
        public void Clear()
        {
            isOk = false;
            ClearImpl();
        }

        /// <summary>
        /// Implements the ICloneable interface.
        /// </summary>
        /// <returns>Returns a copy of this GSG event parameter.</returns>
        object ICloneable.Clone()
        {
            return (Clone());
        }

        /// <summary>
        /// Returns a copy of this GSG event parameter.
        /// </summary>
        /// <returns>Copy of this GSG event parameter.</returns>
        public GsgEventParam Clone()
        {
            var param = CloneImpl();
            // CloneImpl returns an unset copy, so the Ok state is copied here.
            param.isOk = isOk;
            return (param);
        }

        /// <summary>
        /// Implementation of the parsing algorithm.
        /// </summary>
        /// <param name="parameters">Array of parameters.</param>
        /// <param name="index">Index of the first unparsed element in the parameter array.</param>
        /// <returns>True on succes otherwise false.</returns>
        protected abstract bool ParseImpl(string[] parameters, ref int index);

        /// <summary>
        /// Implementation of the string representation.
        /// </summary>
        /// <returns>Returns a string representation of the GSG event parameter.</returns>
        protected abstract string ToStringImpl();

        /// <summary>
        /// Implementation of setting the parameter values to default.
        /// </summary>
        protected abstract void ClearImpl();

        /// <summary>
        /// Implementation of creating an unset copy of this GSG event parameter.
        /// </summary>
        /// <returns>Copy of this GSG event parameter.</returns>
        protected abstract GsgEventParam CloneImpl();

    }
}
