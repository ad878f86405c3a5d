/*
 * Turns one data set, an ArrayList handed to Context, into composition or property plots on a
 * ribbon wizard plot. The plot's basis picks the kind: T-xy, P-xy, T-x, P-x, y-x, T-xx, P-xx,
 * property vs x, or property vs temperature. Context stores the array and plot, then runs
 * Build_CandidateList to pick the ribbon fields and check that the basis's data exist. It then
 * fills in a default component and property and sets the titles. UpdateWizardData later reads the
 * same array and selections to build one or two curves, treating negative values as missing
 * points, so Context must succeed before it runs. The ribbon reads and writes the selected
 * component and property as strings through the field methods.
 */
using AspenTech.AspenPlus.Happ;
using AspenTech.AspenPlus.Infrastructure;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using WpfPlotWizardsHelper;
using AspenTech.AspenPlus.Localization.WpfPlotWizards;

namespace WpfPLDataNIST
{
    [ProgId("WpfPLDataNIST.Comp")]
    public partial class Comp : IRibbonPlotWizardType
    {
        /// <summary>
        /// Node searched by path in Build_Node_Lookup, IsMixture and PressureAmtUnits; each of
        /// those calls FindNode on it, so it must be non-null before they run.
        /// </summary>
        private IHNode _context = null;
        /// <summary>
        /// The plot being described and filled; set through the WizardPlot property or Context, and
        /// its basis drives every switch in this class.
        /// </summary>
        private IHWizardPlot _wizardPlot = null;
        private string _propertyId;
        private string _componentId;
        /// <summary>
        /// Tag returned by TagID until the ribbon assigns another.
        /// </summary>
        private string _uniqueId = "Data_Comp";
        private string _plotName;
        /// <summary>
        /// Data set from Context, read by position: entries 0 to 3 hold value lists, 6 the property
        /// name string, 7 the property unit string, and 9 an int dimension where 0 means each entry
        /// nests runs in its first four items.
        /// </summary>
        private ArrayList _AllDataArray = new ArrayList();
        /// <summary>
        /// Kept only so CxsNode can hand it back; nothing here reads it.
        /// </summary>
        private object _nodeCxs = null;
        private Image _imgIcon = null;
        private bool _bHasInputDialog = false;
        /// <summary>
        /// Node paths set in Context; IsMixture reads item 0 and Build_Node_Lookup reads item 2.
        /// </summary>
        private string[] VarNames;
        /// <summary>
        /// Element list from the helper; Build_CandidateList fails when it is empty.
        /// </summary>
        private int[] DataElement;
        /// <summary>
        /// Element indexes for temperature, second temperature and pressure, with -1 meaning not
        /// found; Build_CandidateList resets them and CountFor or Build_Node_Lookup fill them.
        /// </summary>
        private int TempElement, Temp2Element, PresElement;
        private int PlotType;
        /// <summary>
        /// Per-component element indexes for X/X1, X2 and Y labels, parallel to ComponentList, with
        /// -1 meaning no element for that component.
        /// </summary>
        private int[] Xc, X2c, Yc;
        /// <summary>
        /// Supplies the icon resource name, help file and ID, and the helpers that read
        /// _AllDataArray.
        /// </summary>
        private PLDataHelper _help = new PLDataHelper("PlotWiz.hlp", 108);
        private int _PlotTypeFlag;
        private bool _bCheckDataOnly;
        /// <summary>
        /// Together with _showComponent, decides which ribbon fields SupportedDataFields reports;
        /// Build_CandidateList sets both per basis.
        /// </summary>
        private bool _showProperty = true;
        private bool _showComponent = true;
        private string _type = "";
        /// <summary>
        /// MoleType is the first argument of the composition axis title.
        /// </summary>
        private string MoleMass = "", MoleType = WpfPLDataResources.MoleFraction;
        /// <summary>
        /// Default units, used in axis titles until a lookup supplies the real ones.
        /// </summary>
        private string TempUnit = "K", Temp2Unit = "K", PresUnit = "N/sqm";
        private string TempAmt = "", PresAmt = "";
        /// <summary>
        /// Component names from the helper; MoleFractions converts values when the selected
        /// component sits at index 1.
        /// </summary>
        private List<string> ComponentList = new List<string>();
        /// <summary>
        /// XPropName, XPropUnit and XPropc hold distinct property names, units and point indexes.
        /// IsPropertyPresent, IsYPresent and IsX2Present each clear all three before refilling, so
        /// after a chained check the last check run decides their contents.
        /// </summary>
        private List<string> XPropName = new List<string>();
        private List<string> XPropUnit = new List<string>();
        private List<int> XPropc = new List<int>();

        /// <summary>
        /// Loads the ribbon icon from an embedded resource whose name the helper derives from the
        /// type string.
        /// </summary>
        public Comp(string type)
        {
            _bHasInputDialog = false;
            _type = type;

            if (_imgIcon == null)
            {
                Stream IconStream = Assembly.GetExecutingAssembly().GetManifestResourceStream(_help.GetIconResource(_type));
                _imgIcon = new Bitmap(IconStream);
            }
        }

        #region IRibbonPlotWizardType Members

