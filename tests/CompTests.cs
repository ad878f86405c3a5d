/*
 * Checks the composition plot types on binary VLE and LLE arrays, on an excess-property array and
 * on a pure-component array, all built with Host. Each test draws through Host.Draw and then reads
 * curve labels, styles, point coordinates and axis titles from the stub HPlotVal. Curves and
 * points there are keyed by index, so a missing key shows that a point was skipped.
 */
using System.Collections;
using System.Linq;
using AspenTech.AspenPlus.Happ;
using Xunit;
using static Host;

public class CompTests
{
    /// <summary>
    /// Returns the { x, y } pair of one point and throws KeyNotFoundException if that curve or
    /// point was never set, so a wrongly skipped point fails here.
    /// </summary>
    static double[] At(HPlotVal plot, int curve, int point) => plot.Curves[curve].Points[point];

    [Fact]
    public void TxyDrawsLiquidAndVapourAgainstTemperature()
    {
        HPlotVal plot = Draw(Vle(), "T-xy");
        Assert.Equal(new[] { "x benzene", "y benzene" }, plot.Curves.Values.Select(c => c.Label));
        Assert.Equal(CurveStyles.CurveSquarefilledStyle, plot.Curves[1].Style);
        // Point 1 of the liquid curve pairs x 0.5 (entry 1) with T 362.0 (entry 2), and the vapour
        // curve pairs y 0.6 (entry 3) with the same temperature.
        Assert.Equal(new[] { 0.5, 362.0 }, At(plot, 0, 1));
        Assert.Equal(new[] { 0.6, 362.0 }, At(plot, 1, 1));
        Assert.Equal("T-xy for benzene toluene", plot.Title);
        Assert.Equal("Mole fraction benzene", plot.XAxisTitle);
        Assert.Equal("Temperature (K)", plot.YAxisTitle);
        // Binary VLE pressures are entry 0
        Assert.Equal(new[] { 0.8, 95000.0 }, At(Draw(Vle(), "P-xy"), 0, 2));
    }

    [Fact]
    public void SecondComponentPlotsOneMinusTheMoleFractions()
    {
        // For the second component, point 0 is expected at { 1 - 0.2, 1 - 0.3 } = { 0.8, 0.7 };
        // rounding to 12 places keeps the check free of floating-point error in the subtraction.
        HPlotVal plot = Draw(Vle(), "y-x", "Component", "toluene");
        Assert.Equal(new[] { 0.8, 0.7 }, At(plot, 0, 0).Select(v => System.Math.Round(v, 12)));
        Assert.Equal("Mole fraction toluene", plot.XAxisTitle);
        Assert.Equal("Vapor mole fraction toluene", plot.YAxisTitle);
    }

    [Fact]
    public void MissingPointsAreLeftOut()
    {
        // A value of -1.0 marks a missing entry: y is missing at point 1 here, and the next line
        // removes x at point 2.
        ArrayList data = Vle(L(0.3, -1.0, 0.9));
        ((ArrayList)data[2])[2] = -1.0;
        HPlotVal plot = Draw(data, "T-xy");
        // The x curve keeps points 0 and 1, while the y curve keeps only point 0, so the test
        // expects a missing x to remove that point from both curves.
        Assert.Equal(new[] { 0, 1 }, plot.Curves[0].Points.Keys);
        Assert.Equal(new[] { 0 }, plot.Curves[1].Points.Keys);
    }

    [Fact]
    public void VleWithoutVapourDoesNotOfferTxy()
    {
        // With every y missing, the test expects only the x-only types; y-x is also dropped.
        Assert.Equal(new[] { "T-x", "P-x" }, Supported(Vle(L(-1.0, -1.0, -1.0))));
    }

    [Fact]
    public void TxxDrawsBothLiquidsAndPxxReadsEntry3()
    {
        // For LLE, entries 0 and 1 are the two liquid compositions, 2 temperatures and 3
        // pressures, and T-xy is not offered.
        ArrayList lle = L(L(0.95, 0.93, 0.9), L(0.02, 0.03, 0.05), L(293.15, 313.15, 333.15), L(101000.0, 102000.0, 103000.0),
            "water", "butanol", "Binary LLE", "", "LLE node", 1);
        Assert.Equal(new[] { "T-x", "P-x", "T-xx", "P-xx" }, Supported(lle));
        HPlotVal plot = Draw(lle, "T-xx");
        Assert.Equal(new[] { "x water", "x2 water" }, plot.Curves.Values.Select(c => c.Label));
        // The "x2" curve is expected to take its x from entry 0: point 1 is 0.93 at 313.15 K, and
        // in P-xx point 2 is 0.9 at 103000.
        Assert.Equal(new[] { 0.93, 313.15 }, At(plot, 1, 1));
        Assert.Equal(new[] { 0.9, 103000.0 }, At(Draw(lle, "P-xx"), 1, 2));
    }

    [Fact]
    public void PropXKeepsNegativeExcessEnthalpyButNotNegativeX()
    {
        // Entry 0 holds negative excess enthalpies and entry 1 holds x, with -1.0 at point 1.
        ArrayList he = L(L(-350.0, -520.0, -480.0), L(0.2, -1.0, 0.8), L(298.15, 298.15, 298.15), L(-1.0, -1.0, -1.0),
            "ethanol", "water", "Excess enthalpy", "J/mol", "HE node", 1);
        HPlotVal plot = Draw(he, "Prop-x");
        Assert.Equal("Excess enthalpy", plot.Curves[0].Label);
        // Point 1 is dropped for its missing x, but the negative property values at points 0 and 2
        // stay.
        Assert.Equal(new[] { 0, 2 }, plot.Curves[0].Points.Keys);
        Assert.Equal(new[] { 0.2, -350.0 }, At(plot, 0, 0));
        Assert.Equal("Excess enthalpy vs x", plot.Title);
        Assert.Equal("Excess enthalpy (J/mol)", plot.YAxisTitle);
    }

    [Fact]
    public void PropTUsesTheLastRunOfPureComponentData()
    {
        // Entries 0 and 2 are lists of runs, with null gaps between them, of property values and
        // temperatures.
        ArrayList pure = L(L(L(1.1, 1.2), null, L(0.79, 0.78), null), null, L(L(250.0, 260.0), null, L(290.0, 300.0), null), null,
            "ethanol", "ethanol", "Density", "g/cm3", "Density node", 0);
        Assert.Equal(new[] { "Prop-T" }, Supported(pure));
        HPlotVal plot = Draw(pure, "Prop-T");
        // Point 1 is expected at { 300.0, 0.78 }, the second value of the last run in both lists,
        // index 2.
        Assert.Equal(new[] { 300.0, 0.78 }, At(plot, 0, 1));
        Assert.Equal("Temperature (K)", plot.XAxisTitle);
        Assert.Equal("Density (g/cm3)", plot.YAxisTitle);
    }
}
