using System;

namespace ValdeZa.SpeechExec.Enterprise.StatisticsInterface
{
    /// <summary>
    /// Summary description for ParamItem.
    /// </summary>
    [Serializable]
    public sealed class ParamItem : ICloneable
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ParamItem"/> class.
        /// </summary>
        internal ParamItem()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ParamItem"/> class.
        /// </summary>
        /// <param name="placeHolderName">Name of the filter place holder.</param>
        /// <param name="actValue">Actual values of filter</param>
        public ParamItem(string placeHolderName, object[] actValue)
        {
            // Only the placeholder and values are set. Type, label and column stay at their
            // defaults, so this form suits passing values for a filter that is already defined.
            m_placeHolderName = placeHolderName;
            m_actualValue = actValue;
        }


        /// <summary>
        /// Initializes a new instance of the <see cref="ParamItem"/> class.
        /// </summary>
         /// <param name="placeHolderName">Name of the filter place holder.</param>
        /// <param name="displayName">Display name in the statistics UI</param>
        /// <param name="type">Filter type</param>
        /// <param name="defValue">Default value</param>
        /// <param name="columnName">Column name</param>
        /// <param name="resId">res ID</param>
        public ParamItem(string placeHolderName, string displayName, FilterType type, object defValue, string columnName, string resId)
        {
            m_type = type;
            m_label = displayName;
            m_placeHolderName = placeHolderName;
            m_actualValue = null;
            m_defaultValue = defValue;
            m_columnName = columnName;
            m_resId = resId;
        }


        /// <summary>
        /// Initializes a new instance of the <see cref="ParamItem"/> class.
        /// </summary>
         /// <param name="placeHolderName">Name of the filter place holder.</param>
        /// <param name="label">Display name in the statistics UI</param>
        /// <param name="type">Filter type</param>
        /// <param name="columnName">Column name</param>
        /// <param name="resId">res ID</param>
        public ParamItem(string placeHolderName, string label, FilterType type, string columnName, string resId)
        {
            m_type = type;
            m_label = label;
            m_placeHolderName = placeHolderName;
            m_actualValue = null;
            m_defaultValue = null;
            m_columnName = columnName;
            m_resId = resId;
        }

        /// <summary>
        /// Gets or Sets resID of the filter
        /// </summary>
        public string ResId
        {
            set { m_resId = value; }
            get { return m_resId; }
        }

        /// <summary>
        /// Gets or sets type of the filter
        /// </summary>
        public FilterType Type
        {
            set { m_type = value; }
            get { return m_type; }
        }

        /// <summary>
        /// Gets the filter's place holder name
        /// </summary>
        public string PlaceHolderName
        {
            get { return m_placeHolderName; }
        }

        /// <summary>
        /// Gets the filter's display name
        /// </summary>
        public string Label
        {
            get { return m_label; }
            set { m_label = value; }
        }

        /// <summary>
        /// Gets or sets filter's Actual values
        /// </summary>
        public object[] ActualValue
        {
            get { return m_actualValue; }
            set { m_actualValue = value; }
        }

        /// <summary>
        /// Gets or sets filter's current value
        /// </summary>
        public object DefaultValue
        {
            set
            {
                m_defaultValue = value;
            }
            get
            {
                // Any failure here (a stored default that is not a DateTime, or a Descriptor that
                // is not a boxed DateTimeDescriptor) is swallowed, and the stored default is
                // returned unchanged.
                try
                {
                    if (m_descriptor != null && m_defaultValue != null)
                    {
                        // The cast only checks that the default is a DateTime. Its value is thrown
                        // away and replaced below, so only the date type matters, not the date.
                        DateTime dummy = (DateTime)m_defaultValue;
                        switch ((DateTimeDescriptor)m_descriptor)
                        {
                            // NOT_GIVEN keeps whatever fixed date was stored.
                            case DateTimeDescriptor.NOT_GIVEN:
                                break;

                            // The getter overwrites the stored default with today's date at
                            // 00:00:00.000. Because the descriptor stays set, every read works it
                            // out again from the current clock, so the value moves forward with
                            // the day.
                            case DateTimeDescriptor.TODAY_BEGIN:
                                m_defaultValue = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, DateTime.MinValue.Hour, DateTime.MinValue.Minute,
                                    DateTime.MinValue.Second, DateTime.MinValue.Millisecond);
                                break;

                            // DateTime.MaxValue's time of day is 23:59:59.999, so on 5 March this
                            // yields 5 March 23:59:59.999, which covers the whole day.
                            case DateTimeDescriptor.TODAY_END:
                                m_defaultValue = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, DateTime.MaxValue.Hour, DateTime.MaxValue.Minute,
                                    DateTime.MaxValue.Second, DateTime.MaxValue.Millisecond);
                                break;
                        }
                    }
                }
                catch { }
                return m_defaultValue;
            }
        }

        /// <summary>
        /// Gets column name in DB
        /// </summary>
        public string ColumnName
        {
            set
            {
                m_columnName = value;
            }
            get { return m_columnName; }
        }

        /// <summary>
        /// Gets or Sets whether or not filter is used as exact match or approximate match.
        /// </summary>
        public bool IsExactMatch
        {
            set { m_isExactMatch = value; }
            get { return m_isExactMatch; }
        }


        /// <summary>
        /// Gets description of the filtervalue
        /// </summary>
        public object Descriptor
        {
            set { m_descriptor = value; }
            get { return m_descriptor; }
        }

        #region ICloneable Members


        /// <summary>
        /// Implementation of ICloneable interface - shallow copies existing item and returns a new copy.
        /// </summary>
        /// <returns>Object</returns>
        public object Clone()
        {
            ParamItem item = new ParamItem();
            //shallow copy - clone all primitive type and reference all reference types.
            //While cloning add all primitive types here.
            item.ActualValue = this.ActualValue;
            item.ColumnName = this.ColumnName;
            // This goes through the DefaultValue getter, so a TODAY_BEGIN/TODAY_END item's copy
            // receives the date worked out at clone time.
            item.DefaultValue = this.DefaultValue;
            item.Label = this.Label;
            // PlaceHolderName has no setter, so the field is assigned directly.
            item.m_placeHolderName = this.m_placeHolderName;
            item.Type = this.Type;
            item.ResId = this.ResId;
            item.Descriptor = this.Descriptor;
            item.IsExactMatch = this.IsExactMatch;
            
            return item;
        }

        #endregion

        #region Private varibles

        private FilterType m_type;
        private string m_placeHolderName, m_label;
        private object m_defaultValue;
        private object[] m_actualValue;
        private string m_columnName;
        private string m_resId;
        /// <summary>
        /// Filters match exactly unless this is turned off.
        /// </summary>
        private bool m_isExactMatch = true;
        private object m_descriptor;


        #endregion

    }
}