        /// <summary>
        /// Picks a localized tooltip body from the basis; null when no plot is attached or the
        /// basis matches no case.
        /// </summary>
        string IRibbonPlotWizardType.TooltipContentForRibbonItem
        {
            get
            {
                if (_wizardPlot == null)
                {
                    return null;
                }

                string sTooltipContent = null;
                switch (_wizardPlot.basis)
                {
                    case (int)WizardPlotBasisTypes.TempXY:
                        sTooltipContent = WpfPLDataResources.TooltipContentForRibbonItem_TXY;
                        break;
                    case (int)WizardPlotBasisTypes.PresXY:
                        sTooltipContent = WpfPLDataResources.TooltipContentForRibbonItem_PXY;
                        break;
                    case (int)WizardPlotBasisTypes.TempX:
                        sTooltipContent = WpfPLDataResources.TooltipContentForRibbonItem_TX;
                        break;
                    case (int)WizardPlotBasisTypes.PresX:
                        sTooltipContent = WpfPLDataResources.TooltipContentForRibbonItem_PX;
                        break;
                    case (int)WizardPlotBasisTypes.YvsX:
                        sTooltipContent = WpfPLDataResources.TooltipContentForRibbonItem_YX;
                        break;
                    case (int)WizardPlotBasisTypes.TempXX:
                        sTooltipContent = WpfPLDataResources.TooltipContentForRibbonItem_TXX;
                        break;
                    case (int)WizardPlotBasisTypes.PresXX:
                        sTooltipContent = WpfPLDataResources.TooltipContentForRibbonItem_PXX;
                        break;
                    case (int)WizardPlotBasisTypes.PropvsX:
                        sTooltipContent = WpfPLDataResources.TooltipContentForRibbonItem_PropX;
                        break;
                    case (int)WizardPlotBasisTypes.PropvsTemp:
                    case (int)WizardPlotBasisTypes.SinglePropvsTemp:
                        sTooltipContent = WpfPLDataResources.TooltipContentForRibbonItem_PropT;
                        break;
                    default:
                        break;
                }
                return sTooltipContent;
            }
        }

        /// <summary>
        /// Composition plots get short literal headers such as "T-xy"; property plots get localized
        /// headers; otherwise null.
        /// </summary>
        string IRibbonPlotWizardType.TooltipHeaderForRibbonItem
        {
            get
            {
                if (_wizardPlot == null)
                {
                    return null;
                }

                string sTooltipHeader = null;
                switch (_wizardPlot.basis)
                {
                    case (int)WizardPlotBasisTypes.TempXY:
                        sTooltipHeader = "T-xy";
                        break;
                    case (int)WizardPlotBasisTypes.PresXY:
                        sTooltipHeader = "P-xy";
                        break;
                    case (int)WizardPlotBasisTypes.TempX:
                        sTooltipHeader = "T-x";
                        break;
                    case (int)WizardPlotBasisTypes.PresX:
                        sTooltipHeader = "P-x";
                        break;
                    case (int)WizardPlotBasisTypes.YvsX:
                        sTooltipHeader = "y-x";
                        break;
                    case (int)WizardPlotBasisTypes.TempXX:
                        sTooltipHeader = "T-xx";
                        break;
                    case (int)WizardPlotBasisTypes.PresXX:
                        sTooltipHeader = "P-xx";
                        break;
                    case (int)WizardPlotBasisTypes.PropvsX:
                        sTooltipHeader = WpfPLDataResources.TooltipHeaderForRibbonItem_PropX;
                        break;
                    case (int)WizardPlotBasisTypes.PropvsTemp:
                    case (int)WizardPlotBasisTypes.SinglePropvsTemp:
                        sTooltipHeader = WpfPLDataResources.TooltipHeaderForRibbonItem_PropT;
                        break;
                    default:
                        break;
                }
                return sTooltipHeader;
            }
        }

        string IRibbonPlotWizardType.TagID
        {
            get { return _uniqueId; }
            set { _uniqueId = value; }
        }

        string IRibbonPlotWizardType.Name
        {
            get { return _plotName; }
            set { _plotName = value; }
        }

        object IRibbonPlotWizardType.WizardPlot
        {
            get { return _wizardPlot; }
            // A value that is not an IHWizardPlot leaves the field null, and both tooltip
            // properties then return null.
            set { _wizardPlot = value as IHWizardPlot; }
        }

        object IRibbonPlotWizardType.CxsNode
        {
            get { return _nodeCxs; }
            set { _nodeCxs = value; }
        }
        Image IRibbonPlotWizardType.ImageIcon
        {
            get { return _imgIcon; }
        }
        /// <summary>
        /// False as set by the constructor, matching the empty ShowInputDialog.
        /// </summary>
        bool IRibbonPlotWizardType.HasInputDialog
        {
            get { return _bHasInputDialog; }
        }
        string IRibbonPlotWizardType.HelpFile { get { return _help.GetHelpFileName(); } }
        long IRibbonPlotWizardType.HelpID { get { return _help.GetHelpID(); } }

        /// <summary>
        /// Lists only the fields Build_CandidateList enabled; for example a PropvsTemp basis yields
        /// only the property field.
        /// </summary>
        List<string> IRibbonPlotWizardType.SupportedDataFields
        {
            get
            {
                List<string> s = new List<string>();
                if (_showProperty)
                {
                    s.Add(WpfPLDataResources.Property_Title);
                }
                if (_showComponent)
                {
                    s.Add(WpfPLDataResources.Component_Title);
                }

                return s;
            }
        }

