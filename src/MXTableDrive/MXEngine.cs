/*
 * Drives dimension values through SolidWorks design tables across an assembly. ProcessSpecificDoc
 * resets the shared state. For an assembly it walks the components once through initComponent,
 * recording each file and its configuration tree in fileListing, and then hands the document to
 * ProcessDoc. Dimension values reach EntryDictionary maps through PushTableValue, either from
 * model dimensions (trcFeature) or from design-table cells (FetchTableValues), with names
 * normalized and d1-style names dropped by ProcessDim. SetTableVariables pushes the values of
 * ancestor configurations into table variables. At the end each recorded file's drawing can be
 * rebuilt and saved, the files are closed, and the root assembly is reopened and rebuilt.
 */
using System;
using System.Collections.Generic;

using System.Windows.Forms;

using System.Diagnostics;

using SolidWorks.Interop.sldworks;
using SolidWorks.Interop.swconst;

namespace MXTableDrive
{
    partial class MXEngine : MXBaseClass
    {
        /// <summary>
        /// One dimension value with its design-table position. Row and Col are the cell that
        /// SetTableValues writes back to; entries taken from model dimensions carry row -1 and col
        /// 0.
        /// </summary>
        public class TableEntry
        {
            string dim;
            int row;
            int col;
            string text;
            string val;


            /// <summary>
            /// Every construction is traced; through PushTableValue, txt and val start out equal.
            /// </summary>
            public TableEntry(string dimName, int row, int col, string txt, string val)
            {
                dim = dimName;
                this.row = row;
                this.col = col;
                this.text = txt;
                this.val = val;
                Trc("TableEntry", String.Format("({0},{1}) Name:{2}\tTxt:{3}\tVal:{4}", row, col, dim, txt, val));
            }


            public String DimName
            {
                get { return dim; }
                set { dim = value; }
            }

            public int Row
            {
                get { return row; }
                set { row = value; }
            }

            public int Col
            {
                get { return col; }
                set { col = value; }
            }
            public String Text
            {
                get { return text; }
                set { text = value; }
            }

            public String Value
            {
                get { return val; }
                set { val = value; }
            }

        }

        /// <summary>
        /// FindDesignTable sets this to null before its feature traversal and checks it afterwards.
        /// </summary>
        private Object caughtTable = null;

        /// <summary>
        /// When false, lastDrwChoice is reused for every drawing without asking. ProcessSpecificDoc
        /// sets both from the updatedrawing setting: "1" always means yes, "0" always means no, and
        /// anything else asks. The dialog can also clear this flag through its ref argument.
        /// </summary>
        private bool askRebuildAgain = true;
        private DialogResult lastDrwChoice = DialogResult.Yes;


        /// <summary>
        /// Keyed by full file path. ProcessSpecificDoc adds a "" key mapped to null, so readers
        /// must skip null values. fileOrder keeps the paths in the order initComponent first met
        /// them.
        /// </summary>
        Dictionary<string, DocInfo> fileListing = new Dictionary<string, DocInfo>();
        List<string> fileOrder = new List<string>();
        /// <summary>
        /// Path and active configuration of the top assembly; initComponent uses them when the root
        /// component reports an empty path or configuration.
        /// </summary>
        string rootAssembly = "";
        string rootConfig = "";


        public MXEngine(ISldWorks swx, MXTableDriver addin)
            :
            base(swx, addin)
        {
        }


        /// <summary>
        /// Writes "module: txt" to the trace listeners and flushes after every line.
        /// </summary>
        public static void Trc(String module, String txt)
        {
            Trace.WriteLine(String.Format("{0}: {1}", module, txt));
            Trace.Flush();
        }

        /// <summary>
        /// A null active document is passed through as is; ProcessSpecificDoc then only resets its
        /// state.
        /// </summary>
        public void ProcessActiveDoc()
        {
            IModelDoc2 doc = mSwx.ActiveDoc as IModelDoc2;
            ProcessSpecificDoc(ref doc);
        }


