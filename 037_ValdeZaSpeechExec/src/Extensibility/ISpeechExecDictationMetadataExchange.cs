using System;
using System.Collections.Generic;

namespace ValdeZa.SpeechExec
{
	/// <summary>
	/// Cancellation handle handed from ISpeechExecDictationExtensibility.GetNewCancellationToken into an extension.
	/// </summary>
	public interface ITokenSource
	{
	}

	/// <summary>
	/// Outcome of a metadata import.
	/// </summary>
	public enum Result
	{
		OK,
		Cancelted,
		Error
	}

	/// <summary>
	/// What a metadata exchange extension returns from Import.
	/// </summary>
	public interface IImportResult
	{
		Result Result { get; }
		IEnumerable<KeyValuePair<string, string>> Metadata { get; }
		string LocalizedErrorMessage { get; }
		string InternalErrorMessage { get; }
	}

	/// <summary>
	/// Metadata exchange extension (SpeechExecDictationExtensionType.MetadataExchange).
	/// </summary>
	public interface ISpeechExecDictationMetadataExchange
	{
		string[] GetTargetPropertyIds();
		string[] GetDisplayedPropertyIds();
		IImportResult Import(ITokenSource token);
		string GetAssemblyVersion();
	}

	/// <summary>
	/// Names the interface that an extension of the marked SpeechExecDictationExtensionType implements.
	/// </summary>
	[AttributeUsage(AttributeTargets.Field)]
	public class RelatedSpeechExecDictationExtensionAttribute : Attribute
	{
		public RelatedSpeechExecDictationExtensionAttribute(Type extensionInterface)
		{
			ExtensionInterface = extensionInterface;
		}

		public Type ExtensionInterface { get; private set; }
	}
}
