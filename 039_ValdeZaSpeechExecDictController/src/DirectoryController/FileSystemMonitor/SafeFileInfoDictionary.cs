/*
 * Maps file paths to FileInfoClass entries, lowercasing every key with ToLowerInvariant so that
 * lookups ignore case. For example, "C:\Dict\A.DSS" and "c:\dict\a.dss" reach the same entry. The
 * indexer, lookup, add, remove and clear each take the private syncRoot lock, and SyncRoot exposes
 * that same object to callers.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;

namespace ValdeZa.SpeechExec.DictController.DirectoryController.FileSystemMonitor
{
  // This is a thread safe replacement for FileInfoDictionary which is
  // a simple hashtable that is not thread safe!
  internal class SafeFileInfoDictionary : IEnumerable<KeyValuePair<string, FileInfoClass>>
  {
    // This is where we store our files
    private Dictionary<string, FileInfoClass> dict;

    public object SyncRoot
    {
      get { return this.syncRoot; }
    }

    private readonly object syncRoot = new Object();

    public SafeFileInfoDictionary()
    {
      Trace.LogEnter();
      dict = new Dictionary<string, FileInfoClass>();
    }

    public SafeFileInfoDictionary(int capacity)
    {
      Trace.LogEnter(null, "{0}", capacity);
      dict = new Dictionary<string, FileInfoClass>(capacity);
    }

    /// <summary>
    /// The getter returns null for an unknown path instead of throwing. The setter adds or
    /// replaces, so assigning the same path twice keeps only the last value.
    /// </summary>
    public FileInfoClass this[string fullFilePath]
    {
      // The getter takes the same lock as the writers.
      get
      {
        lock (syncRoot)
        {
          // A null path stays null after ?. and Dictionary rejects null keys, so a null path ends
          // in ArgumentNullException.
          var theKey = fullFilePath?.ToLowerInvariant();
          if (dict.ContainsKey(theKey))
          {
            return dict[theKey];
          }
          return null;
        }
      }
      set
      {
        lock (syncRoot)
        {
          var theKey = fullFilePath?.ToLowerInvariant();
          if (dict.ContainsKey(theKey))
          {
            dict[theKey] = value;
          }
          else
          {
            dict.Add(theKey, value);
          }
        }
      }
    }

    // For efficiency reasons
    public bool TryGetValue(string fullFilePath, out FileInfoClass fileInfo)
    {
      Trace.LogEnter();
      lock (syncRoot)
      {
        var theKey = fullFilePath?.ToLowerInvariant();
        var result = dict.TryGetValue(theKey, out fileInfo);
        return result;
      }
    }

    // For efficiency reasons
    public void AddWithLoweredFilePath(string fullFilePath, FileInfoClass fileInfo)
    {
      // Unlike the indexer setter, Add throws ArgumentException when the lowered path is already
      // present. Two paths differing only in case can therefore not both be added.
      Trace.LogEnter();
      lock (syncRoot)
      {
        var theKey = fullFilePath?.ToLowerInvariant();
        dict.Add(theKey, fileInfo);
      }
    }

    // Shortcut method for dict.ContainsKey
    public bool ContainsKey(string fullFilePath)
    {
      Trace.LogEnter();
      lock (syncRoot)
      {
        var theKey = fullFilePath?.ToLowerInvariant();
        return dict.ContainsKey(theKey);
      }
    }

    // Shortcut method for dict.Remove
    public bool Remove(string fullFilePath)
    {
      Trace.LogEnter();
      lock (syncRoot)
      {
        var theKey = fullFilePath?.ToLowerInvariant();
        // Returns false when the path was not present.
        return dict.Remove(theKey);
      }
    }

    // Shortcut method for dict.Clear
    public void Clear()
    {
      Trace.LogEnter();
      lock (syncRoot)
      {
        dict.Clear();
      }
    }

    public IEnumerator<KeyValuePair<string, FileInfoClass>> GetEnumerator()
    {
      return dict.GetEnumerator();
    }

    IEnumerator IEnumerable.GetEnumerator()
    {
      return GetEnumerator();
    }
  }
}
