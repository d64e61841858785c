/*
 * Holds an ordered list of EnumValue items and offers lookup by id or by text, difference and
 * union operators keyed on the numeric Id, index-checked access and a deep copy. Adding a single
 * item takes the inner list's sync root, and adding a whole collection takes that lock once and
 * appends each item without locking again. All lookups scan from the start and return the first
 * match, so duplicate ids or texts are allowed but only the earliest one is ever found.
 */
using System;
using ValdeZa.SpeechExec.Shared.Exceptions;
using ValdeZa.SpeechExec.Common.IDs;

namespace ValdeZa.SpeechExec.Common.Property
{
	/// <summary>
	/// Collection of EnumValue objects.
	/// </summary>
	[Serializable]
    public class EnumValueCollection : System.Collections.CollectionBase
	{    
		public EnumValueCollection()
		{
		}
		/// <summary>
		/// The finalizer empties the inner list when the collection is collected.
		/// </summary>
		~EnumValueCollection()
		{
			List.Clear();
		}

		/// <summary>
		/// Keeps each item of a whose Id does not occur in b, in a's order; for a = {1,2,3} and b =
		/// {2} the result is {1,3}.
		/// </summary>
		public static EnumValueCollection operator -(EnumValueCollection a, EnumValueCollection b)
		{
			EnumValueCollection res = new EnumValueCollection();
			foreach(EnumValue item in a)
				if( -1 == b.GetIndexToValue(item.Value))
					res.Add(item);
			return res;
		}
		
		/// <summary>
		/// Starts with every item of a, duplicates inside a included, then appends items of b whose
		/// Id is not yet present; a = {1,2} and b = {2,3} give {1,2,3}.
		/// </summary>
		public static EnumValueCollection operator +(EnumValueCollection a, EnumValueCollection b)
		{
			EnumValueCollection res = new EnumValueCollection();
			res.Add(a);
			foreach(EnumValue item in b)
				if( -1 == res.GetIndexToValue(item.Value))
					res.Add(item);
			return res;
		}
		
		public void Add(EnumValue oNewItem)
		{
			AddItem(oNewItem,true);
		}

		public void Add(EnumValueCollection oNewItems)
		{
			if(oNewItems != null && oNewItems.Count > 0)
			{
				lock(List.SyncRoot)
					foreach(EnumValue oNewItem  in oNewItems)
						AddItem(oNewItem, false);
			}
		}
		protected void AddItem(EnumValue oNewItem, bool bWithLock)
		{
			if(bWithLock)
				lock(List.SyncRoot)
					List.Add(oNewItem);
			else 
				List.Add(oNewItem);
		}

		/// <summary>
		/// When no item has the id, the index is -1 and CollectionBase.RemoveAt throws
		/// ArgumentOutOfRangeException.
		/// </summary>
		public void Remove(ExecId key)
		{
			int iIndex = this.GetIndexToValue( key );
			List.RemoveAt(iIndex);
		}
		
		/// <summary>
		/// Both get and set throw ExIndexOutOfRange for any index outside 0 to Count-1.
		/// </summary>
		public EnumValue this[int Index]
		{
			get
			{
				if(!isValidIndex(Index)) 
					throw new ExIndexOutOfRange();
				return (EnumValue)(List[Index]);
			}
			set
			{
				if(!isValidIndex(Index)) 
					throw new ExIndexOutOfRange();
				List[Index] = value;
			}
		}

        public void SwapItems(int index1, int index2)
        {
            // If either index is out of range, nothing happens and no exception is raised.
            if (isValidIndex(index1) && isValidIndex(index2))
            {
                object tmp = List[index1];
                List[index1] = List[index2];
                List[index2] = tmp;
            }
        }

		public EnumValue[] ToArray()
		{
			EnumValue[] oValueArray = new EnumValue[Count];
			
			for(int i = 0; i < Count;i++)
				oValueArray[i] = this[i];

			return oValueArray;
		}

		/// <summary>
		/// Matches on the numeric Id only, so a different ExecId instance carrying the same Id is
		/// found.
		/// </summary>
		public int GetIndexToValue(ExecId oSearchedValue)
		{
			if(Count > 0)
			{
				for(int i = 0; i < Count;i++)
				{
                    if (((EnumValue)List[i]).Value.Id == oSearchedValue.Id)
						return i;
				}
			}

			return -1;
		}

		public  int GetIndexToText(string sSearchedText)
		{
			if(Count > 0)
			{
				for(int i = 0; i < Count;i++)
				{
					// Uses string ==, an ordinal, case-sensitive comparison.
					if(((EnumValue)List[i]).Text == sSearchedText)
						return i;
				}
			}
			
			return -1;
		}

		public string GetTextToValue(ExecId oSearchedValue)
		{
			int iIndex = GetIndexToValue(oSearchedValue);
			if( iIndex != -1)
				return ((EnumValue)List[iIndex]).Text;
            else
                return null;
		}

		public ExecId GetValueToText(string sSearchedText)
		{
			int iIndex = GetIndexToText(sSearchedText);
			if( iIndex != -1)
				return ((EnumValue)List[iIndex]).Value;
			// Unlike GetTextToValue, which returns null on a miss, a missing text throws
			// ExEnumValueNotFound.
			throw new ExEnumValueNotFound();
		}

        public EnumValue GetItemToValue(ExecId oSearchedValue)
        {
            foreach (EnumValue item in List)
                if (item.Value == oSearchedValue)   
                    return item;

            return null;
        }

        public EnumValue GetItemToIntValue(int iSearchedID)
        {
            foreach (EnumValue item in List)
                if (item.Value.Id == iSearchedID)
                    return item;

            return null;
        }

		/// <summary>
		/// Fills the new collection with a clone of each item. The copy loop runs at most six
		/// times: the first pass plus five retries after an InvalidOperationException. A sixth
		/// failure is rethrown to the caller.
		/// </summary>
		public EnumValueCollection Clone()
		{
			EnumValueCollection oNewInstance = new EnumValueCollection();
			if(Count > 0)
			{
				lock(this)
				{
					int iCopyRetryCount = 0;
					while(true)
					{
						try
						{
							for(int i=0; i< List.Count; i++)
								oNewInstance.Add( ((EnumValue)List[i]).Clone() );
							break;
						}
						catch(System.InvalidOperationException)
						{
							// in this case someone else altered the collection during the copy
							// there are some non-solvable mechanisms used (GUI thread), so I just simply try it again
							if(iCopyRetryCount == 5) // 5 opportunities
								throw; //... and throw exceptin to the caller
							++ iCopyRetryCount;
						}
					}
				}
			}
			return oNewInstance;
		}
		private bool isValidIndex(int iIndex)
		{
			// Accepts indexes from 0 to Count-1; with an empty collection no index is valid.
			return (iIndex < Count && iIndex >= 0);
		}
	}

}