        /// <summary>
        /// No style fields, so GetFieldStyle and SetFieldStyle have nothing to handle.
        /// </summary>
        List<string> IRibbonPlotWizardType.SupportedStyleFields
        {
            get
            {
                return new List<string>();
            }
        }

        /// <summary>
        /// Returns the class's own list instances, so the ribbon sees whatever the latest presence
        /// checks left in them; unknown field names give null.
        /// </summary>
        List<string> IRibbonPlotWizardType.FieldDataOptionList(string sFieldName)
        {
            if (sFieldName.CompareTo(WpfPLDataResources.Property_Title) == 0)
            {
                return XPropName;
            }
            else if (sFieldName.CompareTo(WpfPLDataResources.Component_Title) == 0)
            {
                return ComponentList;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Leaves sCurrentVal unchanged for an unrecognized field name; a null name throws on
        /// CompareTo.
        /// </summary>
        void IRibbonPlotWizardType.GetFieldData(string sFieldName, ref string sCurrentVal)
        {
            if (sFieldName.CompareTo(WpfPLDataResources.Component_Title) == 0)
            {
                sCurrentVal = _componentId;
            }
            if (sFieldName.CompareTo(WpfPLDataResources.Property_Title) == 0)
            {
                sCurrentVal = _propertyId;
            }
        }

        /// <summary>
        /// Stores the ribbon's choice of property or component; any other field name changes
        /// nothing.
        /// </summary>
        void IRibbonPlotWizardType.SetFieldData(string sFieldName, string sValue)
        {
            int ierror = 0;
            if (sFieldName.CompareTo(WpfPLDataResources.Property_Title) == 0)
            {
                _propertyId = sValue;
            }
            if (sFieldName.CompareTo(WpfPLDataResources.Component_Title) == 0)
            {
                _componentId = sValue;
            }
            if (ierror != 0)
            {
                UpdateWizardData();
            }
        }

        void IRibbonPlotWizardType.ShowInputDialog()
        {
        }

        /// <summary>
        /// Property and Component are drop-down options; every other field is treated as a button.
        /// </summary>
        RibbonControlType IRibbonPlotWizardType.GetFieldCtrlType(string sField)
        {
            if (sField.CompareTo(WpfPLDataResources.Property_Title) == 0)
            {
                return RibbonControlType.Option;
            }
            else if (sField.CompareTo(WpfPLDataResources.Component_Title) == 0)
            {
                return RibbonControlType.Option;
            }

            return RibbonControlType.Button;
        }

        void IRibbonPlotWizardType.GetFieldStyle(string sFieldName, ref string sCurrentVal)
        {

        }
        void IRibbonPlotWizardType.SetFieldStyle(string sFieldName, string sValue)
        {

        }
        void IRibbonPlotWizardType.GetConfigData(ref string sConfigValue)
        {
        }
        void IRibbonPlotWizardType.SetConfigData(string sValue)
        {

        }
        public bool CheckDataOnly
        {
            get { return _bCheckDataOnly; }
            set { _bCheckDataOnly = value; }
        }

        /// <summary>
        /// Sets ierror to 1 when an argument is null or the data do not suit the basis. On success
        /// it fills empty selections with the first candidate and refreshes titles; a selection
        /// made earlier is kept even if it is no longer among the candidates.
        /// </summary>
        void IRibbonPlotWizardType.Context(object oAllDataArray, ref object HWizardPlot, ref int ierror)
        {
            if (HWizardPlot == null || oAllDataArray == null)
            {
                ierror = 1;
                return;
            }

            // The argument must be an ArrayList; otherwise the field becomes null and the first
            // read in Build_CandidateList throws.
            _AllDataArray = oAllDataArray as ArrayList;
            _wizardPlot = HWizardPlot as IHWizardPlot;

            VarNames = new string[3];
            VarNames[0] = "Input/CIDS";
            VarNames[1] = "Input/USE";
            VarNames[2] = "Input/VALUE";

            // Must run before the defaults below, because it fills ComponentList and XPropName.
            if (!Build_CandidateList())
            {
                ierror = 1;
                return;
            }

            // Example: with ComponentList {"A","B"} and no component chosen yet, the selection
            // becomes "A".
            if (string.IsNullOrEmpty(_componentId) && ComponentList.Count > 0)
                _componentId = ComponentList[0];
            if (string.IsNullOrEmpty(_propertyId) && XPropName.Count > 0)
                _propertyId = XPropName[0];

            // Runs after the defaults because the titles use _propertyId and _componentId.
            SetWindowTitle();
            SetAxisTitles();
        }

        /// <summary>
        /// Returns the helper's element count; for temperature and pressure names it also stores
        /// the found element index and unit in the matching fields, with TEMPERATURE and TEMP1
        /// sharing TempElement. Other names discard both outputs.
        /// </summary>
        private int CountFor(string sName)
        {
            int temp = 0;
            string cname = string.Empty;
            if (sName == "TEMPERATURE")
            {
                return _help.GetElementCount(_AllDataArray, out TempElement, out TempUnit);
            }
            if (sName == "TEMP1")
            {
                return _help.GetElementCount(_AllDataArray, out TempElement, out TempUnit);
            }
            if (sName == "TEMP2")
            {
                return _help.GetElementCount(_AllDataArray, out Temp2Element, out Temp2Unit);
            }
            if (sName == "PRESSURE")
            {
                return _help.GetElementCount(_AllDataArray, out PresElement, out PresUnit);
            }
            return _help.GetElementCount(_AllDataArray, out temp, out cname);
        }

        private bool IsMixture()
        {
            return _help.IsMixture(_context, VarNames[0]);
        }

        /// <summary>
        /// Returns false when the dimension exceeds 1, there are no data elements, the basis is
        /// unknown or its required data are missing; on the way it resets units and element indexes
        /// and sets the ribbon field flags.
        /// </summary>
        private bool Build_CandidateList()
        {
            //Dimension
            if ((int)_AllDataArray[9] > 1)
                return false;
            //Initialize
            TempUnit = "K";
            TempElement = -1;
            Temp2Unit = "K";
            Temp2Element = -1;
            PresUnit = "N/sqm";
            PresElement = -1;
            //Get data element
            DataElement = _help.GetDataElementsArray(_AllDataArray);
            // With no data elements there is nothing to plot, so the build fails before any basis
            // checks.
            if (DataElement.Length == 0)
            {
                return false;
            }
            //Get material type
            PlotType = _wizardPlot.basis;
            // The first switch sets the ribbon fields, and refreshes ComponentList only for bases
            // that plot against composition.
            switch (PlotType)
            {
                case (int)WizardPlotBasisTypes.TempXY:
                case (int)WizardPlotBasisTypes.PresXY:
                case (int)WizardPlotBasisTypes.TempX:
                case (int)WizardPlotBasisTypes.PresX:
                case (int)WizardPlotBasisTypes.YvsX:
                case (int)WizardPlotBasisTypes.TempXX:
                case (int)WizardPlotBasisTypes.PresXX:
                    ComponentList = _help.GetComponentList(_AllDataArray);
                    _showProperty = false;
                    _showComponent = true;

                    break;
                case (int)WizardPlotBasisTypes.PropvsX:
                    ComponentList = _help.GetComponentList(_AllDataArray);
                    _showProperty = true;
                    _showComponent = true;

                    break;

                // ComponentList keeps its earlier contents here, since the temperature bases have
                // no component field.
                case (int)WizardPlotBasisTypes.PropvsTemp:
                case (int)WizardPlotBasisTypes.SinglePropvsTemp:
                    _showProperty = true;
                    _showComponent = false;

                    break;
                default:
                    break;
            } //switch PlotType

            var ires = true;
            // Each basis needs its own set of data. && stops at the first missing part, so later
            // checks, and the list clearing they do, are skipped; for example TempXY with no
            // temperature values never calls IsXPresent or IsYPresent.
            switch (PlotType)
            {
                case (int)WizardPlotBasisTypes.TempXY:
                    ires = IsTempPresent() && IsXPresent() && IsYPresent();
                    break;
                case (int)WizardPlotBasisTypes.PresXY:
                    ires = IsPresPresent() && IsXPresent() && IsYPresent();
                    break;
                case (int)WizardPlotBasisTypes.TempX:
                    ires = IsTempPresent() && IsXPresent();
                    break;
                case (int)WizardPlotBasisTypes.PresX:
                    ires = IsPresPresent() && IsXPresent();
                    break;
                case (int)WizardPlotBasisTypes.YvsX:
                    ires = IsYPresent() && IsXPresent();
                    break;
                case (int)WizardPlotBasisTypes.TempXX:
                    ires = IsTempPresent() && IsXPresent() && IsX2Present();
                    break;
                case (int)WizardPlotBasisTypes.PresXX:
                    ires = IsPresPresent() && IsXPresent() && IsX2Present();
                    break;
                case (int)WizardPlotBasisTypes.PropvsX:
                    ires = IsXPresent() && IsPropertyPresent();
                    break;
                case (int)WizardPlotBasisTypes.PropvsTemp:
                case (int)WizardPlotBasisTypes.SinglePropvsTemp:
                    ires = IsTempPresent() && IsPropertyPresent();
                    break;
                // An unrecognized basis fails the build.
                default:
                    ires = false;
                    break;
            }
            return ires;
        }

        /// <summary>
        /// Resizes the per-component index arrays for composition bases, then scans the node's
        /// elements. The second label row gives the unit for temperature and pressure rows and the
        /// component name for X, X2 and Y rows.
        /// </summary>
        private void Build_Node_Lookup()
        {
            //initial Xc, X2c and Yc index
            switch (_wizardPlot.basis)
            {
                case (int)WizardPlotBasisTypes.TempXY:
                case (int)WizardPlotBasisTypes.PresXY:
                case (int)WizardPlotBasisTypes.TempX:
                case (int)WizardPlotBasisTypes.PresX:
                case (int)WizardPlotBasisTypes.YvsX:
                case (int)WizardPlotBasisTypes.TempXX:
                case (int)WizardPlotBasisTypes.PresXX:
                case (int)WizardPlotBasisTypes.PropvsX:

                    int n = ComponentList.Count;
                    Xc = new int[n];
                    X2c = new int[n];
                    Yc = new int[n];
                    for (int i = 0; i < n; i++)
                    {
                        Xc[i] = -1;
                        X2c[i] = -1;
                        Yc[i] = -1;
                    }
                    break;
            }

            // A missing node leaves every index at -1 and every unit at its default.
            IHNode node = _context.FindNode(VarNames[2]);
            if (node != null)
            {
                // This count bounds the scan over the element labels.
                int count = node.Elements[1];
                for (int i = 0; i < count; i++)
                {
                    string s = node.Elements.get_Label(1, i);
                    string Units = node.Elements.get_Label(2, i);
                    int index = -1;
                    switch (s)
                    {
                        case "TEMPERATURE":
                            // The first TEMPERATURE or TEMP1 element wins; later ones are skipped
                            // because the index is already set.
                            if (TempElement != -1)
                                continue;
                            TempUnit = Units;
                            TempElement = i;
                            break;
                        case "TEMP1":
                            if (TempElement != -1)
                                continue;
                            TempUnit = Units;
                            TempElement = i;
                            break;
                        case "TEMP2":
                            if (Temp2Element != -1)
                                continue;
                            Temp2Unit = Units;
                            Temp2Element = i;
                            break;
                        case "PRESSURE":
                            if (PresElement != -1)
                                continue;
                            PresUnit = Units;
                            PresElement = i;
                            break;
                        case "X":
                        case "X1":
                            // A component name not in ComponentList is skipped; a repeated name
                            // overwrites, so the last matching element wins.
                            index = ComponentList.IndexOf(Units);
                            if (index < 0)
                                continue;
                            Xc[index] = i;
                            break;
                        case "X2":
                            index = ComponentList.IndexOf(Units);
                            if (index < 0)
                                continue;
                            X2c[index] = i;
                            break;
                        case "Y":
                            index = ComponentList.IndexOf(Units);
                            if (index < 0)
                                continue;
                            Yc[index] = i;
                            break;
                    }
                }
            }
         }

        /// <summary>
        /// Reads entry 0 and counts qualifying points, collecting the property name, its unit and
        /// each point's index. It returns true when at least one point qualifies.
        /// </summary>
        private bool IsPropertyPresent()
        {
            bool bret = false;
            int icount = 0;
            XPropName.Clear();
            XPropUnit.Clear();
            XPropc.Clear();
            const int NPROP = 0;
            ArrayList data = _AllDataArray[NPROP] as ArrayList;
            ArrayList datarun = new ArrayList();
            if ((int)_AllDataArray[9] == 0)
            {
                // At dimension 0 the last non-null of the first four items is used as the run;
                // entry 0 needs at least four items here.
                for (int i = 0; i < 4; i++)
                {
                    if (data[i] != null)
                    {
                        datarun = data[i] as ArrayList;
                    }
                }
            }
            else
            {
                datarun = data;
            }
            string rawPropert, propUnit;

            rawPropert = _AllDataArray[6] as string;
            propUnit = _AllDataArray[7] as string;
            // A run item that is not an ArrayList becomes null here and fails the check.
            if (datarun == null)
            {
                return false;
            }
            int Count = datarun.Count;
            for (int i = 0; i < Count; i++)
            {
                // Parsed as (value >= 0 and not Binary VLE/LLE) or Excess enthalpy. Example:
                // Excess enthalpy values {-5, 3} both count, giving XPropc {0,1}; Binary VLE
                // values {0.2} count none, so the method returns false.
                if ((Convert.ToDouble(datarun[i]) >= 0) && !(rawPropert == "Binary VLE" || rawPropert == "Binary LLE") ||
                    rawPropert == "Excess enthalpy")
                {
                    icount++;
                    if (!XPropName.Contains(rawPropert))
                        XPropName.Add(rawPropert);
                    if (!XPropUnit.Contains(propUnit))
                        XPropUnit.Add(propUnit);
                    if (!XPropc.Contains(i))
                        XPropc.Add(i);
                }
            }
            if (icount > 0)
                bret = true;
            return bret;
        }

        /// <summary>
        /// Reads temperatures from entry 2, choosing the run the same way as IsPropertyPresent;
        /// true when any value is non-negative.
        /// </summary>
        private bool IsTempPresent()
        {
            bool bret = false;
            const int NTEMP = 2;
            ArrayList data = _AllDataArray[NTEMP] as ArrayList;
            ArrayList datarun = new ArrayList();
            if ((int)_AllDataArray[9] == 0)
            {
                for (int i = 0; i < 4; i++)
                {
                    if (data[i] != null)
                    {
                        datarun = data[i] as ArrayList;
                    }
                }
            }
            else
            {
                datarun = data;
            }
            if (datarun == null)
            {
                return false;
            }
            int Count = datarun.Count;
            for (int i = 0; i < Count; i++)
            {
                if (Convert.ToDouble(datarun[i]) >= 0)
                {
                    bret = true;
                }
            }
            return bret;
        }

        /// <summary>
        /// Always false at dimension 0. Binary VLE data keep pressure in entry 0 and other data in
        /// entry 3, matching the NPRE choice in UpdateWizardData.
        /// </summary>
        private bool IsPresPresent()
        {
            bool bret = false;
            const int isdim0 = 0;
            if ((int)_AllDataArray[9] == isdim0)
            {
                return bret;
            }
            string rawPropert = _AllDataArray[6] as string;
            const int NPRE = 3;
            ArrayList data;
            if (rawPropert == "Binary VLE")
            {
                data = _AllDataArray[0] as ArrayList;
            }
            else
            {
                data = _AllDataArray[NPRE] as ArrayList;
            }
            if (data == null)
            {
                return false;
            }
            int Count = data.Count;
            for (int i = 0; i < Count; i++)
            {
                if (Convert.ToDouble(data[i]) >= 0)
                {
                    bret = true;
                }
            }
            return bret;
        }

        /// <summary>
        /// Compositions come from entry 1; false at dimension 0 or when no value is non-negative.
        /// </summary>
        private bool IsXPresent()
        {
            bool bret = false;
            const int isdim0 = 0;
            if ((int)_AllDataArray[9] == isdim0)
            {
                return bret;
            }
            const int NX = 1;
            ArrayList data = _AllDataArray[NX] as ArrayList;
            if (data == null)
            {
                return false;
            }
            int Count = data.Count;
            for (int i = 0; i < Count; i++)
            {
                if (Convert.ToDouble(data[i]) >= 0)
                {
                    bret = true;
                }
            }
            return bret;
        }

        /// <summary>
        /// For Binary VLE the y values come from entry 3; for any other property entry 0 is read,
        /// but the loop test requires Binary VLE, so only that property can return true.
        /// </summary>
        private bool IsYPresent()
        {

            bool bret = false;
            const int isdim0 = 0;
            if ((int)_AllDataArray[9] == isdim0)
            {
                return bret;
            }
            int icount = 0;
            XPropName.Clear();
            XPropUnit.Clear();
            XPropc.Clear();
            const int NPROP = 0;
            string rawPropert = _AllDataArray[6] as string;
            string propUnit = _AllDataArray[7] as string;
            ArrayList data;
            if (rawPropert == "Binary VLE")
            {
                data = _AllDataArray[3] as ArrayList;
            }
            else
            {
                data = _AllDataArray[NPROP] as ArrayList;
            }
            if (data == null)
            {
                return false;
            }
            int Count = data.Count;
            for (int i = 0; i < Count; i++)
            {
                if (Convert.ToDouble(data[i]) >= 0 && rawPropert == "Binary VLE")
                {
                    icount++;
                    if (!XPropName.Contains(rawPropert))
                        XPropName.Add(rawPropert);
                    if (!XPropUnit.Contains(propUnit))
                        XPropUnit.Add(propUnit);
                    if (!XPropc.Contains(i))
                        XPropc.Add(i);
                }
            }
            if (icount > 0)
                bret = true;
            return bret;
        }

        /// <summary>
        /// Reads entry 0 and passes only for Binary LLE data with at least one non-negative value,
        /// refilling the property lists as it goes.
        /// </summary>
        private bool IsX2Present()
        {
            bool bret = false;
            const int isdim0 = 0;
            if ((int)_AllDataArray[9] == isdim0)
            {
                return bret;
            }
            int icount = 0;
            XPropName.Clear();
            XPropUnit.Clear();
            XPropc.Clear();
            ArrayList data = _AllDataArray[0] as ArrayList;
            string rawPropert = _AllDataArray[6] as string;
            string propUnit = _AllDataArray[7] as string;
            if (data == null)
            {
                return false;
            }
            int Count = data.Count;
            for (int i = 0; i < Count; i++)
            {
                if (Convert.ToDouble(data[i]) >= 0 && rawPropert == "Binary LLE")
                {
                    icount++;
                    if (!XPropName.Contains(rawPropert))
                        XPropName.Add(rawPropert);
                    if (!XPropUnit.Contains(propUnit))
                        XPropUnit.Add(propUnit);
                    if (!XPropc.Contains(i))
                        XPropc.Add(i);
                }
            }
            if (icount > 0)
                bret = true;
            return bret;
        }

        /// <summary>
        /// Composition titles insert all component names joined by spaces, for example {"A","B"}
        /// gives "A B". Property titles use _propertyId when set and a generic text otherwise; an
        /// unmatched basis leaves the title as it was.
        /// </summary>
        private void SetWindowTitle()
        {
            switch (_wizardPlot.basis)
            {
                case (int)WizardPlotBasisTypes.TempXY:
                    _wizardPlot.PlotVal.Title = string.Format(WpfPLDataResources.Comp_T_XY_Title, _help.Join(ComponentList, " "));

                    break;
                case (int)WizardPlotBasisTypes.PresXY:
                    _wizardPlot.PlotVal.Title = string.Format(WpfPLDataResources.Comp_P_XY_Title, _help.Join(ComponentList, " "));
                    break;
                case (int)WizardPlotBasisTypes.TempX:
                    _wizardPlot.PlotVal.Title = string.Format(WpfPLDataResources.Comp_T_X_Title, _help.Join(ComponentList, " "));
                    break;
                case (int)WizardPlotBasisTypes.PresX:
                    _wizardPlot.PlotVal.Title = string.Format(WpfPLDataResources.Comp_P_X_Title, _help.Join(ComponentList, " "));
                    break;
                case (int)WizardPlotBasisTypes.YvsX:
                    _wizardPlot.PlotVal.Title = WpfPLDataResources.Comp_yvsx_Title;
                    break;
                case (int)WizardPlotBasisTypes.TempXX:
                    _wizardPlot.PlotVal.Title = string.Format(WpfPLDataResources.Comp_T_XX_Title, _help.Join(ComponentList, " "));
                    break;
                case (int)WizardPlotBasisTypes.PresXX:
                    _wizardPlot.PlotVal.Title = string.Format(WpfPLDataResources.Comp_P_XX_Title, _help.Join(ComponentList, " "));
                    break;
                case (int)WizardPlotBasisTypes.PropvsX:
                    if (_propertyId != null)
                    {
                        _wizardPlot.PlotVal.Title = string.Format(WpfPLDataResources.Comp_ID_vsx_Title, _propertyId);
                    }
                    else
                    {
                        _wizardPlot.PlotVal.Title = WpfPLDataResources.Comp_Property_vsx_Title;
                    }
                    break;
                case (int)WizardPlotBasisTypes.PropvsTemp:
                case (int)WizardPlotBasisTypes.SinglePropvsTemp:
                    if (_propertyId != null)
                    {
                        _wizardPlot.PlotVal.Title = string.Format(WpfPLDataResources.Comp_ID_vsT_Title, _propertyId);
                    }
                    else
                    {
                        _wizardPlot.PlotVal.Title = WpfPLDataResources.Comp_Property_vsT_Title;
                    }
                    break;

            }

        }

        /// <summary>
        /// Builds each curve as a label, a y list and an x list, and takes the point count as the
        /// largest curve length, where a curve's length is the shorter of its two lists. It then
        /// writes every point whose values are not marked missing, and refreshes the titles.
        /// </summary>
        public void UpdateWizardData()
        {
            string rawPropert = _AllDataArray[6] as string;
            // Pressure sits in entry 0 for Binary VLE and in entry 3 otherwise, the same rule
            // IsPresPresent applies.
            int NPRE = rawPropert == "Binary VLE" ? 0 : 3;
            string xLabel = string.Format(WpfPLDataResources.Curve_X, _componentId);
            string yLabel = string.Format(WpfPLDataResources.Curve_Y, _componentId);
            string x2Label = string.Format(WpfPLDataResources.Curve_X2, _componentId);
            bool bKeepNegative = false;

            // Each curve: its label, its y values and its x values
            var curves = new List<Tuple<string, ArrayList, ArrayList>>();
            switch (_wizardPlot.basis)
            {
                case (int)WizardPlotBasisTypes.TempXY:
                    // Both T-xy curves share temperatures from entry 2 and take their compositions
                    // from entries 1 and 3.
                    curves.Add(Tuple.Create(xLabel, DataRun(2), MoleFractions(1)));
                    curves.Add(Tuple.Create(yLabel, DataRun(2), MoleFractions(3)));
                    break;
                case (int)WizardPlotBasisTypes.PresXY:
                    curves.Add(Tuple.Create(xLabel, DataRun(NPRE), MoleFractions(1)));
                    curves.Add(Tuple.Create(yLabel, DataRun(NPRE), MoleFractions(3)));
                    break;
                case (int)WizardPlotBasisTypes.TempX:
                    curves.Add(Tuple.Create(xLabel, DataRun(2), MoleFractions(1)));
                    break;
                case (int)WizardPlotBasisTypes.PresX:
                    curves.Add(Tuple.Create(xLabel, DataRun(NPRE), MoleFractions(1)));
                    break;
                case (int)WizardPlotBasisTypes.YvsX:
                    curves.Add(Tuple.Create(yLabel, MoleFractions(3), MoleFractions(1)));
                    break;
                case (int)WizardPlotBasisTypes.TempXX:
                    curves.Add(Tuple.Create(xLabel, DataRun(2), MoleFractions(1)));
                    // The second curve of the T-xx and P-xx plots takes its compositions from
                    // entry 0.
                    curves.Add(Tuple.Create(x2Label, DataRun(2), MoleFractions(0)));
                    break;
                case (int)WizardPlotBasisTypes.PresXX:
                    curves.Add(Tuple.Create(xLabel, DataRun(NPRE), MoleFractions(1)));
                    curves.Add(Tuple.Create(x2Label, DataRun(NPRE), MoleFractions(0)));
                    break;
                case (int)WizardPlotBasisTypes.PropvsX:
                    curves.Add(Tuple.Create(_propertyId, DataRun(0), MoleFractions(1)));
                    // Excess enthalpy may be negative, so its y values are kept even when below
                    // zero.
                    bKeepNegative = rawPropert == "Excess enthalpy";
                    break;
                case (int)WizardPlotBasisTypes.PropvsTemp:
                case (int)WizardPlotBasisTypes.SinglePropvsTemp:
                    curves.Add(Tuple.Create(_propertyId, DataRun(0), DataRun(2)));
                    bKeepNegative = rawPropert == "Excess enthalpy";
                    break;
                default:
                    break;
            }

            // Example: a curve with 10 y and 8 x values counts 8, another with 10 and 10 counts
            // 10, so NPoints is 10.
            int n_points = 0;
            foreach (var curve in curves)
                n_points = Math.Max(n_points, Math.Min(curve.Item2.Count, curve.Item3.Count));

            _wizardPlot.RemoveAllDependentVariable();
            _wizardPlot.PlotVal.NVariables = curves.Count;
            _wizardPlot.PlotVal.NXVariables = curves.Count;
            _wizardPlot.PlotVal.NPoints = n_points;

            for (int ip = 0; ip < curves.Count; ip++)
            {
                _wizardPlot.PlotVal.set_Label(ip, curves[ip].Item1);
                _wizardPlot.PlotVal.set_CurveStyle(ip, CurveStyles.CurveSquarefilledStyle);
                ArrayList ydata = curves[ip].Item2;
                ArrayList xdata = curves[ip].Item3;
                // Values are paired by position k, and the extra tail of the longer list is
                // ignored.
                for (int k = 0; k < Math.Min(ydata.Count, xdata.Count); k++)
                {
                    double x = Convert.ToDouble(xdata[k]);
                    double y = Convert.ToDouble(ydata[k]);
                    // A negative value marks a missing point
                    if (x >= 0 && (y >= 0 || bKeepNegative))
                    {
                        _wizardPlot.PlotVal.set_XData(ip, k, 0, x);
                        _wizardPlot.PlotVal.set_YData(ip, k, 0, y);
                    }
                }
            }

            SetWindowTitle();
            SetAxisTitles();
            _wizardPlot.set_ErrorStatus((int)ERRORSTATUS.HAS_DATA, false);
        }

        // The values of entry iData; at dimension 0, the last run present, as the checks read it
        private ArrayList DataRun(int iData)
        {
            // At a non-zero dimension the entry is returned as is, with no copy made.
            ArrayList data = _AllDataArray[iData] as ArrayList;
            if ((int)_AllDataArray[9] != 0)
                return data;
            ArrayList datarun = new ArrayList();
            for (int i = 0; i < 4; i++)
            {
                if (data[i] != null)
                    datarun = data[i] as ArrayList;
            }
            return datarun;
        }

        // Mole fractions of the chosen component in entry iData: the second component's are 1 - value
        private ArrayList MoleFractions(int iData)
        {
            // A component at index 0, or one not in the list, gets the original list instance
            // back.
            ArrayList data = _AllDataArray[iData] as ArrayList;
            if (ComponentList.IndexOf(_componentId) != 1)
                return data;
            ArrayList fractions = new ArrayList();
            foreach (object value in data)
            {
                double d = Convert.ToDouble(value);
                // Negative values pass through unchanged, so the missing-point marker survives:
                // 0.3 becomes 0.7 but -1 stays -1.
                fractions.Add(d < 0 ? d : 1.0 - d);
            }
            return fractions;
        }

        /// <summary>
        /// The X axis defaults to composition of the selected component; property-vs-temperature
        /// bases replace it with temperature. The property title joins _propertyId with the unit
        /// string in entry 7.
        /// </summary>
        private void SetAxisTitles()
        {
            string sTemp = string.Format(WpfPLDataResources.Temperature_Axis_Title, TempUnit);
            string sPres = string.Format(WpfPLDataResources.Pressure_Axis_Title, PresUnit);
            string sProp = string.Format(WpfPLDataResources.Property_Axis_Title, _propertyId, _AllDataArray[7]);
            _wizardPlot.PlotVal.XAxisTitle = string.Format(WpfPLDataResources.Composition_Axis_Title, MoleType, _componentId);
            switch (_wizardPlot.basis)
            {
                case (int)WizardPlotBasisTypes.TempXY:
                case (int)WizardPlotBasisTypes.TempX:
                case (int)WizardPlotBasisTypes.TempXX:
                    _wizardPlot.PlotVal.YAxisTitle = sTemp;
                    break;
                case (int)WizardPlotBasisTypes.PresXY:
                case (int)WizardPlotBasisTypes.PresX:
                case (int)WizardPlotBasisTypes.PresXX:
                    _wizardPlot.PlotVal.YAxisTitle = sPres;
                    break;
                case (int)WizardPlotBasisTypes.YvsX:
                    _wizardPlot.PlotVal.YAxisTitle = string.Format(WpfPLDataResources.VaporMoleFraction_Axis_Title, _componentId);
                    break;
                case (int)WizardPlotBasisTypes.PropvsX:
                    _wizardPlot.PlotVal.YAxisTitle = sProp;
                    break;
                case (int)WizardPlotBasisTypes.PropvsTemp:
                case (int)WizardPlotBasisTypes.SinglePropvsTemp:
                    _wizardPlot.PlotVal.XAxisTitle = sTemp;
                    _wizardPlot.PlotVal.YAxisTitle = sProp;
                    break;
            }
        }

        /// <summary>
        /// Joins the node's value text and a label from its elements with a space when both exist,
        /// returns either one alone otherwise, and returns an empty string when neither exists; for
        /// example value v and label L give "v L".
        /// </summary>
        private string PressureAmtUnits()
        {
            string retUnit = string.Empty;
            IHNode node = _context.FindNode("Input/PRES");
            if (node != null && node[System.Type.Missing] != null)
            {
                retUnit = node[System.Type.Missing].ToString();
            }

            string pressBase = node != null ? node.Elements.get_Label(0, -7) : string.Empty;
            if (!string.IsNullOrEmpty(retUnit))
            {
                if (!string.IsNullOrEmpty(pressBase))
                {
                    retUnit = retUnit + " " + pressBase;
                }
            }
            else
            {
                if (!string.IsNullOrEmpty(pressBase))
                {
                    retUnit = pressBase;
                }
            }
            return retUnit;
        }

        #endregion
        /// <summary>
        /// Returns the positions in XPropName that equal PropID; the fillers never add a name
        /// twice, so the result has at most one index.
        /// </summary>
        public List<int> XPropPtrArray(string PropID)
        {
            var ptr = new List<int>();
            for (int i = 0; i < XPropName.Count; i++)
            {
                if (XPropName[i] == PropID)
                {
                    ptr.Add(i);
                }
            }
            return ptr;
        }
    }
}