        List<string> mProcessedItems = new List<string>();
        /// <summary>
        /// State is reset before the null check, so even a null document clears the results of a
        /// previous run.
        /// </summary>
        public void ProcessSpecificDoc(ref IModelDoc2 doc)
        {
            mProcessedItems.Clear();
            fileListing.Clear();
            // The empty-path key maps to null; the loop further down skips it through its null
            // check.
            fileListing.Add("", null);
            fileOrder.Clear();
            rootAssembly = "";

            askRebuildAgain = true;
            if (mAddin.Settings.updatedrawing == "1")
            {
                askRebuildAgain = false;
                lastDrwChoice = DialogResult.Yes;
            }
            else if (mAddin.Settings.updatedrawing == "0")
            {
                askRebuildAgain = false;
                lastDrwChoice = DialogResult.No;
            }

            if (doc == null)
            {
                return;
            }

            // Excel is started and made visible for the whole run. The finally block drops the
            // reference and forces a collection so the COM object can be released.
            Microsoft.Office.Interop.Excel.Application xlapp;
            xlapp = new Microsoft.Office.Interop.Excel.ApplicationClass();
            if (xlapp == null)
            {
                MessageBox.Show("Kein Excel verfügbar! Evtl Nachinstallieren.");
                return;
            }

            xlapp.Visible = true;
            try
            {
                // IModelDoc2.GetType is the SolidWorks call that returns the document type as an
                // int, not Object.GetType.
                swDocumentTypes_e docType = (swDocumentTypes_e)(doc.GetType());
                IAssemblyDoc asmDoc;

                if (docType == swDocumentTypes_e.swDocASSEMBLY)
                {
                    asmDoc = doc as IAssemblyDoc;
                    rootAssembly = doc.GetPathName();
                    rootConfig = (doc.GetActiveConfiguration() as IConfiguration).Name;
                    // Only assemblies get this pass, which records every component file and the
                    // links between their configurations.
                    PreProcessAssembly(ref asmDoc);
                    asmDoc = null;
                }
                EntryDictionary nv = null;
                Dictionary<string, TableVariable> asmVariables = null;
                ProcessDoc(doc, ref nv, ref asmVariables, "");


                // For every recorded file, the matching drawing is offered for rebuild and then
                // the file is closed. configName is passed empty, so the database lookup in
                // CheckRebuildDrawing receives no configuration.
                foreach (string fn in fileListing.Keys)
                {
                    Trc("Processed", fn);
                    DocInfo di = fileListing[fn];
                    if (di != null)
                    {
                        CheckRebuildDrawing(di.filename, "");
                        mSwx.QuitDoc(di.filename);
                    }
                }

                // The loop above may have closed the root assembly, so it is reopened in its
                // original configuration, activated, redrawn and force-rebuilt.
                if (rootAssembly.Length > 0)
                {
                    int errs = 0;
                    int warns = 0;
                    doc = mSwx.OpenDoc6(rootAssembly, (int)docType, 0, rootConfig, ref errs, ref warns);
                    doc = mSwx.IActivateDoc3(rootAssembly, true, ref errs);
                    if (doc != null)
                    {
                        doc.WindowRedraw();
                        doc.ForceRebuild3(false);
                    }
                }
            }
            finally
            {
                xlapp = null;
                GC.Collect();
            }

        }


