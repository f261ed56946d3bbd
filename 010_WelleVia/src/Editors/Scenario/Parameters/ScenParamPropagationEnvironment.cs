/*
 * Keeps a propagation environment inside a GsgEventPropEnv. The scenario value is comma-separated.
 * It is turned into a space-separated event line for parsing and converted back by swapping spaces
 * for commas.
 */
using System;
using WelleVia.Editors.Events;

namespace WelleVia.Editors.Scenario.Parameters
{
	public class ScenParamPropagationEnvironment : ScenParam
	{
		private GsgEventPropEnv eventPropEnv = new GsgEventPropEnv ();

		public ScenParamPropagationEnvironment () : base ("PropagationEnvironment") { }

		public override bool StringToValue (string strValue)
		{
			return eventPropEnv.Parse (MakeFakeEventString(strValue));
		}

		public override string ValueToString ()
		{
			var param = eventPropEnv.GetParametersString();
			var param2 = param.Replace(' ', ',');
		    return param2;
        }

		public static string MakeFakeEventString(string strValue)
		{
			// For example, "a,b" becomes "0.0 SCENARIO PROPENV a b".
			var formattedValue = strValue.Replace(',', ' ');
			return "0.0 SCENARIO PROPENV " + formattedValue;
		}

		public string MakeFakeEventString()
		{
			return MakeFakeEventString (eventPropEnv.GetParametersString ());
		}
	}
}
