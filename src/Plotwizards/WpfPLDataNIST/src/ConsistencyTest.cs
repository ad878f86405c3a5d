/*
 * Turns the results of binary vapor-liquid consistency tests into curves for a ribbon plot wizard:
 * Herington, Van Ness, point, infinite-dilution, EOS, endpoint and two deviation plots. Context
 * unpacks a nested ArrayList of experimental and calculated series into per-series fields. It then
 * asks Build_CandidateList whether the series the current basis needs are present, and sets the
 * plot and axis titles. UpdateWizardData reads the basis from the wizard plot, counts curves and
 * points, clears the plot's dependent variables, and writes each curve's label, style and x/y data
 * point by point. Context must run first, because UpdateWizardData reads _AllDataArray and
 * _wizardPlot directly. The remaining interface members serve the ribbon: property and component
 * dropdowns, tooltips, help and the icon.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Runtime.InteropServices;
using AspenTech.AspenPlus.Happ;
using AspenTech.AspenPlus.Infrastructure;
using AspenTech.AspenPlus.Localization.WpfPlotWizards;

namespace WpfPLDataNIST
{
    [ProgId("WpfPLDataNIST.ConsistencyTest")]
    public partial class ConsistencyTest : IRibbonPlotWizardType
    {
        #region Private Members
        private IHNode _context;
        /// <summary>
        /// Plot that receives every label, style, data point and title written here. It is set
        /// either through the WizardPlot setter or by Context, and it must be non-null before
        /// UpdateWizardData or the title methods run.
        /// </summary>
        private IHWizardPlot _wizardPlot;
        /// <summary>
        /// Helper that supplies the help file name, the help ID and the name of the icon resource
        /// for a given type string.
        /// </summary>
        private PLDataHelper _help = new PLDataHelper("PlotWiz.hlp", 108);
        /// <summary>
        /// Current property selection. It is read back by GetFieldData, replaced by SetFieldData,
        /// and defaulted by Context to the first XPropName entry while it is still empty.
        /// </summary>
        private string _propertyId = null;
        /// <summary>
        /// Both show flags start true and decide which field titles SupportedDataFields reports,
        /// property first and then component.
        /// </summary>
        private bool _showProperty = true;
        /// <summary>
        /// Current component selection. Context overwrites it from slot 4 of the incoming array,
        /// and SetAxisTitles formats it into the x-axis title.
        /// </summary>
        private string _componentId = null;
        private bool _showComponent = true;
        private string _plotName = null;
        private object _nodeCxs = null;
        /// <summary>
        /// Tag handed out and replaced through TagID; it keeps this initial value until the host
        /// sets another.
        /// </summary>
        private string _uniqueId = "Data_Comp";
        private string _type = "";
        private Image _imgIcon;
        /// <summary>
        /// Set false in the constructor, so HasInputDialog reports that there is no dialog and
        /// ShowInputDialog stays empty.
        /// </summary>
        private bool _bHasInputDialog;

        private string MoleMass = "";
        /// <summary>
        /// Text formatted into the x-axis title. UpdateWizardData switches it to the liquid-vapor
        /// wording for Van Ness, EOS and endpoint plots. The title set by Context therefore still
        /// shows this default until UpdateWizardData has run once.
        /// </summary>
        private string MoleType = WpfPLDataResources.MoleFraction;
        /// <summary>
        /// TempUnit and PresUnit are the only unit strings SetAxisTitles reads. Both are fixed here
        /// and are not taken from the incoming data.
        /// </summary>
        private string TempUnit = "K";
        private string Temp2Unit = "K";
        private string PresUnit = "N/sqm";
        private string TempAmt = "";
        private string PresAmt = "";

        /// <summary>
        /// ComponentList and XPropName are the option lists that FieldDataOptionList hands to the
        /// ribbon. Context uses their first entries as default selections when they are non-empty.
        /// </summary>
        private List<string> ComponentList = new List<string>();
        private List<string> XPropName = new List<string>();
        private List<string> XPropUnit = new List<string>();
        private List<int> XPropc = new List<int>();

        private string[] VarNames;

        private int[] DataElement;
        private int TempElement, Temp2Element, PresElement;
        private int _plotTypeValue;

        /// <summary>
        /// Outer array passed to Context. Slot 0 holds the nested list of calculated series; slots
        /// 1 to 3 hold the experimental x1, temperature and pressure lists; slot 4 holds the
        /// component id, slot 8 the tree node name and slot 9 the temperature/pressure flag.
        /// </summary>
        private ArrayList _AllDataArray = new ArrayList();
        /// <summary>
        /// Experimental liquid mole fraction of component 1, from slot 1. It is the x source and
        /// the loop length for most experimental curves. Its order must therefore match the other
        /// experimental series index for index.
        /// </summary>
        private ArrayList ArrayExpX1 = new ArrayList();
        /// <summary>
        /// The series fields from here down are filled from fixed positions 0 to 25 of the nested
        /// list in Context. Each is null when its slot holds something other than an ArrayList.
        /// Build_CandidateList checks the ones each basis needs.
        /// </summary>
        private ArrayList ArrayT1lnGam12 = new ArrayList();
        private ArrayList ArrayT1lnGam12Calc = new ArrayList();
        private ArrayList ArrayT2TCalc = new ArrayList();
        private ArrayList ArrayT2PCalc = new ArrayList();
        private ArrayList ArrayT2X1Calc = new ArrayList();
        private ArrayList ArrayT2Y1Calc = new ArrayList();
        private ArrayList ArrayT2Y1Expt = new ArrayList();
        /// <summary>
        /// ArrayT2TExpt and ArrayT2PExpt come straight from outer slots 2 and 3. They supply the y
        /// values of every experimental bubble and dew curve, for EOS and endpoint plots as well as
        /// Van Ness.
        /// </summary>
        private ArrayList ArrayT2TExpt = new ArrayList();
        private ArrayList ArrayT2PExpt = new ArrayList();
        private ArrayList ArrayT2dPP = new ArrayList();
        private ArrayList ArrayT2dY = new ArrayList();
        private ArrayList ArrayT3lnGam1 = new ArrayList();
        private ArrayList ArrayT3lnGam2 = new ArrayList();
        private ArrayList ArrayT3lnGam1Calc = new ArrayList();
        private ArrayList ArrayT3lnGam2Calc = new ArrayList();
        private ArrayList ArrayT3lnGE12Calc = new ArrayList();
        private ArrayList ArrayT4lnGam1Calc = new ArrayList();
        private ArrayList ArrayT4lnGam2Calc = new ArrayList();
        private ArrayList ArrayT4lnGE12Calc = new ArrayList();
        private ArrayList ArrayT7TCalc = new ArrayList();
        private ArrayList ArrayT7PCalc = new ArrayList();
        private ArrayList ArrayT7X1Calc = new ArrayList();
        private ArrayList ArrayT7Y1Calc = new ArrayList();
        private ArrayList ArrayT7Y1Expt = new ArrayList();
        private ArrayList ArrayT7dPP = new ArrayList();
        private ArrayList ArrayT7dY = new ArrayList();
        private ArrayList ArrayT6Y1Expt = new ArrayList();
        /// <summary>
        /// Endpoint values indexed 0 to 3. Entries 1 and 3 feed the endpoint curve and entries 0
        /// and 2 the pure vapor pressure curve. Each value is plotted at x = 1 or x = 0, and only
        /// when it is positive.
        /// </summary>
        private ArrayList ArrayT6End = new ArrayList();

        /// <summary>
        /// Backing field of CheckDataOnly; it is only stored and returned.
        /// </summary>
        private bool _bCheckDataOnly;

        string SelectedTreeNodeName = "";
        /// <summary>
        /// Copy of slot 9 taken in Context. SetAxisTitles uses it to choose between the temperature
        /// and pressure title, and any value other than TEMPERATURE gives the pressure title.
        /// </summary>
        int _PlotTypeFlag;
        int CurvePoints = 1001;
        /// <summary>
        /// Number of points on the grid used by the calculated curves, with x = i /
        /// (CalcCurvePoints - 1). With 101 points the grid runs 0, 0.01, ..., 1.0. Calculated
        /// series are assumed to sit on this grid, because their x is rebuilt from the index rather
        /// than read.
        /// </summary>
        int CalcCurvePoints = 101;

        private int[] Xc;
        private int[] X2c;
        private int[] Yc;
        #endregion

        #region Constructor
        /// <summary>
        /// Stores the plot type string and loads the ribbon icon from an embedded resource whose
        /// name _help derives from that type. A missing resource leaves the stream null, the Bitmap
        /// constructor then throws, and construction fails.
        /// </summary>
        public ConsistencyTest(string type)
        {
            //Constructor for new PlotWizard type
            _bHasInputDialog = false;
            _type = type;
            if (_imgIcon == null)
            {
                Assembly asm = Assembly.GetExecutingAssembly();
                System.IO.Stream strm = asm.GetManifestResourceStream(_help.GetIconResource(_type));
                _imgIcon = new Bitmap(strm);
            }
        }
        #endregion

        #region IRibbonPlotWizardType Members
        /// <summary>
        /// Picks the localized tooltip text for the current basis. It returns null before a wizard
        /// plot is attached and for any basis not listed.
        /// </summary>
        string IRibbonPlotWizardType.TooltipContentForRibbonItem
        {
            get
            {
                if (_wizardPlot == null)
                    return null;
                string sTooltipContent = null;
                switch (_wizardPlot.basis)
                {
                    case (int)PlotType.HERINGTON:
                        sTooltipContent = WpfPLDataResources.TooltipContentForRibbonItem_Herington;
                        break;
                    case (int)PlotType.VANNESS:
                        sTooltipContent = WpfPLDataResources.TooltipContentForRibbonItem_VanNess;
                        break;
                    case (int)PlotType.POINT:
                        sTooltipContent = WpfPLDataResources.TooltipContentForRibbonItem_Point;
                        break;
                    case (int)PlotType.INFINITEDILUTION:
                        sTooltipContent = WpfPLDataResources.TooltipContentForRibbonItem_InfiniteDilution;
                        break;
                    case (int)PlotType.EOS:
                        sTooltipContent = WpfPLDataResources.TooltipContentForRibbonItem_EOS;
                        break;
                    case (int)PlotType.ENDPOINTS:
                        sTooltipContent = WpfPLDataResources.TooltipContentForRibbonItem_Endpoint;
                        break;
                    case (int)PlotType.VANNDEV:
                        sTooltipContent = WpfPLDataResources.TooltipContentForRibbonItem_VanNessDeviation;
                        break;
                    case (int)PlotType.EOSDEV:
                        sTooltipContent = WpfPLDataResources.TooltipContentForRibbonItem_EOS_Deviation;
                        break;
                    default:
                        break;
                }
                return sTooltipContent;
            }
        }

        /// <summary>
        /// Returns the tooltip title for the basis. Herington, Van Ness and EOS use fixed English
        /// text and the other bases use localized resources. As with the content, it returns null
        /// when no plot is attached or the basis is not listed.
        /// </summary>
        string IRibbonPlotWizardType.TooltipHeaderForRibbonItem
        {
            get
            {
                if (_wizardPlot == null)
                    return null;
                string sTooltipHeader = null;
                switch (_wizardPlot.basis)
                {
                    case (int)PlotType.HERINGTON:
                        sTooltipHeader = "Herington";
                        break;
                    case (int)PlotType.VANNESS:
                        sTooltipHeader = "Van Ness";
                        break;
                    case (int)PlotType.POINT:
                        sTooltipHeader = WpfPLDataResources.TooltipHeaderForRibbonItem_Point;
                        break;
                    case (int)PlotType.INFINITEDILUTION:
                        sTooltipHeader = WpfPLDataResources.TooltipHeaderForRibbonItem_InfiniteDilution;
                        break;
                    case (int)PlotType.EOS:
                        sTooltipHeader = "EOS";
                        break;
                    case (int)PlotType.ENDPOINTS:
                        sTooltipHeader = WpfPLDataResources.TooltipHeaderForRibbonItem_Endpoint;
                        break;
                    case (int)PlotType.VANNDEV:
                        sTooltipHeader = WpfPLDataResources.TooltipHeaderForRibbonItem_VANNDEV;
                        break;
                    case (int)PlotType.EOSDEV:
                        sTooltipHeader = WpfPLDataResources.TooltipHeaderForRibbonItem_EOSDEV;
                        break;
                    default:
                        break;
                }
                return sTooltipHeader;
            }
        }

        /// <summary>
        /// Returns the unique tag id
        /// </summary>
        string IRibbonPlotWizardType.TagID
        {
            get { return _uniqueId; }
            set { _uniqueId = value; }
        }

        /// <summary>
        /// Returns the plot name
        /// </summary>
        string IRibbonPlotWizardType.Name
        {
            get { return _plotName; }
            set { _plotName = value; }
        }

        /// <summary>
        /// Return pointer to the wizard plot object
        /// </summary>
        object IRibbonPlotWizardType.WizardPlot
        {
            get { return _wizardPlot; }
            // The as cast stores null when the value is not an IHWizardPlot. The tooltips then
            // return null, and UpdateWizardData fails at its first read of the basis.
            set { _wizardPlot = value as IHWizardPlot; }
        }

        /// <summary>
        /// Return pointer to the cxssetup node object
        /// </summary>
        object IRibbonPlotWizardType.CxsNode
        {
            get { return _nodeCxs; }
            set { _nodeCxs = value; }
        }

        /// <summary>
        /// Return pointer to the icon image
        /// </summary>
        Image IRibbonPlotWizardType.ImageIcon
        {
            get { return _imgIcon; }
        }

        /// <summary>
        /// Return TRUE if plot wizard has a input dialog
        /// </summary>
        bool IRibbonPlotWizardType.HasInputDialog
        {
            get { return _bHasInputDialog; }
        }

        /// <summary>
        /// Get plot wizard help file
        /// </summary>
        string IRibbonPlotWizardType.HelpFile
        {
            get { return _help.GetHelpFileName(); }
        }

        /// <summary>
        /// Get plot wizard help ID
        /// </summary>
        long IRibbonPlotWizardType.HelpID
        {
            get { return _help.GetHelpID(); }
        }

        /// <summary>
        /// Get list of supported data fields.
        /// </summary>
        List<string> IRibbonPlotWizardType.SupportedDataFields
        {
            get
            {
                // Builds a new list on every call, so callers may change it without affecting this
                // object.
                List<string> SupportedFields = new List<string>();
                if (_showProperty == true)
                    SupportedFields.Add(WpfPLDataResources.Property_Title);
                if (_showComponent == true)
                    SupportedFields.Add(WpfPLDataResources.Component_Title);
                return SupportedFields;
            }
        }

        /// <summary>
        /// Get list of supported style fields.
        /// </summary>
        List<string> IRibbonPlotWizardType.SupportedStyleFields
        {
            get
            {
                // Always empty: the wizard offers no style fields, which matches the empty style
                // accessors below.
                List<string> SupportedFields = new List<string>();
                return SupportedFields;
            }
        }

        /// <summary>
        /// Get option data values
        /// </summary>
        List<string> IRibbonPlotWizardType.FieldDataOptionList(string sFieldName)
        {
            // Returns the live lists rather than copies, so a caller that edits the result changes
            // this object's options. An unrecognized field name gives null. CompareTo is a
            // culture-sensitive comparison, and a null field name throws.
            if (sFieldName.CompareTo(WpfPLDataResources.Property_Title) == 0)
                return XPropName;
            if (sFieldName.CompareTo(WpfPLDataResources.Component_Title) == 0)
                return ComponentList;
            return null;
        }

        /// <summary>
        /// Get field data
        /// </summary>
        void IRibbonPlotWizardType.GetFieldData(string sFieldName, ref string sCurrentVal)
        {
            // Any other field name leaves sCurrentVal untouched, so the caller's prior value
            // survives.
            if (sFieldName.CompareTo(WpfPLDataResources.Component_Title) == 0)
                sCurrentVal = _componentId;
            if (sFieldName.CompareTo(WpfPLDataResources.Property_Title) == 0)
            {
                sCurrentVal = _propertyId;
            }
        }

        /// <summary>
        /// Set field data
        /// </summary>
        void IRibbonPlotWizardType.SetFieldData(string sFieldName, string sValue)
        {
            int updateWizard = 0;
            if (sFieldName.CompareTo(WpfPLDataResources.Property_Title) == 0)
            {
                // Only stores the selection; the value is not checked against XPropName.
                _propertyId = sValue;
            }
            if (sFieldName.CompareTo(WpfPLDataResources.Component_Title) == 0)
                _componentId = sValue;

            if (updateWizard != 0)
                this.UpdateWizardData();
        }

        /// <summary>
        /// Show input dialog. If no input dialog, this will never called.
        /// </summary>
        void IRibbonPlotWizardType.ShowInputDialog()
        {
            //No input dialog
        }

        /// <summary>
        /// Return type of custom DVIS control
        /// </summary>
        RibbonControlType IRibbonPlotWizardType.GetFieldCtrlType(string sField)
        {
            // Both data fields appear as dropdowns filled from FieldDataOptionList; any other name
            // gets no control.
            if (sField.CompareTo(WpfPLDataResources.Property_Title) == 0)
                return RibbonControlType.rbDropdown;
            if (sField.CompareTo(WpfPLDataResources.Component_Title) == 0)
                return RibbonControlType.rbDropdown;
            return RibbonControlType.rbNone;
        }

        /// <summary>
        /// Get style field data
        /// </summary>
        void IRibbonPlotWizardType.GetFieldStyle(string sFieldName, ref string sCurrentVal)
        {

        }

        /// <summary>
        /// Set style field data
        /// </summary>
        void IRibbonPlotWizardType.SetFieldStyle(string sFieldName, string sValue)
        {

        }

        /// <summary>
        /// Return the hidden configuration data
        /// </summary>
        void IRibbonPlotWizardType.GetConfigData(ref string sConfigValue)
        {

        }

        /// <summary>
        /// Set the hidden configuration data
        /// </summary>
        void IRibbonPlotWizardType.SetConfigData(string sValue)
        {

        }

        /// <summary>
        /// Check data only flag
        /// </summary>
        public bool CheckDataOnly
        {
            set { _bCheckDataOnly = value; }
            get { return _bCheckDataOnly; }
        }

        /// <summary>
        /// Sets input variable
        /// </summary>
        void IRibbonPlotWizardType.Context(object oAllDataArray, ref object HWizardPlot, ref int ierror)
        {
            // Null inputs are the only case reported through ierror before unpacking. If the outer
            // value or slot 0 is not an ArrayList, the method returns silently, leaving ierror as
            // passed in and _wizardPlot not yet replaced. By then _AllDataArray has already been
            // overwritten, possibly with null.
            if (HWizardPlot == null || oAllDataArray == null)
            {
                ierror = (int)ERROR_CODE.SYNTAX_ERROR;
                return;
            }

            _AllDataArray = oAllDataArray as ArrayList;
            if (_AllDataArray == null)
                return;

            ArrayList A0AllDataArray = _AllDataArray[0] as ArrayList;
            if (A0AllDataArray == null)
                return;

            // Slots 1 to 3 are taken whatever the flag is. The as casts leave a field null rather
            // than throwing when a slot holds some other type.
            ArrayExpX1 = _AllDataArray[1] as ArrayList;
            ArrayT2TExpt = _AllDataArray[2] as ArrayList;
            ArrayT2PExpt = _AllDataArray[3] as ArrayList;
            _componentId = _AllDataArray[4] as string;
            // Slot 9 must be a boxed int, or the unboxing cast throws. The outer list therefore
            // needs at least ten entries.
            int iTempPresFlag = (int)_AllDataArray[9];
            _PlotTypeFlag = iTempPresFlag;

            SelectedTreeNodeName = _AllDataArray[8] as string;

            // The 26 calculated series are unpacked only for a temperature or pressure flag. For
            // any other flag the fields keep what an earlier call or the initializers left.
            // Build_CandidateList rejects flags below TEMPERATURE in any case.
            if (iTempPresFlag == (int)TempOrPres.TEMPERATURE || iTempPresFlag == (int)TempOrPres.PRESSURE)
            {
                // The positions in the nested list are a fixed contract with whatever builds the
                // data. Inserting or moving a series shifts every later field.
                ArrayT1lnGam12 = A0AllDataArray[0] as ArrayList;
                ArrayT1lnGam12Calc = A0AllDataArray[1] as ArrayList;
                ArrayT2TCalc = A0AllDataArray[2] as ArrayList;
                ArrayT2PCalc = A0AllDataArray[3] as ArrayList;
                ArrayT2X1Calc = A0AllDataArray[4] as ArrayList;
                ArrayT2Y1Calc = A0AllDataArray[5] as ArrayList;
                ArrayT2Y1Expt = A0AllDataArray[6] as ArrayList;
                ArrayT3lnGam1 = A0AllDataArray[7] as ArrayList;
                ArrayT3lnGam2 = A0AllDataArray[8] as ArrayList;
                ArrayT3lnGam1Calc = A0AllDataArray[9] as ArrayList;
                ArrayT3lnGam2Calc = A0AllDataArray[10] as ArrayList;
                ArrayT3lnGE12Calc = A0AllDataArray[11] as ArrayList;
                ArrayT4lnGam1Calc = A0AllDataArray[12] as ArrayList;
                ArrayT4lnGam2Calc = A0AllDataArray[13] as ArrayList;
                ArrayT4lnGE12Calc = A0AllDataArray[14] as ArrayList;
                ArrayT7TCalc = A0AllDataArray[15] as ArrayList;
                ArrayT7PCalc = A0AllDataArray[16] as ArrayList;
                ArrayT7X1Calc = A0AllDataArray[17] as ArrayList;
                ArrayT7Y1Calc = A0AllDataArray[18] as ArrayList;
                ArrayT7Y1Expt = A0AllDataArray[19] as ArrayList;
                ArrayT6Y1Expt = A0AllDataArray[20] as ArrayList;
                ArrayT6End = A0AllDataArray[21] as ArrayList;
                // Slots 22 to 25 hold the deviation series used only by the Van Ness and EOS
                // deviation plots.
                ArrayT2dPP = A0AllDataArray[22] as ArrayList;
                ArrayT2dY = A0AllDataArray[23] as ArrayList;
                ArrayT7dPP = A0AllDataArray[24] as ArrayList;
                ArrayT7dY = A0AllDataArray[25] as ArrayList;
            }

            // Assigned before Build_CandidateList, which reads the basis from it. If the argument
            // is not an IHWizardPlot this is null, and the basis read there throws once the
            // earlier checks pass.
            _wizardPlot = HWizardPlot as IHWizardPlot;
            VarNames = new string[] { "Input/CIDS", "Input/USE", "Input/VALUE" };


            // Check that the data needed for the selected plot type is present
            if (Build_CandidateList() == false)
            {
                // A failed check reports a syntax error and skips the defaults and titles below.
                ierror = (int)ERROR_CODE.SYNTAX_ERROR;
                return;
            }

            // Defaults apply only while nothing is selected. _componentId has just been taken from
            // slot 4, so the list is used only when that slot held no non-empty string.
            if (string.IsNullOrEmpty(_componentId) && ComponentList.Count > 0)
                _componentId = ComponentList[0];
            if (string.IsNullOrEmpty(_propertyId) && XPropName.Count > 0)
                _propertyId = XPropName[0];

            // Titles are set here with the current MoleType. UpdateWizardData sets them again
            // after it may have switched MoleType.
            SetWindowTitle();
            SetAxisTitles();
        }

        /// <summary>
        /// Rebuilds all curves for the current basis in two passes. The first switch counts curves
        /// and takes the longest relevant series as the point count; the second writes each curve
        /// at index ip. The count must match the curves actually written, because bsame is sized by
        /// the count and indexed by ip. Any return inside the second switch also skips the title
        /// refresh and the status update at the end.
        /// </summary>
        public void UpdateWizardData()
        {
            // Reads slot 9 again instead of _PlotTypeFlag; after Context both hold the same value.
            int iTempPresFlag = (int)_AllDataArray[9];

            // Any flag other than PRESSURE is treated as temperature here, so the y values come
            // from the temperature series by default.
            int typeTemp = (int)TempOrPres.TEMPERATURE;
            if (iTempPresFlag == (int)TempOrPres.PRESSURE) typeTemp = (int)TempOrPres.PRESSURE;

            int n_variables = 0;
            int n_points = 0;

            int iPlot_type = _wizardPlot.basis;

            int ip = 0;
            bool[] bsame = null;
            switch (iPlot_type)
            {
                // Herington draws three curves: a zero line, the experimental ArrayT1lnGam12
                // points and the calculated curve. The point count is the larger of the two
                // lengths, for example 101 against 12 experimental points gives 101.
                case (int)PlotType.HERINGTON:
                    n_variables += 3;
                    if (ArrayExpX1 != null && ArrayExpX1.Count > n_points)
                        n_points = ArrayExpX1.Count;
                    if (ArrayT1lnGam12Calc != null && ArrayT1lnGam12Calc.Count > n_points)
                        n_points = ArrayT1lnGam12Calc.Count;
                    break;
                // Van Ness draws four curves: experimental and calculated bubble and dew curves.
                // MoleType switches so that the x title reads as a liquid/vapor mole fraction.
                case (int)PlotType.VANNESS:
                    n_variables += 4;
                    if (ArrayT2X1Calc != null && ArrayT2X1Calc.Count > n_points)
                        n_points = ArrayT2X1Calc.Count;
                    if (ArrayExpX1 != null && ArrayExpX1.Count > n_points)
                        n_points = ArrayExpX1.Count;
                    MoleType = WpfPLDataResources.NistLiquidVaporMoleFraction;
                    break;
                // The point test draws two curves, a zero line and the deviation points.
                case (int)PlotType.POINT:
                    n_variables += 2;
                    if (ArrayExpX1 != null && ArrayExpX1.Count > n_points)
                        n_points = ArrayExpX1.Count;
                    if (ArrayT3lnGam1Calc != null && ArrayT3lnGam1Calc.Count > n_points)
                        n_points = ArrayT3lnGam1Calc.Count;
                    break;
                // Infinite dilution draws six curves, three from data and three calculated.
                case (int)PlotType.INFINITEDILUTION:
                    n_variables += 6;
                    if (ArrayT4lnGam1Calc != null && ArrayT4lnGam1Calc.Count > n_points)
                        n_points = ArrayT4lnGam1Calc.Count;
                    if (ArrayExpX1 != null && ArrayExpX1.Count > n_points)
                        n_points = ArrayExpX1.Count;
                    break;
                // EOS counts the same four curves as Van Ness, with the point count taken from its
                // own calculated x1 series.
                case (int)PlotType.EOS:
                    n_variables += 4;
                    if (ArrayT7X1Calc != null && ArrayT7X1Calc.Count > n_points)
                        n_points = ArrayT7X1Calc.Count;
                    if (ArrayExpX1 != null && ArrayExpX1.Count > n_points)
                        n_points = ArrayExpX1.Count;
                    MoleType = WpfPLDataResources.NistLiquidVaporMoleFraction;
                    break;
                // Endpoint curves are counted from the data present. The bubble curve counts when
                // ArrayExpX1 exists and the dew curve when ArrayT6Y1Expt exists. Each ArrayT6End
                // pair adds one curve when either of its values is positive. For example End = {0,
                // 350, 0, 0} adds only the endpoint curve, giving 3 when both experimental lists
                // exist.
                case (int)PlotType.ENDPOINTS:
                    if (ArrayExpX1 != null)
                        n_variables++;
                    if (ArrayT6Y1Expt != null)
                        n_variables++;
                    if (ArrayT6End != null)
                    {
                        if (double.Parse(ArrayT6End[1].ToString()) > 0.0 || double.Parse(ArrayT6End[3].ToString()) > 0.0)
                            n_variables++;
                    }
                    if (ArrayT6End != null)
                    {
                        if (double.Parse(ArrayT6End[0].ToString()) > 0.0 || double.Parse(ArrayT6End[2].ToString()) > 0)
                            n_variables++;
                    }
                    if (ArrayExpX1 != null && ArrayExpX1.Count > n_points)
                        n_points = ArrayExpX1.Count;
                    MoleType = WpfPLDataResources.NistLiquidVaporMoleFraction;
                    break;
                // Deviation plots always draw the zero line and add one curve for each non-null
                // deviation series, so at most three.
                case (int)PlotType.VANNDEV:
                    n_variables += 1;
                    if (ArrayT2dPP != null)
                        n_variables += 1;
                    if (ArrayT2dY != null)
                        n_variables += 1;
                    if (ArrayExpX1 != null && ArrayExpX1.Count > n_points)
                        n_points = ArrayExpX1.Count;
                    break;
                case (int)PlotType.EOSDEV:
                    n_variables += 1;
                    if (ArrayT7dPP != null)
                        n_variables += 1;
                    if (ArrayT7dY != null)
                        n_variables += 1;
                    if (ArrayExpX1 != null && ArrayExpX1.Count > n_points)
                        n_points = ArrayExpX1.Count;
                    break;
                default:
                    break;
            }

            // Existing curves are removed first, then the counts are set before any data is
            // written.
            _wizardPlot.RemoveAllDependentVariable();
            _wizardPlot.PlotVal.NVariables = n_variables;
            _wizardPlot.PlotVal.NXVariables = n_variables;
            _wizardPlot.PlotVal.NPoints = n_points;

            // bsame marks curves whose label and style are already set. It is fresh and all false
            // here, so each guarded block below runs once for its curve.
            ip = 0; bsame = new bool[n_variables];
            for (int i = 0; i < n_variables; i++)
                bsame[i] = false;
            switch (iPlot_type)
            {
                case (int)PlotType.HERINGTON:
                    if (bsame[ip] == false)
                    {
                        _wizardPlot.PlotVal.set_Label(ip, WpfPLDataResources.Zeroline);
                        _wizardPlot.PlotVal.set_CurveStyle(ip, CurveStyles.CurveXYStyle);
                        bsame[ip] = true;
                    }

                    // Zero line on the calculated grid: i = 50 gives x = 50 / 100 = 0.5 with y =
                    // 0.
                    for (int i = 0; i < CalcCurvePoints; i++)
                    {
                        double x = 0.0 + (double)i / (CalcCurvePoints - 1);
                        double y = 0.0;
                        if (x >= 0 && y >= 0)
                        {
                            _wizardPlot.PlotVal.set_XData(ip, i, 0, x);
                            _wizardPlot.PlotVal.set_YData(ip, i, 0, y);
                        }

                    }
                    ip++;

                    if (bsame[ip] == false)
                    {
                        _wizardPlot.PlotVal.set_Label(ip, WpfPLDataResources.Expt_points);
                        _wizardPlot.PlotVal.set_CurveStyle(ip, CurveStyles.CurveSquarefilledStyle);
                        bsame[ip] = true;
                    }
                    // The loop runs over the ArrayT1lnGam12 length but also indexes ArrayExpX1, so
                    // ArrayExpX1 must be at least as long.
                    for (int i = 0; i < ArrayT1lnGam12.Count; i++)
                    {
                        // Values are parsed from their string form with double.Parse, which uses
                        // the current culture. Every entry must therefore format to text that
                        // parse accepts.
                        double x = double.Parse(ArrayExpX1[i].ToString());
                        double y = double.Parse(ArrayT1lnGam12[i].ToString());
                        // Points at or beyond x = 0 and x = 1 are skipped. Their index is left
                        // unwritten rather than the series being compacted.
                        if (x > 0.0 && x < 1.0)
                        {
                            _wizardPlot.PlotVal.set_XData(ip, i, 0, x);
                            _wizardPlot.PlotVal.set_YData(ip, i, 0, y);
                        }

                    }
                    ip++;

                    if (bsame[ip] == false)
                    {
                        _wizardPlot.PlotVal.set_Label(ip, WpfPLDataResources.Calc_curve);
                        _wizardPlot.PlotVal.set_CurveStyle(ip, CurveStyles.CurveXYStyle);
                        bsame[ip] = true;
                    }

                    // x comes from the index, not from data: entry 25 of ArrayT1lnGam12Calc plots
                    // at x = 25 / 100 = 0.25. No range filter is applied.
                    for (int i = 0; i < ArrayT1lnGam12Calc.Count; i++)
                    {
                        double x = 0.0 + (double)i / (CalcCurvePoints - 1);
                        double y = double.Parse(ArrayT1lnGam12Calc[i].ToString());
                        _wizardPlot.PlotVal.set_XData(ip, i, 0, x);
                        _wizardPlot.PlotVal.set_YData(ip, i, 0, y);
                    }
                    ip++;

                    break;

                case (int)PlotType.VANNESS:

                    // Without the experimental temperature or pressure series nothing is plotted.
                    // The return also leaves the titles and the data status as they were.
                    if ((typeTemp == (int)TempOrPres.TEMPERATURE && ArrayT2TExpt == null) || (typeTemp == (int)TempOrPres.PRESSURE && ArrayT2PExpt == null))
                        return;

                    if (bsame[ip] == false)
                    {
                        _wizardPlot.PlotVal.set_Label(ip, WpfPLDataResources.Expt_data_bubble);
                        _wizardPlot.PlotVal.set_CurveStyle(ip, CurveStyles.CurveSquarefilledStyle);
                        bsame[ip] = true;
                    }
                    // Bubble points pair liquid x1 with the experimental temperature or pressure
                    // at the same index. Points with a negative x or y are skipped.
                    for (int i = 0; i < ArrayExpX1.Count; i++)
                    {
                        double x = double.Parse(ArrayExpX1[i].ToString());
                        double y = 0.0;
                        if (typeTemp == (int)TempOrPres.TEMPERATURE)
                        {
                            y = double.Parse(ArrayT2TExpt[i].ToString());
                        }
                        else
                        {
                            y = double.Parse(ArrayT2PExpt[i].ToString());
                        }

                        if (x >= 0 && y >= 0)
                        {
                            _wizardPlot.PlotVal.set_XData(ip, i, 0, x);
                            _wizardPlot.PlotVal.set_YData(ip, i, 0, y);
                        }
                    }
                    ip++;

                    // The dew curve plots vapor y1 from ArrayT2Y1Expt as x against the same
                    // experimental temperature or pressure list. That list must be at least as
                    // long as ArrayT2Y1Expt.
                    if (ArrayT2Y1Expt == null || (typeTemp == (int)TempOrPres.TEMPERATURE && ArrayT2TExpt == null) || (typeTemp == (int)TempOrPres.PRESSURE && ArrayT2PExpt == null))
                        return;

                    if (bsame[ip] == false)
                    {
                        _wizardPlot.PlotVal.set_Label(ip, WpfPLDataResources.Expt_data_dew);
                        _wizardPlot.PlotVal.set_CurveStyle(ip, CurveStyles.CurveSquarefilledStyle);
                        bsame[ip] = true;
                    }
                    for (int i = 0; i < ArrayT2Y1Expt.Count; i++)
                    {
                        double x = double.Parse(ArrayT2Y1Expt[i].ToString());
                        double y = 0.0;
                        if (typeTemp == (int)TempOrPres.TEMPERATURE)
                        {
                            y = double.Parse(ArrayT2TExpt[i].ToString());
                        }
                        else
                        {
                            y = double.Parse(ArrayT2PExpt[i].ToString());
                        }

                        if (x >= 0 && y >= 0)
                        {
                            _wizardPlot.PlotVal.set_XData(ip, i, 0, x);
                            _wizardPlot.PlotVal.set_YData(ip, i, 0, y);
                        }
                    }
                    ip++;

                    // The calculated bubble curve pairs calculated x1 with the calculated
                    // temperature or pressure at the same index. A missing list ends the method,
                    // so this curve and the ones after it stay unwritten.
                    if (ArrayT2X1Calc == null || (typeTemp == (int)TempOrPres.TEMPERATURE && ArrayT2TCalc == null) || (typeTemp == (int)TempOrPres.PRESSURE && ArrayT2PCalc == null))
                        return;

                    if (bsame[ip] == false)
                    {
                        _wizardPlot.PlotVal.set_Label(ip, WpfPLDataResources.Calc_curve_bubble);
                        _wizardPlot.PlotVal.set_CurveStyle(ip, CurveStyles.CurveXYStyle);
                        bsame[ip] = true;
                    }
                    for (int i = 0; i < ArrayT2X1Calc.Count; i++)
                    {
                        double x = double.Parse(ArrayT2X1Calc[i].ToString());
                        double y = 0.0;
                        if (typeTemp == (int)TempOrPres.TEMPERATURE)
                        {
                            y = double.Parse(ArrayT2TCalc[i].ToString());
                        }
                        else
                        {
                            y = double.Parse(ArrayT2PCalc[i].ToString());
                        }
                        if (x >= 0 && y >= 0)
                        {
                            _wizardPlot.PlotVal.set_XData(ip, i, 0, x);
                            _wizardPlot.PlotVal.set_YData(ip, i, 0, y);
                        }
                    }
                    ip++;

                    // The calculated dew curve uses the same pairing, with ArrayT2Y1Calc as x.
                    if (ArrayT2Y1Calc == null || (typeTemp == (int)TempOrPres.TEMPERATURE && ArrayT2TCalc == null) || (typeTemp == (int)TempOrPres.PRESSURE && ArrayT2PCalc == null))
                        return;

                    if (bsame[ip] == false)
                    {
                        _wizardPlot.PlotVal.set_Label(ip, WpfPLDataResources.Calc_curve_dew);
                        _wizardPlot.PlotVal.set_CurveStyle(ip, CurveStyles.CurveXYStyle);
                        bsame[ip] = true;
                    }
                    for (int i = 0; i < ArrayT2Y1Calc.Count; i++)
                    {
                        double x = double.Parse(ArrayT2Y1Calc[i].ToString());
                        double y = 0.0;
                        if (typeTemp == (int)TempOrPres.TEMPERATURE)
                        {
                            y = double.Parse(ArrayT2TCalc[i].ToString());
                        }
                        else
                        {
                            y = double.Parse(ArrayT2PCalc[i].ToString());
                        }
                        if (x >= 0 && y >= 0)
                        {
                            _wizardPlot.PlotVal.set_XData(ip, i, 0, x);
                            _wizardPlot.PlotVal.set_YData(ip, i, 0, y);
                        }
                    }
                    ip++;

                    break;

                // The point test's zero line spans the experimental count rather than the fixed
                // grid: with 11 points, x steps by 0.1. With a single point, 0.0 / 0 gives NaN,
                // which fails the x >= 0 check, so nothing is written.
                case (int)PlotType.POINT:
                    if (bsame[ip] == false)
                    {
                        _wizardPlot.PlotVal.set_Label(ip, WpfPLDataResources.Zeroline);
                        _wizardPlot.PlotVal.set_CurveStyle(ip, CurveStyles.CurveXYStyle);
                        bsame[ip] = true;
                    }

                    for (int i = 0; i < ArrayExpX1.Count; i++)
                    {
                        double x = 0.0 + (double)i / (ArrayExpX1.Count - 1);
                        double y = 0.0;
                        if (x >= 0 && y >= 0)
                        {
                            _wizardPlot.PlotVal.set_XData(ip, i, 0, x);
                            _wizardPlot.PlotVal.set_YData(ip, i, 0, y);
                        }

                    }
                    ip++;

                    // The deviation needs both series. Build_CandidateList does not check
                    // ArrayT1lnGam12 for this basis, so this is its only guard.
                    if (ArrayT3lnGE12Calc == null || ArrayT1lnGam12 == null)
                        return;

                    if (bsame[ip] == false)
                    {
                        _wizardPlot.PlotVal.set_Label(ip, WpfPLDataResources.Deviation);
                        _wizardPlot.PlotVal.set_CurveStyle(ip, CurveStyles.CurveSquarefilledStyle);
                        bsame[ip] = true;
                    }
                    // The deviation is the difference times 100 at each experimental x: calculated
                    // 0.52 against experimental 0.50 gives (0.52 - 0.50) * 100 = 2.0. There is no
                    // range filter, so points at x = 0 or 1 are plotted too.
                    for (int i = 0; i < ArrayExpX1.Count; i++)
                    {
                        double x = double.Parse(ArrayExpX1[i].ToString());
                        double y1 = double.Parse(ArrayT3lnGE12Calc[i].ToString());
                        double y2 = double.Parse(ArrayT1lnGam12[i].ToString());
                        double y = (y1 - y2) * 100.0;
                        _wizardPlot.PlotVal.set_XData(ip, i, 0, x);
                        _wizardPlot.PlotVal.set_YData(ip, i, 0, y);
                    }
                    ip++;

                    break;

                case (int)PlotType.INFINITEDILUTION:
                    // ArrayT3lnGam1 and ArrayT3lnGam2 are not checked by Build_CandidateList for
                    // this basis, which looks only at the calculated series, so these guards are
                    // what keep the loops from reading null lists.
                    if (ArrayExpX1 == null || ArrayT3lnGam1 == null)
                        return;

                    if (bsame[ip] == false)
                    {
                        _wizardPlot.PlotVal.set_Label(ip, WpfPLDataResources.ln_Gamma1_data);
                        _wizardPlot.PlotVal.set_CurveStyle(ip, CurveStyles.CurveSquarefilledStyle);
                        bsame[ip] = true;
                    }
                    // Only points strictly between 0 and 1 are plotted, in the same way as for the
                    // second component below.
                    for (int i = 0; i < ArrayExpX1.Count; i++)
                    {
                        double x = double.Parse(ArrayExpX1[i].ToString());
                        double y = double.Parse(ArrayT3lnGam1[i].ToString());
                        if (x > 0 && x < 1)
                        {
                            _wizardPlot.PlotVal.set_XData(ip, i, 0, x);
                            _wizardPlot.PlotVal.set_YData(ip, i, 0, y);
                        }

                    }
                    ip++;

                    if (ArrayExpX1 == null || ArrayT3lnGam2 == null)
                        return;

                    if (bsame[ip] == false)
                    {
                        _wizardPlot.PlotVal.set_Label(ip, WpfPLDataResources.ln_Gamma2_data);
                        _wizardPlot.PlotVal.set_CurveStyle(ip, CurveStyles.CurveSquarefilledStyle);
                        bsame[ip] = true;
                    }
                    for (int i = 0; i < ArrayExpX1.Count; i++)
                    {
                        double x = double.Parse(ArrayExpX1[i].ToString());
                        double y = double.Parse(ArrayT3lnGam2[i].ToString());
                        if (x > 0.0 && x < 1.0)
                        {
                            _wizardPlot.PlotVal.set_XData(ip, i, 0, x);
                            _wizardPlot.PlotVal.set_YData(ip, i, 0, y);
                        }

                    }
                    ip++;

                    if (ArrayT3lnGam1 == null || ArrayT3lnGam2 == null)
                        return;

                    if (bsame[ip] == false)
                    {
                        _wizardPlot.PlotVal.set_Label(ip, WpfPLDataResources.GE_RT_x1_x2_data);
                        _wizardPlot.PlotVal.set_CurveStyle(ip, CurveStyles.CurveSquarefilledStyle);
                        bsame[ip] = true;
                    }
                    // GE/RT over x1x2 from data: (x lnGam1 + (1 - x) lnGam2) / (x (1 - x)). With x
                    // = 0.4, lnGam1 = 0.3 and lnGam2 = 0.1 this gives (0.12 + 0.06) / 0.4 / 0.6 =
                    // 0.75. The value is computed before the range check, so at x = 0 or 1 the
                    // infinity or NaN produced is discarded.
                    for (int i = 0; i < ArrayExpX1.Count; i++)
                    {
                        double x = double.Parse(ArrayExpX1[i].ToString());
                        double y1 = double.Parse(ArrayT3lnGam1[i].ToString());
                        double y2 = double.Parse(ArrayT3lnGam2[i].ToString());
                        double y = (x * y1 + (1 - x) * y2) / x / (1 - x);
                        if (x > 0.0 && x < 1.0)
                        {
                            _wizardPlot.PlotVal.set_XData(ip, i, 0, x);
                            _wizardPlot.PlotVal.set_YData(ip, i, 0, y);
                        }

                    }
                    ip++;

                    // The calculated curves sit on the CalcCurvePoints grid, like the Herington
                    // curve. Each missing series ends the method at that point.
                    if (ArrayT4lnGam1Calc == null)
                        return;

                    if (bsame[ip] == false)
                    {
                        _wizardPlot.PlotVal.set_Label(ip, WpfPLDataResources.ln_Gamma1_curve);
                        _wizardPlot.PlotVal.set_CurveStyle(ip, CurveStyles.CurveXYStyle);
                        bsame[ip] = true;
                    }

                    for (int i = 0; i < ArrayT4lnGam1Calc.Count; i++)
                    {
                        double x = 0.0 + (double)i / (CalcCurvePoints - 1);
                        double y = double.Parse(ArrayT4lnGam1Calc[i].ToString());

                        _wizardPlot.PlotVal.set_XData(ip, i, 0, x);
                        _wizardPlot.PlotVal.set_YData(ip, i, 0, y);
                    }
                    ip++;

                    if (ArrayT4lnGam2Calc == null)
                        return;

                    if (bsame[ip] == false)
                    {
                        _wizardPlot.PlotVal.set_Label(ip, WpfPLDataResources.ln_Gamma2_curve);
                        _wizardPlot.PlotVal.set_CurveStyle(ip, CurveStyles.CurveXYStyle);
                        bsame[ip] = true;
                    }

                    for (int i = 0; i < ArrayT4lnGam2Calc.Count; i++)
                    {
                        double x = 0.0 + (double)i / (CalcCurvePoints - 1);
                        double y = double.Parse(ArrayT4lnGam2Calc[i].ToString());

                        _wizardPlot.PlotVal.set_XData(ip, i, 0, x);
                        _wizardPlot.PlotVal.set_YData(ip, i, 0, y);
                    }
                    ip++;

                    if (ArrayT4lnGE12Calc == null)
                        return;

                    if (bsame[ip] == false)
                    {
                        _wizardPlot.PlotVal.set_Label(ip, WpfPLDataResources.GE_RT_x1_x2_curve);
                        _wizardPlot.PlotVal.set_CurveStyle(ip, CurveStyles.CurveXYStyle);
                        bsame[ip] = true;
                    }

                    for (int i = 0; i < ArrayT4lnGE12Calc.Count; i++)
                    {
                        double x = 0.0 + (double)i / (CalcCurvePoints - 1);
                        double y = double.Parse(ArrayT4lnGE12Calc[i].ToString());

                        _wizardPlot.PlotVal.set_XData(ip, i, 0, x);
                        _wizardPlot.PlotVal.set_YData(ip, i, 0, y);
                    }
                    ip++;
                    break;

                // EOS mirrors Van Ness but takes the calculated curves from the T7 series and the
                // dew points from ArrayT7Y1Expt. The experimental temperature or pressure still
                // comes from the T2 lists.
                case (int)PlotType.EOS:

                    if ((typeTemp == (int)TempOrPres.TEMPERATURE && ArrayT2TExpt == null) || (typeTemp == (int)TempOrPres.PRESSURE && ArrayT2PExpt == null))
                        return;

                    if (bsame[ip] == false)
                    {
                        _wizardPlot.PlotVal.set_Label(ip, WpfPLDataResources.Expt_data_bubble);
                        _wizardPlot.PlotVal.set_CurveStyle(ip, CurveStyles.CurveSquarefilledStyle);
                        bsame[ip] = true;
                    }
                    for (int i = 0; i < ArrayExpX1.Count; i++)
                    {
                        double x = double.Parse(ArrayExpX1[i].ToString());
                        double y = 0.0;
                        if (typeTemp == (int)TempOrPres.TEMPERATURE)
                        {
                            y = double.Parse(ArrayT2TExpt[i].ToString());
                        }
                        else
                        {
                            y = double.Parse(ArrayT2PExpt[i].ToString());
                        }
                        if (x >= 0 && y >= 0)
                        {
                            _wizardPlot.PlotVal.set_XData(ip, i, 0, x);
                            _wizardPlot.PlotVal.set_YData(ip, i, 0, y);
                        }

                    }
                    ip++;

                    if (ArrayT7Y1Expt == null || (typeTemp == (int)TempOrPres.TEMPERATURE && ArrayT2TExpt == null) || (typeTemp == (int)TempOrPres.PRESSURE && ArrayT2PExpt == null))
                        return;

                    if (bsame[ip] == false)
                    {
                        _wizardPlot.PlotVal.set_Label(ip, WpfPLDataResources.Expt_data_dew);
                        _wizardPlot.PlotVal.set_CurveStyle(ip, CurveStyles.CurveSquarefilledStyle);
                        bsame[ip] = true;
                    }
                    // Dew points index ArrayT2TExpt or ArrayT2PExpt by the ArrayT7Y1Expt position,
                    // so both lists must be aligned.
                    for (int i = 0; i < ArrayT7Y1Expt.Count; i++)
                    {
                        double x = double.Parse(ArrayT7Y1Expt[i].ToString());
                        double y = 0.0;
                        if (typeTemp == (int)TempOrPres.TEMPERATURE)
                        {
                            y = double.Parse(ArrayT2TExpt[i].ToString());
                        }
                        else
                        {
                            y = double.Parse(ArrayT2PExpt[i].ToString());
                        }
                        if (x >= 0 && y >= 0)
                        {
                            _wizardPlot.PlotVal.set_XData(ip, i, 0, x);
                            _wizardPlot.PlotVal.set_YData(ip, i, 0, y);
                        }

                    }
                    ip++;

                    if (ArrayT7X1Calc == null || (typeTemp == (int)TempOrPres.TEMPERATURE && ArrayT7TCalc == null) || (typeTemp == (int)TempOrPres.PRESSURE && ArrayT7PCalc == null))
                        return;

                    if (bsame[ip] == false)
                    {
                        _wizardPlot.PlotVal.set_Label(ip, WpfPLDataResources.Calc_curve_bubble);
                        _wizardPlot.PlotVal.set_CurveStyle(ip, CurveStyles.CurveXYStyle);
                        bsame[ip] = true;
                    }
                    // Calculated bubble curve from the T7 series, filtered to non-negative x and
                    // y.
                    for (int i = 0; i < ArrayT7X1Calc.Count; i++)
                    {
                        double x = double.Parse(ArrayT7X1Calc[i].ToString());
                        double y = 0.0;
                        if (typeTemp == (int)TempOrPres.TEMPERATURE)
                        {
                            y = double.Parse(ArrayT7TCalc[i].ToString());

                        }
                        else
                        {
                            y = double.Parse(ArrayT7PCalc[i].ToString());
                        }

                        if (x >= 0 && y >= 0)
                        {
                            _wizardPlot.PlotVal.set_XData(ip, i, 0, x);
                            _wizardPlot.PlotVal.set_YData(ip, i, 0, y);
                        }
                    }
                    ip++;

                    if (ArrayT7Y1Calc == null || (typeTemp == (int)TempOrPres.TEMPERATURE && ArrayT7TCalc == null) || (typeTemp == (int)TempOrPres.PRESSURE && ArrayT7PCalc == null))
                        return;

                    if (bsame[ip] == false)
                    {
                        _wizardPlot.PlotVal.set_Label(ip, WpfPLDataResources.Calc_curve_dew);
                        _wizardPlot.PlotVal.set_CurveStyle(ip, CurveStyles.CurveXYStyle);
                        bsame[ip] = true;
                    }
                    // Calculated dew curve from ArrayT7Y1Calc against the same calculated
                    // temperature or pressure.
                    for (int i = 0; i < ArrayT7Y1Calc.Count; i++)
                    {
                        double x = double.Parse(ArrayT7Y1Calc[i].ToString());
                        double y = 0.0;
                        if (typeTemp == (int)TempOrPres.TEMPERATURE)
                        {
                            y = double.Parse(ArrayT7TCalc[i].ToString());
                        }
                        else
                        {
                            y = double.Parse(ArrayT7PCalc[i].ToString());
                        }
                        if (x >= 0 && y >= 0)
                        {
                            _wizardPlot.PlotVal.set_XData(ip, i, 0, x);
                            _wizardPlot.PlotVal.set_YData(ip, i, 0, y);
                        }
                    }
                    ip++;

                    break;

                // Endpoint plots draw the experimental bubble curve, an optional dew curve, and
                // then up to two single-value curves from ArrayT6End.
                case (int)PlotType.ENDPOINTS:

                    if ((typeTemp == (int)TempOrPres.TEMPERATURE && ArrayT2TExpt == null) || (typeTemp == (int)TempOrPres.PRESSURE && ArrayT2PExpt == null))
                        return;

                    if (bsame[ip] == false)
                    {
                        _wizardPlot.PlotVal.set_Label(ip, WpfPLDataResources.Expt_data_bubble);
                        _wizardPlot.PlotVal.set_CurveStyle(ip, CurveStyles.CurveSquarefilledStyle);
                        bsame[ip] = true;
                    }
                    for (int i = 0; i < ArrayExpX1.Count; i++)
                    {
                        double x = double.Parse(ArrayExpX1[i].ToString());
                        double y = 0.0;
                        if (typeTemp == (int)TempOrPres.TEMPERATURE)
                        {
                            y = double.Parse(ArrayT2TExpt[i].ToString());
                        }
                        else
                        {
                            y = double.Parse(ArrayT2PExpt[i].ToString());
                        }
                        if (x >= 0 && y >= 0)
                        {
                            _wizardPlot.PlotVal.set_XData(ip, i, 0, x);
                            _wizardPlot.PlotVal.set_YData(ip, i, 0, y);
                        }
                    }
                    ip++;

                    // The dew curve is optional here. ip advances only when it is drawn, which
                    // matches the conditional count in the first switch.
                    if (ArrayT6Y1Expt != null)
                    {
                        if (bsame[ip] == false)
                        {
                            _wizardPlot.PlotVal.set_Label(ip, WpfPLDataResources.Expt_data_dew);
                            _wizardPlot.PlotVal.set_CurveStyle(ip, CurveStyles.CurveSquarefilledStyle);
                            bsame[ip] = true;
                        }
                        // Dew points use ArrayT6Y1Expt as x with the T2 experimental temperature
                        // or pressure as y.
                        for (int i = 0; i < ArrayT6Y1Expt.Count; i++)
                        {
                            double x = double.Parse(ArrayT6Y1Expt[i].ToString());
                            double y = 0.0;
                            if (typeTemp == (int)TempOrPres.TEMPERATURE)
                            {
                                y = double.Parse(ArrayT2TExpt[i].ToString());
                            }
                            else
                            {
                                y = double.Parse(ArrayT2PExpt[i].ToString());
                            }
                            if (x >= 0 && y >= 0)
                            {
                                _wizardPlot.PlotVal.set_XData(ip, i, 0, x);
                                _wizardPlot.PlotVal.set_YData(ip, i, 0, y);
                            }
                        }
                        ip++;
                    }

                    // Entries 1 and 3 plot at x = 1.0 and x = 0.0. Points are packed from index 0:
                    // with entry 1 = 0 and entry 3 = 2.5, the single point (0.0, 2.5) goes to
                    // index 0.
                    double x1IncondPhase = double.Parse(ArrayT6End[1].ToString());
                    double x2LiqPhase = double.Parse(ArrayT6End[3].ToString());
                    // The positive test matches the count in the first switch, so ip stays within
                    // bsame.
                    if (ArrayT6End != null && (x1IncondPhase > 0 || x2LiqPhase > 0))
                    {
                        if (bsame[ip] == false)
                        {
                            _wizardPlot.PlotVal.set_Label(ip, WpfPLDataResources.Endpoint);
                            _wizardPlot.PlotVal.set_CurveStyle(ip, CurveStyles.CurveSquarefilledStyle);
                            bsame[ip] = true;
                        }

                        double xplot = 1.0;
                        double yplot = 0.0;
                        int s = 0;
                        if (x1IncondPhase > 0)
                        {
                            _wizardPlot.PlotVal.set_XData(ip, s, 0, xplot);
                            _wizardPlot.PlotVal.set_YData(ip, s, 0, x1IncondPhase);
                            ++s;
                        }
                        if (x2LiqPhase > 0)
                        {
                            _wizardPlot.PlotVal.set_XData(ip, s, 0, yplot);
                            _wizardPlot.PlotVal.set_YData(ip, s, 0, x2LiqPhase);
                        }
                        ip++;
                    }

                    // Pure vapor pressure pair: entries 0 and 2 plot at x = 1.0 and x = 0.0 and
                    // are packed the same way, with k1 counting written points.
                    double y1Phase = double.Parse(ArrayT6End[0].ToString());
                    double y2Phase = double.Parse(ArrayT6End[2].ToString());
                    if (ArrayT6End != null && (y1Phase > 0 || y2Phase > 0))
                    {
                        if (bsame[ip] == false)
                        {
                            _wizardPlot.PlotVal.set_Label(ip, WpfPLDataResources.PureVaporPressure);
                            _wizardPlot.PlotVal.set_CurveStyle(ip, CurveStyles.CurveSquarefilledStyle);
                            bsame[ip] = true;
                        }

                        double xpt = 1.0;
                        double ypt = 0.0;
                        int k1 = 0;
                        if (y1Phase > 0)
                        {
                            _wizardPlot.PlotVal.set_XData(ip, k1, 0, xpt);
                            _wizardPlot.PlotVal.set_YData(ip, k1, 0, y1Phase);
                            ++k1;
                        }
                        if (y2Phase > 0)
                        {
                            _wizardPlot.PlotVal.set_XData(ip, k1, 0, ypt);
                            _wizardPlot.PlotVal.set_YData(ip, k1, 0, y2Phase);
                        }
                        ip++;
                    }

                    break;

                // Both deviation bases share one path and choose the T2 or T7 series by checking
                // the basis inside each loop.
                case (int)PlotType.VANNDEV:
                case (int)PlotType.EOSDEV:
                    if (bsame[ip] == false)
                    {
                        _wizardPlot.PlotVal.set_Label(ip, WpfPLDataResources.Zeroline);
                        _wizardPlot.PlotVal.set_CurveStyle(ip, CurveStyles.CurveXYStyle);
                        bsame[ip] = true;
                    }

                    for (int i = 0; i < ArrayExpX1.Count; i++)
                    {
                        // Zero line over the experimental count, as in the point test, including
                        // the NaN case for a single point.
                        double x = 0.0 + (double)i / (ArrayExpX1.Count - 1);
                        double y = 0.0;
                        if (x >= 0 && y >= 0)
                        {
                            _wizardPlot.PlotVal.set_XData(ip, i, 0, x);
                            _wizardPlot.PlotVal.set_YData(ip, i, 0, y);
                        }
                    }
                    ip++;

                    // Each basis stops at its own missing series. Build_CandidateList requires
                    // both deviation series, so these returns matter only when the data has
                    // changed since Context.
                    if (_wizardPlot.basis == (int)PlotType.VANNDEV && ArrayT2dPP == null)
                        return;
                    if (_wizardPlot.basis == (int)PlotType.EOSDEV && ArrayT7dPP == null)
                        return;

                    if (bsame[ip] == false)
                    {
                        _wizardPlot.PlotVal.set_Label(ip, WpfPLDataResources.DP_P_Percentage);
                        _wizardPlot.PlotVal.set_CurveStyle(ip, CurveStyles.CurveSquarefilledStyle);
                        bsame[ip] = true;
                    }
                    // The dP/P values are plotted as given. The loop indexes the deviation series
                    // by the experimental index, so each series must be at least as long as
                    // ArrayExpX1.
                    for (int i = 0; i < ArrayExpX1.Count; i++)
                    {
                        double x = double.Parse(ArrayExpX1[i].ToString());
                        double y;
                        if (_wizardPlot.basis == (int)PlotType.VANNDEV)
                        {
                            y = double.Parse(ArrayT2dPP[i].ToString());
                        }
                        else
                        {
                            y = double.Parse(ArrayT7dPP[i].ToString());
                        }

                        _wizardPlot.PlotVal.set_XData(ip, i, 0, x);
                        _wizardPlot.PlotVal.set_YData(ip, i, 0, y);
                    }
                    ip++;

                    if (_wizardPlot.basis == (int)PlotType.VANNDEV && ArrayT2dY == null)
                        return;
                    if (_wizardPlot.basis == (int)PlotType.EOSDEV && ArrayT7dY == null)
                        return;

                    if (bsame[ip] == false)
                    {
                        _wizardPlot.PlotVal.set_Label(ip, WpfPLDataResources.DY_Percentage);
                        _wizardPlot.PlotVal.set_CurveStyle(ip, CurveStyles.CurveSquarefilledStyle);
                        bsame[ip] = true;
                    }
                    // The dY values follow the same indexing rule and are likewise plotted without
                    // a range filter.
                    for (int i = 0; i < ArrayExpX1.Count; i++)
                    {
                        double x = double.Parse(ArrayExpX1[i].ToString());
                        double y;
                        if (_wizardPlot.basis == (int)PlotType.VANNDEV)
                        {
                            y = double.Parse(ArrayT2dY[i].ToString());
                        }
                        else
                        {
                            y = double.Parse(ArrayT7dY[i].ToString());
                        }
                        _wizardPlot.PlotVal.set_XData(ip, i, 0, x);
                        _wizardPlot.PlotVal.set_YData(ip, i, 0, y);
                    }
                    ip++;
                    break;

                default:
                    break;
            }

            // Titles are refreshed after MoleType may have changed, then the plot's HAS_DATA
            // status is set to false. This is reached only when no curve step returned early.
            SetWindowTitle();
            SetAxisTitles();
            _wizardPlot.set_ErrorStatus((int)ERRORSTATUS.HAS_DATA, false);

        }

        /// <summary>
        /// Checks that the data the current basis needs exists, and records the basis in
        /// _plotTypeValue. A flag below TEMPERATURE or a missing ArrayExpX1 fails at once, and an
        /// unlisted basis passes. It adds nothing to ComponentList or XPropName.
        /// </summary>
        private bool Build_CandidateList()
        {
            int iTempPresFlag = (int)_AllDataArray[9];

            if (iTempPresFlag < (int)TempOrPres.TEMPERATURE)
                return false;

            bool bOK = true;
            if (ArrayExpX1 == null)
                return false;

            // Reads the basis from _wizardPlot, so Context must assign the plot before calling
            // this.
            _plotTypeValue = _wizardPlot.basis;
            switch (_plotTypeValue)
            {
                case (int)PlotType.HERINGTON:
                    // Herington needs both the experimental and the calculated ArrayT1lnGam12
                    // series.
                    if (ArrayT1lnGam12 == null || ArrayT1lnGam12Calc == null)
                        bOK = false;
                    break;
                case (int)PlotType.VANNESS:
                    // Van Ness needs both the temperature and the pressure calculated series, even
                    // though only one of them is plotted for a given flag.
                    if (ArrayT2PCalc == null || ArrayT2TCalc == null || ArrayT2X1Calc == null || ArrayT2Y1Calc == null)
                        bOK = false;
                    break;
                case (int)PlotType.POINT:
                    // The point test checks only the calculated T3 series; the experimental lists
                    // are guarded while drawing.
                    if (ArrayT3lnGam1Calc == null || ArrayT3lnGam2Calc == null || ArrayT3lnGE12Calc == null)
                        bOK = false;
                    break;
                case (int)PlotType.INFINITEDILUTION:
                    if (ArrayT4lnGam1Calc == null || ArrayT4lnGam2Calc == null || ArrayT4lnGE12Calc == null)
                        bOK = false;
                    break;
                case (int)PlotType.EOS:
                    // EOS needs all four T7 calculated series regardless of the
                    // temperature/pressure flag.
                    if (ArrayT7PCalc == null || ArrayT7TCalc == null || ArrayT7X1Calc == null || ArrayT7Y1Calc == null)
                        bOK = false;
                    break;
                case (int)PlotType.ENDPOINTS:
                    // Endpoint plots require only ArrayT6End here; the bubble and dew lists are
                    // checked later while drawing.
                    if (ArrayT6End == null)
                        bOK = false;
                    break;
                case (int)PlotType.VANNDEV:
                    // Both deviation series must exist for the Van Ness deviation plot, and
                    // likewise the T7 pair for EOSDEV below.
                    if (ArrayT2dPP == null || ArrayT2dY == null)
                        bOK = false;
                    break;
                case (int)PlotType.EOSDEV:
                    if (ArrayT7dPP == null || ArrayT7dY == null)
                        bOK = false;
                    break;
                default:
                    break;
            }

            return bOK;
        }

        /// <summary>
        /// The x title combines MoleType with the selected component. The y title depends on the
        /// basis, and for the phase-diagram bases _PlotTypeFlag chooses between temperature and
        /// pressure wording.
        /// </summary>
        private void SetAxisTitles()
        {
            this._wizardPlot.PlotVal.XAxisTitle = string.Format(WpfPLDataResources.Composition_Axis_Title, MoleType, _componentId);
            switch (this._wizardPlot.basis)
            {
                case (int)PlotType.HERINGTON:
                    this._wizardPlot.PlotVal.YAxisTitle = WpfPLDataResources.LnGamma12_Axis_Title;
                    break;
                case (int)PlotType.VANNESS:
                case (int)PlotType.EOS:
                case (int)PlotType.ENDPOINTS:
                    // Only the TEMPERATURE flag gives a temperature title; every other flag
                    // formats the pressure title with PresUnit.
                    if (_PlotTypeFlag == (int)TempOrPres.TEMPERATURE)
                        this._wizardPlot.PlotVal.YAxisTitle = string.Format(WpfPLDataResources.Temperature_Axis_Title, TempUnit);
                    else
                        this._wizardPlot.PlotVal.YAxisTitle = string.Format(WpfPLDataResources.Pressure_Axis_Title, PresUnit);
                    break;
                case (int)PlotType.INFINITEDILUTION:
                    this._wizardPlot.PlotVal.YAxisTitle = WpfPLDataResources.LnGamma_Axis_Title;
                    break;
                case (int)PlotType.POINT:
                // The point test and both deviation plots share the deviation title, since their y
                // values are differences rather than measured quantities.
                case (int)PlotType.VANNDEV:
                case (int)PlotType.EOSDEV:
                    this._wizardPlot.PlotVal.YAxisTitle = WpfPLDataResources.Deviation_Axis_Title;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Each basis has its own title format, filled with the tree node name taken from slot 8.
        /// An unlisted basis leaves the current title in place.
        /// </summary>
        private void SetWindowTitle()
        {
            switch (this._wizardPlot.basis)
            {
                case (int)PlotType.HERINGTON:
                    this._wizardPlot.PlotVal.Title = string.Format(WpfPLDataResources.ConsistencyTest_Herington_Title, SelectedTreeNodeName);
                    break;
                case (int)PlotType.VANNESS:
                    this._wizardPlot.PlotVal.Title = string.Format(WpfPLDataResources.ConsistencyTest_VanNess_Title, SelectedTreeNodeName);
                    break;
                case (int)PlotType.POINT:
                    this._wizardPlot.PlotVal.Title = string.Format(WpfPLDataResources.ConsistencyTest_Point_Title, SelectedTreeNodeName);
                    break;
                case (int)PlotType.INFINITEDILUTION:
                    this._wizardPlot.PlotVal.Title = string.Format(WpfPLDataResources.ConsistencyTest_Infi_Dilution_Title, SelectedTreeNodeName);
                    break;
                case (int)PlotType.EOS:
                    this._wizardPlot.PlotVal.Title = string.Format(WpfPLDataResources.ConsistencyTest_EOS_Title, SelectedTreeNodeName);
                    break;
                case (int)PlotType.ENDPOINTS:
                    this._wizardPlot.PlotVal.Title = string.Format(WpfPLDataResources.ConsistencyTest_Endpoint_Title, SelectedTreeNodeName);
                    break;
                case (int)PlotType.VANNDEV:
                    this._wizardPlot.PlotVal.Title = string.Format(WpfPLDataResources.ConsistencyTest_VanNess_Deviation_Title, SelectedTreeNodeName);
                    break;
                case (int)PlotType.EOSDEV:
                    this._wizardPlot.PlotVal.Title = string.Format(WpfPLDataResources.ConsistencyTest_EOS_Deviation_Title, SelectedTreeNodeName);
                    break;
                default:
                    break;
            }
        }
        #endregion
    }
}
