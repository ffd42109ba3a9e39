/*
 * Drives a document-management COM component through late-bound reflection calls. The instance is
 * either an add-in obtained from a running SolidWorks session or one created directly. One of the
 * Init methods must run first; until both the component's type and its instance are held, the
 * other calls do nothing or return false. Call failures go to the trace output rather than being
 * thrown, and Dispose releases the COM instance.
 */
using System;
using System.Diagnostics;
using System.Reflection;
using System.Runtime.InteropServices;
using Microsoft.Win32;

namespace SydaTo
{
    /// <summary>
    /// Late-bound wrapper around the document-management COM component; every call goes through
    /// reflection on mxtype against the instance held in zalvaLia.
    /// </summary>
    class MXInterface : IDisposable
    {
        private object zalvaLia;
        private Type mxtype;

        public static void Trc(string module, string txt)
        {
            Trace.WriteLine(string.Format("{0}: {1}", module, txt));
            Trace.Flush();
        }

        /// <summary>
        /// Resolves the component's type first, so mxtype is set even when swx is null and the
        /// method returns without an instance. It asks SolidWorks for the add-in object. When the
        /// registry holds a non-empty server path for the component's class ID, it loads the add-in
        /// from that path and asks again. The last answer is stored even if it is null.
        /// </summary>
        public void InitBySolidworks(ref object swx)
        {
            try
            {
                mxtype = Type.GetTypeFromProgID("ZalvaLia.CQuavavia");
                if (swx == null)
                    return;
                // AddinObject holen
                Type tswx = Type.GetTypeFromProgID("Application");
                if (tswx == null)
                {
                    Trace.WriteLine("Application nicht gefunden, zuerst Solidworks installieren");
                    return;
                }
                object aao = tswx.InvokeMember("GetAddinObject", BindingFlags.InvokeMethod, null, swx, new object[] { "ZalvaLia.CQuavavia" });
                Trace.WriteLineIf(aao == null, "GetAddinObject(\"ZalvaLia.CQuavavia\") gab null zurück");

                // Registry.GetValue returns null when the key is missing and the empty-string
                // default when the value is missing; in both cases fullName stays empty and
                // LoadAddin is skipped.
                object regKey = Registry.GetValue(@"HKEY_CLASSES_ROOT\CLSID\{2EF1295E-A86E-42B6-983F-142E07DF24D6}\InProcServer32", "", "");
                string fullName = "";
                if (regKey != null)
                {
                    fullName = regKey.ToString();
                    if (fullName.Length > 0)
                        tswx.InvokeMember("LoadAddin", BindingFlags.InvokeMethod, null, swx, new object[] { fullName });
                }
                Trace.WriteLineIf(fullName.Length == 0, "Registry-Pfad unter CLSID\\{2EF...} ist leer");
                if (fullName.Length > 0)
                {
                    aao = tswx.InvokeMember("GetAddinObject", BindingFlags.InvokeMethod, null, swx, new object[] { "ZalvaLia.CQuavavia" });
                    Trace.WriteLineIf(aao == null, "GetAddinObject(\"ZalvaLia.CQuavavia\") nach LoadAddin gab ebenfalls null zurück");
                }
                zalvaLia = aao;
            }
            catch (Exception x)
            {
                MXInterface.Trc("Exception", x.ToString());
            }

        }

        /// <summary>
        /// Creates the component directly from its ProgID without SolidWorks. A missing
        /// registration leaves the object unusable and only traces a hint.
        /// </summary>
        public void InitStandalone()
        {
            try
            {
                mxtype=Type.GetTypeFromProgID("ZalvaLia.CQuavavia");
                if(mxtype==null)
                {
                    Trace.WriteLine("ProgID ZalvaLia.CQuavavia nicht gefunden, regsvr32 auf ZalvaLia.dll ausführen");
                    return;
                }
                zalvaLia=Activator.CreateInstance(mxtype);
    			Trace.WriteLineIf(zalvaLia==null,"CreateInstance auf ZalvaLia.CQuavavia fehlgeschlagen");
            }
            catch (Exception x)
            {
                MXInterface.Trc("Exception", x.ToString());
            }
        }

