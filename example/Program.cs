// The host's part: plays Aspen Plus for the WpfPLDataNIST plug-in, as the host runs it (see README.md).
// Usage: AspenPlusHost.exe DATA.json [TAG [FIELD=VALUE ...]]
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Web.Script.Serialization;
using AspenTech.AspenPlus.Happ;
using AspenTech.AspenPlus.Infrastructure;
using WpfPlotWizardsHelper;

static class Program
{
    static int Main(string[] args)
    {
        if (args.Length == 0)
        {
            Console.Error.WriteLine("usage: AspenPlusHost.exe DATA.json [TAG [FIELD=VALUE ...]]");
            return 2;
        }
        // JavaScriptSerializer turns JSON arrays into object[] and objects into dictionaries.
        // ToArrayList replaces every nested object[] with an ArrayList. A data file whose top
        // level is not an array makes this cast throw InvalidCastException.
        var data = (ArrayList)ToArrayList(new JavaScriptSerializer().DeserializeObject(File.ReadAllText(args[0])));

        // Find the plug-in's module and create the manager its attribute names
        Type module = Assembly.Load("WpfPLDataNIST").GetTypes().First(t => t.IsSubclassOf(typeof(PlotModuleBase)));
        // The module is constructed, but the instance is not kept. Only its type is used
        // afterwards, to read the attribute that names the manager type.
        Activator.CreateInstance(module);
        var attribute = module.GetCustomAttribute<RibbonPlotWizardMgrAttribute>();
        var manager = (IRibbonPlotWizardMgr)Activator.CreateInstance(attribute.MgrType);
        object wizard = new CHWizardPlot();
        // The wizard goes in by ref, so the manager may swap it for another object. The later cast
        // to IHWizardPlot reads whatever object is left in the variable.
        manager.SetContext(data, ref wizard);

        // With only the data file given, the program prints each supported tag with its tooltip
        // header and content, then stops.
        if (args.Length == 1)
        {
            var tags = new List<string>();
            manager.SupportedPlotTypes(ref tags);
            foreach (string tag in tags)
            {
                IRibbonPlotWizardType type = null;
                manager.GetPlotType(tag, ref type);
                Console.WriteLine($"{tag}: {type.TooltipHeaderForRibbonItem} - {type.TooltipContentForRibbonItem}");
            }
            return 0;
        }

        IRibbonPlotWizardType plot = null;
        manager.GetPlotType(args[1], ref plot);
        if (plot == null)
        {
            Console.WriteLine($"Unknown plot type: {args[1]}");
            return 1;
        }
        int error = 0;
        // A nonzero error means the plot type rejected these data. Field values are applied only
        // after this check passes.
        plot.Context(data, ref wizard, ref error);
        if (error != 0)
        {
            Console.WriteLine($"{args[1]} does not fit these data (error {error})");
            return 1;
        }
        foreach (string field in args.Skip(2))
        {
            // The split keeps at most two parts, so "Unit=a=b" becomes name "Unit" and value
            // "a=b".
            string[] nameValue = field.Split(new[] { '=' }, 2);
            plot.SetFieldData(nameValue[0], nameValue[1]);
        }
        // This runs after every field is set, so that the PlotVal read below reflects the chosen
        // field values.
        plot.UpdateWizardData();

        HPlotVal plotVal = ((IHWizardPlot)wizard).PlotVal;
        Console.WriteLine($"Help: {plot.HelpFile} #{plot.HelpID}");
        Console.WriteLine($"Icon: {plot.ImageIcon.Width}x{plot.ImageIcon.Height}");
        foreach (string field in plot.SupportedDataFields)
        {
            string value = null;
            plot.GetFieldData(field, ref value);
            Console.WriteLine($"Field {field} = {value} [{string.Join(", ", plot.FieldDataOptionList(field))}]");
        }
        Console.WriteLine($"Title: {plotVal.Title}");
        Console.WriteLine($"X axis: {plotVal.XAxisTitle}");
        Console.WriteLine($"Y axis: {plotVal.YAxisTitle}");
        foreach (var curve in plotVal.Curves)
        {
            Console.WriteLine($"Curve {curve.Key}: {curve.Value.Label} ({curve.Value.Style})");
            // Each point prints as key:(x, y), with both values in G6 format, so 0.123456789 shows
            // as 0.123457.
            Console.WriteLine("  " + string.Join(" ", curve.Value.Points.Select(p => $"{p.Key}:({p.Value[0]:G6}, {p.Value[1]:G6})")));
        }
        return 0;
    }

    // JSON arrays become ArrayList, as the host hands the data array in
    static object ToArrayList(object value)
    {
        // The method recurses into every element, so arrays nested at any depth become ArrayLists.
        // Values that are not arrays are returned unchanged.
        return value is object[] items ? new ArrayList(items.Select(ToArrayList).ToArray()) : value;
    }
}
