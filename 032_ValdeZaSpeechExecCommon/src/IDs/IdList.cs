using System;
using System.Collections.Generic;
using System.Collections;
using System.Diagnostics;


namespace ValdeZa.SpeechExec.Common.IDs
{
	/// <summary>
	/// Use to hold a list of execids. Indexed from 0
	/// </summary>
	public class IdList : CollectionBase
	{
		[DebuggerStepThrough]
		public IdList()
		{
		}

		/// <summary>
		/// Copy constructor
		/// </summary>
		[DebuggerStepThrough]
		public IdList(IdList ids)
		{
			// Copies the references only, so the new list shares its ExecId objects with the
			// source list.
			add(ids);
		}

		/// <summary>
		/// Clones this id list.
		/// All containing execIds are cloned as well. They are not references
		/// </summary>
		/// <returns>the clone</returns>
		[DebuggerStepThrough]
		public IdList clone()
		{
			IdList fnIds = new IdList();

			if (this.List.Count > 0)
			{
				lock (this.List.SyncRoot)
				{
					foreach (ExecId id in this.List)
					{
						// Each entry is cloned, so changing an id in the copy leaves this list
						// untouched.
						fnIds.add(id.Clone());
					}
				}
			}

			return fnIds;
		}

		/// <summary>
		/// Clones this id list.
		/// All containing execIds are cloned as well. They are not references
		/// </summary>
		/// <returns>the clone</returns>
		[DebuggerStepThrough]
		public IdList clone(int fromIndex, int toIndex)
		{
			IdList fnIds = new IdList();

			if (this.List.Count > 0)
			{
				lock (this.List.SyncRoot)
				{
					// An upper bound past the end is clamped to the last index, so asking for
					// items 2 to 99 of a 5-item list copies items 2 to 4. A negative fromIndex is
					// not clamped.
					if (toIndex > this.List.Count - 1)
					{
						toIndex = this.List.Count - 1;
					}

					// Both ends are inclusive: clone(1, 3) copies three ids.
					for (int i = fromIndex; i < toIndex + 1; i++)
					{
						ExecId id = (ExecId)List[i];
						fnIds.add(id.Clone());
					}
				}
			}

			return fnIds;
		}

		/// <summary>
		/// Add another id in the end
		/// </summary>
		/// <param name="id">id to add</param>
		[DebuggerStepThrough]
		public void add(ExecId id)
		{
			// Null ids are dropped quietly, so the list never holds a null added through this
			// overload.
			if (id != null)
				List.Add(id);
		}

		/// <summary>
		/// Combine with another id list. 
		/// </summary>
		/// <param name="ids">id to combine this list with</param>
		[DebuggerStepThrough]
		public void add(IdList ids)
		{
			if ((ids != null) && (ids.Count > 0))
			{
				foreach (ExecId id in ids)
				{
					List.Add(id);
				}
			}			
		}

		[DebuggerStepThrough]
		public void add(ExecId[] ids)
		{
			if ((ids == null) || (ids.Length == 0))
				return;

			foreach(ExecId id in ids)
			{
				// Unlike add(ExecId), this overload does not filter out null entries in the array.
				List.Add(id);
			}
		}

		/// <summary>
		/// Add only new IDs, those not yet contained in the list
		/// </summary>
		/// <param name="ids">New ids</param>
		[DebuggerStepThrough]
		public void addNews(IdList ids)
		{
			if ((ids != null) && (ids.Count > 0))
			{
				foreach (ExecId id in ids)
				{
					// Contains on the underlying list uses the ExecId equality, which may differ
					// from the reference-only check in contains(ExecId).
					if (!List.Contains(id))
						List.Add(id);
				}
			}
		}

		/// <summary>
		/// Removes the id from the list
		/// </summary>
		/// <param name="id">Id to remove</param>
		[DebuggerStepThrough]
		public void remove(ExecId id)
		{
			if (id != null)
				List.Remove(id);
		}

		[DebuggerStepThrough]
		public void remove(IdList ids)
		{
			// A null list throws here, unlike the add overloads, which accept null.
			foreach(ExecId id in ids)
			{				
				remove(id);
			}
		}

		/// <summary>
		/// Returns the ID at index
		/// </summary>
		public ExecId this[int index]
		{
			get
			{
                // An index out of range returns null instead of throwing, and the setter ignores
                // it.
                if ((index >= 0) && (index < Count))
                {
                    return (ExecId)List[index];
                }
                else
                {
                    return null;
                }
			}
			set
			{
				if ((index >= 0) && (index < Count))
				List[index] = value;
			}
		}

		/// <summary>
		/// Checks if the id is contained in the list.
		/// Checks ref only
		/// </summary>
		/// <param name="id"></param>
		/// <returns></returns>
		[DebuggerStepThrough]
		public bool contains(ExecId id)
		{
			IEnumerator en = GetEnumerator();

			while (en.MoveNext())
			{
				// Compares with the == operator as declared on ExecId, so two distinct objects
				// with the same id match only if ExecId overloads that operator.
				if((ExecId)en.Current == id)
				{
                    return true;
				}
			}

			return false;
		}

        /// <summary>
        /// Return IdList containing all the IDs that are present in idList but not in current object.
        /// </summary>
        /// <param name="idList">Another IdList which maybe contain new IDs which are not present in current object.</param>
        /// <returns>IdList containing all new IDs.</returns>
        [DebuggerStepThrough]
        public IdList getNewIds(IdList idList)
        {
            IdList newIdList = new IdList();

            IEnumerator en = idList.GetEnumerator();
            while (en.MoveNext())
            {
                ExecId id = (ExecId)en.Current;
                // Both this method and getDeletedIds use the reference check in contains, so a
                // cloned id counts as new or deleted.
                if (this.contains(id) == false)
                {
                    newIdList.add(id);
                }
            }

            return newIdList;
        }

        /// <summary>
        /// Return IdList containing all the IDs that are present in current object but not in passed idList.
        /// </summary>
        /// <param name="idList">Another IdList which maybe contain deleted ID(s) which are present in current object.</param>
        /// <returns>IdList containing all deleted IDs.</returns>
        [DebuggerStepThrough]
        public IdList getDeletedIds(IdList idList)
        {
            IdList deletedIdList = new IdList();

            IEnumerator en = this.GetEnumerator();
            while (en.MoveNext())
            {
                ExecId id = (ExecId)en.Current;
                if (idList.contains(id) == false)
                {
                    deletedIdList.add(id);
                }
            }

            return deletedIdList;
        }

		/// <summary>
		/// Returns all the IDS as an int array
		/// </summary>
		public int[] IntArray
		{
			[DebuggerStepThrough]
			get
			{
				int[] retarray = new int[this.Count];
				int count = 0;

				IEnumerator en = GetEnumerator();
				while (en.MoveNext())
				{
					retarray[count] = ((ExecId)en.Current).Id;
					count++;
				}

				return retarray;
			}
		}

        public ExecId[] IdArray
        {
            [DebuggerStepThrough]
            get
            {
                ExecId[] execIdArr = new ExecId[List.Count];

                for (int count = 0; count < List.Count; count++)
                {
                    execIdArr[count] = (ExecId)List[count];
                }

                return execIdArr;
            }
        }
	}
}
