// Stand-in for Excel's interop (Microsoft.Office.Interop.Excel), which no registry serves. It holds
// the members that MXTableDrive and the SolidWorks stand-in call: a workbook with its named cells.
// There is no Excel behind it: no window, no formulas, no file format.
using System.Collections.Generic;

namespace Microsoft.Office.Interop.Excel
{
    public interface Application
    {
        bool Visible { get; set; }
        void Calculate();
    }

    public class ApplicationClass : Application
    {
        public bool Visible { get; set; }

        /// <summary>
        /// Named cells hold plain values, so there is nothing to recalculate.
        /// </summary>
        public void Calculate()
        {
        }
    }

    public class Range
    {
        public object Value2 { get; set; }
    }

    /// <summary>
    /// A named cell: Value is the reference text, RefersToRange the cell itself.
    /// </summary>
    public interface Name
    {
        string Name { get; }
        string Value { get; }
        Range RefersToRange { get; }
    }

    public class Names
    {
        private class NamedCell : Name
        {
            public string Name { get; set; }
            public string Value { get; set; }
            public Range RefersToRange { get; set; }
        }

        private List<Name> items = new List<Name>();

        public int Count
        {
            get { return items.Count; }
        }

        /// <summary>
        /// Index counts from 1, as in Excel.
        /// </summary>
        public Name Item(object Index, object IndexLocal, object RefersTo)
        {
            return items[(int)Index - 1];
        }

        public Name Add(string Name, string RefersTo, object Value)
        {
            Name name = new NamedCell { Name = Name, Value = RefersTo, RefersToRange = new Range { Value2 = Value } };
            items.Add(name);
            return name;
        }
    }

    public class Workbook
    {
        public Names Names { get; } = new Names();
        public Application Application { get; } = new ApplicationClass();
    }

    public class Worksheet
    {
        public object Parent { get; set; }
    }
}
