// Stand-in for the SolidWorks API (SolidWorks.Interop.sldworks), written from the calls that
// MXTableDrive makes; SolidWorks itself is not here. Documents are small text files of this
// stand-in's own format (see README): configurations, features with their dimensions, an
// assembly's components, a design table and a drawing's sheets. There is no geometry, no window
// and no rebuild beyond what those files hold.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using SolidWorks.Interop.swconst;

namespace SolidWorks.Interop.sldworks
{
    public interface ISldWorks
    {
        object ActiveDoc { get; }
        ModelDoc2 OpenDoc6(string FileName, int Type, int Options, string Configuration, ref int Errors, ref int Warnings);
        ModelDoc2 IActivateDoc3(string Name, bool UseUserPreferences, ref int Errors);
        object ActivateDoc2(string Name, bool Silent, ref int Errors);
        object ActivateDoc(string Name);
        void QuitDoc(string Name);
        object GetFirstDocument();
        bool SetAddinCallbackInfo(int ModuleHandle, object AddinCallbacks, int Cookie);
        bool AddMenuItem2(int DocumentType, int Cookie, string MenuItem, int Position, string MenuCallback, string MenuEnableMethod, string HintString);
        bool RemoveMenu(int DocType, string MenuItemString, string CallbackFcnAndModule);
    }

    /// <summary>
    /// The application: the open documents in the order they were loaded, the active one among
    /// those opened by name, and the add-in's menu items.
    /// </summary>
    public class SldWorks : ISldWorks
    {
        private List<ModelDoc2> docs = new List<ModelDoc2>();
        private object addinCallbacks;
        private Dictionary<string, string> menuItems = new Dictionary<string, string>();

        public event Func<string, string, int> DocumentLoadNotify2;

        public object ActiveDoc { get; private set; }

        /// <summary>
        /// Gives the open document or loads it, as SolidWorks does for a component: loaded, but not
        /// shown. Null when the file is not there.
        /// </summary>
        internal ModelDoc2 Load(string fileName)
        {
            ModelDoc2 doc = Find(fileName);
            string path = Path.GetFullPath(fileName);
            if (doc != null || !File.Exists(path))
                return doc;
            switch (Path.GetExtension(path).ToUpperInvariant())
            {
                case ".SLDASM": doc = new AssemblyDoc(); break;
                case ".SLDDRW": doc = new DrawingDoc(); break;
                default: doc = new PartDoc(); break;
            }
            doc.Read(this, path);
            docs.Add(doc);
            if (DocumentLoadNotify2 != null)
                DocumentLoadNotify2(doc.GetTitle(), path);
            return doc;
        }

        /// <summary>
        /// Finds an open document by its path or its title.
        /// </summary>
        private ModelDoc2 Find(string name)
        {
            string path = Path.GetFullPath(name);
            return docs.FirstOrDefault(d => string.Equals(d.GetPathName(), path, StringComparison.OrdinalIgnoreCase)
                || string.Equals(d.GetTitle(), name, StringComparison.OrdinalIgnoreCase));
        }

        internal ModelDoc2 Next(ModelDoc2 doc)
        {
            return docs.SkipWhile(d => d != doc).Skip(1).FirstOrDefault();
        }

        /// <summary>
        /// Type and Options are ignored here, the type following the file's extension, and Errors
        /// is only 0 or 1, unlike SolidWorks, which reports a combination of load error flags.
        /// </summary>
        public ModelDoc2 OpenDoc6(string FileName, int Type, int Options, string Configuration, ref int Errors, ref int Warnings)
        {
            ModelDoc2 doc = Load(FileName);
            Errors = doc == null ? 1 : 0;
            Warnings = 0;
            if (doc != null)
            {
                if (Configuration.Length > 0)
                    doc.ShowConfiguration2(Configuration);
                doc.shown = true;
                ActiveDoc = doc;
            }
            return doc;
        }

        public ModelDoc2 IActivateDoc3(string Name, bool UseUserPreferences, ref int Errors)
        {
            return (ModelDoc2)ActivateDoc2(Name, true, ref Errors);
        }

