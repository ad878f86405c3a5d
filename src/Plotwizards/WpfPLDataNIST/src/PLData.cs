/*
 * Acts as the COM-visible manager that tells the host which plot types its data can be drawn as.
 * On construction it reads the embedded plot definition text into a shared list of parsed types
 * and maps each of the seventeen supported tags to a Comp or ConsistencyTest handler. The host
 * passes the data array and the target wizard through SetContext. SupportedPlotTypes then fills a
 * fresh wizard with each parsed type's defaults and asks the mapped handler, through its Context
 * call, whether the data suit it. GetPlotType hands back the handler for one tag and fills the
 * context wizard with that type's defaults.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using AspenTech.AspenPlus.Happ;
using AspenTech.AspenPlus.Infrastructure;
using AspenTech.AspenPlus.Localization;
using System.Windows;
using WpfPlotwizard;

namespace WpfPLDataNIST
{
    /// <summary>
    /// Builds a list of PLOT Wizards. 
    /// </summary>
    /// <remarks>
    /// This class provides the interface between the Aspen Plus Activate
    /// framework and the enabled Plot Wizards. This code
    /// must be compiled with references to the
    /// Activate assemblies. It is designed to be COM callable.
    /// </remarks>
    [ProgId("WpfPLDataNIST.RibbonPlotWizardMgr")]
    public partial class RibbonPlotWizardMgr : IRibbonPlotWizardMgr
    {
        private IHNode _hnode;
        private IHWizardPlot _wizardPlot;
        private Assembly _asm;
        /// <summary>
        /// Maps each supported tag to the handler that checks it; it is built once in Initialize,
        /// so a tag outside supportedTypes finds no entry.
        /// </summary>
        private Dictionary<string, IRibbonPlotWizardType> _dicTagIdToPlotType;
        /// <summary>
        /// Order matters: Initialize maps entries 0 to 8 to Comp and entries 9 to 16 to
        /// ConsistencyTest, and the tags must stay distinct because Dictionary.Add rejects a
        /// repeated key.
        /// </summary>
        static string[] supportedTypes = new string[] { "T-xy", "P-xy", "T-x", "P-x", "y-x", "T-xx", "P-xx", "Prop-x", "Prop-T", "Herington", "VanNess", "Point", "Infinite", "EOS", "Endpoint", "VanNDev", "EOSDev" };
        /// <summary>
        /// Static, so every manager instance shares one list; each constructor clears it and
        /// refills it from the embedded definition file.
        /// </summary>
        static List<PWRPlotType> _lspwrTypes = new List<PWRPlotType>();
        /// <summary>
        /// Scratch wizard that SupportedPlotTypes replaces for each parsed type, so defaults from
        /// one type do not carry into the next check.
        /// </summary>
        private IHWizardPlot _tempWizard;
        private PWRParser _pwrParser;

        private ArrayList _DataArray1;      // A list of names
        /// <summary>
        /// Data passed to every handler's Context call; until SetContext runs it is the empty list
        /// made in the constructor.
        /// </summary>
        private ArrayList _AllDataArray;

        /// <summary>
        /// Constructor.
        /// </summary>
        public RibbonPlotWizardMgr()
        {
            _pwrParser = new PWRParser();
            _tempWizard = new CHWizardPlot();
            _DataArray1 = new ArrayList();
            _AllDataArray = new ArrayList();

            // Runs after the parser and lists exist, since Initialize fills the shared type list
            // through _pwrParser.
            Initialize();
        }

        //'******************************************************************************
        // Function:  IRibbonPlotWizardMgr_SupportedPlotTypes
        // Purpose:   Returns a list of supported plot types.
        //'******************************************************************************
        long IRibbonPlotWizardMgr.SupportedPlotTypes(ref List<string> lsTagIds)
        {
            // The caller's list is cleared first, so it ends up holding only tags found in this
            // call.
            lsTagIds.Clear();
            for (int i = 0; i < _lspwrTypes.Count; i++)
            {
                PWRPlotType pwrType = _lspwrTypes[i];
                IRibbonPlotWizardType plwType = null;
                _tempWizard = new CHWizardPlot();
                // Defaults are filled before the data check so the handler sees a wizard already
                // set up for this type.
                _pwrParser.FillDefaultPlotVal(pwrType,ref _hnode,ref _tempWizard);
                // Several parsed types may share a tag, and the Contains check adds it once; for
                // example, two T-xy entries that both have data give a single T-xy.
                if (DoesPlotTypeHaveData(pwrType.TagId, ref plwType,ref _tempWizard) && !lsTagIds.Contains(pwrType.TagId))
                {
                    lsTagIds.Add(pwrType.TagId);
                }
            }

            // Returns the number of parsed types, which can differ from the number of tags added
            // to lsTagIds.
            return _lspwrTypes.Count;
        }
        /// <summary>
        /// Returns the IRibbonPlotWizardType for the corresponding tag.
        /// </summary>
        /// <param name="sTagId"></param>
        /// <param name="plwType"></param>
        /// <returns></returns>
        long IRibbonPlotWizardMgr.GetPlotType(string sTagId, ref IRibbonPlotWizardType plwType)
        {
            // An unknown tag leaves plwType as the caller passed it.
            if (_dicTagIdToPlotType.ContainsKey(sTagId))
            {
                plwType = _dicTagIdToPlotType[sTagId];
                if (plwType == null)
                {
                    return 0L;
                }
                else
                {
                    PWRPlotType typePlotVal = null;
                    // Finds the parsed definition for the tag in the shared list, then fills the
                    // wizard given to SetContext with that type's defaults.
                    _pwrParser.FindPlotType(sTagId, ref _lspwrTypes, ref typePlotVal);
                    _pwrParser.FillDefaultPlotVal(typePlotVal, ref _hnode,ref _wizardPlot);
                }
                
            }
            // Every path returns 0; the handler reaches the caller only through plwType.
            return 0L;
        }
        /// <summary>
        /// Set IHWIzardPlot Initially
        /// </summary>
        /// <param name="oAllDataArray"></param>
        /// <param name="oWizard"></param>
        void IRibbonPlotWizardMgr.SetContext(object oAllDataArray, ref object oWizard)
        {
            // The as casts yield null, rather than throwing, when the host passes an object of
            // another type.
            _AllDataArray = oAllDataArray as ArrayList;
            _wizardPlot = oWizard as IHWizardPlot;
        }
        void IRibbonPlotWizardMgr.ShowInputDialog(string sPlotName)
        {

        }

        private void InitializeWizardPlot()
        {

        }

        //'******************************************************************************
        // Function:  Initialize
        // Purpose:   The ribbon plot wizard manual class needs to initialize 
        //            itself when the class is created. This function is called
        //            from the constructor.
        //'******************************************************************************
        private void Initialize()
        {
            _asm = Assembly.GetExecutingAssembly();

            // The plot definitions come from a text resource embedded in this assembly and are
            // read through the executing assembly's manifest stream.
            StreamReader sr = new StreamReader(Assembly.GetExecutingAssembly().GetManifestResourceStream("WpfPLDataNIST.Text.Datapwr.txt"));
            // Clearing first stops a second manager from appending another copy of the definitions
            // to the shared static list.
            _lspwrTypes.Clear();
            _pwrParser.ParsePwrFile(sr, ref _lspwrTypes);
            _dicTagIdToPlotType = new Dictionary<string, IRibbonPlotWizardType>();

            // Each branch compares by string value, so a tag's position in supportedTypes decides
            // which handler class it gets.
            foreach (string strType in supportedTypes)
            {
                if (strType == supportedTypes[0]) // T-xy
                {
                    _dicTagIdToPlotType.Add(strType, new Comp(strType));
                }
                else if (strType == supportedTypes[1]) // P-xy
                {
                    _dicTagIdToPlotType.Add(strType, new Comp(strType));
                }
                else if (strType == supportedTypes[2]) // T-x
                {
                    _dicTagIdToPlotType.Add(strType, new Comp(strType));
                }
                else if (strType == supportedTypes[3]) // P-x
                {
                    _dicTagIdToPlotType.Add(strType, new Comp(strType));
                }
                else if (strType == supportedTypes[4]) // y-x
                {
                    _dicTagIdToPlotType.Add(strType, new Comp(strType));
                }
                else if (strType == supportedTypes[5]) // T-xx
                {
                    _dicTagIdToPlotType.Add(strType, new Comp(strType));
                }
                else if (strType == supportedTypes[6]) // P-xx
                {
                    _dicTagIdToPlotType.Add(strType, new Comp(strType));
                }
                else if (strType == supportedTypes[7])//prop-x
                {
                    _dicTagIdToPlotType.Add(strType, new Comp(strType));
                }
                else if (strType == supportedTypes[8])//prop-t
                {
                    _dicTagIdToPlotType.Add(strType, new Comp(strType));
                }
                else if (strType == supportedTypes[9]) // Herington
                {
                    // From this entry on, the tags are consistency tests and get a ConsistencyTest
                    // handler instead of Comp.
                    _dicTagIdToPlotType.Add(strType, new ConsistencyTest(strType));
                }
                else if (strType == supportedTypes[10]) // VanNess
                {
                    _dicTagIdToPlotType.Add(strType, new ConsistencyTest(strType));
                }
                else if (strType == supportedTypes[11])//Point
                {
                    _dicTagIdToPlotType.Add(strType, new ConsistencyTest(strType));
                }
                else if (strType == supportedTypes[12]) // Infinite
                {
                    _dicTagIdToPlotType.Add(strType, new ConsistencyTest(strType));
                }
                else if (strType == supportedTypes[13]) // EOS
                {
                    _dicTagIdToPlotType.Add(strType, new ConsistencyTest(strType));
                }
                else if (strType == supportedTypes[14]) // Endpoint
                {
                    _dicTagIdToPlotType.Add(strType, new ConsistencyTest(strType));
                }
                else if (strType == supportedTypes[15]) // VanNDev
                {
                    _dicTagIdToPlotType.Add(strType, new ConsistencyTest(strType));
                }
                else if (strType == supportedTypes[16]) // EOSDev
                {
                    _dicTagIdToPlotType.Add(strType, new ConsistencyTest(strType));
                }

            }
        }
        /// <summary>
        /// Returns true only when the tag is mapped, its handler is not null and the handler's
        /// Context call leaves ErrorNum at 0; any non-zero code means the data do not suit this
        /// type.
        /// </summary>
        private bool DoesPlotTypeHaveData(string sTagId, ref IRibbonPlotWizardType iplotType, ref IHWizardPlot iWizardPlot)
        {
            int ErrorNum = 0;
            if (_dicTagIdToPlotType.ContainsKey(sTagId))
            {
                iplotType = _dicTagIdToPlotType[sTagId];
                if (iplotType == null)
                {
                    return false;
                }

                // The wizard is put in an object local because Context takes its wizard argument
                // by ref as object.
                object iWizardContext = iWizardPlot;
                iplotType.Context(_AllDataArray, ref iWizardContext, ref ErrorNum);

                 if (ErrorNum == 0) // ok
                {
                    return true;
                }
            }

            return false;
        }
    }
}
