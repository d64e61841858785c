/*
 * Builds a collection of EnumValue entries for the enum type T. Each entry's text is looked up in
 * a ResourceManager under the prefix joined to the member name, and the member name itself is used
 * when no string is found. The list and a dictionary keyed by id are filled together on first use
 * and cached per instance. GetAllExceptFor reuses that dictionary to return every member but the
 * given ones, in Enum.GetValues order.
 */
using System;
using System.Collections.Generic;
using System.Resources;
using System.Text;

using ValdeZa.SpeechExec.Common.Property;
using ValdeZa.SpeechExec.UICommon.Resources;

namespace ValdeZa.SpeechExec.UICommon.Enums
{
    [System.Runtime.InteropServices.ComVisible(false)]
    public sealed class LocalizedEnumValues<T>
    {
        private string _resourcePrefix;
        private ResourceManager _resourceManager;
        private EnumValueCollection _allItems = null;
        private Dictionary<int, EnumValue> _allItemsDict;

        /// <summary>
        /// Uses the UICommonStrings resources when no ResourceManager is given.
        /// </summary>
        public LocalizedEnumValues(string resourcePrefix)
            : this(resourcePrefix, UICommonStrings.ResourceManager)

        {
        }

        public LocalizedEnumValues(string resourcePrefix, ResourceManager resourceManager)
        {
            Trace.LogEnter("LocalizedEnumValues", "LocalizedEnumValues");
            _resourcePrefix = resourcePrefix;
            _resourceManager = resourceManager;
        }

        public EnumValueCollection AllValues
        {
            get
            {
                if (_allItems == null)
                {
                    initAllItemsColl();
                }
                return _allItems;
            }
        }

        public EnumValueCollection GetAllExceptFor(params T[] except)
        {
            Trace.LogEnter("LocalizedEnumValues", "GetAllExceptFor");
            // Called directly rather than through AllValues so that _allItemsDict is filled before
            // the lookups below.
            initAllItemsColl();
            List<T> exclude = new List<T>(except);
            List<Int32> include = new List<int>();
            Array values = Enum.GetValues(typeof(T));
            for (Int32 i = 0; i < values.Length; i++)
            {
                T ii = (T)values.GetValue(i);
                // Membership is tested with List.Contains, so passing the same member twice, or
                // passing nothing, is harmless.
                if (!exclude.Contains(ii))
                    include.Add((int)values.GetValue(i));
            }

            EnumValueCollection res = new EnumValueCollection();

            foreach (int id in include)
            {
                // The entries are the cached instances, so they are shared with AllValues and are
                // not copies.
                res.Add(_allItemsDict[id]);
            }
            return res;
        }

        private void initAllItemsColl()
        {
            Trace.LogEnter("LocalizedEnumValues", "initAllItemsColl");
            if (_allItems != null)
            {
                return;
            }
            _allItems = new EnumValueCollection();
            _allItemsDict = new Dictionary<int,EnumValue>();

            foreach (int itemValue in Enum.GetValues(typeof(T)))
            {
                EnumValue value = new EnumValue(itemValue, getItemText(Enum.GetName(typeof(T), itemValue)));
                _allItems.Add(value);
                // The dictionary indexer, unlike Add, lets a repeated id replace the earlier entry
                // instead of throwing.
                _allItemsDict[value.Value.Id] = value;
            }
        }

        private string getItemText(string itemName)
        {
            Trace.LogEnter("LocalizedEnumValues", "getItemText");
            // For example, prefix "Port_" and member COM1 look up "Port_COM1". A missing key
            // yields null, and the text then falls back to "COM1".
            string text = _resourceManager.GetString(_resourcePrefix + itemName);
            if (text == null)
            {
                text = itemName;
            }
            return text;
        }
    }
}