        /// <summary>
        /// Derives the drawing path by replacing the last six characters of the model path with
        /// "SLDDRW", e.g. "bolt.SLDPRT" becomes "bolt.SLDDRW"; a path shorter than six characters
        /// throws. A missing drawing or a "no" answer returns before anything is opened.
        /// </summary>
        private void CheckRebuildDrawing(string part, string configName)
        {
            string drwname = part.Remove(part.Length - 6, 6) + "SLDDRW";
            if (!System.IO.File.Exists(drwname))
            {
                return;
            }

            if (askRebuildAgain)
            {
                lastDrwChoice = MessageBoxEx.Show(String.Format("Zeichnung '{0}' aktualisieren?", drwname), "", ref askRebuildAgain);
            }
            if (lastDrwChoice != DialogResult.Yes)
            {
                return; // dr choice is no
            }

            int warns = 0;
            int errs = 0;
            ModelDoc2 drwModel = mSwx.OpenDoc6(drwname, (int)swDocumentTypes_e.swDocDRAWING, 0, "", ref errs, ref warns);
            DrawingDoc drwDoc = drwModel as DrawingDoc;
            if (drwDoc == null)
            {
                return;
            }

            // The drawing is activated and saved through the external database instead of the
            // sheet loop below when three things hold: the database is valid, the savebymaxxdb
            // setting enables it, and the database resolves the drawing path.
            bool savebydrw = true;
            if (mAddin.cmaxx.IsValid() && mAddin.Settings.savebymaxxdb == "1")
            {
                string id = "";
                string ver = "";
                string type = "";
                if (mAddin.cmaxx.FilePathToIdentVersionType(drwname, configName, ref id, ref ver, ref type))
                {
                    drwModel = mSwx.ActivateDoc2(drwname, true, ref errs) as ModelDoc2;
                    drwDoc = drwModel as DrawingDoc;

                    mAddin.cmaxx.TogReserve(drwname);
                    mAddin.cmaxx.SaveZalvaLia();
                    Trc("SaveByZalvaLia Drawing", drwname);

                    savebydrw = false;
                }
            }

            if (savebydrw && drwDoc != null)
            {
                // A read-only drawing cannot be saved, so both the file attribute and the
                // SolidWorks read-only flag are cleared first.
                bool readonlystate = drwModel.IsOpenedReadOnly();
                if (readonlystate)
                {
                    // set file attribute first, then SolidWorks internal read-only state
                    if ((System.IO.File.GetAttributes(drwname) & System.IO.FileAttributes.ReadOnly) == System.IO.FileAttributes.ReadOnly)
                    {
                        System.IO.File.SetAttributes(drwname, System.IO.FileAttributes.Normal);
                    }
                    drwModel.SetReadOnlyState(false);
                }

                // The current sheet is remembered so it can be reactivated after every sheet has
                // been activated, rebuilt and saved in turn. Sheets that fail to activate are
                // skipped.
                Sheet currentSheet = (Sheet)drwDoc.IGetCurrentSheet();
                String currentSheetName = currentSheet.GetName();

                String[] sheetNames = (string[])drwDoc.GetSheetNames();
                foreach (String sheetName in sheetNames)
                {
                    if (drwDoc.ActivateSheet(sheetName))
                    {
                        drwModel.ForceRebuild3(false);
                        drwModel.WindowRedraw();
                        drwModel.Save();
                    }
                }
                drwDoc.ActivateSheet(currentSheetName);
                drwModel.WindowRedraw();
            }

            // The drawing is closed on both save paths.
            mSwx.QuitDoc(drwname);
        }

