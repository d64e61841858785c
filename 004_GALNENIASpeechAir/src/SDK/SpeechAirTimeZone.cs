namespace GALNENIA.SpeechAir.SDK
{
    /// <summary>
    /// The available time zones to be set to SpeechAir device.
    /// </summary>
    public enum SpeechAirTimeZone
    {
        /// <summary>Midway Island and Samoa time zone (GMT-11:00).</summary>
        GMT_minus1100_Midway_Island,
        /// <summary>Hawaii (GMT-10:00) time zone.</summary>
        GMT_minus1000_Hawaii,
        /// <summary>Alaska (GMT-08:00) time zone.</summary>
        GMT_minus800_Alaska,
        /// <summary>Pacific Time (GMT-07:00) time zone.</summary>
        GMT_minus700_Pacific_Time,
        /// <summary>Tijuana, Baja California (GMT-07:00) time zone.</summary>
        GMT_minus700_Tijuana,
        /// <summary>Arizona (GMT-07:00) time zone.</summary>
        GMT_minus700_Arizona,
        /// <summary>Chihuahua, La Paz, Mazatlan (GMT-07:00) time zone.</summary>
        GMT_minus700_Chihuahua,
        /// <summary>Mountain Time (GMT-06:00) time zone.</summary>
        GMT_minus600_Mountain_Time,
        /// <summary>Central America (GMT-06:00) time zone.</summary>
        GMT_minus600_Central_America,
        /// <summary>Mexico City, Tegucigalpa (GMT-06:00) time zone.</summary>
        GMT_minus600_Mexico_City,
        /// <summary>Saskatchewan (GMT-06:00) time zone.</summary>
        GMT_minus600_Saskatchewan,
        /// <summary>Central Time (GMT-05:00) time zone.</summary>
        GMT_minus500_Central_Time,
        /// <summary>Bogota, Lima, Quito (GMT-05:00) time zone.</summary>
        GMT_minus500_Bogota,
        /// <summary>Caracas (GMT-04:30) time zone.</summary>
        GMT_minus430_Venezuela,
        /// <summary>Eastern Time (GMT-04:00) time zone.</summary>
        GMT_minus400_Eastern_Time,
        /// <summary>Atlantic Time (GMT-04:00) time zone.</summary>
        GMT_minus400_Atlantic_Time_Barbados,
        /// <summary>Santiago (GMT-04:00) time zone.</summary>
        GMT_minus300_Santiago,
        /// <summary>Brasilia (GMT-03:00) time zone.</summary>
        GMT_minus300_Brasilia,
        /// <summary>Buenos Aires (GMT-03:00) time zone.</summary>
        GMT_minus300_Buenos_Aires,
        /// <summary>Greenland (GMT-03:00) time zone.</summary>
        GMT_minus300_Greenland,
        /// <summary>Montevideo (GMT-03:00) time zone.</summary>
        GMT_minus300_Montevideo,
        /// <summary>Newfoundland (GMT-02:30) time zone.</summary>
        GMT_minus230_Newfoundland,
        /// <summary>Mid-Atlantic (GMT-02:00) time zone.</summary>
        GMT_minus200_MidAtlantic,
        /// <summary>Azores (GMT-01:00) time zone.</summary>
        GMT_minus100_Azores,
        /// <summary>Cape Verde Islands (GMT-01:00) time zone.</summary>
        GMT_minus100_Cape_Verde_Islands,
        /// <summary>Casablanca (GMT) time zone.</summary>
        GMT_plus000_Casablanca,
        /// <summary>Dublin, Edinburgh, Lisbon London (GMT) time zone.</summary>
        GMT_plus000_London_Dublin,
        /// <summary>Amsterdam, Berlin, Bern, Rome, Stockholm, Vienna (GMT+01:00) time zone.</summary>
        GMT_plus100_Amsterdam_Berlin,
        /// <summary>Belgrade, Bratislava, Budapest, Ljubljana, Prague (GMT+01:00) time zone.</summary>
        GMT_plus100_Belgrade,
        /// <summary>Brussels, Copenhagen, Madrid, Paris (GMT+01:00) time zone.</summary>
        GMT_plus100_Brussels,
        /// <summary>Sarajevo, Skopje, Warsaw, Zagreb (GMT+01:00) time zone.</summary>
        GMT_plus100_Sarajevo,
        /// <summary>Central Africa Time (GMT+01:00) time zone.</summary>
        GMT_plus100_W_Africa_Time,
        /// <summary>Windhoek (GMT+01:00) time zone.</summary>
        GMT_plus200_Windhoek,
        /// <summary>Amman (GMT+02:00) time zone.</summary>
        GMT_plus200_Amman_Jordan,
        /// <summary>Athens, Bucharest, Istanbul (GMT+02:00) time zone.</summary>
        GMT_plus200_Athens_Istanbul,
        /// <summary>Beirut (GMT+02:00) time zone.</summary>
        GMT_plus200_Beirut_Lebanon,
        /// <summary>Cairo (GMT+02:00) time zone.</summary>
        GMT_plus200_Cairo,
        /// <summary>Helsinki, Kyiv, Riga, Sofia, Tallinn, Vilnius (GMT+02:00) time zone.</summary>
        GMT_plus200_Helsinki,
        /// <summary>Jerusalem (GMT+02:00) time zone.</summary>
        GMT_plus200_Jerusalem,
        /// <summary>Harare, Pretoria (GMT+02:00) time zone.</summary>
        GMT_plus200_Harare,
        /// <summary>Minsk (GMT+03:00) time zone.</summary>
        GMT_plus300_Minsk,
        /// <summary>Baghdad (GMT+03:00) time zone.</summary>
        GMT_plus300_Baghdad,
        /// <summary>Kuwait, Riyadh (GMT+03:00) time zone.</summary>
        GMT_plus300_Kuwait,
        /// <summary>Nairobi (GMT+03:00) time zone.</summary>
        GMT_plus300_Nairobi,
        /// <summary>Tehran (GMT+03:30) time zone.</summary>
        GMT_plus330_Tehran,
        /// <summary>Moscow, St. Petersburg, Volgograd (GMT+04:00) time zone</summary>
        GMT_plus400_Moscow,
        /// <summary>Baku (GMT+04:00) time zone.</summary>
        GMT_plus400_Baku,
        /// <summary>Tbilisi (GMT+04:00) time zone.</summary>
        GMT_plus400_Tbilisi,
        /// <summary>Yerevan (GMT+04:00) time zone.</summary>
        GMT_plus400_Yerevan,
        /// <summary>Abu Dhabi, Muscat (GMT+04:00) time zone.</summary>
        GMT_plus400_Dubai,
        /// <summary>Kabul (GMT+04:30) time zone.</summary>
        GMT_plus430_Kabul,
        /// <summary>Islamabad, Karachi (GMT+05:00) time zone.</summary>
        GMT_plus500_Islamabad_Karachi,
        /// <summary>Ekaterinburg (GMT+05:00) time zone.</summary>
        GMT_plus500_Ural_sk,
        /// <summary>Chennai, Kolkata, Mumbai, New Delhi (GMT+05:30) time zone.</summary>
        GMT_plus530_Kolkata,
        /// <summary>Sri Jayawardenepura (GMT+05:30) time zone.</summary>
        GMT_plus530_Sri_Lanka,
        /// <summary>Kathmandu (GMT+05:45) time zone.</summary>
        GMT_plus545_Kathmandu,
        /// <summary>Yekaterinburg (GMT+06:00) time zone.</summary>
        GMT_plus600_Yekaterinburg,
        /// <summary>Astana (GMT+06:00) time zone.</summary>
        GMT_plus600_Astana,
        /// <summary>Yangon (Myanmar) (GMT+06:30) time zone.</summary>
        GMT_plus630_Yangon,
        /// <summary>Bangkok (GMT+07:00) time zone.</summary>
        GMT_plus700_Bangkok,
        /// <summary>Krasnoyarsk (GMT+08:00) time zone.</summary>
        GMT_plus800_Krasnoyarsk,
        /// <summary>Beijing, Chongqing, Urumqi (GMT+08:00) time zone.</summary>
        GMT_plus800_Beijing,
        /// <summary>Hong Kong (GMT+08:00) time zone.</summary>
        GMT_plus800_Hong_Kong,
        /// <summary>Kuala Lumpur, Singapore (GMT+08:00) time zone.</summary>
        GMT_plus800_Kuala_Lumpur,
        /// <summary>Perth (GMT+08:00) time zone.</summary>
        GMT_plus800_Perth,
        /// <summary>Taipei (GMT+08:00) time zone.</summary>
        GMT_plus800_Taipei,
        /// <summary>Irkutsk, Ulaanbaatar (GMT+09:00) time zone.</summary>
        GMT_plus900_Irkutsk,
        /// <summary>Seoul (GMT+09:00) time zone.</summary>
        GMT_plus900_Seoul,
        /// <summary>Osaka, Sapporo, Tokyo (GMT+09:00) time zone.</summary>
        GMT_plus900_Tokyo_Osaka,
        /// <summary>Darwin (GMT+09:30) time zone.</summary>
        GMT_plus930_Darwin,
        /// <summary>Yakutsk (GMT+10:00) time zone.</summary>
        GMT_plus1000_Yakutsk,
        /// <summary>Brisbane (GMT+10:00) time zone.</summary>
        GMT_plus1000_Brisbane,
        /// <summary>Guam, Port Moresby (GMT+10:00) time zone.</summary>
        GMT_plus1000_Guam,
        /// <summary>Adelaide (GMT+10:30) time zone.</summary>
        GMT_plus1030_Adelaide,
        /// <summary>Hobart (GMT+11:00) time zone.</summary>
        GMT_plus1100_Hobart,
        /// <summary>Canberra, Melbourne, Sydney (GMT+11:00) time zone.</summary>
        GMT_plus1100_Sydney_Canberra,
        /// <summary>Magadan, Solomon Islands, New Caledonia (GMT+11:00) time zone.</summary>
        GMT_plus1100_Vladivostok,
        /// <summary>Marshall Islands (GMT+12:00) time zone.</summary>
        GMT_plus1200_Marshall_Islands,
        /// <summary>Magadan, Solomon Islands, New Caledonia (GMT+12:00) time zone.</summary>
        GMT_plus1200_Magadan,
        /// <summary>Fiji Islands, Kamchatka, Marshall Is. (GMT+12:00) time zone.</summary>
        GMT_plus1200_Fiji,
        /// <summary>Auckland, Wellington (GMT+13:00) time zone.</summary>
        GMT_plus1300_Auckland,
        /// <summary>Nuku'alofa (GMT+13:00) time zone.</summary>
        GMT_plus1300_Tonga,
    }
}
