/*
 * Supplies helper lookups for the NIST data plot wizards. These cover the icon resource for each
 * plot tag, component names and row indices read from the host's data array, composition basis
 * labels read from the input tree, and a delimited string joiner. Each method works only on its
 * arguments and the nodes they reach; the class declares no fields of its own.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using AspenTech.AspenPlus.Happ;
using AspenTech.AspenPlus.Infrastructure;
using AspenTech.AspenPlus.Localization;
        
using System.Windows;
using System.Xml.Serialization;
using WpfPlotwizard;

namespace WpfPLDataNIST
{
    public class PLDataHelper : PlotwizardHelper
    {
        public PLDataHelper(string HelpFileName, long HelpFileId)
            : base(HelpFileName,HelpFileId)
        {
        }
        public PLDataHelper()
        {
        }
        /// <summary>
        /// Based on plotType grab corresponding Icon
        /// </summary>
        /// <param name="type"> Plot type</param>
        /// <returns>resource name</returns>
        public string GetIconResource(string type)
        {
            // Matching is exact and case-sensitive, and any unlisted tag gets the triangular data
            // icon.
            switch (type)
            {
                case "T-xy":
                    return "WpfPLDataNIST.Images.DataTXY.ico";
                case "P-xy":
                    return "WpfPLDataNIST.Images.DataPxy.ico";
                case "T-x":
                    return "WpfPLDataNIST.Images.DataTX.ico";
                case "P-x":
                    return "WpfPLDataNIST.Images.DataPx.ico";
                case "y-x":
                    return "WpfPLDataNIST.Images.DataYX.ico";
                // Both cross-composition tags share one icon.
                case "T-xx":
                case "P-xx":
                    return "WpfPLDataNIST.Images.DataXX.ico";
                case "Prop-x":
                    return "WpfPLDataNIST.Images.DataPropx.ico";
                case "Prop-T":
                    return "WpfPLDataNIST.Images.DataPropt.ico";
                case "Triangular":
                    return "WpfPLDataNIST.Images.DataTri.ico";
                case "Herington":
                    return "WpfPLDataNIST.Images.TDEConsistencyHerington.ico";
                case "VanNess":
                    return "WpfPLDataNIST.Images.TDEConsistencyVanNess.ico";
                case "Point":
                    return "WpfPLDataNIST.Images.TDEConsistencyPoint.ico";
                case "Infinite":
                    return "WpfPLDataNIST.Images.TDEConsistencyInfiniteDilution.ico";
                case "EOS":
                    return "WpfPLDataNIST.Images.TDEConsistencyEOS.ico";
                case "Endpoint":
                    return "WpfPLDataNIST.Images.TDEConsistencyEndpoint.ico";
                // The two deviation tags reuse the point-test icon.
                case "VanNDev":
                    return "WpfPLDataNIST.Images.TDEConsistencyPoint.ico";
                case "EOSDev":
                    return "WpfPLDataNIST.Images.TDEConsistencyPoint.ico";
                default:
                    return "WpfPLDataNIST.Images.DataTri.ico";
            }
        }
        public int GetElementCount(ArrayList DataArrayList, out int element, out string unit)
        {
            element = 0;
            unit = "";
            return 0;
        }
        public bool IsMixture(IHNode Context, string varName)
        {
            // Check for mixture node in results section
            bool result = false;
            // A node counts as a mixture only when it is found under Context at varName and has at
            // least one element; a missing node gives false.
            IHNode hnNode = Context.FindNode(varName);
            if (hnNode != null)
            {
                if (hnNode.Elements.Count > 0)
                    result = true;
            }

            return result;
        }
        public int[] GetDataElementsArray(ArrayList DataArrayList)
        {
            List<int> e = new List<int>();
            if (DataArrayList != null)
            {
                // Takes the row count from the first entry, which must be an ArrayList; for
                // example, a first entry of three items yields {0, 1, 2}, and a null list yields
                // an empty array.
                int h = (DataArrayList[0] as ArrayList).Count;
                for (int i = 0; i < h; i++)
                {
                    e.Add(i);
                }
            }

            return e.ToArray();
        }

        public List<string> GetComponentList(ArrayList DataArrayList)
        {
            List<string> Arr = new List<string>();

            if (DataArrayList != null)
            {
                // Entries 4 and 5 are read as the two component names, so the list needs at least
                // six entries; two equal names give a one-item list.
                String s = DataArrayList[4].ToString();
                String s1 = DataArrayList[5].ToString();

                if (!Arr.Contains(s))
                    Arr.Add(s);
                if (!Arr.Contains(s1))
                    Arr.Add(s1);
            }
            return Arr;
        }
        /// <summary>
        /// Function: DetermineMoleType
        /// 
        /// Purpose: determine if the composition is on a mass or mole
        /// basis and return the correct value to append to the y-axis unit.
        /// </summary>
        /// <param name="Context"></param>
        /// <param name="moleMass"></param>
        /// <param name="moleType"></param>
        public void DetermineMoleType(IHNode Context, out string moleMass, out string moleType)
        {
            moleMass = "";
            moleType = "";

            IHNode hnNode = Context.FindNode("Input/COMPOSITION");
            if (hnNode == null)
                return;
            
            // Reads the node's value, using Type.Missing as the indexer argument.
            String stype = hnNode[Type.Missing];
            switch (stype)
            {
                case "MOLE-FRAC":
                    moleType = "Mole fraction";
                    moleMass = "fraction";
                    break;
                case "MASS-FRAC":
                    moleType = "Mass fraction";
                    moleMass = "fraction";
                    break;
                // Percent bases leave moleMass empty, and any value not listed here leaves both
                // outputs empty.
                case "MOLE-PCT":
                    moleType = "Mole percent";
                    moleMass = "";
                    break;
                case "MASS-PCT":
                    moleType = "Mass percent";
                    moleMass = "";
                    break;
            }
        }
        // Helper function to join a collection of strings along with a delimiter
        public string Join(List<string> lsStrings, string sFill, bool bTrail = false)
        {
            string rVal = "";

            for (int i = 0; i < lsStrings.Count; i++)
            {
                // Null or empty items are skipped without adding a delimiter; for example, ["a",
                // "", "b"] with "," gives "a,b".
                if (!string.IsNullOrEmpty(lsStrings[i]))
                {
                    rVal += lsStrings[i];
                    // The delimiter follows every item but the last, unless bTrail asks for one
                    // after the last as well.
                    if (i != lsStrings.Count - 1 || bTrail)
                    {
                        rVal += sFill;
                    }
                }
                else if (i == lsStrings.Count - 1 && bTrail && rVal.Length == 0)
                {
                    // When bTrail is set and no item had text, the result is just the delimiter;
                    // for example, ["", ""] with ";" gives ";".
                    rVal = sFill;
                }
            }

            return rVal;
        }

    }
}
