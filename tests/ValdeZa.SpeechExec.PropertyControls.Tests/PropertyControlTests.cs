/*
 * Exercises the property controls with two editable string properties, which Properties builds
 * fresh for each test. One test hosts the advanced control in a shown form and checks which
 * property gets selected. The other checks lookups by unique ID on the plain control.
 */
using System.Windows.Forms;
using ValdeZa.SpeechExec.Common.Property;
using ValdeZa.SpeechExec.Shared;
using Xunit;

namespace ValdeZa.SpeechExec.PropertyControls.Tests
{
    public class PropertyControlTests
    {
        private static PropertyColl Properties()
        {
            var coll = new PropertyColl();
            // The properties are added in this order, and the order decides which one is first
            // editable.
            coll.Add(new Property("AUTHOR", "Author", enBasicTypes.STRING) { Value = "Smith", Editable = true });
            coll.Add(new Property("WORKTYPE", "Worktype", enBasicTypes.STRING) { Value = "Letter", Editable = true });
            return coll;
        }

        [Fact]
        public void PropertiesThatAllSitOnTheStandardTabAreShown()
        {
            using (var form = new Form())
            {
                var control = new AdvPropertyControl { Dock = DockStyle.Fill };
                form.Controls.Add(control);
                form.Show();
                // The default view style is standard and advanced tabs; every property here is on tab 0.
                control.AddProperty(Properties());

                // AUTHOR is the first editable property added, so it is the one that gets
                // selected.
                control.SelectFirstEditableProperty();
                Assert.Equal("AUTHOR", control.SelectedProperty.UniqueID);
            }
        }

        [Fact]
        public void APropertyThatIsNotShownIsNull()
        {
            using (var control = new PropertyControl())
            {
                // Looking up an ID that was never added returns null, both before any properties
                // exist and after the collection has been added.
                Assert.Null(control.getProperty("PATH"));
                control.AddProperty(Properties());
                Assert.Equal("Smith", control.getProperty("AUTHOR").Value);
                Assert.Null(control.getProperty("PATH"));
            }
        }
    }
}
