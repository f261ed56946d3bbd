/*
 * File-or-none parameter keyed "Environment" that appends ".kmz" to file names missing it.
 */
using System;

namespace WelleVia.Editors.Scenario.Parameters
{
    public class ScenParamEnvironment : ScenParamFileOrNone
    {

        public ScenParamEnvironment()
            : base("Environment", ".kmz")
        {
        }
    }
}