        /// <summary>
        /// FinalReleaseComObject drops every runtime reference to the COM instance. Because the
        /// fields are then cleared, a later call from the finalizer skips the release.
        /// </summary>
        public void Dispose()
        {
            if (zalvaLia != null)
                Marshal.FinalReleaseComObject(zalvaLia);
            zalvaLia = null;
            mxtype = null;
            System.GC.Collect();
        }

        ~MXInterface()
        {
            Dispose();
        }

        /// <summary>
        /// Shared by the three Tog methods: calls the named method with one string argument, does
        /// nothing when the object is not initialized and logs any exception.
        /// </summary>
        private void InvokeStrMethod(string m, string param)
        {
            try
            {
                if (mxtype == null || zalvaLia == null)
                    return;
                mxtype.InvokeMember(m, BindingFlags.InvokeMethod, null, zalvaLia, new object[] {param});
            }
            catch(Exception x)
            {
                MXInterface.Trc("Exception", x.ToString());
            }
        }

        public void TogReserve(string pathname)
        {
            InvokeStrMethod("TogReserve", pathname);
        }

        public void TogUnreserve(string pathname)
        {
            InvokeStrMethod("TogUnreserve", pathname);
        }

        public void TogForce(string pathname)
        {
            InvokeStrMethod("TogForce", pathname);
        }

        /// <summary>
        /// Returns true only when the call ran and reported an exit code other than 1, for example
        /// 0. An uninitialized object, an exception, or an exit code left at 1 or set to 1 gives
        /// false.
        /// </summary>
        public bool FilePathToIdentVersionType(string path, string config, ref string ident, ref string vr, ref string tp)
        {
            try
            {
                if (mxtype == null || zalvaLia == null)
                    return false;
				int sfExitcode=1;

				// Marks arguments 2 to 5 as by-reference so the COM call's outputs are written
				// back into parameters. Each ref argument is overwritten only when its slot comes
				// back non-null.
				ParameterModifier prm=new ParameterModifier(6);
				prm[2]=true;prm[3]=true;prm[4]=true;prm[5]=true;
				ParameterModifier[] prmList=new ParameterModifier[1];
				prmList[0]=prm;

				string s3="-", s4="-", s5="-";
				object[] parameters=new object[] {path, config,s3, s4, s5, sfExitcode};

    			mxtype.InvokeMember("FilePathToIdentVersionType",BindingFlags.InvokeMethod,
					null, zalvaLia, parameters, prmList, null,null);
				if(parameters[2]!=null)
					ident=(string)parameters[2];
				if(parameters[3]!=null)
					vr=(string)parameters[3];
				if(parameters[4]!=null)
					tp=(string)parameters[4];

				if(parameters[5]!=null)
					sfExitcode=(int) parameters[5];
				if (sfExitcode == 1)
					return false;
				return true;
            }
            catch (Exception x)
            {
                MXInterface.Trc("Exception", x.ToString());
            }
            return false;
        }

        public void SaveZalvaLia()
        {
            try
            {
                if (mxtype == null || zalvaLia == null)
                    return;
    			mxtype.InvokeMember("SaveZalvaLia", BindingFlags.InvokeMethod,null, zalvaLia, new object[] {});
            }
            catch (Exception x)
            {
                MXInterface.Trc("Exception", x.ToString());
            }
        }
        /// <summary>
        /// True once an Init method has obtained both the type and the instance, and false again
        /// after Dispose.
        /// </summary>
        internal bool IsValid()
        {
            if (mxtype == null)
                return false;
            if (zalvaLia == null)
                return false;
            return true;
        }
    }
}