        public object ActivateDoc2(string Name, bool Silent, ref int Errors)
        {
            ModelDoc2 doc = Find(Name);
            Errors = doc == null ? 1 : 0;
            if (doc != null)
            {
                doc.shown = true;
                ActiveDoc = doc;
            }
            return doc;
        }

        public object ActivateDoc(string Name)
        {
            int errors = 0;
            return ActivateDoc2(Name, true, ref errors);
        }

        /// <summary>
        /// Closes the document: its views and then the document report their destruction.
        /// </summary>
        public void QuitDoc(string Name)
        {
            ModelDoc2 doc = Find(Name);
            if (doc == null)
                return;
            docs.Remove(doc);
            if (ActiveDoc == doc)
                ActiveDoc = docs.LastOrDefault(d => d.shown);
            doc.Destroy();
        }

        public object GetFirstDocument()
        {
            return docs.FirstOrDefault();
        }

        /// <summary>
        /// ModuleHandle and Cookie are ignored in this stub; only the callback object is kept, and
        /// RunMenuItem later looks menu callbacks up on it by name.
        /// </summary>
        public bool SetAddinCallbackInfo(int ModuleHandle, object AddinCallbacks, int Cookie)
        {
            addinCallbacks = AddinCallbacks;
            return true;
        }

        /// <summary>
        /// DocumentType, Position, MenuEnableMethod and HintString are ignored and items are kept
        /// by name only, unlike SolidWorks, which adds the item to the menu of that document type;
        /// an item added for parts and assemblies leaves one entry here, so the second RemoveMenu
        /// returns false.
        /// </summary>
        public bool AddMenuItem2(int DocumentType, int Cookie, string MenuItem, int Position, string MenuCallback, string MenuEnableMethod, string HintString)
        {
            menuItems[MenuItem] = MenuCallback;
            return true;
        }

        public bool RemoveMenu(int DocType, string MenuItemString, string CallbackFcnAndModule)
        {
            return menuItems.Remove(MenuItemString);
        }

        /// <summary>
        /// Not in the real API: what a click on a menu item does there. The item is named with or
        /// without its menu ("Item@Menu"); its callback is called on the add-in by name.
        /// </summary>
        public bool RunMenuItem(string menuItem)
        {
            string key = menuItems.Keys.FirstOrDefault(k => k == menuItem || k.Split('@')[0] == menuItem);
            if (key == null)
                return false;
            addinCallbacks.GetType().GetMethod(menuItems[key]).Invoke(addinCallbacks, null);
            return true;
        }
    }

    public interface IModelDoc2
    {
        int GetType();
        string GetPathName();
        string GetTitle();
        object GetActiveConfiguration();
        bool ShowConfiguration2(string ConfigurationName);
        object FirstFeature();
        object GetDesignTable();
        bool ForceRebuild3(bool TopOnly);
        void WindowRedraw();
        void Save();
    }

    /// <summary>
    /// A document read from its file. Each line is a keyword and its fields, separated by blanks;
    /// '#' starts a comment line. Save writes the document back in the same format.
    /// </summary>
    public class ModelDoc2 : IModelDoc2
    {
        internal SldWorks app;
        internal string path;
        internal bool shown;
        internal List<string> configurations = new List<string>();
        internal string activeConfiguration;
        internal List<IFeature> features = new List<IFeature>();
        private IDesignTable designTable;
        private bool readOnly;
        private ModelView view = new ModelView();
        private swDocumentTypes_e type;

        public event Func<int> DestroyNotify;

        protected ModelDoc2(swDocumentTypes_e type)
        {
            this.type = type;
        }

