/*
 * Checks that report definitions and their filters keep their contents when they are serialized
 * with BinaryFormatter, the way a remoting call copies arguments and return values. It also checks
 * that date filters resolve relative descriptors when their default value is read. OverTheWire
 * does the serialize-and-read-back round trip that the other tests pass objects through. Each test
 * builds its own objects, so nothing is shared between tests.
 */
using System;
using System.Collections;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using ValdeZa.SpeechExec.Enterprise.StatisticsInterface;
using Xunit;

namespace ValdeZa.SpeechExec.Enterprise.StatisticsInterface.Tests
{
    public class StatisticsTests
    {
        // What a TCP remoting call does to an argument or a return value.
        private static T OverTheWire<T>(T value)
        {
            // The object is serialized into a memory stream and read back as a new object graph,
            // so the assertions test what survived serialization rather than the original
            // instance.
            var formatter = new BinaryFormatter();
            using (var stream = new MemoryStream())
            {
                formatter.Serialize(stream, value);
                // This rewinds the stream to its start; without it, Deserialize would read from
                // the end of the stream and fail.
                stream.Position = 0;
                return (T)formatter.Deserialize(stream);
            }
        }

        [Fact]
        public void AReportDefinitionCrossesARemotingCallWhole()
        {
            var author = new ParamItem("@AUTHOR", "Author", FilterType.COMBO, "AUTHOR", "FILTER_AUTHOR");
            author.ActualValue = new object[] { "jdoe", "asmith" };
            author.IsExactMatch = false;
            // The client parameter table is a Hashtable, and it is checked after the copy to show
            // that its entries cross as well.
            var parameters = new Hashtable { { Constants.CLIENT_PARAMETERS_KEY_OPTIONAL_COLUMNS, "x" } };
            var stat = new Statistics("AUTHOR_SUMMARY", ViewType.SUMMARY, new[] { author }, StatisticsType.AUTHOR,
                StatisticsId.AUTHOR_SUMMARY, new[] { new OptionalColumn("WORKTYPE", "COL_WORKTYPE") }, true, parameters);
            stat.Name = "Author summary";

            Statistics copy = OverTheWire(stat);

            Assert.Equal(StatisticsId.AUTHOR_SUMMARY, copy.Id);
            Assert.Equal("Author summary", copy.Name);
            Assert.Equal(ViewType.SUMMARY, copy.ViewType);
            Assert.True(copy.HasChart);
            // AUTHOR_SUMMARY is expected to report a float time column, unlike the dictation-days
            // report in the next test, which is expected not to.
            Assert.True(copy.HasTimeValueColumnInFloat);
            Assert.Equal("x", copy.ClientParameters[Constants.CLIENT_PARAMETERS_KEY_OPTIONAL_COLUMNS]);
            Assert.Equal("WORKTYPE", copy.OptionalColumns[0].Name);
            Assert.Equal("COL_WORKTYPE", copy.OptionalColumns[0].ResId);
            ParamItem filter = Assert.Single(copy.Filters);
            Assert.Equal("@AUTHOR", filter.PlaceHolderName);
            // Filter values are compared element by element, so both the array entries and their
            // order must survive.
            Assert.Equal(new object[] { "jdoe", "asmith" }, filter.ActualValue);
            Assert.False(filter.IsExactMatch);
        }

        [Fact]
        public void OnlyReportsWithTimeColumnsConvertFloatTimes()
        {
            Assert.False(new Statistics { Id = StatisticsId.AUTHOR_NUMBER_OF_DICTATION_DAYS }.HasTimeValueColumnInFloat);
            // TimeValueColumnsInFloat is a static lookup from a column name to the unit its float
            // value is read in; the average-days column maps to Days.
            Assert.Equal(TimeColumnValueType.Days, Statistics.TimeValueColumnsInFloat[Constants.COLUMN_AVGDAYS]);
        }

        [Fact]
        public void AClonedFilterKeepsItsValuesAndMatchMode()
        {
            var item = new ParamItem("@TYPE", "Work type", FilterType.COMBO, "Letter", "WORKTYPE", "FILTER_WORKTYPE");
            item.ActualValue = new object[] { "Letter" };
            item.IsExactMatch = false;

            var clone = (ParamItem)item.Clone();
            // Changing the clone's label must leave the original's label untouched.
            clone.Label = "changed";

            Assert.Equal("Work type", item.Label);
            Assert.Equal("@TYPE", clone.PlaceHolderName);
            Assert.Equal("Letter", clone.DefaultValue);
            // Assert.Same requires the clone to share the very same ActualValue array instance
            // rather than a copy of it.
            Assert.Same(item.ActualValue, clone.ActualValue);
            Assert.False(clone.IsExactMatch);
        }

        [Fact]
        public void ATodayDescriptorGivesTheBoundsOfTheCurrentDay()
        {
            var from = new ParamItem("@FROM", "From", FilterType.DATE, new DateTime(2001, 1, 1, 12, 0, 0), "DATE", "FILTER_FROM");
            from.Descriptor = DateTimeDescriptor.TODAY_BEGIN;
            var to = new ParamItem("@TO", "To", FilterType.DATE, new DateTime(2001, 1, 1, 12, 0, 0), "DATE", "FILTER_TO");
            to.Descriptor = DateTimeDescriptor.TODAY_END;
            var fixedDate = new ParamItem("@AT", "At", FilterType.DATE, new DateTime(2001, 1, 1), "DATE", "FILTER_AT");
            fixedDate.Descriptor = DateTimeDescriptor.NOT_GIVEN;

            // A TODAY_BEGIN descriptor makes DefaultValue the start of the current day whatever
            // date was stored. The descriptor must also survive both serialization and Clone.
            Assert.Equal(DateTime.Today, ((ParamItem)OverTheWire(from).Clone()).DefaultValue);
            // TODAY_END gives midnight of the next day minus one millisecond, that is 23:59:59.999
            // today.
            Assert.Equal(DateTime.Today.AddDays(1).AddMilliseconds(-1), to.DefaultValue);
            // With NOT_GIVEN, the stored date is returned exactly as it was given.
            Assert.Equal(new DateTime(2001, 1, 1), fixedDate.DefaultValue);
        }
    }
}
