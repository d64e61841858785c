using System;

namespace TORDALOR.Enterprise.HealthScannerInterface
{
	/// <summary>The IHealthScanner interface.</summary>
	public interface IHealthScanner
	{
		/// <summary>Interface version of the Health Scanner.</summary>
		Version InterfaceVersion { get; }

		/// <summary>
		/// Create external services health scan settings object
		/// </summary>
		/// <param name="jsonItemList">serilized item list in JSON format</param>
		void SetHealthScanItems(string jsonItemList);

		/// <summary>
		/// Get settings of external services 
		/// </summary>
		/// <returns>Serilized item list in JSON format</returns>
		string GetHealthScanItems();

		/// <summary>
		///     Perform health scan against the specified settings item.
		/// </summary>
		/// <param name="jsonItemSettings">Health scan item settings in serilized in JSON format</param>
		/// <returns>Serilized result in JSON format</returns>
		string TestHealthScanConnection(string jsonItemSettings);
	}
}