        internal void Read(SldWorks app, string path)
        {
            this.app = app;
            this.path = path;
            readOnly = (File.GetAttributes(path) & FileAttributes.ReadOnly) != 0;
            foreach (string line in File.ReadAllLines(path))
            {
                string[] f = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
                if (f.Length < 2 || f[0].StartsWith("#"))
                    continue;
                switch (f[0])
                {
                    case "configuration": configurations.Add(f[1]); break;
                    case "active": activeConfiguration = f[1]; break;
                    case "feature": features.Add(new IFeature(this, f[1], f.Length > 2 ? f[2] : "")); break;
                    case "dimension": features.Last().AddDimension(f[1], f.Skip(2)); break;
                    case "table": designTable = new IDesignTable(this, f.Skip(1)); break;
                    case "row": designTable.rows.Add(f.Skip(1).ToArray()); break;
                    case "name": designTable.book.Names.Add(f[1], f[2], f.Length > 3 ? f[3] : null); break;
                    default: ReadLine(f); break;
                }
            }
            if (configurations.Count == 0 && type != swDocumentTypes_e.swDocDRAWING)
                configurations.Add("Standard");
            if (activeConfiguration == null)
                activeConfiguration = configurations.FirstOrDefault();
        }

        internal virtual void ReadLine(string[] fields)
        {
        }

        internal virtual void WriteLines(List<string> lines)
        {
        }

        public void Save()
        {
            if (readOnly)
                return;
            List<string> lines = new List<string>();
            lines.AddRange(configurations.Select(c => "configuration " + c));
            if (activeConfiguration != null)
                lines.Add("active " + activeConfiguration);
            foreach (IFeature feature in features)
                feature.WriteLines(lines);
            WriteLines(lines);
            if (designTable != null)
                designTable.WriteLines(lines);
            File.WriteAllLines(path, lines);
        }

        internal void Destroy()
        {
            view.Destroy();
            if (DestroyNotify != null)
                DestroyNotify();
        }

        public new int GetType()
        {
            return (int)type;
        }

        public string GetPathName()
        {
            return path;
        }

        public string GetTitle()
        {
            return Path.GetFileName(path);
        }

        public object GetActiveConfiguration()
        {
            return activeConfiguration == null ? null : new IConfiguration(this, activeConfiguration);
        }

        public bool ShowConfiguration2(string ConfigurationName)
        {
            if (!configurations.Contains(ConfigurationName))
                return false;
            activeConfiguration = ConfigurationName;
            return true;
        }

        public object FirstFeature()
        {
            return features.FirstOrDefault();
        }

        public object GetDesignTable()
        {
            return designTable;
        }

        /// <summary>
        /// Does nothing and reports success, where SolidWorks rebuilds the model; in this stub
        /// dimension values change only through UpdateTable.
        /// </summary>
        public bool ForceRebuild3(bool TopOnly)
        {
            return true;
        }

        public void WindowRedraw()
        {
            view.Repaint();
        }

        public bool IsOpenedReadOnly()
        {
            return readOnly;
        }

        public void SetReadOnlyState(bool SetReadOnly)
        {
            readOnly = SetReadOnly;
        }

        public object GetFirstModelView()
        {
            return view;
        }

        public object GetNext()
        {
            return app.Next(this);
        }
    }

    public class PartDoc : ModelDoc2
    {
        public PartDoc() : base(swDocumentTypes_e.swDocPART) { }
    }

    public interface IAssemblyDoc
    {
    }

    /// <summary>
    /// Line "component FILE CONFIGURATION lightweight|resolved", the file relative to the assembly.
    /// </summary>
    public class AssemblyDoc : ModelDoc2, IAssemblyDoc
    {
        internal List<Component2> components = new List<Component2>();

        public AssemblyDoc() : base(swDocumentTypes_e.swDocASSEMBLY) { }

        internal override void ReadLine(string[] fields)
        {
            if (fields[0] == "component" && fields.Length > 3)
                components.Add(new Component2(app, Path.GetDirectoryName(path), fields[1], fields[2], fields[3] == "lightweight"));
        }

        internal override void WriteLines(List<string> lines)
        {
            lines.AddRange(components.Select(c => string.Format("component {0} {1} {2}", c.file, c.ReferencedConfiguration, c.lightweight ? "lightweight" : "resolved")));
        }
    }

    /// <summary>
    /// Line "sheet NAME"; the first sheet is the current one.
    /// </summary>
    public class DrawingDoc : ModelDoc2
    {
        private List<string> sheets = new List<string>();
        private string currentSheet;

