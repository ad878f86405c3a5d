/*
 * Holds the plug-in's display text as string constants in one static class: ribbon tooltip headers
 * and bodies, plot titles, curve labels and axis titles. Entries containing {0} or {1} are
 * composite format strings to be filled through a formatting call such as string.Format; entries
 * without them can be shown as written. Because each is const, its value is copied into any
 * assembly that reads it at that assembly's compile time. A changed text therefore appears only
 * after those callers are rebuilt.
 */
namespace AspenTech.AspenPlus.Localization.WpfPlotWizards
{
    // The plug-in's display strings
    public static class WpfPLDataResources
    {
        /// <summary>
        /// These curve labels have no format item, so they need no arguments.
        /// </summary>
        public const string Calc_curve = "Calculated curve";
        public const string Calc_curve_bubble = "Calculated bubble curve";
        public const string Calc_curve_dew = "Calculated dew curve";
        /// <summary>
        /// Takes one argument, placed before the suffix: string.Format(Comp_ID_vsT_Title, "gamma")
        /// yields "gamma vs T".
        /// </summary>
        public const string Comp_ID_vsT_Title = "{0} vs T";
        public const string Comp_ID_vsx_Title = "{0} vs x";
        /// <summary>
        /// Like the other P- and T- titles around it, this takes one argument after the prefix:
        /// string.Format(Comp_P_XY_Title, "A/B") gives "P-xy for A/B".
        /// </summary>
        public const string Comp_P_XX_Title = "P-xx for {0}";
        public const string Comp_P_XY_Title = "P-xy for {0}";
        public const string Comp_P_X_Title = "P-x for {0}";
        public const string Comp_Property_vsT_Title = "Property vs T";
        public const string Comp_Property_vsx_Title = "Property vs x";
        public const string Comp_T_XX_Title = "T-xx for {0}";
        public const string Comp_T_XY_Title = "T-xy for {0}";
        public const string Comp_T_X_Title = "T-x for {0}";
        /// <summary>
        /// Unlike the neighbouring composition titles, this has no placeholder, so any argument
        /// passed with it is dropped.
        /// </summary>
        public const string Comp_yvsx_Title = "y-x diagram";
        public const string Component1_Title = "Component 1";
        public const string Component2_Title = "Component 2";
        public const string Component3_Title = "Component 3";
        public const string Component_Title = "Component";
        /// <summary>
        /// Each consistency-test title takes one argument in {0}. Calling string.Format with no
        /// argument throws FormatException, while surplus arguments are ignored.
        /// </summary>
        public const string ConsistencyTest_EOS_Deviation_Title = "EOS test deviations for {0}";
        public const string ConsistencyTest_EOS_Title = "EOS test for {0}";
        public const string ConsistencyTest_Endpoint_Title = "Endpoint test for {0}";
        public const string ConsistencyTest_Herington_Title = "Herington test for {0}";
        public const string ConsistencyTest_Infi_Dilution_Title = "Infinite dilution test for {0}";
        public const string ConsistencyTest_Point_Title = "Point test for {0}";
        public const string ConsistencyTest_VanNess_Deviation_Title = "Van Ness test deviations for {0}";
        public const string ConsistencyTest_VanNess_Title = "Van Ness test for {0}";
        /// <summary>
        /// The percent signs are literal text, not format items, so these can be shown as written
        /// or passed through string.Format unchanged.
        /// </summary>
        public const string DP_P_Percentage = "dP/P (%)";
        public const string DY_Percentage = "dy (%)";
        public const string Deviation = "Deviation";
        public const string Endpoint = "Endpoint";
        public const string Expt_data_bubble = "Experimental data (bubble)";
        public const string Expt_data_dew = "Experimental data (dew)";
        public const string Expt_points = "Experimental points";
        public const string GE_RT_x1_x2_data = "GE/RTx1x2 data";
        public const string GE_RT_x1_x2_curve = "GE/RTx1x2 curve";
        public const string MoleFraction = "Mole fraction";
        public const string NistLiquidVaporMoleFraction = "Liquid/vapor mole fraction";
        public const string Property_Title = "Property";
        public const string PureVaporPressure = "Pure component vapor pressure";
        /// <summary>
        /// The tooltip bodies contain no braces, so none of them expects arguments.
        /// </summary>
        public const string TooltipContentForRibbonItem_EOS = "Plot the equation of state consistency test.";
        public const string TooltipContentForRibbonItem_EOS_Deviation = "Plot the deviations of the equation of state consistency test.";
        public const string TooltipContentForRibbonItem_Endpoint = "Plot the endpoint consistency test.";
        public const string TooltipContentForRibbonItem_Herington = "Plot the Herington area consistency test.";
        public const string TooltipContentForRibbonItem_InfiniteDilution = "Plot the infinite dilution consistency test.";
        public const string TooltipContentForRibbonItem_PX = "Plot pressure against liquid mole fraction.";
        public const string TooltipContentForRibbonItem_PXX = "Plot pressure against the mole fractions of two liquid phases.";
        public const string TooltipContentForRibbonItem_PXY = "Plot pressure against liquid and vapor mole fractions.";
        public const string TooltipContentForRibbonItem_Point = "Plot the point consistency test.";
        public const string TooltipContentForRibbonItem_PropT = "Plot a property against temperature.";
        public const string TooltipContentForRibbonItem_PropX = "Plot a property against mole fraction.";
        public const string TooltipContentForRibbonItem_TX = "Plot temperature against liquid mole fraction.";
        public const string TooltipContentForRibbonItem_TXX = "Plot temperature against the mole fractions of two liquid phases.";
        public const string TooltipContentForRibbonItem_TXY = "Plot temperature against liquid and vapor mole fractions.";
        public const string TooltipContentForRibbonItem_Triangular = "Plot ternary data on a triangular diagram.";
        public const string TooltipContentForRibbonItem_VanNess = "Plot the Van Ness consistency test.";
        public const string TooltipContentForRibbonItem_VanNessDeviation = "Plot the deviations of the Van Ness consistency test.";
        public const string TooltipContentForRibbonItem_YX = "Plot vapor mole fraction against liquid mole fraction.";
        /// <summary>
        /// Header constants exist here for only some ribbon items. Their suffix case differs
        /// between entries (EOSDEV and VANNDEV against Endpoint and Point), and C# names are
        /// case-sensitive, so callers must match each spelling exactly.
        /// </summary>
        public const string TooltipHeaderForRibbonItem_EOSDEV = "EOS deviations";
        public const string TooltipHeaderForRibbonItem_Endpoint = "Endpoint";
        public const string TooltipHeaderForRibbonItem_InfiniteDilution = "Infinite dilution";
        public const string TooltipHeaderForRibbonItem_Point = "Point";
        public const string TooltipHeaderForRibbonItem_PropT = "Property-T";
        public const string TooltipHeaderForRibbonItem_PropX = "Property-x";
        public const string TooltipHeaderForRibbonItem_Triangular = "Triangular";
        public const string TooltipHeaderForRibbonItem_VANNDEV = "Van Ness deviations";
        public const string TriangularTitle = "Triangular diagram";
        /// <summary>
        /// Plain label with no placeholder.
        /// </summary>
        public const string Zeroline = "Zero line";
        public const string ln_Gamma1_curve = "ln gamma1 curve";
        public const string ln_Gamma1_data = "ln gamma1 data";
        public const string ln_Gamma2_curve = "ln gamma2 curve";
        public const string ln_Gamma2_data = "ln gamma2 data";

