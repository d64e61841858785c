/*
 * Base template for one health check of a configured service. PerformHealthScan calls Initialize,
 * then Run, and always calls Cleanup afterwards, even when Run throws; subclasses supply these
 * three steps. During Run a subclass records each step through AddScanResult, which appends to a
 * per-instance list and switches ContinueScanning off at the first FAILED step. Run ends by
 * returning ConstructHealthScanResult, which copies the list into an array.
 */
using TORDALOR.Enterprise.HealthScannerInterface;
using System;
using System.Collections.Generic;
using System.Linq;

namespace TORDALOR.Enterprise.HealthScannerServer.HealthScannerPerformer
{
    public abstract class HealthScannerPerformerBase
    {
        internal HealthScanItem _Settings;
        /// <summary>
        /// Filled in step order and never cleared, so results from every scan run on one instance
        /// accumulate.
        /// </summary>
        internal List<ScanResult> _scanResults;

        internal bool ContinueScanning { get; set; }

        public HealthScannerPerformerBase(HealthScanItem settings)
        {
            _Settings = settings;

            _scanResults = new List<ScanResult> { };

            this.ContinueScanning = true;
        }

        public virtual HealthScanResult PerformHealthScan()
        {
            // Initialize is outside the try, so an exception thrown from it skips both Run and
            // Cleanup.
            this.Initialize();
            try
            {
                return Run();
            }
            finally
            {
                this.Cleanup();
            }
        }

        #region internal

        protected abstract void Initialize();
        protected abstract HealthScanResult Run();
        protected abstract void Cleanup();

        protected virtual Boolean IsProtocolTypeTCP()
        {
            return this._Settings.ProtocolType == HealthScannerProtocolType.TCP;
        }

        protected virtual Boolean IsProtocolTypeHTTP()
        {
            return this._Settings.ProtocolType == HealthScannerProtocolType.HTTP;
        }

        protected virtual void AddScanResult(HealthScanResultCode ResultCode, HealthScanStep ScanStep, Exception Ex = null, string Message = "")
        {
            if (ResultCode == HealthScanResultCode.FAILED)
            {
                // Once any step is FAILED, ContinueScanning stays false. Later steps can check it
                // and skip their network calls.
                this.ContinueScanning = false;
            }

            // A null exception or message is stored as an empty string; a non-null exception is
            // kept as its full ToString text, stack trace included.
            ScanResult scanResult = new ScanResult { ResultCode = ResultCode, ScanStep = ScanStep, ResultDetails = new ResultDetail { Exception = (Ex == null ? "" : Ex.ToString()), MessageNonLocalized = (Message == null ? "" : Message) } };

            _scanResults.Add(scanResult);
        }

        protected virtual HealthScanResult ConstructHealthScanResult()
        {
            // ToArray copies the list now, so steps added later do not change a result already
            // returned.
            return new HealthScanResult { ScanResults = _scanResults.ToArray() };
        }
        #endregion
    }
}