        public DrawingDoc() : base(swDocumentTypes_e.swDocDRAWING) { }

        internal override void ReadLine(string[] fields)
        {
            if (fields[0] == "sheet")
                sheets.Add(fields[1]);
            if (currentSheet == null)
                currentSheet = sheets.FirstOrDefault();
        }

        internal override void WriteLines(List<string> lines)
        {
            lines.AddRange(sheets.Select(s => "sheet " + s));
        }

        public object IGetCurrentSheet()
        {
            return currentSheet == null ? null : new Sheet(currentSheet);
        }

        public object GetSheetNames()
        {
            return sheets.ToArray();
        }

        public bool ActivateSheet(string Name)
        {
            if (!sheets.Contains(Name))
                return false;
            currentSheet = Name;
            return true;
        }
    }

    public class Sheet
    {
        private string name;

        internal Sheet(string name)
        {
            this.name = name;
        }

        public string GetName()
        {
            return name;
        }
    }

    public interface IModelView
    {
        ModelView GetNext();
    }

    /// <summary>
    /// The one view of a document.
    /// </summary>
    public class ModelView : IModelView
    {
        public event Func<int, int> DestroyNotify2;
        public event Func<int, int> RepaintNotify;

        /// <summary>
        /// Always null, since this stub has one view per document, where SolidWorks can list
        /// several.
        /// </summary>
        public ModelView GetNext()
        {
            return null;
        }

        internal void Repaint()
        {
            if (RepaintNotify != null)
                RepaintNotify(0);
        }

        internal void Destroy()
        {
            if (DestroyNotify2 != null)
                DestroyNotify2(0);
        }
    }

    public class IConfiguration
    {
        private ModelDoc2 doc;

        internal IConfiguration(ModelDoc2 doc, string name)
        {
            this.doc = doc;
            Name = name;
        }

        public string Name { get; private set; }

        /// <summary>
        /// Stands for the assembly itself; its children are the assembly's components.
        /// </summary>
        public Component2 IGetRootComponent2()
        {
            return doc is AssemblyDoc ? new Component2(doc.app, "", doc.path, Name, false) : null;
        }
    }

    public interface IComponent2
    {
        string ReferencedConfiguration { get; }
        object GetModelDoc();
    }

    /// <summary>
    /// A lightweight component has no model document until it is resolved.
    /// </summary>
    public class Component2 : IComponent2
    {
        private SldWorks app;
        private string path;
        internal string file;
        internal bool lightweight;

        internal Component2(SldWorks app, string dir, string file, string configuration, bool lightweight)
        {
            this.app = app;
            this.file = file;
            path = Path.GetFullPath(Path.Combine(dir, file));
            ReferencedConfiguration = configuration;
            this.lightweight = lightweight;
        }

        public string ReferencedConfiguration { get; private set; }

        public string GetPathName()
        {
            return path;
        }

        public object GetChildren()
        {
            AssemblyDoc asm = app.Load(path) as AssemblyDoc;
            return asm == null ? null : asm.components.ToArray<object>();
        }

        /// <summary>
        /// Only lightweight or fully resolved is reported here; SolidWorks also reports suppressed
        /// and other states.
        /// </summary>
        public int GetSuppression()
        {
            return (int)(lightweight ? swComponentSuppressionState_e.swComponentLightweight : swComponentSuppressionState_e.swComponentFullyResolved);
        }

        /// <summary>
        /// Every state but fully resolved, suppressed included, makes the component lightweight in
        /// this stub, and 0 is returned whatever the state.
        /// </summary>
        public int SetSuppression2(int State)
        {
            lightweight = State != (int)swComponentSuppressionState_e.swComponentFullyResolved;
            return 0;
        }

        public object GetModelDoc()
        {
            return lightweight ? null : app.Load(path);
        }
    }

    /// <summary>
    /// Line "feature NAME [TYPE]", followed by its dimensions.
    /// </summary>
    public class IFeature
    {
        private ModelDoc2 doc;
        private string typeName;
        private List<IDisplayDimension> dimensions = new List<IDisplayDimension>();

