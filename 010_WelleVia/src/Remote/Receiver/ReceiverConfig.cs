/*
 * Holds per-receiver settings that are serialized to XML and stored for all receivers as one
 * Base64 string. Port settings are kept as one string and parsed again on each getter call. The
 * connection getters return null when that string cannot be loaded, or when the port name or the
 * cold-restart section is missing. The global instance starts with an empty receiver list.
 * LoadFromBase64XmlString replaces that list and SaveToBase64XmlString writes it out; both log and
 * swallow their errors.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml.Serialization;
using TalriTiaAppUtilities.ComPort;

namespace WelleVia.Remote.Receiver
{
	[Serializable]
	public class ReceiverConfig : ICloneable
	{
		[XmlElement(ElementName = "NmeaPort")]
		public string NmeaPort;

		[XmlElement(ElementName = "LinesIncludePattern")]
		public string LinesIncludePattern;

		[XmlElement(ElementName = "LinesExcludePattern")]
		public string LinesExcludePattern;

		[XmlElement(ElementName = "PatternsAreRegexps")]
		public bool PatternsAreRegexps;

		[XmlElement(ElementName = "ColdRestart")]
		public ReceiverColdRestartConfig ColdRestart = new ReceiverColdRestartConfig();

		/// <summary>
		/// Serialized under the element name PortsSettings, not the field name, so saved XML is
		/// matched by that element name.
		/// </summary>
		[XmlElement(ElementName = "PortsSettings")]
		public string SerialPortSettingsStr;

        public string Name { get; set; }

		/// <summary>
		/// Parses SerialPortSettingsStr on every call and returns null when loading fails. Callers
		/// get a fresh collection each time, not a shared one.
		/// </summary>
		public ComPortSettingsCollection GetComPortSettingsGroup()
		{
			var group = new ComPortSettingsCollection();
			if (!group.LoadFromString(SerialPortSettingsStr))
				return null;
			return group;
		}

		public void SetComPortSettingsGroup(ComPortSettingsCollection settingsGroup)
		{
			SerialPortSettingsStr = settingsGroup.SaveToString();
		}

		/// <summary>
		/// Returns null unless both the NMEA port name and the parsed port settings are present.
		/// The settings for the port are looked up by that same name.
		/// </summary>
		public ComPortConnectionParams GetNmeaConnection()
		{
			var settingsGroup = GetComPortSettingsGroup();
			if (NmeaPort == null || settingsGroup == null)
				return null;
			return new ComPortConnectionParams(NmeaPort, settingsGroup.GetPortSettings(NmeaPort));
		}

		/// <summary>
		/// Returns null if the settings string fails to load, if there is no cold-restart section,
		/// or if that section reports no dedicated port. Otherwise it pairs the dedicated port with
		/// its settings.
		/// </summary>
		public ComPortConnectionParams GetDedicatedColdStartConnection()
		{
			var settingsGroup = GetComPortSettingsGroup();
			if (settingsGroup == null)
				return null;

			if (ColdRestart == null)
				return null;

			var port = ColdRestart.GetDedicatedColdStartPortIfApplicable();
			if (port == null)
				return null;

			return new ComPortConnectionParams(port, settingsGroup.GetPortSettings(port));
		}


		/// <summary>
		/// Unlike the getters, this throws when the cold-restart section is null instead of
		/// returning null.
		/// </summary>
		public IReceiverColdRestartPlugin CreateColdRestarter()
		{
			if (ColdRestart == null)
				throw new Exception("Can't create cold start procedure - no configuration available");
			return ColdRestart.CreateColdRestarter();
		}
		
		/// <summary>
		/// For example, Name "Rx1", NmeaPort "COM3" and dedicated port "COM4" give "Rx1
		/// (COM3/COM4)". With no name and no port, the result is "&lt;???&gt; (?)".
		/// </summary>
		public override string ToString()
		{
			var nameSuffix = Name ?? "<???>";
			var portSuffix = (NmeaPort ?? "?");
			if (ColdRestart != null)
			{
				var port = ColdRestart.GetDedicatedColdStartPortIfApplicable();
				if (port != null)
					portSuffix += "/" + port;
			}

			return $"{nameSuffix} ({portSuffix})";
		}

		/// <summary>
		/// Strings and the flag are copied directly; the cold-restart section is cloned through its
		/// own Clone method.
		/// </summary>
		public ReceiverConfig Clone()
		{
			return new ReceiverConfig
			{
				Name = Name,
				NmeaPort = NmeaPort,
				LinesIncludePattern = LinesIncludePattern,
				LinesExcludePattern = LinesExcludePattern,
				PatternsAreRegexps = PatternsAreRegexps,
				ColdRestart = ColdRestart.Clone(),
				SerialPortSettingsStr = SerialPortSettingsStr
			};
		}

		object ICloneable.Clone()
		{
			return Clone();
		}

		/// <summary>
		/// Takes text - wildcard, or regular expression pattern - returns .Net regex
		/// </summary>
		/// <param name="text"></param>
		/// <param name="isRegexp"></param>
		/// <param name="re"></param>
		/// <returns>true if filter is OK, false if an error occured, then re is set to null</returns>
		public static bool GetLineFilterRegex(string text, bool isRegexp, out Regex re)
		{
			// Blank or whitespace-only text means no filter: re stays null and the result is true.
			re = null;
			var result = true;
			if (!string.IsNullOrWhiteSpace(text))
			{
				// In wildcard mode the text is escaped, so it matches as a substring where '*'
				// stands for any run of characters and '?' for any single character.
				var pattern = isRegexp ? text : Regex.Escape(text).Replace(@"\*", ".*").Replace(@"\?", ".");

				try
				{
					// A wildcard such as "GP*A" becomes "GP.*A". The regex is not anchored, so it
					// also matches inside longer lines.
					re = new Regex(pattern);
				}
				catch
				{
					// Any construction error, such as an invalid user regex, is reported through
					// the return value and leaves re as null.
					result = false;
				}
			}

			return result;
		}
	}

	/// <summary>
	/// XML root element holding the list of all receivers. It is the only type that is passed to
	/// the XmlSerializer.
	/// </summary>
	[Serializable, XmlRoot(ElementName = "ReceiversConfig")]
	public class ReceiversConfigRoot
	{
		[XmlElement(ElementName = "Receivers")]
		public List<ReceiverConfig> Receivers = new List<ReceiverConfig>();
	}

	public class AllReceiversConfig
	{
		private static AllReceiversConfig globalConfig;
		static AllReceiversConfig()
		{
			globalConfig = new AllReceiversConfig();
			globalConfig = new AllReceiversConfig();
		}

		/// <summary>
		/// Process-wide shared instance, created by the static constructor.
		/// </summary>
		public static AllReceiversConfig GlobalConfig
		{
			get { return globalConfig; }
		}

		public ReceiversConfigRoot ConfigRoot { get { return configRoot; } }

		/// <summary>
		/// A new serializer is created on each call; the output is the XML text of the current
		/// root.
		/// </summary>
		public string SaveToXmlString()
		{
			var serializer = new XmlSerializer(typeof(ReceiversConfigRoot));
			using (var writer = new StringWriter())
			{
				serializer.Serialize(writer, configRoot);
				return writer.ToString();
			}
		}

		public void LoadFromXmlString(string str)
		{
			var serializer = new XmlSerializer(typeof(ReceiversConfigRoot));
			using (var reader = new StringReader(str))
			{
				// Replaces the whole root, so receivers loaded earlier are dropped rather than
				// merged.
				configRoot = (ReceiversConfigRoot)serializer.Deserialize(reader);
			}
		}

		/// <summary>
		/// Null or empty input leaves the current configuration unchanged. Errors are logged, not
		/// thrown. If decoding or deserializing fails, the previous root stays; a failure after
		/// deserializing leaves the new root in place.
		/// </summary>
		public void LoadFromBase64XmlString(string base64XmlString)
		{
			if (string.IsNullOrEmpty(base64XmlString))
				return;

			try
			{
				var xmlBytes = Convert.FromBase64String(base64XmlString);
				var xmlStr = defaultSerializationEncoding.GetString(xmlBytes);
				LoadFromXmlString(xmlStr);

				foreach (var receiver in configRoot.Receivers)
				{
					// For some reason Microsoft XmlSerializer can't serialize LF symbol (0xD), as a value of attribute.
					// Doesn't serialize either char or string type, which can store this symbol.
					// See details here: http://social.msdn.microsoft.com/Forums/vstudio/en-US/b9f80ecc-038b-4918-a8c0-4a13e8c84a5d/string-escaping-issue?forum=csharpgeneral

					// So we'll have to use "\n" in the script files, and modify encode it into "\r\n" (0xD 0xA) after the "Deserialize()" call.
					receiver.ColdRestart.ReceiverScript = receiver.ColdRestart.ReceiverScript.Replace("\n", Environment.NewLine);
				}
			}
			catch (Exception ex)
			{
				TalriTiaAppUtilities.ObnevelLog.Log.Error(ex);
			}
		}

		/// <summary>
		/// Returns an empty string on failure, so callers cannot tell a failed save from an empty
		/// result without checking the log.
		/// </summary>
		public string SaveToBase64XmlString()
		{
			try
			{
				var xmlStr = SaveToXmlString();
				var xmlBytes = defaultSerializationEncoding.GetBytes(xmlStr);
				var base64XmlString = Convert.ToBase64String(xmlBytes);
				return base64XmlString;
			}
			catch (Exception ex)
			{
				TalriTiaAppUtilities.ObnevelLog.Log.Error(ex);
				return string.Empty;
			}
		}

		/// <summary>
		/// Starts as an empty list, so saving before any load produces a root with no receivers.
		/// </summary>
		private ReceiversConfigRoot configRoot = new ReceiversConfigRoot();
		/// <summary>
		/// UTF-8 is used for both the byte encoding before Base64 and the decoding after it, which
		/// keeps save and load symmetric.
		/// </summary>
		Encoding defaultSerializationEncoding = Encoding.UTF8;
	}
}
