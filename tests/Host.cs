/*
 * Drives the plug-in as Aspen Plus would: it reads RibbonPlotWizardMgrAttribute from
 * DataNISTPlotWizardModule, creates the named manager by reflection and hands it the data array
 * and a CHWizardPlot. Supported returns the tags the manager offers. Draw resolves one tag and
 * then calls Context, SetFieldData and UpdateWizardData in that order before returning the stub
 * plot. Vle and Consistency build the ten-entry arrays that the tests pass to both.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using AspenTech.AspenPlus.Happ;
using AspenTech.AspenPlus.Infrastructure;
using WpfPLDataNIST;
using Xunit;

// RibbonPlotWizardMgr keeps its plot types in a static list
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Drives the plug-in as the host does: module attribute, manager, plot type
static class Host
{
    /// <summary>
    /// Nested calls build the host's jagged data arrays, and null items are kept as entries, which
    /// Consistency and the Prop-T test rely on.
    /// </summary>
    public static ArrayList L(params object[] items) => new ArrayList(items);

    /// <summary>
    /// Throws if the module lacks the attribute or if MgrType does not implement
    /// IRibbonPlotWizardMgr.
    /// </summary>
    public static IRibbonPlotWizardMgr Manager(ArrayList data, CHWizardPlot wizard)
    {
        var attribute = typeof(DataNISTPlotWizardModule).GetCustomAttribute<RibbonPlotWizardMgrAttribute>();
        var manager = (IRibbonPlotWizardMgr)Activator.CreateInstance(attribute.MgrType);
        // SetContext takes the wizard by ref as object, so it goes through a local, and anything
        // written back is ignored; callers read the CHWizardPlot they passed in.
        object oWizard = wizard;
        manager.SetContext(data, ref oWizard);
        return manager;
    }

    /// <summary>
    /// Uses a fresh wizard because only the returned tags matter here.
    /// </summary>
    public static List<string> Supported(ArrayList data)
    {
        var tags = new List<string>();
        Manager(data, new CHWizardPlot()).SupportedPlotTypes(ref tags);
        return tags;
    }

    /// <summary>
    /// The fields are name/value pairs, so ("Component", "toluene") makes one SetFieldData call; an
    /// odd count throws, and an unknown tag leaves type null, so the Context call throws.
    /// </summary>
    public static HPlotVal Draw(ArrayList data, string tag, params string[] fields)
    {
        var wizard = new CHWizardPlot();
        IRibbonPlotWizardType type = null;
        Manager(data, wizard).GetPlotType(tag, ref type);
        object oWizard = wizard;
        int error = 0;
        type.Context(data, ref oWizard, ref error);
        // Context must report error 0 before any field is set.
        Assert.Equal(0, error);
        for (int i = 0; i < fields.Length; i += 2)
            type.SetFieldData(fields[i], fields[i + 1]);
        type.UpdateWizardData();
        // Returns the values of the wizard created here, which UpdateWizardData is expected to
        // have filled.
        return wizard.PlotVal;
    }

    // Binary VLE: entry 0 pressures, 1 x, 2 T, 3 y
    public static ArrayList Vle(ArrayList y = null) => L(
        L(40000.0, 70000.0, 95000.0), L(0.2, 0.5, 0.8), L(370.0, 362.0, 356.0), y ?? L(0.3, 0.6, 0.9),
        "benzene", "toluene", "Binary VLE", "N/sqm", "VLE node", 1);

    // Consistency-test results: entry 0 the 26 result lists, 9 the TempOrPres flag
    public static ArrayList Consistency(int flag, int withoutResult = -1)
    {
        // The list index is the result slot; for example, withoutResult: 0 sets slot 0, the
        // Herington list, to null.
        ArrayList results = L(
            L(0.5, 0.0, -0.5), L(0.9, 0.8, 0.7),                                 // 0-1 Herington
            L(372.0, 360.0), L(35000.0, 100000.0), L(0.0, 1.0), L(0.0, 1.0),   // 2-5 Van Ness calc
            L(0.3, 0.6, 0.9),                                                  // 6 Van Ness y expt
            L(0.4, 0.2, 0.05), L(0.02, 0.15, 0.35),                            // 7-8 ln gamma expt
            L(0.41, 0.2, 0.05), L(0.02, 0.16, 0.35), L(0.52, 0.1, -0.4),       // 9-11 point calc
            L(0.6, 0.3), L(0.0, 0.6), L(0.6, 0.6),                             // 12-14 infinite dilution calc
            L(373.0, 361.0), L(36000.0, 99000.0), L(0.0, 1.0), L(0.0, 1.0),    // 15-18 EOS calc
            L(0.31, 0.61, 0.91), L(0.3, 0.6, 0.9),                             // 19 EOS y, 20 endpoint y
            L(353.3, -1.0, 383.8, 383.5),                                      // 21 endpoints
            L(0.5, -0.3, 0.2), L(1.0, -0.5, 0.3), L(0.6, -0.2, 0.1), L(0.8, -0.4, 0.2)); // 22-25 deviations
        // The default of -1 leaves every slot filled.
        if (withoutResult >= 0)
            results[withoutResult] = null;
        // Entries 1 to 3 hold x, T and P; only the first component is named, and the second name,
        // property and units are null. Entry 9 is the flag, 2 for isobaric or 3 for isothermal per
        // TempOrPres.
        return L(results, L(0.2, 0.5, 0.8), L(370.0, 362.0, 356.0), L(40000.0, 70000.0, 95000.0),
            "benzene", null, null, null, "TDE node", flag);
    }
}