        internal IFeature(ModelDoc2 doc, string name, string typeName)
        {
            this.doc = doc;
            Name = name;
            this.typeName = typeName;
        }

        public string Name { get; private set; }

        /// <summary>
        /// Line "dimension NAME CONFIGURATION=VALUE ...".
        /// </summary>
        internal void AddDimension(string name, IEnumerable<string> values)
        {
            IDimension dim = new IDimension(doc, this, name);
            foreach (string[] kv in values.Select(v => v.Split('=')))
                dim.values[kv[0]] = double.Parse(kv[1], CultureInfo.InvariantCulture);
            dimensions.Add(new IDisplayDimension(dim));
        }

        internal IDimension FindDimension(string name)
        {
            IDisplayDimension disp = dimensions.FirstOrDefault(d => string.Equals(d.dimension.name, name, StringComparison.OrdinalIgnoreCase));
            return disp == null ? null : disp.dimension;
        }

        internal void WriteLines(List<string> lines)
        {
            lines.Add(("feature " + Name + " " + typeName).TrimEnd());
            foreach (IDisplayDimension disp in dimensions)
                lines.Add("dimension " + disp.dimension.name + string.Concat(disp.dimension.values.Select(kv => " " + kv.Key + "=" + kv.Value.ToString(CultureInfo.InvariantCulture))));
        }

        public string GetTypeName2()
        {
            return typeName;
        }

        public object GetNextFeature()
        {
            return doc.features.SkipWhile(f => f != this).Skip(1).FirstOrDefault();
        }

        /// <summary>
        /// Always null, so no feature has sub-features here, unlike in SolidWorks.
        /// </summary>
        public object GetFirstSubFeature()
        {
            return null;
        }

        public object GetNextSubFeature()
        {
            return null;
        }

        public object GetFirstDisplayDimension()
        {
            return dimensions.FirstOrDefault();
        }

        public object GetNextDisplayDimension(object DispDim)
        {
            return dimensions.SkipWhile(d => d != DispDim).Skip(1).FirstOrDefault();
        }
    }

    public class IDisplayDimension
    {
        internal IDimension dimension;

        internal IDisplayDimension(IDimension dimension)
        {
            this.dimension = dimension;
        }

        /// <summary>
        /// Every dimension reports itself as linear in this stub, where SolidWorks gives the
        /// display dimension's actual type.
        /// </summary>
        public new int GetType()
        {
            return (int)swDimensionType_e.swLinearDimension;
        }

        /// <summary>
        /// Index is ignored; there is one dimension per display dimension here.
        /// </summary>
        public IDimension GetDimension2(int Index)
        {
            return dimension;
        }
    }

    /// <summary>
    /// A value per configuration; one missing for a configuration reads as 0.
    /// </summary>
    public class IDimension
    {
        private ModelDoc2 doc;
        private IFeature feature;
        internal string name;
        internal Dictionary<string, double> values = new Dictionary<string, double>();

        internal IDimension(ModelDoc2 doc, IFeature feature, string name)
        {
            this.doc = doc;
            this.feature = feature;
            this.name = name;
        }

        public string FullName
        {
            get { return name + "@" + feature.Name + "@" + doc.GetTitle(); }
        }

        /// <summary>
        /// The value in the document's active configuration.
        /// </summary>
        public object GetValue3(int WhichConfigurations, object Config_names)
        {
            // WhichConfigurations and Config_names are ignored: the array always holds the single
            // value of the active configuration, where SolidWorks returns a value per requested
            // configuration.
            double value;
            values.TryGetValue(doc.activeConfiguration, out value);
            return new double[] { value };
        }
    }

    /// <summary>
    /// Line "table HEADER ..." with a line "row CONFIGURATION ENTRY ..." per configuration, and a
    /// line "name NAME REFERENCE [VALUE]" per named cell of the workbook. A header NAME@FEATURE
    /// drives that dimension. Rows and columns count from 0; entry 0 of a row is its configuration.
    /// </summary>
    public class IDesignTable
    {
        private ModelDoc2 doc;
        private List<string> headers;
        internal List<string[]> rows = new List<string[]>();
        internal Microsoft.Office.Interop.Excel.Workbook book = new Microsoft.Office.Interop.Excel.Workbook();
        private Microsoft.Office.Interop.Excel.Worksheet sheet;

