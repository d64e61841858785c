/*
 * Describes how one statistics column appears in a summary: whether it is shown, the name it is
 * shown under, and optionally its data type. Visibility and display name are fixed once
 * constructed, while the type can be supplied later through its setter.
 */
using System;

namespace ValdeZa.SpeechExec.Enterprise.StatisticsInterface
{
    public class ColumnInfo
    {
        #region members
        private bool m_visibleInSummary;
        private string m_displayNameInSummary;
        /// <summary>
        /// Stays null unless given to the three-argument constructor or assigned through
        /// ColumnType.
        /// </summary>
        private Type m_columnType;
        #endregion
        #region constructors and destructors

        /// <summary>
        /// Leaves the column type unset, so callers must check ColumnType for null before using it.
        /// </summary>
        public ColumnInfo(bool visibleInSummary, string displayNameInSummary)
        {
            this.m_visibleInSummary      = visibleInSummary;
            this.m_displayNameInSummary = displayNameInSummary;
        }

        public ColumnInfo(bool visibleInSummary, string displayNameInSummary, Type columnType)
        {
            this.m_visibleInSummary = visibleInSummary;
            this.m_displayNameInSummary = displayNameInSummary;
            this.m_columnType = columnType;
        }
        #endregion
        #region properties

        public bool VisibleInSummary
        {
            get
            {
                return this.m_visibleInSummary;
            }
        }
        
        public string DisplayNameInSummary
        {
            get
            {
                return this.m_displayNameInSummary;
            }
        }

        /// <summary>
        /// The only mutable part of a column description.
        /// </summary>
        public Type ColumnType
        {
            get
            {
                return this.m_columnType;
            }
            set
            {
                this.m_columnType = value;
            }
        }
        #endregion
    }
}