        /// <summary>
        /// Feature-traversal callback. For each display dimension of the feature, it reads the
        /// value in the current configuration, normalizes the name with ProcessDim and records the
        /// value in nv under that name; row and column -1 mark values not taken from a table.
        /// Always returns true.
        /// </summary>
        private bool trcFeature(IFeature f, bool isSubFeature, ref EntryDictionary nv)
        {
            for (IDisplayDimension dimDisp = f.GetFirstDisplayDimension() as IDisplayDimension;
                dimDisp != null;
                dimDisp = f.GetNextDisplayDimension(dimDisp) as IDisplayDimension)
            {
                int dimType = dimDisp.GetType();
                IDimension dim = dimDisp.GetDimension2(0);
                String dimName = System.Enum.GetName(typeof(swDimensionType_e), dimType);
                String dimValue = ArrToString(dim.GetValue3((int)swInConfigurationOpts_e.swThisConfiguration, ""));

                String fullname = dim.FullName;
                if (!ProcessDim(ref fullname))
                {
                    Trc("IGNORIERT", dim.FullName);
                    continue;
                }

                Trc(dim.FullName, String.Format("{0}: {1} ({2})", dimName, dimValue, ""));
                // A multi-value string such as "10;20" is pushed element by element under the same
                // key, so the entry ends up holding the last element, "20".
                if (dimValue.IndexOf(';') > -1)
                {
                    String[] vals = dimValue.Split(';');
                    for (int i = 0; i < vals.Length; i++)
                    {
                        PushTableValue(ref nv, -1,-1, fullname, dim.FullName, vals[i]);
                    }
                }
                else
                {
                    PushTableValue(ref nv, -1, -1, fullname, dim.FullName, dimValue);
                }

                // A chamfer display dimension carries a second dimension at index 1, which is
                // recorded under its own name. If ProcessDim rejects that name, only this loop
                // iteration ends.
                if (dimType == (int)swDimensionType_e.swChamferDimension)
                {
                    dim = dimDisp.GetDimension2(1);
                    fullname = dim.FullName;
                    if (!ProcessDim(ref fullname))
                    {
                        continue;
                    }

                    object dimObj = dim.GetValue3((int)swInConfigurationOpts_e.swThisConfiguration, "");
                    String arr = ArrToString(dimObj);
                    Trc(dim.FullName, String.Format("{0}: {1}", dimName, arr));
                    PushTableValue(ref nv, -1,-1, fullname, dim.FullName, arr);
                }
            }

            return true;
        }

        /// <summary>
        /// A double array becomes ';'-joined text, e.g. {10, 2.5} gives "10;2.5", with numbers
        /// formatted in the current culture. A single double becomes its text, any other type gives
        /// an empty string, and a null value throws.
        /// </summary>
        private String ArrToString(Object dimValue)
        {
            string val = "";
            if (dimValue.GetType() == typeof(Double[]))
            {
                double[] da = (double[])dimValue;
                foreach (double d in da)
                {
                    val += d.ToString();
                    val += ";";
                }
                val = val.TrimEnd(new char[] { ';' });
            }
            else if (dimValue.GetType() == typeof(Double))
            {
                val = ((double)dimValue).ToString();
            }
            return val;
        }





        /// <summary>
        /// An inactive table is opened for editing, which returns its worksheet; an active table
        /// already exposes it.
        /// </summary>
        private static Object GetWorksheet(IDesignTable designTable)
        {
            Object worksheetObject = null;
            if (!designTable.IsActive())
            {
                worksheetObject = designTable.EditTable2(false);
            }
            else
            {
                worksheetObject = designTable.Worksheet;
            }
            return worksheetObject;
        }


        private void ManualSetVariables(ref DocInfo.CompInfo compInfo)
        {
        }


        /// <summary>
        /// Assigns docInfo only when the file is listed, and compInfo only when its configuration
        /// is listed too; otherwise the ref arguments keep their incoming values.
        /// </summary>
        private void GetDocInfo(string filename, string configName, ref DocInfo docInfo, ref DocInfo.CompInfo compInfo)
        {
            if (fileListing.ContainsKey(filename))
            {
                docInfo = fileListing[filename];
                if (docInfo.configurations.ContainsKey(configName))
                {
                    compInfo = docInfo.configurations[configName];
                }
            }
        }






