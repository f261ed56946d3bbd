/*
 * Holds a sentence's arguments, splitting a comma-separated string into trimmed pieces and joining
 * them back with bare commas.
 */
using System;
using System.Collections.Generic;

namespace TortaNia.Protocols.Scpi
{
	public class SentenceArguments
	{
		internal static char[] Separators = new[] { ',' };
		readonly string[] args;

		public SentenceArguments(List<string> arguments)
		{
			args = arguments.ToArray();
		}

		public SentenceArguments(string argumentsStr)
		{
			// Example: "1, 2" becomes "1" and "2" after trimming; an empty string yields one empty
			// argument.
			args = argumentsStr.Split(Separators);
			Trim();
		}

		void Trim()
		{
			for (int i = 0; i < args.Length; i++)
			{
				args[i] = args[i].Trim();
			}
		}

		public string[] Arguments => args;

		public override string ToString()
		{
			return string.Join(Separators[0].ToString(), args);
		}
	}
}
