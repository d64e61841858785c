/*
 * Extends FileSystemWatcher so that a failing setter of NotifyFilter, EnableRaisingEvents or Path
 * is logged with a caller-given description, and the exception is then rethrown unchanged. The
 * properties hide the base ones with new, so the logging happens only when the object is used
 * through an SEFileSystemWatcher reference. Through a FileSystemWatcher reference the base setters
 * run directly.
 */
using System;
using System.Diagnostics;
using System.ComponentModel;
using System.IO;
using System.Runtime.Versioning;

namespace ValdeZa.SpeechExec.DictController.DirectoryController.FileSystemMonitor
{
  //--------------------------------------------------------------------------------------------------------------
  //--------------------------------------------------------------------------------------------------------------
  // SEFileSystemWatcher
  // - Wraps FileSystemWatcher and logs exceptions thrown by its property setters
  //--------------------------------------------------------------------------------------------------------------
  //--------------------------------------------------------------------------------------------------------------
  public class SEFileSystemWatcher : FileSystemWatcher
  {
    /// <summary>
    /// Fills {0} with Description and {1} with the failing member, e.g. "inbox" and "Path set" give
    /// "SEFileSystemWatcher(inbox).Path set ".
    /// </summary>
    private const String errorMsgTemplate = "SEFileSystemWatcher({0}).{1} ";

    // A description about what the object is watching
    public String Description { get; private set; }
        
    public SEFileSystemWatcher(String description) : base()
    {
      this.Description = description;
    }


    // ----------------------------------------------------------------------------------------------
    // base.NotifyFilter
    //
    public new virtual NotifyFilters NotifyFilter
    {
      get
      {
        return base.NotifyFilter;
      }
      set
      {
        try
        {
          base.NotifyFilter = value;
        }
        catch (Exception ex)
        {
          LogException(ex, "NotifyFilter set");
          // A bare throw keeps the original stack trace, so callers see the same exception the
          // base setter raised.
          throw;
        }
      }
    }


    // ----------------------------------------------------------------------------------------------
    // base.EnableRaisingEvents
    //
    public new virtual bool EnableRaisingEvents
    {
      get
      {
        return base.EnableRaisingEvents;
      }
      set
      {
        try
        {
          base.EnableRaisingEvents = value;
        }
        catch (Exception ex)
        {
          LogException(ex, "EnableRaisingEvents set");
          throw;
        }
      }
    }

    // ----------------------------------------------------------------------------------------------
    // base.Path
    //
    public new virtual string Path
    {
      get
      {
        return base.Path;
      }
      set
      {
        try
        {
          base.Path = value;
        }
        catch (Exception ex)
        {
          LogException(ex, "Path set");
          throw;
        }
      }
    }



    /// <summary>
    /// Formatting is guarded on its own, so a failure there is logged separately. The original
    /// exception is still logged, with an empty description.
    /// </summary>
    protected virtual void LogException( Exception ex, String methodDescription )
    {
      String description = "";
      try
      {
        description = String.Format(errorMsgTemplate, Description, methodDescription);
      }
      catch (Exception e)
      {
        Trace.LogError(e);
      }

      Trace.LogError(description, ex);
    }
    
    
  }

}