        /// <summary>
        /// Component-traversal callback that builds fileListing. Lightweight components are set
        /// fully resolved and marked inactive; any other component is active when the add-in
        /// reports its document as open. A path seen for the first time creates a DocInfo and is
        /// appended to fileOrder.
        /// </summary>
        private bool initComponent(Component2 comp, Component2 parent)
        {
            bool isActive = false;

            int supp = comp.GetSuppression();
            if ((supp == (int)swComponentSuppressionState_e.swComponentFullyLightweight) || (supp == (int)swComponentSuppressionState_e.swComponentLightweight))
            {
                comp.SetSuppression2((int)swComponentSuppressionState_e.swComponentFullyResolved);
                isActive = false;
            }
            else
            {
                isActive = mAddin.IsOpenedDoc(comp.GetModelDoc() as ModelDoc2);
            }


            String compPath = comp.GetPathName();
            String compConfig = comp.ReferencedConfiguration;
            // The root component can report an empty path or configuration; the top assembly's
            // path and configuration are used instead.
            if (compPath == "" && parent == null)
            {
                compPath = rootAssembly;
                compConfig = rootConfig;
            }
            if (compConfig == "" && parent == null)
            {
                compConfig = rootConfig;
            }
            DocInfo di = null;
            if (fileListing.ContainsKey(compPath))
            {
                di = fileListing[compPath];
            }
            else
            {
                di = new DocInfo();
                fileListing.Add(compPath, di);
                fileOrder.Add(compPath);
                di.isActive = isActive;
            }
            di.filename = compPath;

            String parPath = "";
            String parConfig = "";
            if (parent != null)
            {
                parPath = parent.GetPathName();
                parConfig = parent.ReferencedConfiguration;
                if (parPath.Length == 0)
                {
                    parPath = rootAssembly;
                }
                if (parConfig.Length == 0)
                {
                    parConfig = rootConfig;
                }
                // The parent's DocInfo is read without a presence check, so the traversal must
                // visit a parent before its children or this throws KeyNotFoundException.
                di.parent = fileListing[parPath];
            }
            else
            {
                // A component without a parent is the root of the tree and always counts as
                // active.
                di.parent = null;
                di.isActive = true;
            }

            // Links this configuration to the parent's configuration node; filename was set above
            // because AddConfig copies it.
            di.AddConfig(compConfig, parConfig);

            // TogReserve runs once per visit, so a file reached through several components is
            // passed several times.
            mAddin.cmaxx.TogReserve(compPath);

            return true; // weiter traversieren
        }

        /// <summary>
        /// Runs initComponent over all components, then traces, in fileOrder, each file with its
        /// parent file and each configuration with its parent configuration.
        /// </summary>
        private void PreProcessAssembly(ref IAssemblyDoc asm)
        {
            mAddin.AsmTraverse.TraverseComponents(ref asm, initComponent, true);
            foreach (String fn in fileOrder)
            {
                DocInfo di = fileListing[fn];
                if (di.parent == null)
                {
                    Trc(di.filename, "");
                }
                else
                {
                    Trc(di.filename, di.parent.filename);
                }
                foreach (string configKey in di.configurations.Keys)
                {
                    DocInfo.CompInfo config = di.configurations[configKey];
                    DocInfo.CompInfo config_parent = config.Parent;
                    String pName = "";
                    if (config_parent != null)
                    {
                        pName = config_parent.Name;
                    }
                    Trc("\t", String.Format("Name: {0}\tParent: {1}", config.Name, pName));
                }
            }
        }



        /// <summary>
        /// Saves the design table next to the model as an .xls file and relinks the table to that
        /// external file. The path drops the last seven characters, e.g. "bolt.SLDPRT" becomes
        /// "bolt.xls". The table is refreshed only when active, and the worksheet reference is
        /// released before the feature is edited.
        /// </summary>
        private void ExportExcelFile(ref IModelDoc2 doc)
        {
            if (doc == null)
            {
                Trc("ExportExcelFile", "Doc == null");
                return;
            }
            String filepath = doc.GetPathName();
            mSwx.ActivateDoc(filepath);
            String xlsFilePath = filepath.Substring(0, filepath.Length - 7) + ".xls";
            IDesignTable designTable = FindDesignTable(ref doc);
            if (designTable == null)
            {
                return;
            }
            Object worksheetObject = GetWorksheet(designTable);
            if (worksheetObject != null)
            {
                designTable.SaveAsExcelFile(xlsFilePath);
            }
            if (designTable.IsActive())
            {
                designTable.UpdateTable((int)(swDesignTableUpdateOptions_e.swDesignTableUpdateDimensions | swDesignTableUpdateOptions_e.swDesignTableUpdateExcel), true);
            }
            if (worksheetObject != null)
            {
                worksheetObject = null;
                GC.Collect();
            }

            designTable.EditFeature();
            designTable.Updatable = true;
            designTable.LinkToFile = true;
            designTable.FileName = xlsFilePath;
            designTable.SourceType = (int)swDesignTableSourceLocation_e.swDesignTableSourceExternalFile;
            designTable.UpdateFeature();
        }


