/*
 * Reads the named ranges of a design table's Excel workbook into a dictionary of TableVariable
 * entries keyed by upper-case name, and writes changed entries back into the cells they refer to.
 * FetchTableVariables records each name's 1-based position in the workbook's Names collection, and
 * SetTableVariables later finds the name again by that position, so the Names collection must keep
 * its order between the two calls. Callers edit Value and set changed on the entries to write, and
 * the workbook is recalculated after any write.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Microsoft.Office.Interop.Excel;
using SolidWorks.Interop.sldworks;
using SolidWorks.Interop.swconst;

namespace MXTableDrive
{
    /// <summary>
    /// One workbook name: Source holds the name's refers-to text, Value holds the text of the
    /// referenced cell, and Index holds the name's 1-based position in the workbook's Names
    /// collection.
    /// </summary>
    class TableVariable
    {
        private string varname;
        private string varvalue;
        private string varsource;
        private string compName;
        private int idx;
        /// <summary>
        /// Set by callers after editing Value; SetTableVariables writes back only the entries that
        /// have this flag.
        /// </summary>
        public bool changed;

        public TableVariable(string nm, string src, string val, string componentName, int objidx)
        {
            varname = nm; Source = src;
            varvalue = val;
            compName = componentName;
            idx = objidx;
            changed = false;
            MXEngine.Trc("XlVariable", string.Format("Name: {0}\tSrc: {1}\tVal: {2}\tidx: {3}", nm, src, val, objidx));
        }
        public string Name
        {
            get { return varname; }
            set { varname = value; }
        }
        public string Value
        {
            get { return varvalue; }
            set { varvalue = value; }
        }
        public string Source
        {
            get { return varsource; }
            set { varsource = value; }
        }
        public string ComponentName
        {
            get { return compName; }
            set { compName = value; }
        }
        public int Index
        {
            get { return idx; }
            set { idx = value; }
        }


    }

    class ExcelHandler : MXBaseClass
    {
        public ExcelHandler(ISldWorks swx, MXTableDriver addin)
            : base(swx, addin)
        {
        }
        /// <summary>
        /// Returns an empty dictionary when doc or designTable is null or comptitle is empty, and
        /// null when the design table yields no Excel worksheet. Names whose refers-to text
        /// contains '#', as Excel error references do, are skipped, and so is the name Family. If
        /// two names differ only in case, result.Add throws on the second one; the inner catch logs
        /// it and the first one is kept.
        /// </summary>
        internal Dictionary<string, TableVariable> FetchTableVariables(IModelDoc2 doc, IDesignTable designTable, string comptitle)
        {
            MXEngine.Trc("ExcelVariables", "");
            Dictionary<string, TableVariable> result = new Dictionary<string, TableVariable>();

            if (doc == null)
                return result;
            if (designTable == null)
                return result;
            if (comptitle.Length == 0)
                return result;
            try
            {
                Microsoft.Office.Interop.Excel.Worksheet xs = designTable.Worksheet as Microsoft.Office.Interop.Excel.Worksheet;
                if (xs == null)
                    return null;
                Microsoft.Office.Interop.Excel.Workbook workBook = xs.Parent as Microsoft.Office.Interop.Excel.Workbook;
                if (workBook != null)
                {
                    Microsoft.Office.Interop.Excel.Names names = workBook.Names;
                    for (int i = 1; i <= names.Count; i++)
                    {
                        Microsoft.Office.Interop.Excel.Name nm = names.Item(i, 1, null);
                        string name = nm.Name;
                        string value = nm.Value;
                        // Starts as the refers-to text. It is replaced by the cell's Value2 text
                        // when the name points at a range, or by an empty string when that cell is
                        // empty.
                        string cellValue = value;
                        if (value.ToUpper().IndexOf('#') > -1)
                        {
                            MXEngine.Trc("Ignored NamedValue", value);
                            continue;
                        }
                        if (name.CompareTo("Family") == 0)
                        continue;
                        MXEngine.Trc("Trying NamedValue", value);
                        try
                        {
                            // If the name refers to a constant or formula rather than a range,
                            // reading RefersToRange throws; the catch below logs it and the name
                            // is left out of the result.
                            Range r = nm.RefersToRange;
                            if (r != null)
                            {
                                if (r.Value2 == null)
                                    cellValue = "";
                                else
                                    cellValue = (r.Value2).ToString();
                            }
                            // i is stored as the 1-based Names position that SetTableVariables
                            // uses to look this name up again.
                            TableVariable tv = new TableVariable(name, value, cellValue, comptitle, i);
                            result.Add(name.ToUpper(), tv);
                        }
                        catch (Exception x)
                        {
                            MXEngine.Trc("Exception on Reading", name);
                            MXEngine.Trc("Exception", x.ToString());
                        }
                    }
                }
                // Drops the local Excel references and forces a collection so their COM wrappers
                // can be released.
                workBook = null;
                xs = null;
                GC.Collect();
            }
            catch (System.Runtime.InteropServices.COMException comex)
            {
                MessageBox.Show(comex.ToString());
                // 0x800A03EC{"Unable to set the Value property of the Range class"}
                // Retried once, in en-US; a retry that fails the same way does not retry again.
                if (comex.ErrorCode == unchecked((int)0x800A03EC) && System.Threading.Thread.CurrentThread.CurrentCulture.Name != "en-US")
                {
                    // The retry's result replaces anything collected before the exception, and the
                    // finally puts back the caller's culture even if the retry throws.
                    System.Threading.Thread myThread = System.Threading.Thread.CurrentThread;
                    System.Globalization.CultureInfo currentCulture = myThread.CurrentCulture;
                    try
                    {
                        myThread.CurrentCulture = new System.Globalization.CultureInfo("en-US");
                        result = this.FetchTableVariables(doc, designTable, comptitle);
                    }
                    finally
                    {
                        myThread.CurrentCulture = currentCulture;
                    }
                }
            }
            return result;
        }

        private void SetUsCulture()
        {
            System.Threading.Thread myThread = System.Threading.Thread.CurrentThread;
            System.Globalization.CultureInfo currentCulture = myThread.CurrentCulture;
            try
            {
                myThread.CurrentCulture = new System.Globalization.CultureInfo("en-US");
            }
            finally
            {
                myThread.CurrentCulture = currentCulture;
            }
        }

        /// <summary>
        /// For each entry with changed set, fetches the workbook name at the entry's stored Index
        /// and assigns Value, as text, to the referenced range's Value2. Entries whose name or
        /// range is not found are skipped without a trace, and exceptions from Excel are not caught
        /// here.
        /// </summary>
        internal void SetTableVariables(ref Dictionary<string, TableVariable> tableVariables, ref object sheetObj)
        {
            Microsoft.Office.Interop.Excel.Worksheet xs = sheetObj as Microsoft.Office.Interop.Excel.Worksheet;
            if (xs == null)
            {
                MXEngine.Trc("!No Worksheet", "");
                return;
            }
            bool calcIt = false;
            Microsoft.Office.Interop.Excel.Workbook workBook = xs.Parent as Microsoft.Office.Interop.Excel.Workbook;
            if (workBook == null)
                MXEngine.Trc("!Workbook not accessable", "");
            if (workBook != null)
            {
                Microsoft.Office.Interop.Excel.Names names = workBook.Names;
                foreach (string key in tableVariables.Keys)
                {
                    TableVariable tv = tableVariables[key];
                    if (tv.changed)
                    {
                        MXEngine.Trc("SetExcelValue", string.Format("{0}={1}", tv.Name, tv.Value));
                        Microsoft.Office.Interop.Excel.Name nm = names.Item(tv.Index, true, null);
                        if (nm != null)
                        {
                            Range r = nm.RefersToRange;
                            if (r != null)
                            {
                                r.Value2 = tv.Value;
                                calcIt = true;
                            }
                        }
                    }
                }
                // Recalculates once after all writes, and only when at least one cell was set, so
                // that dependent cells reflect the new values.
                if (calcIt)
                {
                    workBook.Application.Calculate();
                }
            }
        }
    }
}
