/*
 * Checks the manager that the module attribute leads to. Each of the 17 tags must resolve to a
 * plot type with its own nonzero wizard basis. The tags offered depend on the data array, and an
 * unknown tag gives null. Each offered type needs tooltip text, a 16-pixel-wide icon and the same
 * help file and id.
 */
using System.Collections.Generic;
using System.Linq;
using AspenTech.AspenPlus.Happ;
using AspenTech.AspenPlus.Infrastructure;
using Xunit;
using static Host;

public class ManagerTests
{
    static readonly string[] CompTags = { "T-xy", "P-xy", "T-x", "P-x", "y-x", "T-xx", "P-xx", "Prop-x", "Prop-T" };
    static readonly string[] ConsistencyTags = { "Herington", "VanNess", "Point", "Infinite", "EOS", "Endpoint", "VanNDev", "EOSDev" };

    [Fact]
    public void ModuleLeadsToManagerWithSeventeenTagsFromDatapwr()
    {
        var wizard = new CHWizardPlot();
        // One wizard is shared, and its basis is read after each GetPlotType, so the test expects
        // that call to set the basis on the wizard given to SetContext.
        var manager = Manager(Vle(), wizard);
        var bases = new HashSet<int>();
        foreach (string tag in CompTags.Concat(ConsistencyTags))
        {
            IRibbonPlotWizardType type = null;
            manager.GetPlotType(tag, ref type);
            Assert.NotNull(type);
            bases.Add(wizard.basis);
        }
        // Seventeen distinct values mean no two tags share a basis, and since CHWizardPlot starts
        // at 0, leaving out 0 shows that every call set the basis.
        Assert.Equal(17, bases.Count);
        Assert.DoesNotContain(0, bases);
    }

    [Fact]
    public void SupportedPlotTypesFollowTheData()
    {
        // Binary VLE offers the five VLE types in this order, and the consistency array offers all
        // eight tests in tag order.
        Assert.Equal(new[] { "T-xy", "P-xy", "T-x", "P-x", "y-x" }, Supported(Vle()));
        Assert.Equal(ConsistencyTags, Supported(Consistency(2)));
    }

    [Fact]
    public void UnknownTagLeavesPlotTypeNull()
    {
        IRibbonPlotWizardType type = null;
        // "Ternary" is not one of the 17 tags.
        Manager(Vle(), new CHWizardPlot()).GetPlotType("Ternary", ref type);
        Assert.Null(type);
    }

    [Fact]
    public void EachSupportedTypeHasTooltipIconAndHelp()
    {
        // Consistency(3) covers the isothermal case next to the VLE data.
        foreach (var data in new[] { Vle(), Consistency(3) })
        {
            var manager = Manager(data, new CHWizardPlot());
            var tags = new List<string>();
            manager.SupportedPlotTypes(ref tags);
            foreach (string tag in tags)
            {
                IRibbonPlotWizardType type = null;
                manager.GetPlotType(tag, ref type);
                Assert.False(string.IsNullOrEmpty(type.TooltipHeaderForRibbonItem), tag);
                Assert.False(string.IsNullOrEmpty(type.TooltipContentForRibbonItem), tag);
                Assert.Equal(16, type.ImageIcon.Width);
                Assert.Equal("PlotWiz.hlp", type.HelpFile);
                Assert.Equal(108, type.HelpID);
            }
        }
    }
}
