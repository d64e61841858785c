/*
 * Decides whether an assembly file is accepted. A file whose name is on the exception list passes
 * outright; otherwise the assembly is loaded and its public key must equal one of the supplied
 * keys. Deriving from MarshalByRefObject lets code in another application domain call Validate
 * through a proxy.
 */
using System;
using System.Reflection;


namespace ValdeZa.SpeechExec.Updater
{
	/// <summary>
	/// Class used to compare the keyvalues of the assemblies to be loaded by the updater.
	/// This class will be loaded in the new Application Domain.
	/// </summary>
	public class KeyValidator : MarshalByRefObject
	{
		public KeyValidator()
		{
		}
		public bool Validate(string assemblyLocation, byte[][] keyList, string[] ExceptionList)
		{
			try
			{
				if (IsException(assemblyLocation , ExceptionList))
				{
					return true;
				}
				else
				{
					Assembly assembly = Assembly.LoadFrom(assemblyLocation);
					return CompareKeys(assembly.GetName().GetPublicKey(), keyList);
				}
				
			}
			catch(Exception )
			{
				// Any failure while loading or comparing, such as a missing or invalid file, is
				// reported as a rejection rather than thrown.
				return false;
			}
		}
		public static bool IsException(string FilePath, String[] ExceptionList)
		{
			if(null == ExceptionList)
			{
				return false;
			}
			foreach(String ExceptionFile in ExceptionList)
			{
				// Only the file name part of the path is compared, so an entry matches that name
				// in any folder; both sides are lowercased with en-US rules.
				if(System.IO.Path.GetFileName(FilePath).ToLower(new System.Globalization.CultureInfo("en-US")) == ExceptionFile.ToLower(new System.Globalization.CultureInfo("en-US")))
				{
					return true;
				}
			}
			return false;            
		}
		public static bool CompareKeys(byte[] assemblyKey, byte[][] validKeys)
		{
			try
			{
				foreach(byte[] key in validKeys)
				{
					// Keys match only when their Base64 text is identical, which means the same
					// bytes in the same order.
					string validKeyText = Convert.ToBase64String(key);
					string assemblyKeyText = Convert.ToBase64String(assemblyKey);
					if (validKeyText == assemblyKeyText)
						return true;
				}

				return false;
			}
			catch(Exception )
			{
				return false;
			}
		}
	}
}
