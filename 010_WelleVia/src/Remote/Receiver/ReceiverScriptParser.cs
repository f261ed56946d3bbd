/*
 * Turns a cold-restart script into an ordered list of commands, one non-blank, non-comment line at
 * a time. Each line is a case-insensitive keyword followed by optional data. Any failure on a line
 * is wrapped in Error, which carries the 1-based line number and the keyword. TryParse returns
 * that Error instead of throwing it.
 */
using System;
using System.Collections.Generic;
using TalriTiaAppUtilities.Converters;

// ReSharper disable SwitchStatementMissingSomeCases

namespace WelleVia.Remote.Receiver
{
	public static class ReceiverScriptParser
	{
		public static class Keywords
		{
			public static string SendAscii = "send_ascii";
			public static string SendBinary = "send_binary";
			public static string Sleep = "sleep";
			public static string CommentSymbol = "#";
		}

		public class Error : Exception
		{
			private readonly int line;
			private readonly string command;

			public int Line
			{
				get { return line; }
			}

			public string Command
			{
				get { return command; }
			}

			public Error(int line, string command, Exception inner = null)
				: base(GetMessage(line, command), inner)
			{
				this.line = line;
				this.command = command;
			}

			private static string GetMessage(int line, string command)
			{
				var text = $"Receiver initialization script error at line: {line}, command: {command}";
				return text;
			}
		}

		/// <summary>
		/// Keywords are compared case-insensitively, so "SLEEP" and "Sleep" are both accepted.
		/// </summary>
		static Func<string, string, bool> eq = (str1, str2) => string.Equals(str1, str2, StringComparison.InvariantCultureIgnoreCase);

		/// <summary>
		/// Parses cold restart script
		/// </summary>
		/// <param name="script"></param>
		/// <returns></returns>
		public static Error TryParse(string script)
		{
			IList<IReceiverScriptCommand> commands;
			return TryParse(script, out commands);
		}

		/// <summary>
		/// Only Error is caught, so a null script still throws from Parse.
		/// </summary>
		public static Error TryParse(string script, out IList<IReceiverScriptCommand> commands)
		{
			try
			{
				commands = Parse(script);
				return null;
			}
			catch (Error ex)
			{
				commands = null;
				return ex;
			}
		}

		/// <summary>
		/// Parses cold restart script
		/// 
		/// </summary>
		/// <param name="script"></param>
		/// <returns></returns>
		public static IList<IReceiverScriptCommand> Parse(string script)
		{
			var commands = new List<IReceiverScriptCommand>();

			// CRLF is normalized first, so splitting on LF alone handles both line endings without
			// leaving stray CR characters.
			script = script.Replace("\r\n", "\n");

			var scriptLines = script.Split(new[] { "\n" }, StringSplitOptions.None);

			// Blank and comment lines also advance the counter, so the reported line matches the
			// line in the script text.
			var lineNumber = 1;
			foreach (var line in scriptLines)
			{
				var str = line.Trim();
				// A comment must start the trimmed line; a "#" after a command is not treated as a
				// comment.
				if (string.IsNullOrWhiteSpace(str) || str.StartsWith(Keywords.CommentSymbol))
				{
					lineNumber++;
					continue;
				}

				// Only a space separates the keyword from its data, and the data is trimmed. For
				// example, "sleep 0.5" gives keyword "sleep" and data "0.5", which becomes a 500
				// ms pause.
				var spaceIndex = str.IndexOf(' ');
				var keyword = spaceIndex >= 0 ? str.Substring(0, spaceIndex) : str;
				var data = "";
				if (spaceIndex >= 0)
				{
					data = str.Substring(spaceIndex).Trim();
				}
				try
				{
					if (eq(keyword, Keywords.SendAscii))
						commands.Add(new ReceiverTextCommand(data));
                    else if (eq(keyword, Keywords.SendBinary))
                        commands.Add(new ReceiverBinaryCommand(data));
					else if (eq(keyword, Keywords.Sleep))
					{
						double sleepTime = DblConverter.ParseThrowable(data);
						commands.Add(new SleepCommand(TimeSpan.FromSeconds(sleepTime)));
					}
					else
					{
						throw new FormatException($"Unknown command: {keyword}");
					}
				}
				catch (Exception ex)
				{
					// Every failure is rethrown with the current line number, including unknown
					// keywords and errors from the command constructors. Parsing stops at the
					// first bad line.
					throw new Error(lineNumber, keyword, ex);
				}
				lineNumber++;
			}

			return commands;
		}

	}
}