        /// <summary>
        /// Processes the component's model in the configuration the component references. It reuses
        /// the value and variable maps of compInfo when they are present; otherwise ProcessDoc
        /// receives null maps.
        /// </summary>
        private void ProcessComponent(IComponent2 comp, ref DocInfo.CompInfo compInfo)
        {
            if (comp == null)
            {
                return;
            }
            String configName = comp.ReferencedConfiguration;
            ModelDoc2 doc = comp.GetModelDoc() as ModelDoc2;
            if (doc == null)
            {
                return;
            }
            EntryDictionary nv = null;
            Dictionary<string, TableVariable> asmVariables = null;

            if (compInfo != null)
            {
                if (compInfo.Values != null)
                {
                    nv = compInfo.Values;
                }
                if (compInfo.Variables != null)
                {
                    asmVariables = compInfo.Variables;
                }
            }

            ProcessDoc(doc, ref nv, ref asmVariables, configName);
        }


        private bool InsertValuesInTable(ref IDesignTable designTable, ref DocInfo.CompInfo compInfo)
        {
            // A null table gives false without touching compInfo.
            if (designTable == null)
            {
                return false;
            }
            return SetTableVariables(ref compInfo, ref designTable);
        }


        /// <summary>
        /// Walks the ancestor configurations of compInfo, nearest first; compInfo's own Values are
        /// never read. For each ancestor, every entry whose name before '@', uppercased, matches a
        /// table variable (e.g. "length@Sketch1" matches "LENGTH") copies its value into that
        /// variable when it differs. All variables are then written to the worksheet, and a farther
        /// ancestor overwrites a nearer one. Returns true if any variable changed.
        /// </summary>
        private bool SetTableVariables(ref DocInfo.CompInfo compInfo, ref IDesignTable designTable)
        {
            bool changed = false;

            Dictionary<string, TableVariable> asmVariables = null;
            EntryDictionary currValues = null;
            DocInfo.CompInfo parentConfig = null;
            if (compInfo != null)
            {
                asmVariables = compInfo.Variables;
                if (compInfo.Parent != null)
                {
                    parentConfig = compInfo.Parent;
                    currValues = parentConfig.Values;
                }
            }

            Trc("SetTableVariables", "");
            Object worksheetObject = designTable.Worksheet;
            if (worksheetObject == null)
            {
                Trc(compInfo == null ? "" : compInfo.Name, "Tabelle nicht greifbar!");
            }

            if (worksheetObject != null && asmVariables != null)
            {
                while (currValues != null)
                {
                    if (parentConfig != null)
                    {
                        Trc("Trying Values of ", parentConfig.Name);
                    }

                    foreach (string tableItemKey in currValues.Keys)
                    {
                        string dimName = tableItemKey.Split('@')[0];
                        dimName = dimName.ToUpper();
                        if (asmVariables.ContainsKey(dimName))
                        {
                            Trc("FOUND", dimName);
                            TableVariable newVal = asmVariables[dimName];
                            string currVal = currValues[tableItemKey].Value;
                            if (newVal.Value.CompareTo(currVal) != 0)
                            {
                                newVal.Value = currVal;
                                newVal.changed = true;
                                changed = true;
                            }
                        }
                        else
                        {
                            Trc("NOTFOUND", dimName);
                        }
                    }
                    
                    mAddin.XLHandler.SetTableVariables(ref asmVariables, ref worksheetObject);

                    // parentConfig is non-null here because currValues is only ever set together
                    // with it.
                    if (parentConfig.Parent != null)
                    {
                        parentConfig = parentConfig.Parent;
                        currValues = parentConfig.Values;
                    }
                    else
                    {
                        currValues = null;
                    }
                }
            }
            // Drops the worksheet reference and forces a collection so the COM object can be
            // released.
            worksheetObject = null;
            GC.Collect();

            return changed;
        }



