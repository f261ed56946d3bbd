/*
 * Matches one fixed word in the parameter array, ignoring case, and consumes it. The composed
 * parameters use it as their leading token, and its Ok flag records whether the word was parsed or
 * set.
 */
using System;

namespace WelleVia.Editors.Events
{
    /// <summary>
    /// Definition of a trivial keyword GSG event parameter.
    /// </summary>
    public class GsgEventParamKeyword : GsgEventParam
    {
        public readonly string Keyword;

        public GsgEventParamKeyword(string keyword)
        {
            Keyword = keyword;
        }

        protected override bool ParseImpl(string[] parameters, ref int index)
        {
            if (!parameters[index].Equals(Keyword, StringComparison.InvariantCultureIgnoreCase))
                return (false);

            ++index;
            return (true);
        }

        protected override string ToStringImpl()
        {
            // Output is lower case whatever the case of the input, so a keyword built from
            // "CHANNEL" is written as "channel".
            return (Keyword.ToLower());
        }

        protected override void ClearImpl()
        {
        }

        protected override GsgEventParam CloneImpl()
        {
            return new GsgEventParamKeyword(Keyword);
        }

        /// <summary>
        /// There is nothing to store beyond the flag, because the word itself is fixed at
        /// construction.
        /// </summary>
        public void Set()
        {
            isOk = true;
        }
    }
}
