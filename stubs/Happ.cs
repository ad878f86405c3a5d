// Stand-in for Aspen Plus's AspenTech.AspenPlus.Happ assembly: the host's data tree and its wizard plot.
// Aspen Plus does not run here; CHWizardPlot keeps in memory all that a plot type sets on it.
using System.Collections.Generic;

namespace AspenTech.AspenPlus.Happ
{
    public enum CurveStyles { CurveXYStyle, CurveSquarefilledStyle }

    public enum ERRORSTATUS { HAS_DATA }

    // A node of the host's data tree; the plug-in only asks it, nothing here creates one.
    public interface IHNode
    {
        IHNode FindNode(string path);
        string this[object location] { get; }
        IHNodeElements Elements { get; }
    }

    public interface IHNodeElements
    {
        int Count { get; }
        int this[int dimension] { get; }
        string get_Label(int dimension, int location, object location2 = null);
    }

    public interface IHWizardPlot
    {
        int basis { get; set; }
        HPlotVal PlotVal { get; }
        void RemoveAllDependentVariable();
        void set_ErrorStatus(int status, bool value);
    }

    public class CHWizardPlot : IHWizardPlot
    {
        private readonly Dictionary<int, bool> _errorStatus = new Dictionary<int, bool>();

        public int basis { get; set; }
        public HPlotVal PlotVal { get; } = new HPlotVal();
        public void RemoveAllDependentVariable() => PlotVal.Curves.Clear();
        public void set_ErrorStatus(int status, bool value) => _errorStatus[status] = value;
        public bool get_ErrorStatus(int status) => _errorStatus.TryGetValue(status, out bool value) && value;
    }

    // The plot's values: its titles and curves. Points may be set past NPoints and with gaps in their index.
    public class HPlotVal
    {
        public string Title { get; set; }
        public string XAxisTitle { get; set; }
        public string YAxisTitle { get; set; }
        public int NVariables { get; set; }
        public int NXVariables { get; set; }
        public int NPoints { get; set; }
        public SortedDictionary<int, Curve> Curves { get; } = new SortedDictionary<int, Curve>();

        public void set_Label(int variable, string label) => CurveAt(variable).Label = label;
        public void set_CurveStyle(int variable, CurveStyles style) => CurveAt(variable).Style = style;
        public void set_XData(int variable, int point, int xVariable, double x) => PointAt(variable, point)[0] = x;
        public void set_YData(int variable, int point, int xVariable, double y) => PointAt(variable, point)[1] = y;

        private Curve CurveAt(int variable)
        {
            if (!Curves.TryGetValue(variable, out Curve curve))
                Curves[variable] = curve = new Curve();
            return curve;
        }

        private double[] PointAt(int variable, int point)
        {
            Curve curve = CurveAt(variable);
            if (!curve.Points.TryGetValue(point, out double[] xy))
                curve.Points[point] = xy = new[] { double.NaN, double.NaN };
            return xy;
        }
    }

    public class Curve
    {
        public string Label { get; set; }
        public CurveStyles Style { get; set; }
        // point index -> { x, y }
        public SortedDictionary<int, double[]> Points { get; } = new SortedDictionary<int, double[]>();
    }
}
