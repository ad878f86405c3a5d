/*
 * Adds a triangular (three-component) plot type to the ribbon plot wizard and checks whether the
 * selected data can be drawn as one. The host sets the interface properties and then calls
 * Context, which stores the data array and the wizard plot, fixes the node paths and sets the plot
 * title. After that, UpdateWizardData clears the plot's dependent variables and sets the HAS_DATA
 * error status from Build_CandidateList, which reads data elements, the basis and the component
 * list through the PLDataHelper. The three style fields are component colours, kept as strings and
 * exchanged through GetFieldStyle and SetFieldStyle. Build_Node_Lookup and DetermineMoleType map
 * element labels in the context node to per-component indices and a composition basis.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows;

using AspenTech.AspenPlus.Localization.WpfPlotWizards;

using AspenTech.AspenPlus.Happ;
using AspenTech.AspenPlus.Infrastructure;

namespace WpfPLDataNIST
{
    [ProgId("WpfPLDataNIST.Triangle")]
    public partial class Triangle : IRibbonPlotWizardType
    {

        // Ribbon Plot Wizard picker tooltip format for rich text.
        string IRibbonPlotWizardType.TooltipContentForRibbonItem => WpfPLDataResources.TooltipContentForRibbonItem_Triangular;

        // Ribbon Plot Wizard picker tooltip title.
        string IRibbonPlotWizardType.TooltipHeaderForRibbonItem => WpfPLDataResources.TooltipHeaderForRibbonItem_Triangular;

        /// <summary>
        /// Node searched by path in IsMixture and Build_Node_Lookup, so it must be set before
        /// either of them runs.
        /// </summary>
        private IHNode _context = null;
        private IHWizardPlot _wizardPlot = null;
        /// <summary>
        /// Replaced by Context. Element counts, data elements and the component list are all read
        /// from this array.
        /// </summary>
        private ArrayList _AllDataArray = new ArrayList();


        private string _plotName;
        private object _nodeCxs = null;
        private Image _imgIcon = null;
        private bool _bHasInputDialog;
        /// <summary>
        /// Supplies the help file and ID, the icon resource name and every query on the data array.
        /// </summary>
        private PLDataHelper _help = new PLDataHelper("PlotWiz.hlp", 108);
        /// <summary>
        /// Default tag for this plot type, which the host can overwrite through TagID.
        /// </summary>
        private string _uniqueId = "Data_Triangle";
        private string MoleMass = "";
        private string MoleType = "";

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
        /// <summary>
        /// Because the setter uses "as", a value that is not an IHWizardPlot is stored as null.
        /// </summary>
        object IRibbonPlotWizardType.WizardPlot
        {
            get { return _wizardPlot; }
            set { _wizardPlot = value as IHWizardPlot; }
        }

        object IRibbonPlotWizardType.CxsNode
        {
            get { return _nodeCxs; }
            set { _nodeCxs = value; }
        }

        Image IRibbonPlotWizardType.ImageIcon { get { return _imgIcon; } }
        bool IRibbonPlotWizardType.HasInputDialog { get { return _bHasInputDialog; } }

        // HelpFile
        string IRibbonPlotWizardType.HelpFile
        {
            get
            {

                return _help.GetHelpFileName();
            }
        }

        // HelpID
        long IRibbonPlotWizardType.HelpID
        {
            get
            {
                return _help.GetHelpID();
            }
        }

        /// <summary>
        /// Returns a new empty list on each call, so no data fields are offered on the ribbon.
        /// </summary>
        List<string> IRibbonPlotWizardType.SupportedDataFields
        {
            get
            {
                return new List<string>();
            }
        }
        /// <summary>
        /// These three titles are the same strings matched in GetFieldCtrlType, GetFieldStyle and
        /// SetFieldStyle, so a change to a resource applies to all four places together.
        /// </summary>
        List<string> IRibbonPlotWizardType.SupportedStyleFields
        {
            get
            {
                return new List<string>()
                {
                    WpfPLDataResources.Component1_Title,
                    WpfPLDataResources.Component2_Title,
                    WpfPLDataResources.Component3_Title
                };
            }
        }
        List<string> IRibbonPlotWizardType.FieldDataOptionList(string sFieldName)
        {
            return null;
        }

        /// <summary>
        /// The data, config and input-dialog members have empty bodies, which fits the empty
        /// data-field list and the HasInputDialog value of false set in the constructor.
        /// </summary>
        void IRibbonPlotWizardType.GetFieldData(string sFieldName, ref string sCurrentVal)
        {
        }

        void IRibbonPlotWizardType.SetFieldData(string sFieldName, string sValue)
        {
        }

        void IRibbonPlotWizardType.ShowInputDialog()
        {
        }

        RibbonControlType IRibbonPlotWizardType.GetFieldCtrlType(string sField)
        {
            // CompareTo returns 0 only for equal strings, using culture-sensitive comparison. Each
            // component title maps to a colour picker and any other name maps to None. A null
            // sField throws a NullReferenceException.
            if (sField.CompareTo(WpfPLDataResources.Component1_Title) == 0)
            {
                return RibbonControlType.ColorPicker;
            }

            else if (sField.CompareTo(WpfPLDataResources.Component2_Title) == 0)
            {
                return RibbonControlType.ColorPicker;
            }

            else if (sField.CompareTo(WpfPLDataResources.Component3_Title) == 0)
            {
                return RibbonControlType.ColorPicker;
            }

            return RibbonControlType.None;
        }
        void IRibbonPlotWizardType.GetFieldStyle(string sFieldName, ref string sCurrentVal)
        {
            // For a name that matches no component, sCurrentVal is left as the caller passed it. A
            // component that has not yet been set yields null.
            if (sFieldName.CompareTo(WpfPLDataResources.Component1_Title) == 0)
            {
                sCurrentVal = _component1;
            }

            if (sFieldName.CompareTo(WpfPLDataResources.Component2_Title) == 0)
            {
                sCurrentVal = _component2;
            }

            if (sFieldName.CompareTo(WpfPLDataResources.Component3_Title) == 0)
            {
                sCurrentVal = _component3;
            }
        }
        void IRibbonPlotWizardType.SetFieldStyle(string sFieldName, string sValue)
        {
            int iUpdateFlag = 0;

            // Only the slot whose title matches receives the value, and unknown field names are
            // ignored.
            if (sFieldName.CompareTo(WpfPLDataResources.Component1_Title) == 0)
            {
                _component1 = sValue;
            }

            if (sFieldName.CompareTo(WpfPLDataResources.Component2_Title) == 0)
            {
                _component2 = sValue;
            }

            if (sFieldName.CompareTo(WpfPLDataResources.Component3_Title) == 0)
            {
                _component3 = sValue;
            }

            if (iUpdateFlag != 0)
                UpdateWizardData();
        }


        void IRibbonPlotWizardType.GetConfigData(ref string sConfigValue)
        {
        }
        void IRibbonPlotWizardType.SetConfigData(string sValue)
        {
        }

        /// <summary>
        /// Colour values for the three components, kept as plain strings and null until
        /// SetFieldStyle assigns them.
        /// </summary>
        private string _component1  = null;
        private string _component2  = null;
        private string _component3  = null;


        // Plot constructor
        public Triangle()
        {
            _bHasInputDialog = false;
            if (_imgIcon == null)
            {

                // The manifest resource name comes from the helper, and the bitmap is decoded from
                // that stream.
                Stream iconStream = Assembly.GetExecutingAssembly().GetManifestResourceStream(_help.GetIconResource(""));
                _imgIcon = new Bitmap(iconStream);
            }
        }

        private bool _bCheckDataOnly = false;
        public bool CheckDataOnly { get => _bCheckDataOnly; set => _bCheckDataOnly = value; }

        /// <summary>
        /// Filled by Context. Index 0 (CIDS) is used by IsMixture and index 2 (VALUE) by
        /// Build_Node_Lookup, so the order matters.
        /// </summary>
        private string[] VarNames;

        /// <summary>
        /// Data elements taken from the data array. An empty array makes Build_CandidateList report
        /// no data.
        /// </summary>
        private int[] DataElement;
        /// <summary>
        /// A value of -1 means no such element has been found yet. Build_CandidateList resets this
        /// before each check.
        /// </summary>
        private int TempElement;
        private string TempUnit;
        private int PresElement;
        private string PresUnit;
        /// <summary>
        /// Copied from the wizard plot's basis on each candidate build.
        /// </summary>
        private int PlotType;

        private List<string> ComponentList;
        private int[] Xc;       // X(I) in node Input/VALUE element
        private int[] X2c;      // X2(I) in node Input/VALUE
        private int[] Yc;       // Y(I) in node Input/VALUE element

        void IRibbonPlotWizardType.Context(object oAllDataArray, ref object HWizardPlot, ref int ierror)
        {
            // If either argument is null, ierror is set to 1 and none of the fields are touched.
            if (HWizardPlot == null || oAllDataArray == null)
            {
                ierror = 1;
                return;
            }

            // Get the Wizard parent - connects us back to the host
            _wizardPlot = HWizardPlot as IHWizardPlot;
            // If the object is not an ArrayList, the stored array becomes null.
            _AllDataArray = oAllDataArray as ArrayList;
            VarNames = new string[] { "Input/CIDS", "Input/USE", "Input/VALUE" };
            // Obtain plotname title
            _wizardPlot.PlotVal.Title = WpfPLDataResources.TriangularTitle;
        }


        // Draws nothing where the data don't fit a triangular diagram, and reports it
        public void UpdateWizardData()
        {
            // Clearing first means a failed check leaves no curves from an earlier run.
            _wizardPlot.RemoveAllDependentVariable();
            // The flag is set to true exactly when Build_CandidateList returns false.
            _wizardPlot.set_ErrorStatus((int)ERRORSTATUS.HAS_DATA, !Build_CandidateList());
        }

        // Count the # of element of a variable
        private int CountFor(string sName)
        {
            int elements;
            string units = string.Empty;

            // The name only chooses which out fields receive the element index and unit. It is not
            // passed to GetElementCount, so any name other than TEMPERATURE or PRESSURE, such as
            // X1 or X2, writes into throwaway locals.
            if (sName == "TEMPERATURE")
            {
                return _help.GetElementCount(_AllDataArray, out TempElement, out TempUnit);
            }
            else if (sName == "PRESSURE")
            {
                return _help.GetElementCount(_AllDataArray, out PresElement, out PresUnit);
            }
            else
            {
                return _help.GetElementCount(_AllDataArray, out elements, out units);
            }
        }

        private bool IsMixture()
        {
            return _help.IsMixture(_context, VarNames[0]);
        }



        // Build the candidate data list to be plotted
        private bool Build_CandidateList()
        {
            // Resets temperature and pressure to "not found" so values from a previous build do
            // not carry over.
            TempUnit = "";
            TempElement = -1;
            PresUnit = "";
            PresElement = -1;
            DataElement = _help.GetDataElementsArray(_AllDataArray);
            // Returns before the basis or the component list is read.
            if (DataElement.Length == 0)
            {
                return false;
            }
            // Determine Curve type
            PlotType = _wizardPlot.basis;
            ComponentList = _help.GetComponentList(_AllDataArray);
            bool bValid = true;
            // A triangle needs exactly three components, so both counts must be 3. For example,
            // counts of 3 and 3 give true, while counts of 2 and 3 give false.
            if (CountFor("X1") == 3 && CountFor("X2") == 3)
            {
                bValid = true;
            }
            else
            {
                bValid = false;
            }
            return bValid;
        }

        // Build_Node_Lookup
        // finds the temperature, pressure and per-component
        // X, X2 and Y elements of the VALUE node
        private void Build_Node_Lookup()
        {

            int ivarelt;
            int ielt;
            int iZlist;			// Index to Component list
            string sloc;
            string sLabel;

            // There is one slot per component, in ComponentList order.
            int ncomps = ComponentList.Count;
            Xc = new int[ncomps];
            X2c = new int[ncomps];
            Yc = new int[ncomps];
            for (int i = 0; i < ncomps; i++)
            {
                // A value of -1 marks a component for which no matching element was found.
                Xc[i] = -1;
                X2c[i] = -1;
                Yc[i] = -1;
            }

            // If the VALUE node is missing, every index stays -1.
            IHNode fromNodeVal = _context.FindNode(VarNames[2]);
            if (fromNodeVal != null)
            {
                // The size of dimension 1 bounds the loop over the elements.
                ielt = fromNodeVal.Elements[1];
                for (ivarelt = 0; ivarelt < ielt; ivarelt++)
                {
                    // The dimension-1 label names the variable. The dimension-2 label is the unit
                    // for temperature and pressure, or the component name for compositions.
                    sloc = fromNodeVal.Elements.get_Label(1, ivarelt, System.Type.Missing);
                    sLabel = fromNodeVal.Elements.get_Label(2, ivarelt, System.Type.Missing);
                    switch (sloc)
                    {
                        case "TEMPERATURE":
                            // Only the first TEMPERATURE element is kept, and later ones are
                            // skipped.
                            if (TempElement != -1)
                            {
                                continue;
                            }
                            else
                            {
                                TempUnit = sLabel;
                                TempElement = ivarelt;
                            }
                            break;
                        case "PRESSURE":
                            if (PresElement != -1)
                            {
                                continue;
                            }
                            else
                            {
                                PresUnit = sLabel;
                                PresElement = ivarelt;
                            }
                            break;
                        case "X":
                        // X and X1 both fill Xc.
                        case "X1":
                            // A label that is not in the component list is skipped. A repeated
                            // label overwrites the earlier index, so with components [A, B, C], an
                            // element ("X1", "B") at index 4 sets Xc[1] to 4.
                            iZlist = ComponentList.IndexOf(sLabel);
                            if (iZlist < 0)
                            {
                                continue;
                            }
                            Xc[iZlist] = ivarelt;
                            break;
                        case "X2":
                            iZlist = ComponentList.IndexOf(sLabel);
                            if (iZlist < 0)
                            {
                                continue;
                            }
                            X2c[iZlist] = ivarelt;
                            break;
                        case "Y":
                            iZlist = ComponentList.IndexOf(sLabel);
                            if (iZlist < 0)
                            {
                                continue;
                            }
                            Yc[iZlist] = ivarelt;
                            break;
                        default:
                            // Any other variable label is ignored.
                            continue;
                    }
                }
            }
        }

        /// <summary>
        /// Both outputs stay empty when there is no COMPOSITION node or the basis is not one of the
        /// four listed.
        /// </summary>
        private void DetermineMoleType(IHNode Context, out string moleMass, out string moleType)
        {
            moleMass = string.Empty;
            moleType = string.Empty;

            IHNode icNode = Context.FindNode("Input/COMPOSITION");
            if (icNode == null)
            {
                return;
            }

            // Reads the node's value as the basis keyword.
            string basis = icNode[Type.Missing];

            if (basis == "MOLE-FRAC")
            {
                moleType = "Mole fraction";
                moleMass = "fraction";
            }
            else if (basis == "MASS-FRAC")
            {
                moleType = "Mass fraction";
                moleMass = "fraction";
            }
            else if (basis == "MOLE-PCT")
            {
                // Percent bases keep the fraction type but give an empty unit word, while the
                // fraction bases give "fraction".
                moleType = "Mole fraction";
                moleMass = string.Empty;
            }
            else if (basis == "MASS-PCT")
            {
                moleType = "Mass fraction";
                moleMass = string.Empty;
            }
        }
    }
}
