/*
 * Wraps a late-bound object and exposes each of its operations as a typed method that invokes it
 * by name through reflection. Every call first checks IsValid, packs the arguments into an object
 * array, invokes the member on m_object and casts the reply. On any exception it writes the error
 * to the trace output and returns a default of 0, an empty string, null or an empty array, so a
 * caller cannot tell a failure from a real default reply. Named field access runs through
 * GetFieldCount and GetInternalFieldName to build a per-instance name map, then through get_Field
 * and set_Field by index. Query results come back as new wrappers around the objects the wrapped
 * component returns.
 */
using System;
using System.Collections.Generic;

namespace Interop.ZalvaLia
{
    /// <summary>
    /// Keeps no state of its own besides the field-name map, so anything like a query cursor or
    /// loaded record lives in the wrapped object.
    /// </summary>
    public class IZVSCONT : MXWrap
    {
        /// <summary>
        /// Only records the identifier string in m_progid; nothing is invoked here, and every
        /// method still checks IsValid before calling through.
        /// </summary>
        public IZVSCONT()
        {
            m_progid = "ZalvaLia.CComZVSCont";
        }
        /// <summary>
        /// Returns 0 both when the object is invalid and when the call throws, and get_index treats
        /// either case as an empty layout.
        /// </summary>
        public int GetFieldCount()
        {
            int result = 0;
            if (!IsValid())
                return result;
            try
            {
                object[] pms = {};
                object res = m_type.InvokeMember("GetFieldCount", System.Reflection.BindingFlags.InvokeMethod, null, m_object, pms);
                // The reply is unboxed directly, so a reply that is not a boxed int throws here,
                // lands in the catch and leaves the result at 0.
                result = (int)res;
            }
            catch (Exception ex)
            {
                System.Diagnostics.Trace.WriteLine(ex.ToString());
            }
            return result;
        }
        /// <summary>
        /// Each container keeps its own name-to-index map, filled from its own field layout when
        /// it is first asked for a name.
        /// </summary>
        private Dictionary<string, int> fields = new Dictionary<string, int>();
        /// <summary>
        /// Resolves a field name to its index through the cached map, or returns -1. For example,
        /// internal names "Name" and "Rev" give the map {"NAME":0, "REV":1}, so "rev" resolves to 1
        /// and "Other" to -1.
        /// </summary>
        public int get_index(string nm)
        {
            if (!IsValid())
                return -1;
            // The map is built only while it is empty. Once filled it is never rebuilt, even after
            // Clear or Load, while a layout of zero fields is queried again on every lookup.
            if (fields.Count == 0)
            {
                int i = 0;
                int cnt = GetFieldCount();
                // Each internal name is upper-cased before it is added. Two names that match once
                // upper-cased make Add throw, and get_index does not catch that. An invalid or
                // failing name read adds the empty string as a key.
                for (i = 0; i < cnt; i++)
                {
                    string nm1 = GetInternalFieldName(i);
                    fields.Add(nm1.ToUpper(), i);
                }
            }
            // The lookup name gets the same ToUpper treatment as the stored keys, which is what
            // makes matching case-insensitive.
            if (fields.ContainsKey(nm.ToUpper()))
            {
                return fields[nm.ToUpper()];
            }
            return -1;
        }
        /// <summary>
        /// Reads or writes a field by name, case-insensitively, through its own index map. An
        /// unknown name reads as an empty string, and writing to one is silently ignored.
        /// </summary>
        public string this[string nm]
        {
            get
            {
                // An index of -1 covers both an unknown name and an invalid object, and both read
                // as an empty string.
                int i = get_index(nm);
                if (i == -1)
                {
                    return "";
                }
                return get_Field(i);
            }
            set
            {
                // get_index only returns -1 or a value taken from 0..count-1, so this check passes
                // every index the map holds.
                int i = get_index(nm);
                if (i > -1)
                {
                    set_Field(i, value);
                }
            }

        }
        /// <summary>
        /// Reads one field's value by its zero-based index. The reply is cast to string, so a null
        /// reply passes through as null, while a non-string reply throws, is traced, and yields "".
        /// </summary>
        public String get_Field(int idx)
        {
            string result = "";
            if (!IsValid())
                return result;
            try
            {
                // A ParameterModifier entry of false marks that argument as passed by value, so
                // the callee's changes are not copied back into pms.
                System.Reflection.ParameterModifier pmi = new System.Reflection.ParameterModifier(1);
                pmi[0] = false;
                Object prm1 = idx;
                System.Reflection.ParameterModifier[] pmis = { pmi };
                Object[] pms = { prm1 };
                Object val = m_type.InvokeMember("get_Field", System.Reflection.BindingFlags.InvokeMethod, null, m_object, pms, pmis, null, null);
                idx = (int)pms[0];
                result = (string)val;
            }
            catch (Exception ex)
            {
                System.Diagnostics.Trace.WriteLine(ex.ToString());
                return result;
            }
            return result;
        }
        /// <summary>
        /// Writes one field by index and reports nothing back. A failure is visible only in the
        /// trace output, and this includes writes made through the string indexer.
        /// </summary>
        public void set_Field(int idx, String pVal)
        {
            if (!IsValid())
                return;
            try
            {
                System.Reflection.ParameterModifier pmi = new System.Reflection.ParameterModifier(2);
                pmi[0] = false;
                Object prm1 = idx;
                pmi[1] = false;
                Object prm2 = pVal;
                System.Reflection.ParameterModifier[] pmis = { pmi };
                Object[] pms = { prm1, prm2 };
                m_type.InvokeMember("set_Field", System.Reflection.BindingFlags.InvokeMethod, null, m_object, pms, pmis, null, null);
                idx = (int)pms[0];
                pVal = (string)pms[1];
            }
            catch (Exception ex)
            {
                System.Diagnostics.Trace.WriteLine(ex.ToString());
            }
        }
        /// <summary>
        /// Passes the clear request straight through. The local name map is left as it was, so
        /// indexes cached from the old layout stay in use.
        /// </summary>
        public void Clear()
        {
            if (!IsValid())
                return;
            try
            {
                object[] pms = {};
                m_type.InvokeMember("Clear", System.Reflection.BindingFlags.InvokeMethod, null, m_object, pms);
            }
            catch (Exception ex)
            {
                System.Diagnostics.Trace.WriteLine(ex.ToString());
            }
        }
        /// <summary>
        /// Sends the three strings by value and returns the callee's int reply, or 0 if the object
        /// is invalid or the call fails.
        /// </summary>
        public int Fetch(String ident, String version, String type)
        {
            int result = 0;
            if (!IsValid())
                return result;
            try
            {
                System.Reflection.ParameterModifier pmi = new System.Reflection.ParameterModifier(3);
                pmi[0] = false;
                Object prm1 = ident;
                pmi[1] = false;
                Object prm2 = version;
                pmi[2] = false;
                Object prm3 = type;
                System.Reflection.ParameterModifier[] pmis = { pmi };
                Object[] pms = { prm1, prm2, prm3 };
                // Uses the InvokeMember overload that takes modifiers, so the by-value marking set
                // above is applied to all three arguments.
                Object val = m_type.InvokeMember("Fetch", System.Reflection.BindingFlags.InvokeMethod, null, m_object, pms, pmis, null, null);
                ident = (string)pms[0];
                version = (string)pms[1];
                type = (string)pms[2];
                // An int reply of 0 from the callee cannot be told apart from the failure default
                // set at the start.
                result = (int)val;
            }
            catch (Exception ex)
            {
                System.Diagnostics.Trace.WriteLine(ex.ToString());
                return result;
            }
            return result;
        }
        /// <summary>
        /// Same pattern as Fetch, but with a single path string passed by value.
        /// </summary>
        public int FetchByModel(String fullfilename)
        {
            int result = 0;
            if (!IsValid())
                return result;
            try
            {
                System.Reflection.ParameterModifier pmi = new System.Reflection.ParameterModifier(1);
                pmi[0] = false;
                Object prm1 = fullfilename;
                System.Reflection.ParameterModifier[] pmis = { pmi };
                Object[] pms = { prm1 };
                Object val = m_type.InvokeMember("FetchByModel", System.Reflection.BindingFlags.InvokeMethod, null, m_object, pms, pmis, null, null);
                fullfilename = (string)pms[0];
                result = (int)val;
            }
            catch (Exception ex)
            {
                System.Diagnostics.Trace.WriteLine(ex.ToString());
                return result;
            }
            return result;
        }
        /// <summary>
        /// Unlike Fetch, this returns straight from inside the try. An unboxing failure still drops
        /// to the trace call and the default 0.
        /// </summary>
        public int Load()
        {
            int result = 0;
            if (!IsValid())
                return result;
            try
            {
                object[] pms = {};
                object res = m_type.InvokeMember("Load", System.Reflection.BindingFlags.InvokeMethod, null, m_object, pms);
                // If the reply is null or not an int, the unboxing throws and the method returns 0
                // through the catch path.
                return (int)res;
            }
            catch (Exception ex)
            {
                System.Diagnostics.Trace.WriteLine(ex.ToString());
            }
            return result;
        }
        public int LoadReserved()
        {
            int result = 0;
            if (!IsValid())
                return result;
            try
            {
                object[] pms = {};
                object res = m_type.InvokeMember("LoadReserved", System.Reflection.BindingFlags.InvokeMethod, null, m_object, pms);
                return (int)res;
            }
            catch (Exception ex)
            {
                System.Diagnostics.Trace.WriteLine(ex.ToString());
            }
            return result;
        }
        /// <summary>
        /// Passes the source path by value and returns the callee's int reply, or 0 on failure.
        /// </summary>
        public int AddCopyOf(String srcfilename)
        {
            int result = 0;
            if (!IsValid())
                return result;
            try
            {
                System.Reflection.ParameterModifier pmi = new System.Reflection.ParameterModifier(1);
                pmi[0] = false;
                Object prm1 = srcfilename;
                System.Reflection.ParameterModifier[] pmis = { pmi };
                Object[] pms = { prm1 };
                Object val = m_type.InvokeMember("AddCopyOf", System.Reflection.BindingFlags.InvokeMethod, null, m_object, pms, pmis, null, null);
                srcfilename = (string)pms[0];
                result = (int)val;
            }
            catch (Exception ex)
            {
                System.Diagnostics.Trace.WriteLine(ex.ToString());
                return result;
            }
            return result;
        }
        /// <summary>
        /// Returns the count reported by the wrapped object, or 0 if the call fails or the object
        /// is invalid.
        /// </summary>
        public int get_LastFetchCount()
        {
            int result = 0;
            if (!IsValid())
                return result;
            try
            {
                object[] pms = {};
                object res = m_type.InvokeMember("get_LastFetchCount", System.Reflection.BindingFlags.InvokeMethod, null, m_object, pms);
                return (int)res;
            }
            catch (Exception ex)
            {
                System.Diagnostics.Trace.WriteLine(ex.ToString());
            }
            return result;
        }
        /// <summary>
        /// Hands the command string to the callee by value and returns its int reply, or 0 on
        /// failure.
        /// </summary>
        public int ExecuteCmd(String cmd)
        {
            int result = 0;
            if (!IsValid())
                return result;
            try
            {
                System.Reflection.ParameterModifier pmi = new System.Reflection.ParameterModifier(1);
                pmi[0] = false;
                Object prm1 = cmd;
                System.Reflection.ParameterModifier[] pmis = { pmi };
                Object[] pms = { prm1 };
                Object val = m_type.InvokeMember("ExecuteCmd", System.Reflection.BindingFlags.InvokeMethod, null, m_object, pms, pmis, null, null);
                cmd = (string)pms[0];
                result = (int)val;
            }
            catch (Exception ex)
            {
                System.Diagnostics.Trace.WriteLine(ex.ToString());
                return result;
            }
            return result;
        }
        /// <summary>
        /// Returns the callee's int reply, with 0 meaning either that reply or a failure.
        /// </summary>
        public int SaveFields()
        {
            int result = 0;
            if (!IsValid())
                return result;
            try
            {
                object[] pms = {};
                object res = m_type.InvokeMember("SaveFields", System.Reflection.BindingFlags.InvokeMethod, null, m_object, pms);
                return (int)res;
            }
            catch (Exception ex)
            {
                System.Diagnostics.Trace.WriteLine(ex.ToString());
            }
            return result;
        }
        /// <summary>
        /// The only wrapper here with a ref parameter. resultCount is sent in and then overwritten
        /// with whatever the callee leaves in that slot.
        /// </summary>
        public int SearchByFields(int searchExact, ref int resultCount)
        {
            int result = 0;
            if (!IsValid())
                return result;
            try
            {
                System.Reflection.ParameterModifier pmi = new System.Reflection.ParameterModifier(2);
                pmi[0] = false;
                Object prm1 = searchExact;
                // Marking the second modifier entry true passes that argument by reference. The
                // callee's output is then written back into pms[1], which the next lines read.
                pmi[1] = true;
                Object prm2 = resultCount;
                System.Reflection.ParameterModifier[] pmis = { pmi };
                Object[] pms = { prm1, prm2 };
                Object val = m_type.InvokeMember("SearchByFields", System.Reflection.BindingFlags.InvokeMethod, null, m_object, pms, pmis, null, null);
                searchExact = (int)pms[0];
                // This write-back to the caller's ref variable happens only on success. If the
                // call throws, resultCount keeps the value the caller passed in.
                resultCount = (int)pms[1];
                result = (int)val;
            }
            catch (Exception ex)
            {
                System.Diagnostics.Trace.WriteLine(ex.ToString());
                return result;
            }
            return result;
        }
        /// <summary>
        /// Returns the callee's string reply as it is, so null passes through as null, while a
        /// failure or an invalid object gives "".
        /// </summary>
        public String GetAbsolutePath()
        {
            string result = "";
            if (!IsValid())
                return result;
            try
            {
                object[] pms = {};
                object res = m_type.InvokeMember("GetAbsolutePath", System.Reflection.BindingFlags.InvokeMethod, null, m_object, pms);
                return (string)res;
            }
            catch (Exception ex)
            {
                System.Diagnostics.Trace.WriteLine(ex.ToString());
            }
            return result;
        }
        /// <summary>
        /// Returns nothing. Results are read afterwards through FirstQueryResult and
        /// NextQueryResult, and errors show up only in the trace output.
        /// </summary>
        public void Query(int queryType)
        {
            if (!IsValid())
                return;
            try
            {
                System.Reflection.ParameterModifier pmi = new System.Reflection.ParameterModifier(1);
                pmi[0] = false;
                Object prm1 = queryType;
                System.Reflection.ParameterModifier[] pmis = { pmi };
                Object[] pms = { prm1 };
                m_type.InvokeMember("Query", System.Reflection.BindingFlags.InvokeMethod, null, m_object, pms, pmis, null, null);
                queryType = (int)pms[0];
            }
            catch (Exception ex)
            {
                System.Diagnostics.Trace.WriteLine(ex.ToString());
            }
        }
        /// <summary>
        /// Returns null only when the object is invalid or the call throws. Otherwise a new wrapper
        /// is always returned, whatever object came back.
        /// </summary>
        public IZVSCONT FirstQueryResult()
        {
            IZVSCONT result = null;
            if (!IsValid())
                return result;
            try
            {
                object[] pms = {};
                object res = m_type.InvokeMember("FirstQueryResult", System.Reflection.BindingFlags.InvokeMethod, null, m_object, pms);
                // Every result gets a fresh wrapper with an empty name map, so each one resolves
                // field names from its own layout on first use.
                result = new IZVSCONT();
                result.SetObject(res);
            }
            catch (Exception ex)
            {
                System.Diagnostics.Trace.WriteLine(ex.ToString());
            }
            return result;
        }
        /// <summary>
        /// Works the same way as FirstQueryResult. Because a wrapper is created on every successful
        /// call, a caller has to look at the wrapped result, not at whether null came back, to
        /// decide when the results are exhausted.
        /// </summary>
        public IZVSCONT NextQueryResult()
        {
            IZVSCONT result = null;
            if (!IsValid())
                return result;
            try
            {
                object[] pms = {};
                object res = m_type.InvokeMember("NextQueryResult", System.Reflection.BindingFlags.InvokeMethod, null, m_object, pms);
                result = new IZVSCONT();
                result.SetObject(res);
            }
            catch (Exception ex)
            {
                System.Diagnostics.Trace.WriteLine(ex.ToString());
            }
            return result;
        }
        /// <summary>
        /// The empty-array default is returned when the object is invalid or the call fails. A null
        /// reply casts to null and is returned as null.
        /// </summary>
        public String[] GetWorkspaceNames()
        {
            string[] result = new string[0];
            if (!IsValid())
                return result;
            try
            {
                object[] pms = {};
                object res = m_type.InvokeMember("GetWorkspaceNames", System.Reflection.BindingFlags.InvokeMethod, null, m_object, pms);
                // An array reply whose runtime type is not string[] throws InvalidCastException
                // here, which the catch turns into the empty-array result.
                result = (string[])res;
                return result;
            }
            catch (Exception ex)
            {
                System.Diagnostics.Trace.WriteLine(ex.ToString());
            }
            return result;
        }
        /// <summary>
        /// Passes the flag by value and returns the callee's int reply, or 0 on failure.
        /// </summary>
        public int Regen(int full)
        {
            int result = 0;
            if (!IsValid())
                return result;
            try
            {
                System.Reflection.ParameterModifier pmi = new System.Reflection.ParameterModifier(1);
                pmi[0] = false;
                Object prm1 = full;
                System.Reflection.ParameterModifier[] pmis = { pmi };
                Object[] pms = { prm1 };
                Object val = m_type.InvokeMember("Regen", System.Reflection.BindingFlags.InvokeMethod, null, m_object, pms, pmis, null, null);
                full = (int)pms[0];
                result = (int)val;
            }
            catch (Exception ex)
            {
                System.Diagnostics.Trace.WriteLine(ex.ToString());
                return result;
            }
            return result;
        }
        /// <summary>
        /// Returns the callee's reply as an untyped object without any cast, so its shape is left
        /// to the caller. Failure or an invalid object gives null.
        /// </summary>
        public object QueryDistinct(int fieldidx)
        {
            object result = null;
            if (!IsValid())
                return result;
            try
            {
                System.Reflection.ParameterModifier pmi = new System.Reflection.ParameterModifier(1);
                pmi[0] = false;
                Object prm1 = fieldidx;
                System.Reflection.ParameterModifier[] pmis = { pmi };
                Object[] pms = { prm1 };
                object val = m_type.InvokeMember("QueryDistinct", System.Reflection.BindingFlags.InvokeMethod, null, m_object, pms, pmis, null, null);
                fieldidx = (int)pms[0];
                // The return sits inside the try, and the catch returns the null default, so every
                // path leaves the method with a value.
                return val;
            }
            catch (Exception ex)
            {
                System.Diagnostics.Trace.WriteLine(ex.ToString());
                return result;
            }
        }
        /// <summary>
        /// Returns the callee's int reply from inside the try, or 0 if the call fails or the object
        /// is invalid.
        /// </summary>
        public int ImportDS()
        {
            int result = 0;
            if (!IsValid())
                return result;
            try
            {
                object[] pms = {};
                object res = m_type.InvokeMember("ImportDS", System.Reflection.BindingFlags.InvokeMethod, null, m_object, pms);
                return (int)res;
            }
            catch (Exception ex)
            {
                System.Diagnostics.Trace.WriteLine(ex.ToString());
            }
            return result;
        }
        /// <summary>
        /// Returns nothing, so a failing call is visible only in the trace output.
        /// </summary>
        public void GetNextVersion()
        {
            if (!IsValid())
                return;
            try
            {
                object[] pms = {};
                m_type.InvokeMember("GetNextVersion", System.Reflection.BindingFlags.InvokeMethod, null, m_object, pms);
            }
            catch (Exception ex)
            {
                System.Diagnostics.Trace.WriteLine(ex.ToString());
            }
        }
        /// <summary>
        /// get_index calls this once per field index to build its map. Returning "" on failure
        /// means that name becomes an empty-string key in the map.
        /// </summary>
        public String GetInternalFieldName(int index)
        {
            string result = "";
            if (!IsValid())
                return result;
            try
            {
                System.Reflection.ParameterModifier pmi = new System.Reflection.ParameterModifier(1);
                pmi[0] = false;
                Object prm1 = index;
                System.Reflection.ParameterModifier[] pmis = { pmi };
                Object[] pms = { prm1 };
                Object val = m_type.InvokeMember("GetInternalFieldName", System.Reflection.BindingFlags.InvokeMethod, null, m_object, pms, pmis, null, null);
                index = (int)pms[0];
                result = (string)val;
            }
            catch (Exception ex)
            {
                System.Diagnostics.Trace.WriteLine(ex.ToString());
                return result;
            }
            return result;
        }
        /// <summary>
        /// Built the same way as GetInternalFieldName, but get_index never uses it, so these names
        /// cannot be used through the string indexer.
        /// </summary>
        public String GetExternalFieldname(int index)
        {
            string result = "";
            if (!IsValid())
                return result;
            try
            {
                System.Reflection.ParameterModifier pmi = new System.Reflection.ParameterModifier(1);
                pmi[0] = false;
                Object prm1 = index;
                System.Reflection.ParameterModifier[] pmis = { pmi };
                Object[] pms = { prm1 };
                Object val = m_type.InvokeMember("GetExternalFieldname", System.Reflection.BindingFlags.InvokeMethod, null, m_object, pms, pmis, null, null);
                index = (int)pms[0];
                result = (string)val;
            }
            catch (Exception ex)
            {
                System.Diagnostics.Trace.WriteLine(ex.ToString());
                return result;
            }
            return result;
        }

    }
}