        internal IDesignTable(ModelDoc2 doc, IEnumerable<string> headers)
        {
            this.doc = doc;
            this.headers = headers.ToList();
        }

        internal void WriteLines(List<string> lines)
        {
            lines.Add("table " + string.Join(" ", headers));
            lines.AddRange(rows.Select(r => "row " + string.Join(" ", r)));
            for (int i = 1; i <= book.Names.Count; i++)
            {
                Microsoft.Office.Interop.Excel.Name name = book.Names.Item(i, null, null);
                lines.Add(string.Format("name {0} {1} {2}", name.Name, name.Value, name.RefersToRange.Value2).TrimEnd());
            }
        }

        /// <summary>
        /// Null unless the table is open for editing.
        /// </summary>
        public object Worksheet
        {
            get { return sheet; }
        }

        public bool IsActive()
        {
            return sheet != null;
        }

        /// <summary>
        /// Opens the table for editing and shows it, as Excel would, by printing it in the file's form.
        /// </summary>
        public object EditTable2(bool AddRowsOrCols)
        {
            sheet = new Microsoft.Office.Interop.Excel.Worksheet { Parent = book };
            List<string> lines = new List<string>();
            WriteLines(lines);
            Console.WriteLine("Designtabelle {0}:", doc.GetTitle());
            lines.ForEach(Console.WriteLine);
            return sheet;
        }

        /// <summary>
        /// Writes each row into the dimensions of its configuration.
        /// </summary>
        public bool UpdateTable(int UpdateOptions, bool CloseTable)
        {
            // UpdateOptions is ignored in this stub: rows always go into the dimensions, whatever
            // flags are passed.
            foreach (string[] row in rows)
            {
                for (int c = 0; c < headers.Count && c + 1 < row.Length; c++)
                {
                    string[] parts = headers[c].Split('@');
                    IFeature feature = parts.Length == 2 ? doc.features.FirstOrDefault(f => string.Equals(f.Name, parts[1], StringComparison.OrdinalIgnoreCase)) : null;
                    IDimension dim = feature == null ? null : feature.FindDimension(parts[0]);
                    double value;
                    if (dim != null && double.TryParse(row[c + 1], NumberStyles.Float, CultureInfo.CurrentCulture, out value))
                        dim.values[row[0]] = value;
                }
            }
            if (CloseTable)
                sheet = null;
            return true;
        }

        public int GetStartRowNumber()
        {
            return 0;
        }

        public int GetTotalRowCount()
        {
            return rows.Count;
        }

        public int GetStartColumnNumber()
        {
            return 0;
        }

        public int GetTotalColumnCount()
        {
            return headers.Count;
        }

        public string GetHeaderText(int Col)
        {
            return headers[Col];
        }

        public string GetEntryText(int Row, int Col)
        {
            return Col < rows[Row].Length ? rows[Row][Col] : "";
        }

        public bool SetEntryText(int Row, int Col, string Text)
        {
            if (Col >= rows[Row].Length)
                return false;
            rows[Row][Col] = Text;
            return true;
        }

        // The members below serve only the table's export to an external Excel file, which this
        // stand-in cannot write: it has no Excel file format.
        public bool Updatable { get; set; }
        public bool LinkToFile { get; set; }
        public string FileName { get; set; }
        public int SourceType { get; set; }

        public bool SaveAsExcelFile(string FileName)
        {
            throw new NotSupportedException("Kein Excel-Dateiformat im Ersatz");
        }

        public bool EditFeature()
        {
            throw new NotSupportedException("Kein Excel-Dateiformat im Ersatz");
        }

        public bool UpdateFeature()
        {
            throw new NotSupportedException("Kein Excel-Dateiformat im Ersatz");
        }
    }
}
