/*
 * Contract for a named setting whose value converts to and from a string, with UnSerializeValue
 * reporting success as a bool.
 */
namespace TalriTiaAppUtilities.Settings.Params {
	public interface ISettingParam {
		string GetName();
		string SerializeValue();
		bool UnSerializeValue(string sValue);
	}
}
