using System;
using System.Collections.Generic;
using System.IO;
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
	}
}