        /// <summary>
        /// Writes each variable's value into the cell recorded in the matching entry. The lookup
        /// key is the entry's unprocessed dimension name before '@', uppercased; entries without a
        /// matching variable are left alone.
        /// </summary>
        private void SetTableValues(EntryDictionary currValues, Dictionary<string, TableVariable> asmVariables, IDesignTable designTable)
        {
            Trc("SetTableValues", "");
            Object worksheetObject = designTable.Worksheet;
            foreach (string fullDimName in currValues.Keys)
            {
                TableEntry te = currValues[fullDimName];
                String entryDimName = te.DimName;
                String dimName = entryDimName.Split('@')[0].ToUpper();
                if (asmVariables.ContainsKey(dimName))
                {
                    String val = asmVariables[dimName].Value;
                    Trc(entryDimName, val);

                    int row = te.Row;
                    int col = te.Col;
                    designTable.SetEntryText(row, col, val);
                }
            }
        }


        private Dictionary<String, TableVariable> FetchTableVariables(IModelDoc2 doc, ref IDesignTable designTable, String comptitle)
        {
            // Delegates to the add-in's Excel handler.
            return mAddin.XLHandler.FetchTableVariables(doc, designTable, comptitle);
        }





        /// <summary>
        /// Reads the row of configName and, for each header column that passes ProcessDim, records
        /// the cell value in nv under the normalized name. The value is read one column to the
        /// right of header index c, and PushTableValue also stores c + 1, so Col names the cell
        /// that was read. Any exception is traced and ends the scan, leaving the entries added so
        /// far.
        /// </summary>
        private void FetchTableValues(String configName, IModelDoc2 doc, ref IDesignTable designTable, ref EntryDictionary nv)
        {
            int startRow = 0;
            int totalRows = 0;
            int startCol = 0;
            int totalCols = 0;
            int endCol = 0;
            int endRow = 0;
            try
            {
                startRow = designTable.GetStartRowNumber();
                totalRows = designTable.GetTotalRowCount();
                endRow = startRow + totalRows;

                startCol = designTable.GetStartColumnNumber();
                totalCols = designTable.GetTotalColumnCount();
                endCol = startCol + totalCols;

                // -1 means configName is absent from the table's first column.
                int cfgrow = FindConfigRow(configName, ref designTable);
                if (cfgrow == -1)
                {
                    Trc("FindConfigRow", "config not found");
                    return;
                }

                Trc("FetchTableValues", "Reading Dimensionnames in Table...");
                for (int c = startCol; c < endCol; c++)
                {
                    string rawdimName = designTable.GetHeaderText(c).ToString();
                    String dimName = rawdimName;
                    if (ProcessDim(ref rawdimName))
                    {
                        string val = designTable.GetEntryText(cfgrow, c + 1).ToString();

                        Trc("Designtableentry", String.Format("{0}={1}", rawdimName, val));
                        PushTableValue(ref nv, cfgrow, c, rawdimName, dimName, val);
                    }
                }
            }
            catch (Exception ex)
            {
                Trc("Exception", ex.ToString());
            }
        }

        /// <summary>
        /// nv must not be null. A new name creates an entry at row nItem and column c + 1, with
        /// Text and Value both set to val. A known name only gets new Text and Value and keeps its
        /// first row, column and unprocessed name.
        /// </summary>
        private static void PushTableValue(ref EntryDictionary nv, int nItem, int c, String dimName, String unprocesseddim, string val)
        {
            if (!nv.ContainsKey(dimName))
            {
                TableEntry te = new TableEntry(unprocesseddim, nItem, c + 1, val, val);
                nv.Add(dimName, te);
            }
            else
            {
                TableEntry te = nv[dimName];
                te.Value = val;
                te.Text = val;
            }
        }


