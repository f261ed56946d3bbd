/*
 * Writes a C# source file declaring a class that derives from TranslationModule of itself. The
 * class has a static constructor that passes its own name to DoInitialize, static Translate and
 * HasTranslation wrappers, and one parameterless static method per tag that returns Translate of
 * that tag. The text is built in memory with CRLF line ends and four-space indents, then written
 * to disk in one call.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace TalriTiaAppUtilities.Translation
{
	public class TranslationCodeGenerator
	{
		private const string endl = "\r\n";
		private const int tabSpaces = 4;

		private static string GenerateLine(string line)
		{
			return line + endl;
		}

		private static string GenerateLine(int indentSpaces, string line)
		{
			string indentation = new string(' ', indentSpaces);
			return indentation + GenerateLine(line);
		}

		private static string GenerateEmptyLine()
		{
			return endl;
		}

		/// <summary>
		/// Each tag becomes a method name, so tags must be valid C# identifiers. Any write failure
		/// is caught: its message goes to the console and the result is false instead of an
		/// exception.
		/// </summary>
		public static bool Generate(string path, string className, string namespaceName, List<string> data)
		{
			string text = string.Empty;

			text += GenerateLine("// Application strings - Auto generated file.");
			text += GenerateEmptyLine();
			text += GenerateLine("using System;");
			text += GenerateLine("using System.Collections.Generic;");
			// The using line is only needed when the generated class lives outside
			// TalriTiaAppUtilities.Translation.
			if (namespaceName != "TalriTiaAppUtilities.Translation")
			{
				text += GenerateLine("using TalriTiaAppUtilities.Translation;");
			}
			text += GenerateEmptyLine();
			text += GenerateLine("namespace " + namespaceName);
			text += GenerateLine("{");
			text += GenerateEmptyLine();
			text += GenerateLine(tabSpaces, "public class " + className + ": TranslationModule<" + className + ">");
			text += GenerateLine(tabSpaces, "{");
			text += GenerateLine(tabSpaces * 2, "static " + className + "() { DoInitialize(\"" + className + "\"); }");
			text += GenerateEmptyLine();
			text += GenerateLine(tabSpaces * 2, "public static string Translate(string tag) { return DoTranslate(tag); }");
			text += GenerateLine(tabSpaces * 2, "public static bool HasTranslation(string tag) { return DoHasTranslation(tag); }");
			text += GenerateEmptyLine();

			foreach (var tag in data)
			{
				// Tags starting with "_Translation_", such as the auxiliary constants in
				// TranslationEngine, get no accessor method.
				if (TranslationEngine.IsAuxiliaryInternalTag(tag))
				{
					continue;
				}
				text += GenerateFunc(tag);
			}

			text += GenerateLine(tabSpaces, "} // class " + className);
			text += GenerateEmptyLine();
			text += GenerateLine("} // namespace " + namespaceName);
			text += GenerateEmptyLine();
	
			try
			{
				File.WriteAllText(path, text);
			}
			catch (Exception e)
			{
				System.Console.WriteLine(e.Message);
				return false;
			}
			return true;
		}

		private static string GenerateFunc(string name)
		{
			string indndt = new string(' ', tabSpaces * 2);
			// Example: tag "UnitsHertz" yields, at eight spaces, public static string UnitsHertz()
			// { return Translate("UnitsHertz"); }
			string txt = GenerateLine(indndt + "public static string " + name + "() { return Translate(\"" + name + "\"); }");
			return txt;
		}
	}
}