        // Curve labels and axis titles
        public const string Curve_X = "x {0}";
        /// <summary>
        /// Each curve label takes one argument after a fixed prefix and a space:
        /// string.Format(Curve_Y, "water") yields "y water".
        /// </summary>
        public const string Curve_Y = "y {0}";
        public const string Curve_X2 = "x2 {0}";
        /// <summary>
        /// Takes two arguments joined by a space: string.Format(Composition_Axis_Title, "Mole
        /// fraction", "A") gives "Mole fraction A". Supplying only one argument throws
        /// FormatException.
        /// </summary>
        public const string Composition_Axis_Title = "{0} {1}";
        public const string VaporMoleFraction_Axis_Title = "Vapor mole fraction {0}";
        /// <summary>
        /// The argument lands inside the parentheses: string.Format(Temperature_Axis_Title, "K")
        /// gives "Temperature (K)". Pressure_Axis_Title follows the same pattern.
        /// </summary>
        public const string Temperature_Axis_Title = "Temperature ({0})";
        public const string Pressure_Axis_Title = "Pressure ({0})";
        /// <summary>
        /// Takes two arguments, the second in parentheses: ("Density", "kg/m3") yields "Density
        /// (kg/m3)".
        /// </summary>
        public const string Property_Axis_Title = "{0} ({1})";
        /// <summary>
        /// No placeholder. Gamma is spelled out in plain letters.
        /// </summary>
        public const string LnGamma12_Axis_Title = "ln(gamma1/gamma2)";
        public const string LnGamma_Axis_Title = "ln gamma";
        /// <summary>
        /// The unit is fixed inside this text, unlike the temperature and pressure titles, which
        /// take it as an argument.
        /// </summary>
        public const string Deviation_Axis_Title = "Deviation (%)";
    }
}
