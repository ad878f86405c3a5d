// Stand-in for Aspen Plus's WpfPlotWizardsHelper assembly: the wizard plot bases and the plug-in module base.
// Aspen Plus does not run here.
namespace WpfPlotWizardsHelper
{
    public enum WizardPlotBasisTypes { TempXY = 1, PresXY, TempX, PresX, YvsX, TempXX, PresXX, PropvsX, PropvsTemp, SinglePropvsTemp }

    // The host looks for the subclass that carries RibbonPlotWizardMgrAttribute.
    public class PlotModuleBase
    {
    }
}
