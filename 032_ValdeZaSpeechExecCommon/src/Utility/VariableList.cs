using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using System.Xml.Serialization;
using ValdeZa.SpeechExec.Common.IDs;

namespace ValdeZa.SpeechExec.Common.Utility
{
	/// <summary>
	/// The folder path variables (%NAME%) of a user or group, kept in settings as Base64 of its XML
	/// serialization. DirectoryHelper.resolvePath applies them in list order.
	/// </summary>
	public class VariableList : List<SystemVariable>
	{
		/// <summary>
		/// Replaces the list by the standard variables: user and logon name, the local dictation
		/// root, the local temp folder and an empty central dictation root.
		/// </summary>
		public void InitializeDefaults()
		{
			Clear();
			Add(new SystemVariable("%USERNAME%", VariableType.String, Environment.UserName));
			Add(new SystemVariable("%LOGON_USERNAME%", VariableType.String, Environment.UserName));
			Add(new SystemVariable("%SE_LOCAL_DICT_ROOT%", VariableType.Path, DirectoryHelper.USER_MYDICTATIONS_ROOT_FOLDER));
			Add(new SystemVariable("%SE_LOCAL_TEMP%", VariableType.Path, Path.GetTempPath()));
			Add(new SystemVariable("%SE_CENTRAL_DICT_ROOT%", VariableType.Path, ""));
		}

		/// <summary>
		/// Position of the variable with this ID, compared without case; -1 when there is none.
		/// </summary>
		public int IndexOf(string id)
		{
			return FindIndex(v => string.Compare(v.ID, id, StringComparison.OrdinalIgnoreCase) == 0);
		}

		/// <summary>
		/// Value of the variable with this ID; null when there is none.
		/// </summary>
		public string GetValue(string id)
		{
			int index = IndexOf(id);
			return index < 0 ? null : this[index].Value;
		}

		/// <summary>
		/// The variable with this ID, compared without case; null when there is none.
		/// </summary>
		public SystemVariable GetVariable(string id)
		{
			int index = IndexOf(id);
			return index < 0 ? null : this[index];
		}

		/// <summary>
		/// Inserts the variable at the given position.
		/// </summary>
		public void Add(SystemVariable variable, int index)
		{
			Insert(index, variable);
		}

		public string toBase64()
		{
			using (MemoryStream stream = new MemoryStream())
			{
				new XmlSerializer(typeof(VariableList)).Serialize(stream, this);
				return Convert.ToBase64String(stream.ToArray());
			}
		}

		/// <summary>
		/// Replaces the list by the one serialized in the Base64 text.
		/// </summary>
		public void fromBase64(string base64)
		{
			using (MemoryStream stream = new MemoryStream(Convert.FromBase64String(base64)))
			{
				VariableList list = (VariableList)new XmlSerializer(typeof(VariableList)).Deserialize(stream);
				Clear();
				AddRange(list);
			}
		}

		/// <summary>
		/// The user name variables (%USERNAME%, %LOGON_USERNAME%) follow the logged-on Windows user: a list read from
		/// the settings gets the current name (and the variable where it lacks one).
		/// </summary>
		public void ReInitializeWindowsUserNamePendingDefaults()
		{
			foreach (string id in new[] { "%USERNAME%", "%LOGON_USERNAME%" })
			{
				int index = IndexOf(id);
				if (index < 0)
				{
					Add(new SystemVariable(id, VariableType.String, Environment.UserName));
				}
				else
				{
					this[index] = new SystemVariable(this[index].ID, VariableType.String, Environment.UserName);
				}
			}
		}

		/// <summary>
		/// The first variable (%NAME%) in the path; null when it holds none.
		/// </summary>
		public static string pathContainsPlaceholders(string path)
		{
			Match match = PlaceholderPattern.Match(path ?? "");
			return match.Success ? match.Value : null;
		}

		/// <summary>
		/// The path without its variables (%NAME%) and the separators they leave doubled.
		/// </summary>
		public static string removeAllPlaceholdersFromPath(string path)
		{
			string result = PlaceholderPattern.Replace(path ?? "", "");
			return Regex.Replace(result, @"[\\/]{2,}", "\\").TrimStart('\\', '/');
		}

		private static readonly Regex PlaceholderPattern = new Regex("%[^%\\\\/]+%");
	}
}
