/*
 * Declares the NIST data plot module, whose attribute ties it to RibbonPlotWizardMgr; it adds no
 * members.
 */
using AspenTech.AspenPlus.Infrastructure;
using WpfPlotWizardsHelper;

namespace WpfPLDataNIST
{
    [RibbonPlotWizardMgrAttribute("WpfPLDATANIST.RibbonPlotWizardMgr", typeof(RibbonPlotWizardMgr))]
    public class DataNISTPlotWizardModule : PlotModuleBase
    {
        public DataNISTPlotWizardModule() : base()
        {

        }
    }
}
