// Stand-in for Aspen Plus's AspenTech.AspenPlus.Infrastructure assembly: the ribbon plot-wizard contracts.
// Aspen Plus does not run here; the example program plays the host through these interfaces.
using System;
using System.Collections.Generic;
using System.Drawing;

namespace AspenTech.AspenPlus.Infrastructure
{
    public enum ERROR_CODE { SYNTAX_ERROR = 1 }

    public enum RibbonControlType { None, rbNone = None, Option, rbDropdown = Option, Button, ColorPicker }

    // Put on the plug-in's module class; names the manager type the host creates.
    [AttributeUsage(AttributeTargets.Class)]
    public class RibbonPlotWizardMgrAttribute : Attribute
    {
        public RibbonPlotWizardMgrAttribute(string progId, Type mgrType)
        {
            ProgId = progId;
            MgrType = mgrType;
        }

        public string ProgId { get; }
        public Type MgrType { get; }
    }

    public interface IRibbonPlotWizardMgr
    {
        long SupportedPlotTypes(ref List<string> lsTagIds);
        long GetPlotType(string sTagId, ref IRibbonPlotWizardType plwType);
        void SetContext(object oAllDataArray, ref object oWizard);
        void ShowInputDialog(string sPlotName);
    }

    public interface IRibbonPlotWizardType
    {
        string TooltipContentForRibbonItem { get; }
        string TooltipHeaderForRibbonItem { get; }
        string TagID { get; set; }
        string Name { get; set; }
        object WizardPlot { get; set; }
        object CxsNode { get; set; }
        Image ImageIcon { get; }
        bool HasInputDialog { get; }
        string HelpFile { get; }
        long HelpID { get; }
        List<string> SupportedDataFields { get; }
        List<string> SupportedStyleFields { get; }
        bool CheckDataOnly { get; set; }
        List<string> FieldDataOptionList(string sFieldName);
        void GetFieldData(string sFieldName, ref string sCurrentVal);
        void SetFieldData(string sFieldName, string sValue);
        void ShowInputDialog();
        RibbonControlType GetFieldCtrlType(string sField);
        void GetFieldStyle(string sFieldName, ref string sCurrentVal);
        void SetFieldStyle(string sFieldName, string sValue);
        void GetConfigData(ref string sConfigValue);
        void SetConfigData(string sValue);
        void Context(object oAllDataArray, ref object HWizardPlot, ref int ierror);
        void UpdateWizardData();
    }
}
