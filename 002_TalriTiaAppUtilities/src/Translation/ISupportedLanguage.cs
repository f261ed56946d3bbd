/*
 * Describes a language by a Name string and a CultureName string.
 */
namespace TalriTiaAppUtilities.Translation {
	public interface ISupportedLanguage {
		string Name { get; }
		string CultureName { get; }
	}
}
