/*
 * Keeps an ordered list of Property objects in which UniqueID acts as a key. Add silently skips an
 * item whose id is already present, and lookups by id scan from the start. Besides access by index
 * or by id, it builds derived views: a non-editable copy, a deep clone with retries, and an
 * ordering that puts required properties first, then editable ones, then the rest, each group
 * arranged by a caller-supplied id list. Except for Clone, these views hold the same Property
 * instances as this collection.
 */
using System;
using System.Collections;
using ValdeZa.SpeechExec.Shared.Exceptions;
using System.Collections.Specialized;
using ValdeZa.SpeechExec.Shared;

namespace ValdeZa.SpeechExec.Common.Property
{
    public class PropertyColl : System.Collections.CollectionBase
    {
        public PropertyColl()
        {
        }

        /// <summary>
        /// Sets Editable to false on the shared Property instances, so the properties in this
        /// collection turn non-editable too; DOCUMENT-typed properties are left out of the result.
        /// </summary>
        public PropertyColl NotEditableCollection
        {
            get
            {
                PropertyColl oNewItem = new PropertyColl();
                for (int i = 0; i < List.Count; i++)
                {
                    Property oProp = (Property)List[i];
                    if (oProp.Type != enBasicTypes.DOCUMENT)
                    {
                        oProp.Editable = false;
                        oNewItem.Add(oProp);
                    }
                }
                return oNewItem;
            }
        }

        /// <summary>
        /// Returns the inner list's sync root, a different object from the this that Clone and
        /// GetIndexByUniqueID lock on.
        /// </summary>
        public virtual Object SyncRoot
        {
            get
            {
                return InnerList.SyncRoot;
            }
        }
        #region Public Methods

        public void Remove(String sUniqueUD)
        {
            int iIndex = GetIndexByUniqueID(sUniqueUD);
            // A missing id throws ExArgument instead of doing nothing.
            if (iIndex == -1)
                throw new ExArgument("The specified UniqueID doesn't exist in the collection!");
            else this.RemoveAt(iIndex);
        }

        public void Remove(int Index)
        {
            // Valid indexes are 0 to Count-1, and anything else throws ExIndexOutOfRange.
            if (Index > Count - 1 || Index < 0)
                throw new ExIndexOutOfRange("The specified Index is out of the bounds of the collection!");
            else
                List.RemoveAt(Index);
        }

        public Property this[int Index]
        {
            get
            {
                if (Index > Count - 1 || Index < 0)
                    throw new ExIndexOutOfRange("The specified Index is out of the bounds of the collection!");
                else
                    return (Property)List[Index];
            }
            set
            {
                if (Index > Count - 1 || Index < 0)
                    throw new ExIndexOutOfRange("The specified Index is out of the bounds of the collection!");
                else
                    List[Index] = value;
            }
        }

        /// <summary>
        /// Read-only id lookup that throws ExArgument naming the id when it is missing.
        /// </summary>
        public Property this[String sUniqueID]
        {
            get
            {
                int index = this.GetIndexByUniqueID(sUniqueID);
                if (index == -1)
                    throw new ExArgument("The collection doesn't contain an item with the passed UniqueID:" + sUniqueID + "!");
                else
                    return (Property)(List[index]);
            }
        }

        public void Add(PropertyColl origColl)
        {
            // A null or empty source is ignored, and each item passes through Add(Property), so
            // ids already present are skipped.
            if (origColl != null && origColl.Count > 0)
            {
                for (int i = 0; i < origColl.Count; i++)
                    this.Add(origColl[i]);
            }
        }

        public void Add(Property oNewItem)
        {
            // A duplicate UniqueID is dropped silently and the first item with that id stays.
            if (!IsUniqueIDExists(oNewItem.UniqueID))
            {
                List.Add(oNewItem);
            }
        }

        /// <summary>
        /// Fills the new collection with Property.Clone copies. The copy loop runs at most six
        /// times: the first pass plus five retries after an InvalidOperationException. A sixth
        /// failure is rethrown.
        /// </summary>
        public PropertyColl Clone()
        {
            PropertyColl oNewInstance = new PropertyColl();
            if (Count > 0)
            {
                lock (this)
                {
                    int iCopyRetryCount = 0;
                    while (true)
                    {
                        try
                        {
                            for (int i = 0; i < List.Count; i++)
                                oNewInstance.Add(((Property)List[i]).Clone());
                            break;
                        }
                        catch (System.InvalidOperationException)
                        {
                            // in this case someone else altered the collection during the copy
                            // there are some non-solvable mechanisms used (GUI thread), so I just simply try it again
                            if (iCopyRetryCount == 5) // 5 opportunities
                                throw; //... and throw exceptin to the caller

                            ++iCopyRetryCount;
                        }
                    }
                }
            }
            return oNewInstance;
        }

