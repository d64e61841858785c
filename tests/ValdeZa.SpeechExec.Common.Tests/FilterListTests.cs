/*
 * Tests FilterList: its Base64 round trip, adding and updating user filters by guid, the default
 * filter after a quick filter, and reading text that is not a filter list.
 */
using ValdeZa.SpeechExec.Common.Filtering;
using Xunit;

namespace ValdeZa.SpeechExec.Common.Tests
{
    public class FilterListTests
    {
        /// <summary>
        /// Builds a filter with one Author-equals item, so tests can tell filters apart by name and
        /// value.
        /// </summary>
        private static GridFilter Filter(string guid, string name, string value)
        {
            return new GridFilter(FilterLogicalOperatorEnum.AND,
                new[] { new GridFilterItem("AUTHOR", "Author", FilterOperatorEnum.EQUALS, value) }, name, guid);
        }

        [Fact]
        public void FiltersSurviveTheBase64RoundTrip()
        {
            // The arguments are the system filters, the user filters and the guid of the default
            // filter, here the user filter.
            var list = new FilterList(new[] { Filter("s1", "System", "a") }, new[] { Filter("u1", "Mine", "b") }, "u1");
            list.ApplyQuickFilter(Filter("q", "quick", "c"));

            var copy = new FilterList();
            copy.FromBase64(list.ToBase64());

            bool isUser;
            Assert.Equal("Mine", copy.GetFilterByGuid("u1", out isUser).Name);
            Assert.True(isUser);
            Assert.Equal("System", copy.GetFilterByGuid("s1").Name);
            Assert.Equal("c", copy.QuickFilter.FilterItems[0].Value);
            // A non-empty quick filter becomes the default once applied, and this survives the
            // round trip.
            Assert.Same(copy.QuickFilter, copy.DefaultFilter);
        }

        [Fact]
        public void AddOrUpdateUserFilterUpdatesAFilterWithTheSameGuid()
        {
            var list = new FilterList();
            Assert.True(list.AddOrUpdateUserFilter(Filter("u1", "first", "a")));
            // True means the filter was added; false means an existing filter with that guid was
            // replaced.
            Assert.False(list.AddOrUpdateUserFilter(Filter("u1", "second", "b")));

            Assert.Single(list.UserFilters);
            Assert.Equal("second", list.GetFilterByGuid("u1").Name);
        }

        [Fact]
        public void AnEmptyQuickFilterIsNotTheDefault()
        {
            var list = new FilterList(null, new[] { Filter("u1", "Mine", "b") }, "u1");
            list.ApplyQuickFilter(new GridFilter(FilterLogicalOperatorEnum.OR, new GridFilterItem[0], "q", "x"));

            // A quick filter without items clears the default instead of becoming it.
            Assert.Equal("", list.DefaultFilterGuid);
            Assert.Null(list.DefaultFilter);
        }

        [Fact]
        public void TextThatIsNoFilterListLeavesItEmpty()
        {
            var list = new FilterList(new[] { Filter("s1", "System", "a") }, null, "s1");
            // Such text leaves no filters and no default guid, even though the list had one
            // before.
            list.FromBase64("bm8gZmlsdGVycw==");

            Assert.Empty(list.Filters);
            Assert.Equal("", list.DefaultFilterGuid);
        }
    }
}
