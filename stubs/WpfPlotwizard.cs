// Stand-in for Aspen Plus's WpfPlotwizard assembly: help of a plot type and the plot-wizard resource parser.
// Aspen Plus does not run here.
using System;
using System.Collections.Generic;
using System.IO;
using AspenTech.AspenPlus.Happ;

namespace WpfPlotwizard
{
    public class PlotwizardHelper
    {
        private readonly string _helpFileName;
        private readonly long _helpId;

        public PlotwizardHelper()
        {
        }

        public PlotwizardHelper(string helpFileName, long helpId)
        {
            _helpFileName = helpFileName;
            _helpId = helpId;
        }

        public string GetHelpFileName() => _helpFileName;
        public long GetHelpID() => _helpId;
    }

    public class PWRPlotType
    {
        public string TagId { get; set; }
        public int Basis { get; set; }
    }

    // Reads a plot-wizard resource: one plot type a line, its tag and its wizard plot basis, apart by blanks.
    public class PWRParser
    {
        public void ParsePwrFile(StreamReader reader, ref List<PWRPlotType> types)
        {
            string line;
            while ((line = reader.ReadLine()) != null)
            {
                string[] parts = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                if (parts.Length > 0)
                    types.Add(new PWRPlotType { TagId = parts[0], Basis = int.Parse(parts[1]) });
            }
        }

        public void FindPlotType(string tagId, ref List<PWRPlotType> types, ref PWRPlotType type)
        {
            type = types.Find(t => t.TagId == tagId);
        }

        public void FillDefaultPlotVal(PWRPlotType type, ref IHNode node, ref IHWizardPlot plot)
        {
            plot.basis = type.Basis;
        }
    }
}
