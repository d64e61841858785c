/*
 * Represents a point in time relative to now. It is either a fixed choice such as Today or
 * WeekAgo, or a Specific count of minutes, hours, days, weeks or months before or after now. Each
 * comparison operator resolves it against DateTime.Now at the moment of the call, so the same
 * object compares differently as time passes. Only minute and hour intervals keep the time of day;
 * every other kind is cut to midnight and compared with the date part of the other side. Operators
 * with DateTime on the left delegate to the mirrored ones with RelativeDateTime on the left.
 */
namespace ValdeZa.SpeechExec.Enterprise.RouterInterface.DictationInformation.PropTypes
{
    using System;

    [Serializable]
    public sealed class RelativeDateTime: ICloneable
    {
        public RelativeDateTime( RelativeDateType relDateType)
        {
            Trace.LogEnter("RelativeDateTime", "RelativeDateTime");
            m_relDateType = relDateType;

            // The type is stored before the check, but a Specific request still throws
            // ArgumentException, because that kind needs an interval from the other constructor.
            if( relDateType == RelativeDateType.Specific)
            {
                throw new System.ArgumentException("For 'Specific' RelativeDates you need to call another constructor!");
            }
        }

        
        public RelativeDateTime( RelativeSpecificTimeInterval specTimeInterval)
        {
            Trace.LogEnter("RelativeDateTime", "RelativeDateTime");
            m_specTimeInterval = specTimeInterval;
            // This constructor always produces a Specific value. The interval object is kept by
            // reference, not copied.
            m_relDateType = RelativeDateType.Specific;
        }


        public static bool operator < ( RelativeDateTime relDate, DateTime date)
        {
            // Read as "the relative point lies before date". For Yesterday, a date at any hour
            // today gives true and a date at any hour yesterday gives false, because both sides
            // are compared as midnights.
            DateTime dtNow = relDate.GetCorrectAbsoluteTime( DateTime.Now);
            if (relDate.IsOnlyDateNecessary())
            {
                return dtNow < date.Date;
            }
            else
            {
                // Minute and hour intervals compare full times: 30 minutes ago, resolved at 10:00,
                // is 09:30, so a date of 09:45 gives true.
                return dtNow < date;
            }
        }


        public static bool operator > (  RelativeDateTime relDate,  DateTime date)
        {
            DateTime dtNow = relDate.GetCorrectAbsoluteTime( DateTime.Now);
            if (relDate.IsOnlyDateNecessary())
            {
                return dtNow > date.Date;
            }
            else
            {
                return dtNow > date;
            }
        }


        //----------------------------------------------------------------
        public static bool operator >(  DateTime date,  RelativeDateTime relDate)
        {
            return (relDate < date);
        }


        public static bool operator < ( DateTime date,  RelativeDateTime relDate)
        {
            return (relDate > date);
        }

                
        //----------------------------------------------------------------
        public static bool operator >= ( RelativeDateTime relDate,  DateTime date)
        {
            // Built from == and >, so for date-only kinds a date at any hour on the resolved day
            // satisfies >= through the equality branch.
            return ( relDate == date || relDate > date);
        }

        
        public static bool operator <= ( RelativeDateTime relDate,  DateTime date)
        {
            return ( relDate == date || relDate < date);
        }

       
        //----------------------------------------------------------------
        public static bool operator <= ( DateTime date,  RelativeDateTime relDate)
        {
            return (relDate >= date);
        }


        public static bool operator >= ( DateTime date,  RelativeDateTime relDate)
        {
            return (relDate <= date);
        }


        
        public static bool operator ==( RelativeDateTime relDate, DateTime date)
        {
            if( relDate.IsOnlyDateNecessary())
            {
                // Date-only kinds compare the date part of date with the resolved midnight, so any
                // time on that day counts as equal. Minute and hour kinds need the whole DateTime
                // to match exactly, ticks included.
                return (date.Date == relDate.GetCorrectAbsoluteTime( DateTime.Now));
            }
            else
            {
                DateTime dtNow = relDate.GetCorrectAbsoluteTime( DateTime.Now);
                return ( date == dtNow);
            }
        }


