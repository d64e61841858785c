/*
 * Checks the key-value store through its public calls. Keys compare without regard to case, a key
 * keeps its first spelling when later Set calls use another case, and GetAsXmlContent output loads
 * back into an equal dictionary. Loading replaces all earlier entries. A missing key reads as
 * null, an empty key is refused, and adding an existing key throws without changing its value.
 */
using System;
using System.Collections.Generic;
using ValdeZa.SpeechExec.Core.KeyValueStorage;
using Xunit;

namespace ValdeZa.SpeechExec.Core.Tests
{
    public class KeyValueXmlStoreTests
    {
        [Fact]
        public void AddsReadsChangesAndRoundTripsThroughXml()
        {
            var store = new KeyValueXmlStore();
            store.Add("Author", "Anna");
            // Set with a different case updates the existing Author entry; the round trip below
            // shows the stored key keeps the spelling "Author".
            store.Set("author", "Bert");
            store.Set("Priority", "High");

            Assert.Equal("Bert", store.Get("AUTHOR"));

            var copy = new KeyValueXmlStore();
            copy.LoadFromXmlContent(store.GetAsXmlContent());
            Assert.Equal(new Dictionary<string, string> { { "Author", "Bert" }, { "Priority", "High" } }, copy.ToDictionary());
        }

        [Fact]
        public void UnknownAndEmptyKeys()
        {
            var store = new KeyValueXmlStore();
            string value;

            Assert.False(store.TryGet("missing", out value));
            // TryGet sets the out value to null when it returns false.
            Assert.Null(value);
            Assert.Null(store.Get("missing"));
            Assert.Throws<ArgumentNullException>(() => store.Add("", "x"));
        }

        [Fact]
        public void LoadingReplacesTheEntriesAndAnExistingKeyIsNotAddedTwice()
        {
            var first = new KeyValueXmlStore();
            first.Add("Author", "Anna");
            var second = new KeyValueXmlStore();
            second.Add("Priority", "High");

            var store = new KeyValueXmlStore();
            store.LoadFromXmlContent(first.GetAsXmlContent());
            store.LoadFromXmlContent(second.GetAsXmlContent());
            // Only the second load's entry remains, so loading clears the store instead of
            // merging.
            Assert.Equal(new Dictionary<string, string> { { "Priority", "High" } }, store.ToDictionary());

            // "priority" matches "Priority" regardless of case, so Add throws and the stored High
            // is unchanged.
            Assert.Throws<ArgumentException>(() => store.Add("priority", "Low"));
            Assert.Equal("High", store.Get("Priority"));
        }
    }
}