        /// <summary>
        /// returns false if dimName is some d1 or similar, does some name post processing
        /// </summary>
        /// <param name="dimName"></param>
        /// <returns></returns>
        private bool ProcessDim(ref String dimName)
        {
            // Example: "$PRP@Length" becomes "PRP_LENGTH". The $STATUS@ and $PRP@ rewrites must
            // run before the general '$' removal, which would otherwise leave the '@' in place and
            // cut the name at the split. The ref argument keeps the rewritten name even when false
            // is returned.
            dimName = dimName.ToUpper();
            dimName = dimName.Replace("$STATUS@", "STATUS_");
            dimName = dimName.Replace("$PRP@", "PRP_");
            dimName = dimName.Replace("$", "");
            dimName = dimName.Replace("~", "_").Replace("<", "_").Replace(">", "_");
            dimName = dimName.Replace(" ", "_");
            // Only the text before the first '@' is tested; an empty first part, as in "@SKETCH1",
            // is rejected.
            String[] dimComps = dimName.Split('@');
            if (dimComps[0].Length == 0)
            {
                return false;
            }
            string fname = dimComps[0].ToUpper();
            {
                // ignore d1
                int itest = 0;
                // Names of D or RD followed by an integer are rejected, e.g. "D1@SKETCH1" leaves
                // "1", which parses. "DEPTH" leaves "EPTH", which does not parse, so it passes.
                if (fname.IndexOf("D") == 0)
                {
                    fname = fname.Remove(0, 1);
                    if (Int32.TryParse(fname, out itest))
                    {
                        return false;
                    }
                }
                if (fname.IndexOf("RD") == 0)
                {
                    fname = fname.Remove(0, 2);
                    if (Int32.TryParse(fname, out itest))
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Scans column 0 of the table's rows with a case-sensitive culture comparison and returns
        /// the first row equal to configName, or -1. The worksheet is fetched only to trace when
        /// none is available.
        /// </summary>
        private int FindConfigRow(String configName, ref IDesignTable designTable)
        {
            Object table = designTable.Worksheet;
            if (table == null)
            {
                Trc("FindConfigRow", "Kein Worksheet ansprechbar!");
            }
            int nItem = -1;
            int startRow = designTable.GetStartRowNumber();
            int totalRows = designTable.GetTotalRowCount();
            int endRow = startRow + totalRows;

            for (int r = startRow; r < endRow; r++)
            {
                String name = designTable.GetEntryText(r, 0);
                if (name.CompareTo(configName) == 0)
                {
                    nItem = r;
                    break;
                }
            }
            return nItem;
        }





        /// <summary>
        /// Feature-traversal callback that only traces the feature name and returns true so the
        /// traversal continues.
        /// </summary>
        private bool fetchDesignTable(IFeature f, bool isSubfeature, ref EntryDictionary userdata)
        {
            Trc("FetchFeatures", f.Name);
            return true;
        }




        /// <summary>
        /// Returns the document's design table, or null when the document or its table is null.
        /// When the table is null, the features are first traced by a full traversal.
        /// </summary>
        private IDesignTable FindDesignTable(ref IModelDoc2 doc)
        {
            if (doc == null)
            {
                return null;
            }

            object designTableObj = doc.GetDesignTable();
            if (designTableObj == null)
            {
                caughtTable = null;
                EntryDictionary nv = null;
                mAddin.FeatTraverse.Traverse(doc, new FeatureTraverser.WorkFeature(fetchDesignTable), false, ref nv);
                if (caughtTable == null)
                {
                    Trc("FindDesignTable", "no designtable");
                }
                Trc("", "");
                return null;
            }
            return designTableObj as IDesignTable;
        }


        /// <summary>
        /// Opens the active document's design table for editing unless it is already active, then
        /// forces a collection to release the returned worksheet reference.
        /// </summary>
        internal void ShowCurrentTable()
        {
            IModelDoc2 doc = mSwx.ActiveDoc as IModelDoc2;
            if (doc == null) return;

            // hole tabelle
            IDesignTable designTable = FindDesignTable(ref doc);
            if (designTable == null) return;

            if (!designTable.IsActive())
            {
                designTable.EditTable2(false);
                GC.Collect();
            }
        }
    }
}
