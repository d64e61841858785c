namespace GALNENIA.SpeechAir.Common.Configuration
{
  using System.Collections.Generic;
  using System;

  using NLog;

  using Validation;

  /// <summary>Class for string lists with validated entries. Only the entries of the property list are validated.</summary>
  internal class StringValidatedList : IList<string>
  {
    /// <summary>Logger for this class</summary>
    private static ILogger logger = SDKLog.Factory.GetCurrentClassLogger();

    /// <summary>Private members</summary>
    private ISDKContext _Context = null;
    /// <summary>Private members</summary>
    private string _PropertyId = null;

    /// <summary>Private members</summary>
    private List<string> _list = new List<string>();

    /// <summary>Initializes an new instance of the<see cref = "StringValidatedList" /> class.</summary>
    /// <param name="context">The context of this setting.</param>
    /// <param name="propertyId">The property id of this setting.</param>
    public StringValidatedList( ISDKContext context,
                                string propertyId )
    {
      // The context supplies the mutability check and the access mode that decides whether Add
      // validates entries. The property id selects the validators and appears in error messages.
      _Context = context;
      _PropertyId = propertyId;
    }

    /// <summary>Gets or sets the string at the specified index.</summary>
    /// <param name="index">The zero-based index of the string to get or set.</param>
    public string this[ int index ]
    {
      // Reads go straight to the backing list, so an index outside 0..Count-1 throws
      // ArgumentOutOfRangeException, which is logged and rethrown.
      get
      {
        try
        {
          SDKLog.Enter( logger , "indexer" , null , index );
          return _list[ index ];
        }
        catch ( Exception e )
        {
          SDKLog.Exception( logger , e , null );
          throw;
        }
      }
      // Replacing an entry by index is never allowed, so an existing entry cannot be overwritten
      // with an unchecked or duplicate string. The attempt is logged and then throws
      // NotSupportedException.
      set
      {
        SDKLog.Enter( logger , "indexer" , null , index , value );
        Exception e = new NotSupportedException();
        SDKLog.Exception( logger , e , null );
        throw e;
      }
    }

    /// <summary>gets the entry count of the list</summary>
    public int Count
    {
      get
      {
        try
        {
          SDKLog.Enter( logger , "Count" , null );
          return _list.Count;
        }
        catch ( Exception e )
        {
          SDKLog.Exception( logger , e , null );
          throw;
        }
      }
    }

    /// <summary>Gets a value indicating whether  the collection is read-only.</summary>
    public bool IsReadOnly
    {
      get
      {
        try
        {
          SDKLog.Enter( logger , "IsReadOnly" , null );
          // This reports the backing List, which is never read-only. Set through the indexer still
          // throws.
          return ( ( IList<string> )_list ).IsReadOnly;
        }
        catch ( Exception e )
        {
          SDKLog.Exception( logger , e , null );
          throw;
        }
      }
    }

    /// <summary>Adds item to the  collection.</summary>
    /// <param name="item">The object to add to the collection.</param>
    public void Add( string item )
    {
      try
      {
        SDKLog.Enter( logger , "Add" , null , item );
        // The mutability check runs first, so a read-only context rejects the call before
        // uniqueness or validation is looked at.
        _Context.ThrowIfNotMutable();

        String itemstring = item as String;

        // Entries must be unique. Contains uses the list's default string equality, which is
        // ordinal and case-sensitive, so "Abc" and "abc" can both be added. Adding a second null
        // is rejected as a duplicate.
        if ( Contains( item ) )
        {
          throw new ArgumentException( _PropertyId + " item must be unique." , "item" );
        }

        // Entries are validated only in FORCE_VALIDATE mode. In any other mode, any unique string
        // is accepted, including one that would fail its validator.
        if ( _Context.AccessMode == AccessMode.FORCE_VALIDATE )
        {
          // The validators registered for the property id decide validity. A failure throws
          // ArgumentException before the item is stored, so the list is left unchanged.
          ConfigurationSettingValidator.I.ValidateWithThrow( _PropertyId , itemstring );
        }

        ( ( ICollection<string> )_list ).Add( item );
      }
      catch ( Exception e )
      {
        SDKLog.Exception( logger , e , null );
        throw;
      }
    }

    /// <summary>Removes all items from the  collection.</summary>
    public void Clear()
    {
      try
      {
        // Clearing leaves the list empty. It does not check mutability.
        SDKLog.Enter( logger , "Clear" , null );
        ( ( ICollection<string> )_list ).Clear();
      }
      catch ( Exception e )
      {
        SDKLog.Exception( logger , e , null );
        throw;
      }
    }

    /// <summary>Determines whether the  collection contains a specific value.</summary>
    /// <param name="item">The object to locate in the collection</param>
    ///
    /// <returns><c>true</c> if item is found in the collection; otherwise, false.</returns>
    public bool Contains( string item )
    {
      try
      {
        SDKLog.Enter( logger , "Contains" , null );
        return ( ( ICollection<string> )_list ).Contains( item );
      }
      catch ( Exception e )
      {
        SDKLog.Exception( logger , e , null );
        throw;
      }
    }

    /// <summary>Copies the elements of the  collection to an  starting at a particular index.</summary>
    /// <param name="array">The one-dimensional  that is the destination of the elements copied from collection.  The  must have zero-based indexing.</param>
    /// <param name="arrayIndex">The zero-based index in array at which copying begins.</param>
    public void CopyTo( string[] array , int arrayIndex )
    {
      try
      {
        SDKLog.Enter( logger , "CopyTo" , null );
        ( ( ICollection<string> )_list ).CopyTo( array , arrayIndex );
      }
      catch ( Exception e )
      {
        SDKLog.Exception( logger , e , null );
        throw;
      }
    }

    /// <summary>Returns an  that can be used to iterate through the collection.</summary>
    ///
    /// <returns>An  that can be used to iterate through the collection.</returns>
    public IEnumerator<string> GetEnumerator()
    {
      try
      {
        SDKLog.Enter( logger , "GetEnumerator" , null );
        return ( ( IEnumerable<string> )_list ).GetEnumerator();
      }
      catch ( Exception e )
      {
        SDKLog.Exception( logger , e , null );
        throw;
      }
    }

    /// <summary>Searches for the specified object and returns the zero-based index of the first occurrence within the entire _list.</summary>
    /// <param name="item">The string to locate in the entire _list. The value can be null for reference types.</param>
    ///
    /// <returns>The zero-based index of the first occurrence of item within the entire _list, if found; otherwise, –1</returns>
    public int IndexOf( string item )
    {
      try
      {
        SDKLog.Enter( logger , "IndexOf" , null );
        // Returns -1 when the item is absent. Null is compared like any other entry.
        return ( ( IList<string> )_list ).IndexOf( item );
      }
      catch ( Exception e )
      {
        SDKLog.Exception( logger , e , null );
        throw;
      }
    }

    /// <summary>Inserts an item to the  at the specified index.</summary>
    /// <param name="index">The zero-based index at which item should be inserted.</param>
    /// <param name="item">The object to insert into the .</param>
    public void Insert( int index , string item )
    {
      try
      {
        // Insert places the item at index, which may range from 0 to Count. Entries after it shift
        // up by one.
        SDKLog.Enter( logger , "Insert" , null );
        _Context.ThrowIfNotMutable();
        if ( Contains( item ) )
        {
          throw new ArgumentException( _PropertyId + " item must be unique." , "item" );
        }
        if ( _Context.AccessMode == AccessMode.FORCE_VALIDATE )
        {
          ConfigurationSettingValidator.I.ValidateWithThrow( _PropertyId , item );
        }
        ( ( IList<string> )_list ).Insert( index , item );
      }
      catch ( Exception e )
      {
        SDKLog.Exception( logger , e , null );
        throw;
      }
    }

    /// <summary>Removes the first occurrence of a specific object from the  .</summary>
    /// <param name="item">The string to remove from the .</param>
    ///
    /// <returns><c>true</c> if string was successfully removed from the <see cref = "T:IList(Of String)" /> ; otherwise, <c>false</c> . This method also returns false if string is not found in the original <see cref = "T:IList(Of String)" /> .</returns>
    public bool Remove( string item )
    {
      try
      {
        SDKLog.Enter( logger , "Remove" , null );
        // Returns false when the item is absent, and the list is left unchanged.
        return ( ( ICollection<string> )_list ).Remove( item );
      }
      catch ( Exception e )
      {
        SDKLog.Exception( logger , e , null );
        throw;
      }
    }

    /// <summary>Removes the IList(Of String) item at the specified index.</summary>
    /// <param name="index">The zero-based index of the item to remove.</param>
    public void RemoveAt( int index )
    {
      try
      {
        SDKLog.Enter( logger , "RemoveAt" , null );
        ( ( IList<string> )_list ).RemoveAt( index );
      }
      catch ( Exception e )
      {
        SDKLog.Exception( logger , e , null );
        throw;
      }
    }

    /// <summary>Non generic implementation</summary>
    System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
    {
      try
      {
        SDKLog.Enter( logger , "GetEnumerator" , null );
        // The non-generic enumerator is the same list enumerator, so both enumeration paths see
        // the same entries.
        return ( ( IEnumerable<string> )_list ).GetEnumerator();
      }
      catch ( Exception e )
      {
        SDKLog.Exception( logger , e , null );
        throw;
      }
    }
  }
}
