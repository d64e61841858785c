using System.IO;
using System.Linq;
using ValdeZa.SpeechExec.Recognition.Adaptation;
using ValdeZa.SpeechExec.Recognition.Data;
using Xunit;

namespace ValdeZa.SpeechExec.Recognition.Tests
{
    /// <summary>
    /// The words of a document that the open profile's vocabulary lacks are found, and added to it.
    /// </summary>
    public class AdaptationExecutorTests : DragonStandIn
    {
        [Fact]
        public void UnknownWordsOfATextAreFoundAndAdded()
        {
            File.WriteAllText(Path.Combine(UserPath, "General", "vocabulary.txt"), "the\npatient\nhas\na\n");
            OpenProfile();
            var executor = new AdaptationExecutor();
            var progress = new System.Collections.Generic.List<int>();

            string[] unknown = executor.GetUnknownWordsForCurrentProfile("The patient has a meniscus tear, tear!");
            Assert.Equal(new[] { "meniscus", "tear", "tear" }, unknown);

            executor.AddUnknownWordsToCurrentProfile(unknown, e => progress.Add(e.ProgressPercentage));

            Assert.Empty(executor.GetUnknownWordsForCurrentProfile("The patient has a meniscus tear"));
            Assert.Equal(new[] { 0, 33, 66, 100 }, progress);
            // Words already known by the time they are analyzed are not added twice.
            Assert.Single(File.ReadAllLines(Path.Combine(UserPath, "General", "vocabulary.txt")).Where(x => x == "tear"));
        }

        [Fact]
        public void WithoutAnOpenProfileNoWordsCanBeAnalyzed()
        {
            Assert.ThrowsAny<System.Exception>(() => new AdaptationExecutor().GetUnknownWordsForCurrentProfile("text"));
        }
    }
}
