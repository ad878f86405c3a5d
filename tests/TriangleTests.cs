/*
 * Checks the Triangle plot type on binary VLE data, calling it directly rather than through the
 * manager. After Context and UpdateWizardData, the title must read "Triangular diagram", the
 * curves must be empty and HAS_DATA must be set.
 */
using AspenTech.AspenPlus.Happ;
using AspenTech.AspenPlus.Infrastructure;
using WpfPLDataNIST;
using Xunit;
using static Host;

public class TriangleTests
{
    [Fact]
    public void BinaryDataKeepTheTitleDrawNothingAndReportNoData()
    {
        IRibbonPlotWizardType triangle = new Triangle();
        var wizard = new CHWizardPlot();
        // Creates curve 0 in advance, so Assert.Empty shows that existing curves are removed.
        wizard.PlotVal.set_Label(0, "old curve");
        object oWizard = wizard;
        int error = 0;
        triangle.Context(Vle(), ref oWizard, ref error);
        triangle.UpdateWizardData();
        Assert.Equal("Triangular diagram", wizard.PlotVal.Title);
        Assert.Empty(wizard.PlotVal.Curves);
        // The stub's get_ErrorStatus gives false for a status never set, so this passes only if
        // HAS_DATA was set to true.
        Assert.True(wizard.get_ErrorStatus((int)ERRORSTATUS.HAS_DATA));
    }
}
