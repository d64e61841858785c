/*
 * Tests ObjectFactory's static registry of instances kept by type. Clear runs first and last
 * because the registry is shared by the whole process.
 */
using System.Text;
using ValdeZa.SpeechExec.Core;
using Xunit;

namespace ValdeZa.SpeechExec.Core.Tests
{
    public class ObjectFactoryTests
    {
        [Fact]
        public void RegistersHandsOutAndForgetsInstances()
        {
            ObjectFactory.Clear();
            var registered = new StringBuilder("registered");
            ObjectFactory.RegisterInstance(registered);

            Assert.True(ObjectFactory.ContainsInstance<StringBuilder>());
            Assert.Same(registered, ObjectFactory.GetInstance<StringBuilder>(false));

            ObjectFactory.UnregisterInstance(registered);
            Assert.False(ObjectFactory.ContainsInstance<StringBuilder>());

            // Not registered: a new object is built from the constructor arguments, and kept only when asked.
            var built = ObjectFactory.GetInstance<StringBuilder>(false, "built");
            Assert.Equal("built", built.ToString());
            Assert.False(ObjectFactory.ContainsInstance<StringBuilder>());
            var kept = ObjectFactory.GetInstance<StringBuilder>(true, "kept");
            // Once an object is kept, it is returned on later requests and the new constructor
            // arguments are ignored.
            Assert.Same(kept, ObjectFactory.GetInstance<StringBuilder>(false, "other"));

            ObjectFactory.Clear();
            // The Type overload of ContainsInstance sees the same registry as the generic one.
            Assert.False(ObjectFactory.ContainsInstance(typeof(StringBuilder)));
        }
    }
}
