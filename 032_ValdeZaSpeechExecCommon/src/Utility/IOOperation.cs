using ValdeZa.SpeechExec.Core.IO;

namespace ValdeZa.SpeechExec.Common.Utility
{
	/// <summary>
	/// The file operations of the Core library and those of DirectoryHelper, under the name that
	/// Common's callers register in ObjectFactory (and replace in tests).
	/// </summary>
	public class IOOperation : CoreIOOperation
	{
		public virtual bool FileExists(string path)
		{
			return DirectoryHelper.CommonFastFileExists(path);
		}

		/// <summary>
		/// Without throwOnError a file that cannot be deleted is left without an error.
		/// </summary>
		public virtual void DeleteFile(string path, bool throwOnError = true)
		{
			if (throwOnError)
				DirectoryHelper.deleteFile(path);
			else
				DirectoryHelper.deleteFileSafe(path);
		}

		public virtual void CopyFile(string sourcePath, string destinationPath)
		{
			DirectoryHelper.copyFile(sourcePath, destinationPath);
		}

		public virtual void CreateDirectory(string path)
		{
			DirectoryHelper.createDirectory(path);
		}

		public virtual void DeleteDirectory(string path)
		{
			DirectoryHelper.deleteDirectory(path);
		}

		/// <summary>
		/// The path with the current folder variables (%NAME%) replaced by their values.
		/// </summary>
		public virtual string ResolvePath(string path)
		{
			return DirectoryHelper.resolvePath(path);
		}

		public virtual bool IsPathAccessible(string path)
		{
			return DirectoryHelper.isPathAccessible(path);
		}

		public virtual bool IsValidUncPath(string path)
		{
			return DirectoryHelper.validateUNCPath(path);
		}
	}
}
