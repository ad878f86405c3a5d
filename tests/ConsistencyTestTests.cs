/*
 * Checks the eight consistency-test plot types against the result array from Host.Consistency. The
 * tests cover each test's curve labels with one traced point, the endpoint plot dropping curves
 * that have no values, axis titles switched by the TempOrPres flag, and a test not being offered
 * when its result slot is null.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using AspenTech.AspenPlus.Happ;
using Xunit;
using static Host;

public class ConsistencyTestTests
{
    /// <summary>
    /// Each row gives a tag, its labels joined by '|', and one curve and point whose x and y are
    /// checked to 9 places; for example, VanNDev curve 1 point 2 pairs x 0.8 (entry 1) with 0.2
    /// (slot 22), and EOS curve 3 point 1 pairs 1.0 (slot 18) with 361.0 (slot 15).
    /// </summary>
    [Theory]
    [InlineData("Herington", "Zero line|Experimental points|Calculated curve", 1, 0, 0.2, 0.5)]
    [InlineData("VanNess", "Experimental data (bubble)|Experimental data (dew)|Calculated bubble curve|Calculated dew curve", 1, 1, 0.6, 362.0)]
    [InlineData("Point", "Zero line|Deviation", 1, 0, 0.2, 2.0)]
    [InlineData("Infinite", "ln gamma1 data|ln gamma2 data|GE/RTx1x2 data|ln gamma1 curve|ln gamma2 curve|GE/RTx1x2 curve", 2, 1, 0.5, 0.7)]
    [InlineData("EOS", "Experimental data (bubble)|Experimental data (dew)|Calculated bubble curve|Calculated dew curve", 3, 1, 1.0, 361.0)]
    [InlineData("Endpoint", "Experimental data (bubble)|Experimental data (dew)|Endpoint|Pure component vapor pressure", 2, 0, 0.0, 383.5)]
    [InlineData("VanNDev", "Zero line|dP/P (%)|dy (%)", 1, 2, 0.8, 0.2)]
    [InlineData("EOSDev", "Zero line|dP/P (%)|dy (%)", 2, 0, 0.2, 0.8)]
    public void EachTestDrawsItsCurves(string tag, string labels, int curve, int point, double x, double y)
    {
        HPlotVal plot = Draw(Consistency(2), tag);
        Assert.Equal(labels.Split('|'), plot.Curves.Values.Select(c => c.Label));
        double[] xy = plot.Curves[curve].Points[point];
        Assert.Equal(x, xy[0], 9);
        Assert.Equal(y, xy[1], 9);
        // Entry 8 of the data holds "TDE node", and every title is expected to end with it.
        Assert.EndsWith("TDE node", plot.Title);
    }

    [Fact]
    public void EndpointLeavesOutOnlyTheCurvesWithoutValues()
    {
        ArrayList data = Consistency(2);
        ((ArrayList)data[0])[21] = L(353.3, 0.0, 383.8, 0.0);
        // Slot 21 now holds 353.3, 0, 383.8, 0, and the vapour-pressure curve moves to index 2
        // with its point at { 1.0, 353.3 }.
        HPlotVal plot = Draw(data, "Endpoint");
        Assert.Equal("Pure component vapor pressure", plot.Curves[2].Label);
        Assert.Equal(new[] { 1.0, 353.3 }, plot.Curves[2].Points[0]);
        Assert.Equal("Liquid/vapor mole fraction benzene", plot.XAxisTitle);
        ((ArrayList)data[0])[21] = L(0.0, -1.0, 0.0, 383.5);
        // With -1.0 in slot 21 index 1, the vapour-pressure curve is expected to disappear, which
        // leaves three curves.
        plot = Draw(data, "Endpoint");
        Assert.Equal(new[] { "Experimental data (bubble)", "Experimental data (dew)", "Endpoint" }, plot.Curves.Values.Select(c => c.Label));
        ((ArrayList)data[0])[20] = null;
        // Slot 20 is now null, so the dew curve is dropped and Endpoint moves up to curve 1 at {
        // 0.0, 383.5 }.
        plot = Draw(data, "Endpoint");
        Assert.Equal(new[] { "Experimental data (bubble)", "Endpoint" }, plot.Curves.Values.Select(c => c.Label));
        Assert.Equal(new[] { 0.0, 383.5 }, plot.Curves[1].Points[0]);
    }

    [Fact]
    public void AxisTitlesFollowTemperatureOrPressure()
    {
        // Flag 2 (TEMPERATURE) puts temperature on the y axis, and flag 3 gives pressure.
        HPlotVal isobaric = Draw(Consistency(2), "VanNess");
        Assert.Equal("Liquid/vapor mole fraction benzene", isobaric.XAxisTitle);
        Assert.Equal("Temperature (K)", isobaric.YAxisTitle);
        HPlotVal isothermal = Draw(Consistency(3), "VanNess");
        Assert.Equal("Pressure (N/sqm)", isothermal.YAxisTitle);
        // The isothermal bubble point 0 pairs x 0.2 with the pressure 40000.0 from entry 3.
        Assert.Equal(new[] { 0.2, 40000.0 }, isothermal.Curves[0].Points[0]);
        Assert.Equal("Deviation (%)", Draw(Consistency(2), "Point").YAxisTitle);
    }

    [Fact]
    public void TestWithoutResultsIsNotOffered()
    {
        // Slot 0, the Herington result, is null here, so Herington is not offered while the other
        // tests still are.
        List<string> tags = Supported(Consistency(2, withoutResult: 0));
        Assert.DoesNotContain("Herington", tags);
        Assert.Contains("VanNess", tags);
    }
}