        public PropertyColl getAsOrderedCollection(PropertyCollectionSortType sortType, StringCollection propertiesOrder)
        {
            // Always returns the required, then editable, then remaining grouping.
            return getReqEditableNormalOrderedCollection(propertiesOrder);
        }

        public StringCollection GetUniqueIDsAsStringCollection(bool RetrieveEditablesOnly)
        {
            StringCollection returnStringCollection = new StringCollection();
            if (List.Count > 0)
            {
                for (int i = 0; i < List.Count; i++)
                {
                    Property attr = (Property)List[i];
                    // With the flag false every id is returned; with it true only ids of Editable
                    // properties, in list order.
                    if (!RetrieveEditablesOnly || (RetrieveEditablesOnly && attr.Editable))
                    {
                        returnStringCollection.Add(attr.UniqueID);
                    }
                }
            }

            return returnStringCollection;
        }

        #endregion
        #region Non public methods

        public bool IsUniqueIDExists(string sUniqueID)
        {
            return (-1 != GetIndexByUniqueID(sUniqueID));
        }

        protected int GetIndexByUniqueID(string sUniqueID)
        {
            if (Count > 0)
            {
                lock (this)
                {
                    for (int i = 0; i < Count; i++)
                    {
                        // Exact, case-sensitive string match on UniqueID.
                        if (((Property)List[i]).UniqueID == sUniqueID)
                            return i;
                    }
                }
            }

            return -1;
        }

        /// <summary>
        /// Will be used by Report Properties (Business Context View)
        /// </summary>
        /// <returns></returns>
        protected PropertyColl getReqEditableNormalOrderedCollection(StringCollection propertiesOrder)
        {
            Property oProp;
            PropertyColl reqCol = new PropertyColl();
            PropertyColl editabeCol = new PropertyColl();
            PropertyColl nonEditabeCol = new PropertyColl();
            for (int i = 0; i < List.Count; i++)
            {
                oProp = (Property)List[i];
                // Required is tested before Editable, so a property that is both goes into the
                // required group.
                if (oProp.Required)
                    reqCol.Add(oProp);
                else if (oProp.Editable)
                    editabeCol.Add(oProp);
                else
                    nonEditabeCol.Add(oProp);
            }
            reqCol = getOrderedCollection(reqCol, propertiesOrder);
            nonEditabeCol = getOrderedCollection(nonEditabeCol, propertiesOrder);
            editabeCol = getOrderedCollection(editabeCol, propertiesOrder);
            // Concatenates the groups. With required {c}, editable {a,b}, other {d} and order
            // [b,d], the result is c, b, a, d.
            reqCol.Add(editabeCol);
            reqCol.Add(nonEditabeCol);
            return reqCol;
        }

        /// <summary>
        /// Ids named in the order list come first in that order, and the rest follow in their
        /// original order; e.g. {x,y,z} with order [z,q] gives z, x, y. A null or empty order
        /// returns propColl itself.
        /// </summary>
        protected PropertyColl getOrderedCollection(PropertyColl propColl, StringCollection propertiesOrder)
        {
            PropertyColl resultColl = new PropertyColl();
            if (propertiesOrder != null && propertiesOrder.Count > 0)
            {
                int propertyIndex;
                for (int index = 0; index < propertiesOrder.Count; index++)
                {
                    propertyIndex = propColl.GetIndexByUniqueID(propertiesOrder[index]);
                    if (propertyIndex > -1)
                    {
                        resultColl.Add(propColl[propertyIndex]);
                        // Removing the taken item from the input lets the remainder be appended
                        // afterwards; the caller's group collection is altered.
                        propColl.Remove(propertyIndex);
                    }
                }
                if (propColl.Count > 0)
                    resultColl.Add(propColl);
            }
            else
            {
                resultColl = propColl;
            }
            return resultColl;
        }

        #endregion
    }
}
