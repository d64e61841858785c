/*
 * Converts dictation files to a target audio format in the background, one file at a time. Each
 * OfflineConversionStart event becomes a ConvertParams item in a concurrent queue. The loop
 * launched by Start empties that queue until the token is cancelled. Each item goes to the shared
 * dictation file manager, which reports progress only during that conversion. Results are reported
 * back to the queue manager.
 */
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using ValdeZa.SpeechExec;
using ValdeZa.SpeechExec.Common.EventHandling;
using ValdeZa.SpeechExec.Common.Audio;
using ValdeZa.SpeechExec.DictController;
using ValdeZa.SpeechExec.Recognition.Offline.Interfaces;
using ValdeZa.SpeechExec.Shared;

namespace SEEDNSSrServerImpl.Conversion
{
  /// <summary>
  /// Provides conversion of speechdata
  /// </summary>
  public class ConverterManager
  {
    private readonly ISRQueueManagerConversion _queueManager;
    private readonly IDictationFileManager _dictFileMgr;
    private readonly CancellationToken _cancellationToken;
    private readonly ConcurrentQueue<ConvertParams> _converterQueue;
    private int _prevProgress;

    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="queueManager"></param>
    /// <param name="dictFileMgr"></param>
    /// <param name="cancellationToken"></param>
    public ConverterManager(ISRQueueManagerConversion queueManager, IDictationFileManager dictFileMgr, CancellationToken cancellationToken)
    {
      _queueManager = queueManager;
      // Events are queued from construction on, so items raised before Start wait until the loop
      // runs.
      _queueManager.OfflineConversionStart += _queueManager_OfflineConversionStart;
      _dictFileMgr = dictFileMgr;
      _cancellationToken = cancellationToken;
      _converterQueue = new ConcurrentQueue<ConvertParams>();
    }

    /// <summary>
    /// Starts the conversion task
    /// </summary>
    /// <returns></returns>
    public Task Start()
    {
      return Task.Factory.StartNew(() => { ConvertDictations(); }, _cancellationToken);
    }

    /// <summary>
    /// The item being converted has already been dequeued, so this counts only waiting items.
    /// </summary>
    public int QueueLength()
    {
      return _converterQueue.Count;
    }

    private void EnqueueDictation(ConvertParams convertParams)
    {
      _converterQueue.Enqueue(convertParams);
    }

    private void _queueManager_OfflineConversionStart(string dictationFilePath, WAVEFORMATEX targetFormat, TemplatedVoidDelegate<Exception> unusedErrorCallback)
    {
      // The output goes to the source file's own folder. AudioFormat is always CustomAudioFormat
      // here, so the target format travels in ActualTargetWaveFormat.
      var item = new ConvertParams
      {
        ActualTargetWaveFormat = targetFormat,
        AudioFormat = enAudioFormat.CustomAudioFormat,
        DestinationFolder = Path.GetDirectoryName(dictationFilePath),
        FileName = dictationFilePath,
      };
      EnqueueDictation(item);
    }

    private void ConvertDictations()
    {
      Trace.LogEnter("ConverterManager", "ConvertDictations");
      while (!_cancellationToken.IsCancellationRequested)
      {
        ConvertParams convertParams;
        if (!_converterQueue.TryDequeue(out convertParams))
        {
          // An empty queue is polled once per second, so a new item, or a cancellation, can go
          // unnoticed for up to about a second.
          Thread.Sleep(1000);
          continue;
        }

        try
        {
          // Waiting keeps conversions sequential, so only one uses the shared file manager and
          // _prevProgress at a time. Cancelling the token ends the wait with
          // OperationCanceledException.
          StartConvertDictation(convertParams).Wait(_cancellationToken);
        }
        catch (OperationCanceledException)
        {
          Trace.Log(@"Operation has been canceled");
        }
        catch (Exception ex)
        {
          Trace.LogError(ex);
        }
      }
      Trace.LogReturn("ConverterManager", "ConvertDictations");
    }

    private Task StartConvertDictation(ConvertParams convertParams)
    {
      return Task.Factory.StartNew(() => { ConvertDictation(convertParams); }, _cancellationToken);
    }

    private void ConvertDictation(ConvertParams convertParams)
    {
      Trace.LogEnter("ConverterManager", "ConvertDictation", "{0}", convertParams);
      // Detaching first keeps OnConversionProgress from being attached twice to the shared file
      // manager.
      UnsubscribeConversionProgressEvent();
      try
      {
        Trace.Log("Converting '" + convertParams.FileName + "'.");
        _prevProgress = 0;
        _dictFileMgr.ConversionProgressEvent += OnConversionProgress;
        _dictFileMgr.CustomAudioFormat = convertParams.ActualTargetWaveFormat;
        // NewFileName is passed by ref, so the name produced by the converter is written back into
        // the item.
        _dictFileMgr.Convert(convertParams.FileName, convertParams.DestinationFolder, convertParams.AudioFormat, ref convertParams.NewFileName);
        Trace.Log("Converting finished for '" + convertParams.FileName + "' converted file name: '" + convertParams.NewFileName + "'.");
      }
      catch (Exception ex)
      {
        Trace.LogError(ex);
        // The source path travels with the exception so the handler of ConversionFailed can see
        // which dictation failed.
        ex.Data.Add("ConverterOriginalDictationPath", convertParams.FileName);
        _queueManager.ConversionFailed(ex);
      }
      finally
      {
        UnsubscribeConversionProgressEvent();
        // Runs after both success and failure, so every dequeued item ends with a
        // ConversionFinished call.
        _queueManager.ConversionFinished();
      }

      Trace.LogReturn("ConverterManager", "ConvertDictation");
    }

    private void UnsubscribeConversionProgressEvent()
    {
      try
      {
        _dictFileMgr.ConversionProgressEvent -= OnConversionProgress;
      }
      catch (Exception ex)
      {
        Trace.LogError(ex);
      }
    }

    private void OnConversionProgress(ConversionProgressEventArgs e)
    {
      if (_cancellationToken.IsCancellationRequested)
      {
        e.Cancel = true;
      }

      // _prevProgress advances only in steps of 10 or more, or at 100. Starting from 0, a report
      // of 7 is skipped, 12 is stored, and the next stored value must be 22 or higher.
      if (_prevProgress + 10 <= e.ProgressPercentage || e.ProgressPercentage == 100)
      {
        _prevProgress = e.ProgressPercentage;
      }
    }
  }
}