		public static bool operator ==( DateTime date, RelativeDateTime relDate)
		{
			return (relDate == date);

		}

        //----------------------------------------------------------------
        public static bool operator !=( DateTime date, RelativeDateTime relDate)
        {
            // != is the negation of ==, in both argument orders.
            return !(date == relDate);
        }


        public static bool operator !=( RelativeDateTime relDate, DateTime date)
        {
            return !(relDate == date);
        }
        //----------------------------------------------------------------


        private bool IsOnlyDateNecessary()
        {
            Trace.LogEnter("RelativeDateTime", "IsOnlyDateNecessary");
            // Only Specific values with Minutes or Hours keep the time of day. Today, Yesterday,
            // WeekAgo, MonthAgo and Specific days, weeks or months return true and are handled as
            // dates.
            if (m_relDateType == RelativeDateType.Specific && 
                ( m_specTimeInterval.SpecificTimeType == RelativeSpecificTimeType.Minutes ||
                  m_specTimeInterval.SpecificTimeType == RelativeSpecificTimeType.Hours))
            {
                return false;
            }

            return true;
        }

        
        /// <summary>
        /// Chooses between the full resolved time and its date part; the operators pass
        /// DateTime.Now as the base.
        /// </summary>
        internal DateTime GetCorrectAbsoluteTime( DateTime basedOnThis)
        {
            Trace.LogEnter("RelativeDateTime", "GetCorrectAbsoluteTime");
            if (IsOnlyDateNecessary())
            {
                return GetAbsoluteDate( basedOnThis);
            }
            else
            {
                return GetAbsoluteDateTime( basedOnThis);
            }
        }


        private DateTime GetAbsoluteDateTime( DateTime basedOnThis)
        {
            Trace.LogEnter("RelativeDateTime", "GetAbsoluteDateTime");
            // Fixed kinds subtract whole days from the base: one for Yesterday, seven for WeekAgo
            // and thirty for MonthAgo. Today returns the base unchanged.
            switch( m_relDateType)
            {
                case RelativeDateType.Today:
                    return basedOnThis;

                case RelativeDateType.Yesterday:
                    return basedOnThis.Subtract( new TimeSpan( 1, 0, 0, 0));

                case RelativeDateType.WeekAgo:
                    return basedOnThis.Subtract( new TimeSpan( 7, 0, 0, 0));

                case RelativeDateType.MonthAgo:
                    return basedOnThis.Subtract( new TimeSpan( 30, 0, 0, 0));

                case ValdeZa.SpeechExec.Enterprise.RouterInterface.DictationInformation.PropTypes.RelativeDateType.Specific:
                {
                    switch( m_specTimeInterval.SpecificTimeType)
                    {
                        case RelativeSpecificTimeType.Minutes:
                            if( m_specTimeInterval.PointsToThePast)
                            {
                                // Interval counts minutes here: from a base of 10:00, Interval 90
                                // pointing to the past gives 08:30, and pointing forward gives
                                // 11:30.
                                return basedOnThis.Subtract( new TimeSpan( 0, m_specTimeInterval.Interval, 0));
                            }
                            else
                            {
                                return basedOnThis.Add( new TimeSpan( 0, m_specTimeInterval.Interval, 0));
                            }

                        case RelativeSpecificTimeType.Hours:
                            if( m_specTimeInterval.PointsToThePast)
                            {
                                return basedOnThis.Subtract( new TimeSpan( m_specTimeInterval.Interval, 0, 0));
                            }
                            else
                            {
                                return basedOnThis.Add( new TimeSpan( m_specTimeInterval.Interval, 0, 0));
                            }

                        case RelativeSpecificTimeType.Days:
                            if( m_specTimeInterval.PointsToThePast)
                            {
                                return basedOnThis.Subtract( new TimeSpan( m_specTimeInterval.Interval, 0, 0, 0));
                            }
                            else
                            {
                                return basedOnThis.Add( new TimeSpan( m_specTimeInterval.Interval, 0, 0, 0));
                            }
   
                        case RelativeSpecificTimeType.Weeks:
                            if( m_specTimeInterval.PointsToThePast)
                            {
                                // Weeks multiply Interval by 7 days, so 2 weeks back is 14 days
                                // before the base.
                                return basedOnThis.Subtract( new TimeSpan( 7 * m_specTimeInterval.Interval, 0, 0, 0));
                            }
                            else
                            {
                                return basedOnThis.Add( new TimeSpan( 7 * m_specTimeInterval.Interval, 0, 0, 0));
                            }


                        case RelativeSpecificTimeType.Months:
                            if( m_specTimeInterval.PointsToThePast)
                            {
                                // Months multiply Interval by 30 days, so 3 months back subtracts
                                // 90 days whatever the calendar month lengths are.
                                return basedOnThis.Subtract( new TimeSpan( 30 * m_specTimeInterval.Interval, 0, 0, 0));
                            }
                            else
                            {
                                return basedOnThis.Add( new TimeSpan( 30 * m_specTimeInterval.Interval, 0, 0, 0));
                            }
                    }
                    // An unlisted SpecificTimeType leaves the switch and reaches the return of the
                    // unchanged base below.
                    break;
                }

            }

            return basedOnThis;
        }


