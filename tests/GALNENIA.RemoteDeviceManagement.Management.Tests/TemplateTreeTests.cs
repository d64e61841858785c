/*
 * Loads a PRDM2Config holding four templates into TemplateConfigurationViewModel and checks the
 * tree it builds: categories at the top, device types (LFH) below them and templates as leaves.
 * Templates must sort by name under their LFH. Deleted rows must be skipped while their device
 * type stays in the tree, and no LFH may appear twice.
 */
using System.Linq;
using GALNENIA.RemoteDeviceManagement.Common;
using GALNENIA.RemoteDeviceManagement.ManagementConsole;
using Xunit;

namespace GALNENIA.RemoteDeviceManagement.Management.Tests
{
    /// <summary>The templates tree of the configuration page: category, device type (LFH), template.</summary>
    public class TemplateTreeTests
    {
        [Fact]
        public void Load_PutsEachTemplateUnderItsDeviceType_AndLeavesOutDeletedOnes()
        {
            var ds = new PRDM2Config();
            void Add(int id, string name, int lfh)
            {
                var row = ds.Template.NewTemplateRow();
                row.Id = id;
                row.Name = name;
                row.LFH = lfh;
                ds.Template.AddTemplateRow(row);
            }
            Add(1, "Ward B", 8000);
            Add(2, "Ward A", 8000);
            Add(3, "Radiology", 3700);
            Add(4, "Old", 8200);
            // AcceptChanges first makes row 4 Unchanged, so Delete marks it Deleted instead of
            // detaching it as it would an Added row; Load must then skip it.
            ds.AcceptChanges();
            ds.Template.FindById(4).Delete();

            var vm = new TemplateConfigurationViewModel();
            vm.Load(ds);

            // SelectMany flattens the category level, because the checks concern only the device
            // nodes.
            var devices = vm.TreeItems.SelectMany(c => c.Subitems).Cast<TemplateConfigurationTreeDeviceItem>().ToList();
            Assert.Equal(new[] { "Ward A", "Ward B" }, devices.Single(d => d.LFH == 8000).Subitems.Select(t => t.Title));
            Assert.Equal(new[] { 3 }, devices.Single(d => d.LFH == 3700).Subitems.Cast<TemplateConfigurationTreeTemplateItem>().Select(t => t.Id));
            Assert.Empty(devices.Single(d => d.LFH == 8200).Subitems);
            // every device type a template can be made for stands once in the tree
            Assert.Equal(devices.Count, devices.Select(d => d.LFH).Distinct().Count());
        }
    }
}
