// Stand-in for the ZalvaLia document-management server object (ProgID ZalvaLia.CQuavavia), which
// is not here. It holds only the members that MXInterface and the library example call, and is
// handed to the Interop.ZalvaLia wrappers with SetObject.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using Interop.ZalvaLia;

namespace ZalvaLia
{
    public class CQuavavia
    {
        /// <summary>
        /// Reservation flag (1 reserved, 0 not) by IDENT_VERSION.TYPE.
        /// </summary>
        private Dictionary<string, int> reservations = new Dictionary<string, int>();

        /// <summary>
        /// A ZalvaLia file is named IDENT_VERSION.TYPE: result 0 with its ident, version and type;
        /// any other file gives result 1 and leaves them as they are.
        /// </summary>
        public void FilePathToIdentVersionType(string fullpath, string config, ref string ident, ref string version, ref string type, ref int result)
        {
            Match m = Regex.Match(Path.GetFileName(fullpath), @"^([^_]+)_([^_.]+)\.([^.]+)$");
            result = m.Success ? 0 : 1;
            if (m.Success)
            {
                ident = m.Groups[1].Value;
                version = m.Groups[2].Value;
                type = m.Groups[3].Value;
            }
        }

        public void TogReserve(string pathname)
        {
            Reserve(pathname, 1);
        }

        public void TogUnreserve(string pathname)
        {
            Reserve(pathname, 0);
        }

        /// <summary>
        /// Takes the reservation whoever holds it; with one user that is a plain reservation.
        /// </summary>
        public void TogForce(string pathname)
        {
            Reserve(pathname, 1);
        }

        /// <summary>
        /// Sets the flag and hands back the former one.
        /// </summary>
        public void SetReserved(string ident, string version, string type, int reserveFlag, ref int origFlag)
        {
            string key = ident + "_" + version + "." + type;
            reservations.TryGetValue(key, out origFlag);
            reservations[key] = reserveFlag;
        }

        public object CreateZvsCont()
        {
            return new CComZVSCont();
        }

        private void Reserve(string pathname, int flag)
        {
            string ident = "", version = "", type = "";
            int result = 1, orig = 0;
            FilePathToIdentVersionType(pathname, "", ref ident, ref version, ref type, ref result);
            if (result == 0)
                SetReserved(ident, version, type, flag, ref orig);
        }
    }

    /// <summary>
    /// Field container: one text field per zvsFieldNames_e member, named without the "zvs" prefix.
    /// </summary>
    public class CComZVSCont
    {
        private static readonly string[] names = Enum.GetNames(typeof(zvsFieldNames_e));
        private string[] fields = new string[names.Length];

        public int GetFieldCount()
        {
            return names.Length;
        }

        public string GetInternalFieldName(int index)
        {
            return names[index].Substring(3);
        }

        public string get_Field(int idx)
        {
            return fields[idx] ?? "";
        }

        public void set_Field(int idx, string pVal)
        {
            fields[idx] = pVal;
        }
    }
}
