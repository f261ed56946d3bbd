/*
 * Holds the user trajectory choice, which is either one of three built-in kinds or a trajectory
 * file name with a looping flag. It converts that choice to and from a whitespace-separated line.
 * Parsing resets the looping flag first and accepts any non-null input, so StringToValue returns
 * true in every such case. FileName and FileLooping only matter when ParamType is Filename.
 */
using TalriTiaAppUtilities.Converters;

namespace WelleVia.Editors.Scenario.Parameters
{
    public class ScenParamTrajUser: ScenParam
    {
        private const string TypeStat = @"Static";
        private const string TypeCirc = @"Circle";
        private const string Type3Gpp = @"3GPP";

        public ScenTraj ParamType = default(ScenTraj);
        public string FileName = string.Empty;
        public bool FileLooping = false;

	    public ScenParamTrajUser(): base("UserTrajectory")
        {
        }
	
	    public override bool StringToValue(string strValue)
	    {
            var strValueTrimmed = strValue.Trim();
            // A null separator array splits on any whitespace, and empty entries are dropped, so
            // tabs and repeated spaces act as one separator.
            var values = strValueTrimmed.Split((char[]) null, System.StringSplitOptions.RemoveEmptyEntries);

            FileLooping = false;
            string str1 = values.Length < 1 ? "" : values[0];
            // Keyword matches ignore case and return at once, so FileName stays untouched and any
            // further tokens are ignored.
            if (str1.Equals(TypeStat, System.StringComparison.InvariantCultureIgnoreCase))
            {
                ParamType = ScenTraj.Static;
                return true;
            }
            if (str1.Equals(TypeCirc, System.StringComparison.InvariantCultureIgnoreCase))
            {
                ParamType = ScenTraj.Circle;
                return true;
            }
            if (str1.Equals(Type3Gpp, System.StringComparison.InvariantCultureIgnoreCase))
            {
                ParamType = ScenTraj.Gpp3;
                return true;
            }
            // Any other first token, including the empty string from a blank line, becomes the
            // file name. Only the first token is used, so a name containing spaces keeps just its
            // first word.
            ParamType = ScenTraj.Filename;
            FileName = str1;
            if (values.Length <= 1)
            {
                return true;
            }

            string str2 = values[1];
            var dblFlag = 0;
            // A non-zero integer turns looping on; a second token that does not parse leaves it
            // off.
            if (IntConverter.TryParse(str2, ref dblFlag))
            {
                FileLooping = dblFlag != 0;
            }

            return true;
	    }
	    public override string ValueToString()
	    {
	        if (ParamType == ScenTraj.Static)
	        {
	            return TypeStat;
	        }
	        if (ParamType == ScenTraj.Circle)
	        {
	            return TypeCirc;
	        }
	        if (ParamType == ScenTraj.Gpp3)
	        {
	            return Type3Gpp;
	        }
	        var str = FileName;
	        // The flag is written only when set, which matches the parser's default of off.
	        if (FileLooping)
	        {
	            str += @" 1";
	        }
            return str;
	    }
    }
}