        private DateTime GetAbsoluteDate( DateTime basedOnThis)
        {
            DateTime dateTime = GetAbsoluteDateTime( basedOnThis);
            // Drops the time of day from the resolved value, so 30 days back from any hour gives
            // midnight of that day.
            return dateTime.Date;
        }


        public object Clone()
        {
            RelativeDateTime relDate;

            // A Specific value copies its interval through RelativeSpecificTimeInterval.Clone, so
            // the clone does not share it; other kinds need only the type.
            if( m_relDateType == RelativeDateType.Specific)
            {
                relDate = new RelativeDateTime(  (RelativeSpecificTimeInterval)m_specTimeInterval.Clone());
            }
            else
            {
                relDate = new RelativeDateTime( m_relDateType);
            }

            return relDate;
        }


        private RelativeDateType m_relDateType;
        private RelativeSpecificTimeInterval m_specTimeInterval;
        public RelativeDateType RelativeDateType
        {
            get { return m_relDateType; }
        }

		public RelativeSpecificTimeInterval SpecificTimeInterval
		{
			get {return m_specTimeInterval;}
		}

    }

    /// <summary>
    /// Holds the count, unit and direction of a Specific relative time. Interval and
    /// SpecificTimeType can change after construction, but the direction cannot.
    /// </summary>
    [Serializable] 
    public sealed class RelativeSpecificTimeInterval : ICloneable
    {
        public RelativeSpecificTimeInterval( int interval, RelativeSpecificTimeType type, bool pointsToThePast)
        {
            m_interval = interval;
            m_specTimeType = type;
            m_pointsToThePast= pointsToThePast;
        }

		public override bool Equals( object obj)
		{
			RelativeSpecificTimeInterval param = obj as RelativeSpecificTimeInterval;
			// Only unit and count are compared, so 5 days in the past equals 5 days in the future,
			// because PointsToThePast is not checked.
			if( param != null &&
				m_specTimeType == param.m_specTimeType &&
				m_interval == param.m_interval)
			{
				return true;
			}
			else
			{
				return false;
			}
		}


        public object Clone()
        {
            return new RelativeSpecificTimeInterval( m_interval, m_specTimeType, m_pointsToThePast);
        }

        

        bool m_pointsToThePast;

        public bool PointsToThePast
        {
            get { return m_pointsToThePast; }
        }

        RelativeSpecificTimeType m_specTimeType;

        public RelativeSpecificTimeType SpecificTimeType
        {
            get { return m_specTimeType; }
            set { m_specTimeType = value; }
        }

        int m_interval;

        public int Interval
        {
            get { return m_interval; }
            set { m_interval = value; }
        }
    }
}
