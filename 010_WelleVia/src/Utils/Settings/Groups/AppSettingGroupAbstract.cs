using System.Collections.Generic;
using WelleVia.Utils.Parameters;

namespace WelleVia.Utils.Settings.Groups
{
    /// <summary>
    /// A group of settings parameters that is read from and written to the settings file lines
    /// together.
    /// </summary>
    public abstract class AppSettingGroupAbstract
    {
        private readonly List<ParamAbstract> parameters = new List<ParamAbstract>();

        /// <summary>
        /// Registers a parameter; Serialize and UnSerialize handle them in this order.
        /// </summary>
        protected void Add(ParamAbstract parameter)
        {
            parameters.Add(parameter);
        }

        /// <summary>
        /// Writes each value over its own line, appending the lines not yet present.
        /// </summary>
        public void Serialize(IList<string> lines)
        {
            foreach (var parameter in parameters)
                parameter.Serialize(lines);
        }

        /// <summary>
        /// Reads each value from its line; a parameter with no line keeps its value.
        /// </summary>
        public void UnSerialize(IList<string> lines)
        {
            foreach (var parameter in parameters)
                parameter.UnSerialize(lines);
        }
    }
}
