using System;
using System.Reflection;

namespace Interop.ZalvaLia
{

	/// <summary>
	/// Stellt den QuavaVia-Kontakt zum Server her
	/// </summary>
	public class ICQuavavia:MXWrap
	{
		/// <summary>
		/// Constructor
		/// </summary>
		public ICQuavavia()
		{
			// This is the ProgID of the COM class this wrapper talks to. It must match the
			// registered name exactly.
			m_progid = "ZalvaLia.CQuavavia";
		}

		/// <summary>
		/// Initialisiert ZalvaLia (Anmeldung am pdbserver)
		/// </summary>
		public void Init() 
		{ 
			// Sign-on reuses the generic script entry point with empty ident, version and type.
			// Only the script name selects the action.
			CallAction("", "", "", "pwinit");
		}


		/// <summary>
		/// Meldet sich vom pdbserver ab
		/// </summary>
		public void Leave() 
		{ 
			// Sign-off takes the same script path as Init, with only the script name changed.
			CallAction("", "", "", "pwleave");
		}

		/// <summary>
		/// Diese Methode ruft eine Methode in der ZalvaLiaServer-COM-Komponente auf.
		/// (Dadurch wird eine SML-Datei auf dem Server abgearbeitet)
		/// </summary>
		/// <param name="ident">Identifikator</param>
		/// <param name="ver">Version</param>
		/// <param name="type">Typ</param>
		/// <param name="scriptfile">SML-Datei</param>
		public void CallAction(string ident, string ver, string type, string scriptfile) 
		{
			// Every member begins with this guard. When the server is unavailable, the call is
			// skipped silently and nothing is traced.
			if (!IsValid())
				return;
			
			try
			{
				// Each call passes one ParameterModifier to InvokeMember, with one flag per
				// argument. True marks an argument as by-reference, so the server may write into
				// that slot of args. False passes it by value. The modifier count and the args
				// length must match the server signature.
				ParameterModifier [] mods = new ParameterModifier[1];
				ParameterModifier mod = new ParameterModifier(4);
				System.Object[] args = new System.Object[4];

				mod[0] = false;
				args[0] = ident;  

				mod[1] = false;
				args[1] = ver;    

				mod[2] = false;
				args[2] = type;   
				mod[3] = false;
				args[3] = scriptfile;

				mods[0] = mod;    

				// The member is resolved by name at run time, so renaming it on either side
				// compiles cleanly and only fails when called. That failure is then traced and
				// swallowed.
				m_type.InvokeMember("CallAction", BindingFlags.InvokeMethod,null, 
					m_object, args, mods, null,null);

				ident = ((string)args[0]);
				ver = ((string)args[1]);
				type = ((string)args[2]);
				scriptfile = ((string)args[3]);
			}
			
			catch(Exception e)
			{
				// Exceptions are only traced and never rethrown, so a failed script cannot be told
				// apart from a successful one.
				System.Diagnostics.Trace.WriteLine(e.ToString());
			}
		}

		/// <summary>
		/// Exportiert die FeatPal (zur siehe auch Entwickler-Dokumentation)
		/// </summary>
		public void ExportFeatPal() 
		{ 
			if (!IsValid())
				return;
			
			try {
				// An empty args array is used for members that take no parameters, so no modifiers
				// are needed.
				object [] args = new System.Object[0];

				m_type.InvokeMember("ExportFeatPal", BindingFlags.InvokeMethod,null, 
					m_object, args);
			}
			
			catch(Exception e)
			{
				System.Diagnostics.Trace.WriteLine(e.ToString());
			}
		}


		/// <summary>
		/// Importiert die FeatPal (zur siehe auch Entwickler-Dokumentation)
		/// </summary>
		public void ImportFeatPal() 
		{ 
			if (!IsValid())
				return;
			
			try 
			{
				object [] args = new System.Object[0];

				m_type.InvokeMember("ImportFeatPal", BindingFlags.InvokeMethod,null, 
					m_object, args);
			}
			
			catch(Exception e)
			{
				System.Diagnostics.Trace.WriteLine(e.ToString());
			}
		}


		/// <summary>
		/// Durchläuft Struckturbaum und versucht alle unteren Ebenen auf übergeordnete Versionen zu updaten
		/// </summary>
		public void RecursiveUpdate() 
		{ 
			if (!IsValid())
				return;
			
			try 
			{
				object [] args = new System.Object[0];

				m_type.InvokeMember("RecursiveUpdate", BindingFlags.InvokeMethod,null, 
					m_object, args);
			}
			
			catch(Exception e)
			{
				System.Diagnostics.Trace.WriteLine(e.ToString());
			}
			
		}

		/// <summary>
		/// Aktualisiert den Werkstoff der SolidWorks-Datei in der Datenbank
		/// </summary>
		public void UpdateMaterialToDB(string ident, string ver, string type, string config) { 
			if (!IsValid())
				return;

			try 
			{
				ParameterModifier [] mods = new ParameterModifier[1];
				// All four arguments are input only, so nothing the server does to them reaches
				// the caller.
				ParameterModifier mod = new ParameterModifier(4);
				System.Object[] args = new System.Object[4];

				mod[0] = false;
				args[0] = ident;  

				mod[1] = false;
				args[1] = ver;    

				mod[2] = false;
				args[2] = type;   
				mod[3] = false;
				args[3] = config;

				mods[0] = mod;    

				m_type.InvokeMember("UpdateMaterialToDB", BindingFlags.InvokeMethod,null, 
					m_object, args, mods, null,null);

				ident = ((string)args[0]);
				ver = ((string)args[1]);
				type = ((string)args[2]);
				config = ((string)args[3]);
			}
			catch(Exception e)
			{
				System.Diagnostics.Trace.WriteLine(e.ToString());
			}
		}




		/// <summary>
		/// Hifsmethode, Erkennt anhand des Dateinamens, ob es sich um eine ZalvaLia-Datei handelt
		/// und wandelt etwaige Sonderzeichen um (z. B. im Dateinamen). Wird durch die Umwandlung 
		/// der Dateiname oder der Pfad um- bzw. neubenannt, wird dies als vorhandenes Delta gemeldet
		/// (result)
		/// Darüberhinaus wird ggfls. der ermittlete Ident/Version/Typ (obtain)
		/// und der evtl. veränderte fullpath zurückgegeben
		/// </summary>
		/// <param name="fullpath">absolute Dateipfad LFP</param>
		/// <param name="ident"></param>
		/// <param name="version"></param>
		/// <param name="type"></param>
		/// <param name="result">Result-Code</param>
		public void FilePathToIdentVersionType(string fullpath, string config, ref string ident, ref string version, ref string type, ref int result) {
			// If the server is unavailable, all ref arguments keep whatever the caller passed in.
			// The caller cannot tell this apart from a call that returned those same values.
			if (!IsValid())
				return;

			
			
			try 
			{
				ParameterModifier [] mods = new ParameterModifier[1];
				ParameterModifier mod = new ParameterModifier(6);
				System.Object[] args = new System.Object[6];

				mod[0] = false;
				args[0] = fullpath;  

				mod[1] = false;
				args[1] = config;    

				// Slots 2 to 5 are flagged by-reference, so the server can fill ident, version,
				// type and result. The caller's incoming values are sent as the starting contents.
				mod[2] = true;
				args[2] = ident;   
				mod[3] = true;
				args[3] = version;   
				mod[4] = true;
				args[4] = type;   
				mod[5] = true;
				args[5] = result;

				mods[0] = mod;    

				m_type.InvokeMember("FilePathToIdentVersionType", BindingFlags.InvokeMethod,null, 
					m_object, args, mods, null,null);

				fullpath = ((string)args[0]);
				config = ((string)args[1]);
				// The by-reference slots are read back in order. If a later cast throws, for
				// example because result is not an Int32, then ident, version and type already
				// carry the server's values while result keeps its input.
				ident = ((string)args[2]);
				version = ((string)args[3]);
				type = ((string)args[4]);
				// The unboxing cast needs a boxed Int32 exactly. Any other numeric type throws,
				// and the exception is only traced.
				result = ((int)args[5]);
			}
			catch(Exception e)
			{
				System.Diagnostics.Trace.WriteLine(e.ToString());
			}

		
		
		}


		/// <summary>
		/// Setzt/einen Reserveflag
		/// </summary>
		/// <param name="ident"></param>
		/// <param name="version"></param>
		/// <param name="type"></param>
		/// <param name="reserveFlag">Flag in welches der Reserve-Flag gesetzt werden soll (zur Zeit nur "1" möglich)</param>
		/// <param name="origFlag">originaler Reserve-Flag</param>
		public void SetReserved(string ident, string version, string type, int reserveFlag, ref int origFlag) {
			if (!IsValid())
				return;

			
			
			try 
			{
				ParameterModifier [] mods = new ParameterModifier[1];
				ParameterModifier mod = new ParameterModifier(5);
				System.Object[] args = new System.Object[5];

				mod[0] = false;
				args[0] = ident;  

				mod[1] = false;
				args[1] = version;    

				mod[2] = false;
				args[2] = type;   
				mod[3] = false;
				args[3] = reserveFlag;
				// Only origFlag is by-reference, so it is the single value this method hands back.
				// The other four arguments are input only.
				mod[4] = true;
				args[4] = origFlag;

				mods[0] = mod;    

				m_type.InvokeMember("SetReserved", BindingFlags.InvokeMethod,null, 
					m_object, args, mods, null,null);

				ident = ((string)args[0]);
				version = ((string)args[1]);
				type = ((string)args[2]);
				reserveFlag = ((int)args[3]);
				// If the call or the cast fails, origFlag keeps the value the caller supplied.
				origFlag = ((int)args[4]);
			}
			
			catch(Exception e)
			{
				System.Diagnostics.Trace.WriteLine(e.ToString());
			}
		}


		/// <summary>
		/// Erstellt ein ZvsCont ParameterObjekt zum Aufruf von ZVS
		/// Es sollte jedes Mal von jedem COM-Server an ZVS diese Funktion aufgerufen werden
		/// </summary>
		/// <returns></returns>
		public IZVSCONT CreateZvsCont() 
		{ 
			// null is the result both when the server is unavailable and when creation fails.
			IZVSCONT ret=null;

			if (!IsValid())
				return ret;
			
			try 
			{
				object [] args = new System.Object[0];

				// The server's object is wrapped only after the invoke succeeds. On failure the
				// method returns null, so callers must check for null before use.
				object retx = m_type.InvokeMember("CreateZvsCont", BindingFlags.InvokeMethod,null, 
					m_object, args);

				// The wrapper is assigned before SetObject runs. If SetObject throws, the returned
				// wrapper exists but holds no server object.
				ret = new IZVSCONT();
				ret.SetObject(retx);
			}
			
			catch(Exception e)
			{
				System.Diagnostics.Trace.WriteLine(e.ToString());
			}

			return ret;
		}


		/// <summary>
		/// Öffnet den ZalvaLia-Picklist-Dialog
		/// </summary>
		public void ShowPicklist() { 
			if (!IsValid())
				return;

			try 
			{
				object [] args = new System.Object[0];

				m_type.InvokeMember("ShowPicklist", BindingFlags.InvokeMethod,null, 
					m_object, args);
			}
			
			catch(Exception e)
			{
				System.Diagnostics.Trace.WriteLine(e.ToString());
			}
		}

		/// <summary>
		/// Öffnet den ZalvaLia-Document-Wizard
		/// </summary>
		public void ShowDocWizard() { 
			if (!IsValid())
				return;

			try 
			{
				object [] args = new System.Object[0];

				m_type.InvokeMember("ShowDocWizard", BindingFlags.InvokeMethod,null, 
					m_object, args);
			}
			
			catch(Exception e)
			{
				System.Diagnostics.Trace.WriteLine(e.ToString());
			}
		}

		/// <summary>
		/// Kann anstatt einer externen Referenz in eine Zeichnung eingefügt werden.
		/// Lädt den aktuell eingestellten Ident/Version/Type als Zeichnung (herkömmliche Open-Operation)
		/// )
		/// </summary>
		public void LoadDrawing() { 
			if (!IsValid())
				return;

			try 
			{
				object [] args = new System.Object[0];

				m_type.InvokeMember("LoadDrawing", BindingFlags.InvokeMethod,null, 
					m_object, args);
			}
			
			catch(Exception e)
			{
				System.Diagnostics.Trace.WriteLine(e.ToString());
			}
		}


		/// <summary>
		/// Zeigt den FolderBrowser an.
		/// </summary>
		public void ShowStructureBrowser() { 
			if (!IsValid())
				return;

			try 
			{
				object [] args = new System.Object[0];

				m_type.InvokeMember("ShowStructureBrowser", BindingFlags.InvokeMethod,null, 
					m_object, args);
			}
			
			catch(Exception e)
			{
				System.Diagnostics.Trace.WriteLine(e.ToString());
			}
		}

		
		/// <summary>
		/// Aktualisiert Zeichnungsstatus, Reserve-Flag und Modellstatus in der Symbolleiste
		/// </summary>
		/// <returns></returns>
		public int SmlToolbarUpdate() { 
			// 0 is the fallback for an unavailable server and for any exception.
			int ret=0;

			if (!IsValid())
				return ret;

			try 
			{
				object [] args = new System.Object[0];

				object retx = m_type.InvokeMember("SmlToolbarUpdate", BindingFlags.InvokeMethod,null, 
					m_object, args);

				// Returning inside try means ret is reached only on an unavailable server or a
				// failure. Both report 0.
				return ((int)retx);
			}
			
			catch(Exception e)
			{
				System.Diagnostics.Trace.WriteLine(e.ToString());
			}
			return ret;
		}


		/// <summary>
		/// Kopiert eine Datei in den Dokumentenmanager
		/// </summary>
		public void DokManagerCopy() { 
			if (!IsValid())
				return;

			try 
			{
				object [] args = new System.Object[0];

				m_type.InvokeMember("DokManagerCopy", BindingFlags.InvokeMethod,null, 
					m_object, args);
			}
			
			catch(Exception e)
			{
				System.Diagnostics.Trace.WriteLine(e.ToString());
			}
		}

		/// <summary>
		/// Reserviert Draht- und Kernmodelle zu Muttermodell (Ident/Version/Typ)
		/// </summary>
		/// <param name="ident"></param>
		/// <param name="version"></param>
		/// <param name="type"></param>
		/// <param name="full">0=Draht,1=Kern, beide=-1</param>
		/// <returns></returns>
		public int Regen(string ident, string version, string type, int full) { 
			// 0 is returned when the server is unavailable or the call fails, the same as a server
			// result of 0.
			int ret=0;

			if (!IsValid())
				return ret;

			try 
			{
				ParameterModifier [] mods = new ParameterModifier[1];
				ParameterModifier mod = new ParameterModifier(4);
				System.Object[] args = new System.Object[4];

				mod[0] = false;
				args[0] = ident;  

				mod[1] = false;
				args[1] = version;    

				mod[2] = false;
				args[2] = type;   
				mod[3] = false;
				// full is passed as an int. Per the parameter description, 0 selects wire, 1 core
				// and -1 both.
				args[3] = full;

				mods[0] = mod;    

				object retx = m_type.InvokeMember("Regen", BindingFlags.InvokeMethod,null, 
					m_object, args, mods, null,null);

				ident = ((string)args[0]);
				version = ((string)args[1]);
				type = ((string)args[2]);
				full = ((int)args[3]);

				return ((int)retx);
			}
			
			catch(Exception e)
			{
				System.Diagnostics.Trace.WriteLine(e.ToString());
			}
			return ret;
		}


		/// <summary>
		/// Checkt die angegebene Datei ein
		/// </summary>
		/// <param name="filename">Dateiname mit Pfad</param>
		public void DWCheckin(string filename) { 
			if (!IsValid())
				return;

			try 
			{
				ParameterModifier [] mods = new ParameterModifier[1];
				ParameterModifier mod = new ParameterModifier(1);
				System.Object[] args = new System.Object[1];

				mod[0] = false;
				// The full path is passed by value. The server's result is not returned.
				args[0] = filename;  

				mods[0] = mod;    

				m_type.InvokeMember("DWCheckin", BindingFlags.InvokeMethod,null, 
					m_object, args, mods, null,null);

				filename = ((string)args[0]);
			}
			
			catch(Exception e)
			{
				System.Diagnostics.Trace.WriteLine(e.ToString());
			}
		}


		/// <summary>
		/// Checkt die interne Datei (der aktuell geladene Ident/Version/Typ als SolidWorks-Teil/Zeichnung/Baugruppe)
		/// </summary>
		/// <param name="newfilename">Neu-Dateiname mit Pfad</param>
		/// <param name="vr">Version</param>
		/// <param name="cfg">Konfliguration</param>
		/// <param name="src">Vergleichsdatei (<complete pathname>,<complete name>,SW,DCX)</param>
		public void DWCheckin2(string newfilename, string vr, string cfg, string src) 
		{ 
			if (!IsValid())
				return;
			
			try 
			{
				// All four arguments are input only. The src format is given in the parameter
				// description.
				ParameterModifier [] mods = new ParameterModifier[1];
				ParameterModifier mod = new ParameterModifier(4);
				System.Object[] args = new System.Object[4];

				mod[0] = false;
				args[0] = newfilename;  

				mod[1] = false;
				args[1] = vr;    

				mod[2] = false;
				args[2] = cfg;   
				
				mod[3] = false;
				args[3] = src;

				mods[0] = mod;    

				m_type.InvokeMember("DWCheckin2", BindingFlags.InvokeMethod,null, 
					m_object, args, mods, null,null);

				newfilename = ((string)args[0]);
				vr = ((string)args[1]);
				cfg = ((string)args[2]);
				src = ((string)args[3]);

			}
			
			catch(Exception e)
			{
				System.Diagnostics.Trace.WriteLine(e.ToString());
			}
		}



		/// <summary>
		/// Creiert den Neu-Speichern Dialog (einmalig aufrufen, bevor DWCheckin oder DWChecking2 aufgerufen wird)
		/// </summary>
		public void DWCheckinStart() 
		{ 
			// Per the summary, this runs once before any DWCheckin or DWCheckin2 call.
			// DWCheckinEnd closes the sequence.
			if (!IsValid())
				return;

			try 
			{
				object [] args = new System.Object[0];

				m_type.InvokeMember("DWCheckinStart", BindingFlags.InvokeMethod,null, 
					m_object, args);
			}
			
			catch(Exception e)
			{
				System.Diagnostics.Trace.WriteLine(e.ToString());
			}
		}


		/// <summary>
		/// Schließt den Neu-Speichern Dialog (einmalig aufrufen, bevor der Datein-Verarbeitung gestartet wird DWCheckin oder DWChecking2)
		/// </summary>
		/// <param name="calledBy">1=Chkin,2=Chkin2,5=ChkinDone</param>
		public void DWCheckinEnd(int calledBy) 
		{ 
			// calledBy is sent as an int code. The summary lists 1, 2 and 5.
			if (!IsValid())
				return;
			
			try 
			{
				ParameterModifier [] mods = new ParameterModifier[1];
				ParameterModifier mod = new ParameterModifier(1);
				System.Object[] args = new System.Object[1];

				mod[0] = false;
				// This is passed by value, so the server cannot change calledBy here.
				args[0] = calledBy;  

				mods[0] = mod;    

				m_type.InvokeMember("DWCheckinEnd", BindingFlags.InvokeMethod,null, 
					m_object, args, mods, null,null);

				calledBy = ((int)args[0]);
			}
			
			catch(Exception e)
			{
				System.Diagnostics.Trace.WriteLine(e.ToString());
			}
		}


		/// <summary>
		/// Neuen Arbeitsbereichspfad anhand des gegebenen Namens zurückgeben, 
		/// wenn im Server "AutomaticWorkspaceNaming" auf "1" gesetzt ist
		/// </summary>
		/// <param name="workspacename">Arbeitsbereichsname</param>
		/// <returns></returns>
		public string GetWorkspacePath(string workspacename) { 
			// The empty string stands for both an unavailable server and a failed call.
			string ret="";

			if (!IsValid())
				return ret;


			try 
			{
				ParameterModifier [] mods = new ParameterModifier[1];
				ParameterModifier mod = new ParameterModifier(1);
				System.Object[] args = new System.Object[1];

				mod[0] = false;
				args[0] = workspacename;  

				mods[0] = mod;    

				object retx = m_type.InvokeMember("GetWorkspacePath", BindingFlags.InvokeMethod,null, 
					m_object, args, mods, null,null);

				workspacename = ((string)args[0]);

				// A null return from the server casts to a null string, so callers can receive
				// null here as well as "".
				return ((string)retx);
			}
			
			catch(Exception e)
			{
				System.Diagnostics.Trace.WriteLine(e.ToString());
			}
			return ret;
		}

		/// <summary>
		/// Veranlaßt die Erzeugung eines PDB-Dateipfads für eine Datei 
		/// (z. B. wird hier der Kollisionstest anhand von Autonummern-Vergabe gemacht)
		/// </summary>
		/// <param name="fn"></param>
		/// <param name="vr"></param>
		/// <param name="cfg"></param>
		/// <param name="src"></param>
		/// <returns></returns>
		public string DWGetNewFilename(string fn, string vr, string cfg, string src)
		{ 
			// The empty string is the result for an unavailable server or a failed call.
			string ret="";

			if (!IsValid())
				return ret;


			try 
			{
				// All four arguments are input only. The new name arrives only through the return
				// value.
				ParameterModifier [] mods = new ParameterModifier[1];
				ParameterModifier mod = new ParameterModifier(4);
				System.Object[] args = new System.Object[4];

				mod[0] = false;
				args[0] = fn;  

				mod[1] = false;
				args[1] = vr;    

				mod[2] = false;
				args[2] = cfg;   
				mod[3] = false;
				args[3] = src;

				mods[0] = mod;    

				object retx = m_type.InvokeMember("DWGetNewFilename", BindingFlags.InvokeMethod,null, 
					m_object, args, mods, null,null);

				fn = ((string)args[0]);
				vr = ((string)args[1]);
				cfg = ((string)args[2]);
				src = ((string)args[3]);

				// A null return casts without error, so the result may be null rather than "".
				return ((string)retx);
			}
			
			catch(Exception e)
			{
				System.Diagnostics.Trace.WriteLine(e.ToString());
			}
			return ret;
		
		}


		/// <summary>
		/// Markiert Außenflächen der Baugruppe bzw. der Zeichnungsansicht 
		/// (Außenflächenerkennung im Server eingebaut, ermöglicht viel schnelleres Einlesen der Außenhülle)
		/// </summary>
		public void EnvelopeExteriorFaces() { 
			if (!IsValid())
				return;

			try 
			{
				object [] args = new System.Object[0];

				m_type.InvokeMember("EnvelopeExteriorFaces", BindingFlags.InvokeMethod,null, 
					m_object, args);
			}
			
			catch(Exception e)
			{
				System.Diagnostics.Trace.WriteLine(e.ToString());
			}
		}

		/// <summary>
		/// Fragt eine neue Arbeitsbereichsnummer
		/// </summary>
		/// <returns></returns>
		public string SuggestWorkspace() { 
			string ret="";

			if (!IsValid())
				return ret;

			try 
			{
				object [] args = new System.Object[0];

				object retx = m_type.InvokeMember("SuggestWorkspace", BindingFlags.InvokeMethod,null, 
					m_object, args);

				// A null server result passes through as null. The fallback for failure is "".
				return ((string)retx);
			}
			
			catch(Exception e)
			{
				System.Diagnostics.Trace.WriteLine(e.ToString());
			}
			return ret;
		}


		/// <summary>
		/// Legt einen Arbeitsbereich an, falls es den noch nicht gibt (im Dialog oder gibt FileDlg hinein)
		/// </summary>
		public void CreateMissingWS() { 
			if (!IsValid())
				return;

			try 
			{
				object [] args = new System.Object[0];

				m_type.InvokeMember("CreateMissingWS", BindingFlags.InvokeMethod,null, 
					m_object, args);
			}
			
			catch(Exception e)
			{
				System.Diagnostics.Trace.WriteLine(e.ToString());
			}
		}

		/// <summary>
		/// Gibt den DB-Usernamen zurück
		/// </summary>
		/// <returns></returns>
		public string GetDBUserName() { 
			string ret="";

			if (!IsValid())
				return ret;

			try 
			{
				object [] args = new System.Object[0];

				object retx = m_type.InvokeMember("GetDBUserName", BindingFlags.InvokeMethod,null, 
					m_object, args);

				// A null server result passes through as null. Failure yields "".
				return ((string)retx);
			}
			
			catch(Exception e)
			{
				System.Diagnostics.Trace.WriteLine(e.ToString());
			}
			return ret;
		}

		/// <summary>
		/// Datum abfragen
		/// </summary>
		/// <returns></returns>
		public string GetDate() { 
			string ret="";

			if (!IsValid())
				return ret;

			try 
			{
				object [] args = new System.Object[0];

				object retx = m_type.InvokeMember("GetDate", BindingFlags.InvokeMethod,null, 
					m_object, args);

				// The date is returned as the server's string, with no parsing here.
				return ((string)retx);
			}
			
			catch(Exception e)
			{
				System.Diagnostics.Trace.WriteLine(e.ToString());
			}
			return ret;
		}


		/// <summary>
		/// Kopiert eine Datei
		/// </summary>
		/// <param name="src"></param>
		/// <param name="dst"></param>
		/// <param name="overwrite"></param>
		/// <returns></returns>
		public int Copy_File(string src, string dst, int overwrite) { 
			// 0 is the fallback for an unavailable server or a failure. It may overlap a real
			// result code from the server.
			int ret=0;

			if (!IsValid())
				return ret;


			try 
			{
				ParameterModifier [] mods = new ParameterModifier[1];
				ParameterModifier mod = new ParameterModifier(3);
				System.Object[] args = new System.Object[3];

				mod[0] = false;
				args[0] = src;  

				mod[1] = false;
				args[1] = dst;    

				mod[2] = false;
				// overwrite is sent as an int flag, not a bool, to match the server signature.
				args[2] = overwrite;   

				mods[0] = mod;    

				object retx = m_type.InvokeMember("Copy_File", BindingFlags.InvokeMethod,null, 
					m_object, args, mods, null,null);

				src = ((string)args[0]);
				dst = ((string)args[1]);
				overwrite = ((int)args[2]);

				return ((int)retx);
			}
			
			catch(Exception e)
			{
				System.Diagnostics.Trace.WriteLine(e.ToString());
			}
			return ret;
		}



		

		/// <summary>
		/// Ruft die LFP des in der Struktur als Erstes gelisteten Teils ab
		/// </summary>
		/// <returns></returns>
		public string GetFirstCo() { 
			string ret="";

			if (!IsValid())
				return ret;

			try 
			{
				object [] args = new System.Object[0];

				object retx = m_type.InvokeMember("GetFirstCo", BindingFlags.InvokeMethod,null, 
					m_object, args);

				// A null server result passes through as null. Failure yields "".
				return ((string)retx);
			}
			
			catch(Exception e)
			{
				System.Diagnostics.Trace.WriteLine(e.ToString());
			}
			return ret;
		}


		/// <summary>
		/// Anlegen eines Workspaces
		/// </summary>
		/// <param name="WsName">Neuer Workspace</param>
		/// <param name="WsDir">Verzeichnis</param>
		/// <returns>0 = OK, sonst Fehler</returns>
		public int CreateWorkspace(string WsName, string WsDir) { 
			// An unavailable server or a failed call returns -1, an error, never the 0 for OK.
			int ret=-1;

			if (!IsValid())
				return ret;


			try 
			{
				ParameterModifier [] mods = new ParameterModifier[1];
				ParameterModifier mod = new ParameterModifier(2);
				System.Object[] args = new System.Object[2];

				mod[0] = false;
				args[0] = WsName;  

				mod[1] = false;
				args[1] = WsDir;    

				mods[0] = mod;    

				object retx = m_type.InvokeMember("CreateWorkspace", BindingFlags.InvokeMethod,null, 
					m_object, args, mods, null,null);

				WsName = ((string)args[0]);
				WsDir = ((string)args[1]);

				// A non-Int32 return value throws on unboxing and falls through to return -1.
				return ((int)retx);
			}
			
			catch(Exception e)
			{
				System.Diagnostics.Trace.WriteLine(e.ToString());
			}
			return ret;
		}


		/// <summary>
		/// Rekurives Einlesen eines Verzeichnisses nach den angegebenen Filterkriterien
		/// </summary>
		/// <param name="BaseDir">Einlesebasisverzeichnis</param>
		/// <param name="filter">Dateifilter</param>
		/// <param name="result">Einlesung</param>
		/// <param name="Exclude">Ausgeschlossene Unterverzeichnisse</param>
		/// <param name="MTimes">Modifikationsdaten</param>
		public void DirectoryRecursive(string BaseDir, string filter, ref object result, object Exclude, ref object MTimes) { 
			if (!IsValid())
				return;

			
			
			try 
			{
				ParameterModifier [] mods = new ParameterModifier[1];
				ParameterModifier mod = new ParameterModifier(5);
				System.Object[] args = new System.Object[5];

				mod[0] = false;
				args[0] = BaseDir;  

				mod[1] = false;
				args[1] = filter;    

				// result and MTimes are by-reference and receive whatever objects the server
				// produces. Exclude is passed in only.
				mod[2] = true;
				args[2] = result;   

				mod[3] = false;
				args[3] = Exclude;   
				
				mod[4] = true;
				args[4] = MTimes;

				mods[0] = mod;    

				m_type.InvokeMember("DirectoryRecursive", BindingFlags.InvokeMethod,null, 
					m_object, args, mods, null,null);

				BaseDir = ((string)args[0]);
				filter = ((string)args[1]);
				// These are assigned as plain objects with no cast, so any variant shape the
				// server returns, including null, reaches the caller unchanged.
				result = args[2];
				Exclude = args[3];
				MTimes = args[4];
			}
			catch(Exception e)
			{
				System.Diagnostics.Trace.WriteLine(e.ToString());
			}
		
		}

		/// <summary>
		/// Rekurives Einlesen eines Verzeichnisses nach den angegebenen Filterkriterien
		/// Ausgaben als String getrennt nach Barakter 1 (ASCII)
		/// </summary>
		/// <param name="BaseDir"></param>
		/// <param name="filter"></param>
		/// <returns></returns>
		public object DirRecurseSimple(string BaseDir, string filter) { 
			// null is returned when the server is unavailable or the call fails.
			object ret=null;
			
			if (!IsValid())
				return ret;
			
			try 
			{
				ParameterModifier [] mods = new ParameterModifier[1];
				ParameterModifier mod = new ParameterModifier(2);
				System.Object[] args = new System.Object[2];

				mod[0] = false;
				args[0] = BaseDir;  

				mod[1] = false;
				args[1] = filter;    

				mods[0] = mod;    

				object retx = m_type.InvokeMember("DirRecurseSimple", BindingFlags.InvokeMethod,null, 
					m_object, args, mods, null,null);

				BaseDir = ((string)args[0]);
				filter = ((string)args[1]);

				// The server's object is returned without conversion. Per the summary, entries are
				// separated by the character with code 1.
				return (retx);
			}
			
			catch(Exception e)
			{
				System.Diagnostics.Trace.WriteLine(e.ToString());
			}
			return ret;
		}


		/// <summary>
		/// Startet die Protokollierung einer neuen Transaktion mit einem bestimmten Titel.
		/// </summary>
		/// <param name="LogFileName">Logdatei</param>
		/// <param name="Product">Produktname</param>
		public void StartLogging(string LogFileName, string Product) { 
			// StartLogging, AddLog and EndLogging form one transaction. Their order is kept by the
			// caller, not by this class.
			if (!IsValid())
				return;

			
			
			try 
			{
				ParameterModifier [] mods = new ParameterModifier[1];
				ParameterModifier mod = new ParameterModifier(2);
				System.Object[] args = new System.Object[2];

				mod[0] = false;
				// Both are passed by value. A failure to start logging is only traced.
				args[0] = LogFileName;  

				mod[1] = false;
				args[1] = Product;    

				mods[0] = mod;    

				m_type.InvokeMember("StartLogging", BindingFlags.InvokeMethod,null, 
					m_object, args, mods, null,null);

				LogFileName = ((string)args[0]);
				Product = ((string)args[1]);
			}
			catch(Exception e)
			{
				System.Diagnostics.Trace.WriteLine(e.ToString());
			}
		}


		/// <summary>
		/// Dokumentiert den Fortgang einer Transaktion.
		/// </summary>
		/// <param name="error">Errorcode, die higher Bytes-Errorcode Number+Typ, die lower-Bytes den Fehlertreffer</param>
		/// <param name="Format">Formatstring</param>
		/// <param name="p1">%s im Formatstring</param>
		/// <param name="p2">%s im Formatstring</param>
		/// <param name="p3">%s im Formatstring</param>
		/// <param name="p4">%s im Formatstring</param>
		/// <param name="p5">%s im Formatstring</param>
		public void AddLog(int error, string Format, string p1, string p2, string p3, string p4, string p5) { 
			if (!IsValid())
				return;
			
			
			try 
			{
				ParameterModifier [] mods = new ParameterModifier[1];
				ParameterModifier mod = new ParameterModifier(7);
				System.Object[] args = new System.Object[7];

				mod[0] = false;
				// error is passed as a plain int. The summary describes its high and low bytes as
				// separate fields.
				args[0] = error;  

				mod[1] = false;
				// The p1 to p5 arguments fill the %s placeholders in Format in order. All seven
				// arguments are always sent, even when fewer placeholders are used.
				args[1] = Format;    

				mod[2] = false;
				args[2] = p1;   
				mod[3] = false;
				args[3] = p2;
				mod[4] = false;
				args[4] = p3;
				mod[5] = false;
				args[5] = p4;
				mod[6] = false;
				args[6] = p5;

				mods[0] = mod;    

				m_type.InvokeMember("AddLog", BindingFlags.InvokeMethod,null, 
					m_object, args, mods, null,null);

				error = ((int)args[0]);
				Format = ((string)args[1]);
				p1 = ((string)args[2]);
				p2 = ((string)args[3]);
				p3 = ((string)args[4]);
				p4 = ((string)args[5]);
				p5 = ((string)args[6]);
			}
			catch(Exception e)
			{
				System.Diagnostics.Trace.WriteLine(e.ToString());
			}
		}


		/// <summary>
		/// Beendet die Protokollierung einer Transaktion.
		/// Schlägt aus irgend einem Grund das Schreiben der Protokolldatei fehl, wird standardmäßig
		/// der Anwender über diesen Fehler informiert, es sei denn Interactive ist 0.
		/// </summary>
		/// <param name="Interactive"></param>
		public void EndLogging(int Interactive) { 
			if (!IsValid())
				return;
			
			try 
			{
				ParameterModifier [] mods = new ParameterModifier[1];
				ParameterModifier mod = new ParameterModifier(1);
				System.Object[] args = new System.Object[1];

				mod[0] = false;
				// Per the summary, 0 suppresses the user notice when writing the log file fails.
				args[0] = Interactive;  

				mods[0] = mod;    

				m_type.InvokeMember("EndLogging", BindingFlags.InvokeMethod,null, 
					m_object, args, mods, null,null);

				Interactive = ((int)args[0]);
			}
			
			catch(Exception e)
			{
				System.Diagnostics.Trace.WriteLine(e.ToString());
			}
		}


		/// <summary>
		/// Öffnet den WeldFolder-Editor (Arbeitsbereichsmanager)
		/// </summary>
		public void EditWeldFolder() { 
			if (!IsValid())
				return;

			try 
			{
				object [] args = new System.Object[0];

				m_type.InvokeMember("EditWeldFolder", BindingFlags.InvokeMethod,null, 
					m_object, args);
			}
			
			catch(Exception e)
			{
				System.Diagnostics.Trace.WriteLine(e.ToString());
			}
		}


		/// <summary>
		/// Versionsstring im lower case bzw. Reserveflag am Ende des Dateinames entfernen
		/// </summary>
		public void RemoveVersionInRefs() { 
			if (!IsValid())
				return;

			try 
			{
				object [] args = new System.Object[0];

				m_type.InvokeMember("RemoveVersionInRefs", BindingFlags.InvokeMethod,null, 
					m_object, args);
			}
			
			catch(Exception e)
			{
				System.Diagnostics.Trace.WriteLine(e.ToString());
			}
		}


		/// <summary>
		/// Öffnet das Menü (Strukturbaum- und Zeichnungs-Verwalter) 
		/// (wie RightClick mit Maus im Strukturbaum)
		/// </summary>
		public void MenuZVS() { 
			if (!IsValid())
				return;

			try 
			{
				object [] args = new System.Object[0];

				m_type.InvokeMember("MenuZVS", BindingFlags.InvokeMethod,null, 
					m_object, args);
			}
			
			catch(Exception e)
			{
				System.Diagnostics.Trace.WriteLine(e.ToString());
			}
		}

	
		/// <summary>
		/// Aktualisiert die Symbolleiste (überprüft dabei IdentVerTyp gegen Datenbank)
		/// </summary>
		/// <returns></returns>
		public int ToolbarUpdate() { 
			int ret=0;
			
			if (!IsValid())
				return ret;

			try 
			{
				object [] args = new System.Object[0];

				object retx = m_type.InvokeMember("ToolbarUpdate", BindingFlags.InvokeMethod,null, 
					m_object, args);

				return ((int)retx);
			}
			
			catch(Exception e)
			{
				System.Diagnostics.Trace.WriteLine(e.ToString());
			}
			return ret;
		}

		
		/// <summary>
		/// Stellt die Datenbankverbindung mit ExplorerPro her
		/// </summary>
		public void DisplayPMP() { 
			if (!IsValid())
				return;

			try 
			{
				object [] args = new System.Object[0];

				m_type.InvokeMember("DisplayPMP", BindingFlags.InvokeMethod,null, 
					m_object, args);
			}
			
			catch(Exception e)
			{
				System.Diagnostics.Trace.WriteLine(e.ToString());
			}
		}

		/// <summary>
		/// Testmethode zum Prüfen der Netzwerkkommunikation
		/// </summary>
		/// <param name="test"></param>
		public void Testmethode(int test) { 
			if (!IsValid())
				return;

			
			
			try 
			{
				ParameterModifier [] mods = new ParameterModifier[1];
				ParameterModifier mod = new ParameterModifier(1);
				System.Object[] args = new System.Object[1];

				mod[0] = false;
				args[0] = test;  

				mods[0] = mod;    

				m_type.InvokeMember("Testmethode", BindingFlags.InvokeMethod,null, 
					m_object, args, mods, null,null);

				test = ((int)args[0]);
			}
			catch(Exception e)
			{
				System.Diagnostics.Trace.WriteLine(e.ToString());
			}
		}
		/// <summary>
		/// Ruft CheckConfiguration in LIB_SWG auf
		/// -> Prüft Baugruppenbeziehung der Konfigurationen einer SW-Datei
		/// </summary>
		public void CheckConfig() { 
			if (!IsValid())
				return;

			try 
			{
				object [] args = new System.Object[0];

				m_type.InvokeMember("CheckConfig", BindingFlags.InvokeMethod,null, 
					m_object, args);
			}
			
			catch(Exception e)
			{
				System.Diagnostics.Trace.WriteLine(e.ToString());
			}
		}


		/// <summary>
		/// Listet StandardTeils-Geometrien
		/// </summary>
		public void ListStandardParts() { 
			if (!IsValid())
				return;

			try 
			{
				object [] args = new System.Object[0];

				m_type.InvokeMember("ListStandardParts", BindingFlags.InvokeMethod,null, 
					m_object, args);
			}
			
			catch(Exception e)
			{
				System.Diagnostics.Trace.WriteLine(e.ToString());
			}
		}


		/// <summary>
		/// Schreibt die Konfigurationen eines 3D-Teils in eine Datei exporttb.txt (ToolboxDef)
		/// </summary>
		public void ExportToolboxDefs() { 
			if (!IsValid())
				return;

			try 
			{
				object [] args = new System.Object[0];

				m_type.InvokeMember("ExportToolboxDefs", BindingFlags.InvokeMethod,null, 
					m_object, args);
			}
			
			catch(Exception e)
			{
				System.Diagnostics.Trace.WriteLine(e.ToString());
			}
		}


		/// <summary>
		/// Importiert Zeilen aus Datei importtb.txt, ersetzt alle ':'-Begrenzungszeichen in '-'
		/// </summary>
		public void ImportToolboxDefs() { 
			if (!IsValid())
				return;

			try 
			{
				object [] args = new System.Object[0];

				m_type.InvokeMember("ImportToolboxDefs", BindingFlags.InvokeMethod,null, 
					m_object, args);
			}
			
			catch(Exception e)
			{
				System.Diagnostics.Trace.WriteLine(e.ToString());
			}
		}

		
		/// <summary>
		/// Prüft interne PDB/Version gegen Datenbank
		/// </summary>
		public void CheckConsistency() { 
			if (!IsValid())
				return;

			try 
			{
				object [] args = new System.Object[0];

				m_type.InvokeMember("CheckConsistency", BindingFlags.InvokeMethod,null, 
					m_object, args);
			}
			
			catch(Exception e)
			{
				System.Diagnostics.Trace.WriteLine(e.ToString());
			}
		}

		/// <summary>
		/// Test mit ZVS-Control-Objekt 
		/// </summary>
		public void ZVSInfo() { 
			
			if (!IsValid())
				return;

			try 
			{
				object [] args = new System.Object[0];

				m_type.InvokeMember("ZVSInfo", BindingFlags.InvokeMethod,null, 
					m_object, args);
			}
			
			catch(Exception e)
			{
				System.Diagnostics.Trace.WriteLine(e.ToString());
			}
		}

		/// <summary>
		/// Zeigt den ReserveFlag (für Debugzwecke)
		/// </summary>
		public void ShowState() { 
			if (!IsValid())
				return;

			try 
			{
				object [] args = new System.Object[0];

				m_type.InvokeMember("ShowState", BindingFlags.InvokeMethod,null, 
					m_object, args);
			}
			
			catch(Exception e)
			{
				System.Diagnostics.Trace.WriteLine(e.ToString());
			}
		}


		/// <summary>
		/// Block freigeben (Schreibschutz aufheben) 
		/// </summary>
		public void SetReadWrite() { 
			if (!IsValid())
				return;

			try 
			{
				object [] args = new System.Object[0];

				m_type.InvokeMember("SetReadWrite", BindingFlags.InvokeMethod,null, 
					m_object, args);
			}
			
			catch(Exception e)
			{
				System.Diagnostics.Trace.WriteLine(e.ToString());
			}
		}


		/// <summary>
		/// Blocke alle in den eingeschalteten Komponenten enthaltenen Einzelteile mit dem aktuellen Zustandsstempel 
		/// (für Werkstofffreigaben)
		/// </summary>
		public void SetReadOnlyComp() { 
			if (!IsValid())
				return;

			try 
			{
				object [] args = new System.Object[0];

				m_type.InvokeMember("SetReadOnlyComp", BindingFlags.InvokeMethod,null, 
					m_object, args);
			}
			
			catch(Exception e)
			{
				System.Diagnostics.Trace.WriteLine(e.ToString());
			}
		}


		/// <summary>
		/// Ruft RemoteUBernahmeServer im ZalvaLia-Server auf 
		/// (Übernahme Arbeitsbereich zum Ident/Version/Typ)
		/// </summary>
		public void ubernahme() { 
			if (!IsValid())
				return;

			try 
			{
				object [] args = new System.Object[0];

				m_type.InvokeMember("ubernahme", BindingFlags.InvokeMethod,null, 
					m_object, args);
			}
			
			catch(Exception e)
			{
				System.Diagnostics.Trace.WriteLine(e.ToString());
			}
		}


		/// <summary>
		/// Ruft MAD_ReserveInfo (ZalvaLia-Server)
		/// </summary>
		public void Move_Server() { 
			if (!IsValid())
				return;

			try 
			{
				object [] args = new System.Object[0];

				m_type.InvokeMember("Move_Server", BindingFlags.InvokeMethod,null, 
					m_object, args);
			}
			
			catch(Exception e)
			{
				System.Diagnostics.Trace.WriteLine(e.ToString());
			}
		}


		/// <summary>
		/// Ruft CheckDraws (ZalvaLia-Server)
		/// </summary>
		public void CheckDraw() { 
			if (!IsValid())
				return;

			try 
			{
				object [] args = new System.Object[0];

				m_type.InvokeMember("CheckDraw", BindingFlags.InvokeMethod,null, 
					m_object, args);
			}
			
			catch(Exception e)
			{
				System.Diagnostics.Trace.WriteLine(e.ToString());
			}
		}


		/// <summary>
		/// Ruft SanierungAussenHuelle (ZalvaLia-Server)
		/// </summary>
		public void Serie() { 
			if (!IsValid())
				return;

			try 
			{
				object [] args = new System.Object[0];

				m_type.InvokeMember("Serie", BindingFlags.InvokeMethod,null, 
					m_object, args);
			}
			
			catch(Exception e)
			{
				System.Diagnostics.Trace.WriteLine(e.ToString());
			}
		}

		
		/// <summary>
		/// Ruft MoveSerieToRefs (ZalvaLia-Server); kopiert die Baugruppe mit den referenzierten Dateien ab
		/// </summary>
		public void MSerie_Ref() { 
			if (!IsValid())
				return;

			try 
			{
				object [] args = new System.Object[0];

				m_type.InvokeMember("MSerie_Ref", BindingFlags.InvokeMethod,null, 
					m_object, args);
			}
			
			catch(Exception e)
			{
				System.Diagnostics.Trace.WriteLine(e.ToString());
			}
		}

		
		/// <summary>
		/// Baugruppe reparieren
		/// </summary>
		public void MRepair() { 
			
			if (!IsValid())
				return;

			try 
			{
				object [] args = new System.Object[0];

				m_type.InvokeMember("MRepair", BindingFlags.InvokeMethod,null, 
					m_object, args);
			}
			
			catch(Exception e)
			{
				System.Diagnostics.Trace.WriteLine(e.ToString());
			}
		}


		/// <summary>
		/// 3D überprüfen
		/// </summary>
		public void MLostModels() { 
			if (!IsValid())
				return;

			try 
			{
				object [] args = new System.Object[0];

				m_type.InvokeMember("MLostModels", BindingFlags.InvokeMethod,null, 
					m_object, args);
			}
			
			catch(Exception e)
			{
				System.Diagnostics.Trace.WriteLine(e.ToString());
			}
		}

		
		/// <summary>
		/// Administratives Update der Switches
		/// </summary>
		public void AdminUpdate() { 
			if (!IsValid())
				return;

			try 
			{
				object [] args = new System.Object[0];

				m_type.InvokeMember("AdminUpdate", BindingFlags.InvokeMethod,null, 
					m_object, args);
			}
			
			catch(Exception e)
			{
				System.Diagnostics.Trace.WriteLine(e.ToString());
			}
		}

		/// <summary>
		/// Ändern der Autonummer
		/// </summary>
		public void ChangeNumber() { 
			if (!IsValid())
				return;

			try 
			{
				object [] args = new System.Object[0];

				m_type.InvokeMember("ChangeNumber", BindingFlags.InvokeMethod,null, 
					m_object, args);
			}
			
			catch(Exception e)
			{
				System.Diagnostics.Trace.WriteLine(e.ToString());
			}
		}

		
		/// <summary>
		/// ProfilPESTer 6
		/// </summary>
		public void PesterProp() { 
			if (!IsValid())
				return;

			try 
			{
				object [] args = new System.Object[0];

				m_type.InvokeMember("PesterProp", BindingFlags.InvokeMethod,null, 
					m_object, args);
			}
			
			catch(Exception e)
			{
				System.Diagnostics.Trace.WriteLine(e.ToString());
			}
		}


		/// <summary>
		/// Test: Envelope
		/// </summary>
		public void Envelope() { 
			if (!IsValid())
				return;

			try 
			{
				object [] args = new System.Object[0];

				m_type.InvokeMember("Envelope", BindingFlags.InvokeMethod,null, 
					m_object, args);
			}
			
			catch(Exception e)
			{
				System.Diagnostics.Trace.WriteLine(e.ToString());
			}
		}

		/// <summary>
		/// LFP-IDV-Check
		/// </summary>
		public void PWCreateLFP() { 
			if (!IsValid())
				return;

			try 
			{
				object [] args = new System.Object[0];

				m_type.InvokeMember("PWCreateLFP", BindingFlags.InvokeMethod,null, 
					m_object, args);
			}
			
			catch(Exception e)
			{
				System.Diagnostics.Trace.WriteLine(e.ToString());
			}
		}


		/// <summary>
		/// BLK-IDV-Check
		/// </summary>
		public void PWCreateBLK() { 
			if (!IsValid())
				return;

			try 
			{
				object [] args = new System.Object[0];

				m_type.InvokeMember("PWCreateBLK", BindingFlags.InvokeMethod,null, 
					m_object, args);
			}
			
			catch(Exception e)
			{
				System.Diagnostics.Trace.WriteLine(e.ToString());
			}
		}


		/// <summary>
		/// Komponente ändern
		/// </summary>
		public void ChangeComp() { 
			if (!IsValid())
				return;

			try 
			{
				object [] args = new System.Object[0];

				m_type.InvokeMember("ChangeComp", BindingFlags.InvokeMethod,null, 
					m_object, args);
			}
			
			catch(Exception e)
			{
				System.Diagnostics.Trace.WriteLine(e.ToString());
			}
		}

		
		/// <summary>
		/// FolderBrowser öffnen/darstellen
		/// </summary>
		public void StructBrowser() { 
			if (!IsValid())
				return;

			try 
			{
				object [] args = new System.Object[0];

				m_type.InvokeMember("StructBrowser", BindingFlags.InvokeMethod,null, 
					m_object, args);
			}
			
			catch(Exception e)
			{
				System.Diagnostics.Trace.WriteLine(e.ToString());
			}
		}


		/// <summary>
		/// Block blockieren (Schreibschutz erhöhen)
		/// </summary>
		public void SetReadOnly() { 
			if (!IsValid())
				return;

			try 
			{
				object [] args = new System.Object[0];

				m_type.InvokeMember("SetReadOnly", BindingFlags.InvokeMethod,null, 
					m_object, args);
			}
			
			catch(Exception e)
			{
				System.Diagnostics.Trace.WriteLine(e.ToString());
			}
		}

		
		/// <summary>
		/// Reservieren der referenzierten Zeichnungen zum Ident/Version/Typ/LFP
		/// </summary>
		public void ReserveAll() { 
			
			if (!IsValid())
				return;

			try 
			{
				object [] args = new System.Object[0];

				m_type.InvokeMember("ReserveAll", BindingFlags.InvokeMethod,null, 
					m_object, args);
			}
			
			catch(Exception e)
			{
				System.Diagnostics.Trace.WriteLine(e.ToString());
			}
		}


		/// <summary>
		/// ExterneReferenzen abgleichen
		/// </summary>
		/// <param name="parfile"></param>
		public void Saturn(string parfile) { 
			
			if (!IsValid())
				return;

			try 
			{
				ParameterModifier [] mods = new ParameterModifier[1];
				ParameterModifier mod = new ParameterModifier(1);
				System.Object[] args = new System.Object[1];

				mod[0] = false;
				args[0] = parfile;  

				mods[0] = mod;    

				// parfile is passed by value only, so nothing is returned to the caller.
				m_type.InvokeMember("Saturn", BindingFlags.InvokeMethod,null, 
					m_object, args, mods, null,null);

				parfile = ((string)args[0]);
			}
			catch(Exception e)
			{
				System.Diagnostics.Trace.WriteLine(e.ToString());
			}
		}


		/// <summary>
		/// CallBack
		/// </summary>
		/// <param name="parameter"></param>
		public void Callback(string parameter) { 
			if (!IsValid())
				return;

			
			
			try 
			{
				ParameterModifier [] mods = new ParameterModifier[1];
				ParameterModifier mod = new ParameterModifier(1);
				System.Object[] args = new System.Object[1];

				mod[0] = false;
				args[0] = parameter;  

				mods[0] = mod;    

				// The string is forwarded as is. The server gives no result back through this
				// call.
				m_type.InvokeMember("Callback", BindingFlags.InvokeMethod,null, 
					m_object, args, mods, null,null);

				parameter = ((string)args[0]);
			}
			catch(Exception e)
			{
				System.Diagnostics.Trace.WriteLine(e.ToString());
			}
		}


		/// <summary>
		/// Suchen in der Datenbank-Verbindung, welche im ZalvaLia-Server 
		/// (bzw. Name der Datenbank-Verbindung im gesetzt ist)
		/// </summary>
		public void SearchZalvaLia() { 
			if (!IsValid())
				return;

			try 
			{
				object [] args = new System.Object[0];

				m_type.InvokeMember("SearchZalvaLia", BindingFlags.InvokeMethod,null, 
					m_object, args);
			}
			
			catch(Exception e)
			{
				System.Diagnostics.Trace.WriteLine(e.ToString());
			}
		}


		/// <summary>
		/// Speichern in der Datenbank-Verbindung, welche im ZalvaLia-Server 
		/// (bzw. Name der Datenbank-Verbindung im gesetzt ist)
		/// </summary>
		public void SaveZalvaLia() { 
			if (!IsValid())
				return;

			try 
			{
				object [] args = new System.Object[0];

				m_type.InvokeMember("SaveZalvaLia", BindingFlags.InvokeMethod,null, 
					m_object, args);
			}
			
			catch(Exception e)
			{
				System.Diagnostics.Trace.WriteLine(e.ToString());
			}
		}


		/// <summary>
		/// Ruft Hilfe auf -> AcroBat-WebHelp
		/// </summary>
		public void Help() { 
			
			if (!IsValid())
				return;

			try 
			{
				object [] args = new System.Object[0];

				m_type.InvokeMember("Help", BindingFlags.InvokeMethod,null, 
					m_object, args);
			}
			
			catch(Exception e)
			{
				System.Diagnostics.Trace.WriteLine(e.ToString());
			}
		}


		/// <summary>
		/// Interne Aktualisierung des Menüs
		/// </summary>
		public void MenuUpdate() { 
			if (!IsValid())
				return;

			try 
			{
				object [] args = new System.Object[0];

				m_type.InvokeMember("MenuUpdate", BindingFlags.InvokeMethod,null, 
					m_object, args);
			}
			
			catch(Exception e)
			{
				System.Diagnostics.Trace.WriteLine(e.ToString());
			}
		}


		/// <summary>
		/// Einlesen Materialnummer/Materialbeschreibung
		/// </summary>
		/// <param name="material"></param>
		/// <param name="description"></param>
		public void GetMaterialDescription(ref string material, ref string description) { 
			if (!IsValid())
				return;

			try 
			{
				ParameterModifier [] mods = new ParameterModifier[1];
				ParameterModifier mod = new ParameterModifier(2);
				System.Object[] args = new System.Object[2];

				// Both arguments are in/out. The server may read material and overwrite both. On
				// failure they keep the caller's values.
				mod[0] = true;
				args[0] = material;  

				mod[1] = true;
				args[1] = description;    

				mods[0] = mod;    

				m_type.InvokeMember("GetMaterialDescription", BindingFlags.InvokeMethod,null, 
					m_object, args, mods, null,null);

				material = ((string)args[0]);
				description = ((string)args[1]);
			}
			catch(Exception e)
			{
				System.Diagnostics.Trace.WriteLine(e.ToString());
			}
		}



		/// <summary>
		/// This is the property getter of the server, called by its accessor name as an ordinary
		/// method.
		/// </summary>
		public string get_SAPMaterialNummer() 
		{
			string ret="";
			
			if (!IsValid())
				return ret;

			try 
			{
				object [] args = new System.Object[0];

				object retx = m_type.InvokeMember("get_SAPMaterialNummer", BindingFlags.InvokeMethod,null, 
					m_object, args);

				// A null server result passes through as null. Failure yields "".
				return ((string)retx);
			}
			
			catch(Exception e)
			{
				System.Diagnostics.Trace.WriteLine(e.ToString());
			}
			return ret;
		}

		/// <summary>
		/// This is the property setter of the server, called by its accessor name with the value as
		/// the only argument.
		/// </summary>
		public void set_SAPMaterialNummer(string pVal) 
		{
			if (!IsValid())
				return;
			
			try 
			{
				ParameterModifier [] mods = new ParameterModifier[1];
				ParameterModifier mod = new ParameterModifier(1);
				System.Object[] args = new System.Object[1];

				mod[0] = false;
				args[0] = pVal;  

				mods[0] = mod;    

				m_type.InvokeMember("set_SAPMaterialNummer", BindingFlags.InvokeMethod,null, 
					m_object, args, mods, null,null);

				pVal = ((string)args[0]);
			}
			
			catch(Exception e)
			{
				System.Diagnostics.Trace.WriteLine(e.ToString());
			}
		}


		/// <summary>
		/// This is the property getter, invoked by accessor name.
		/// </summary>
		public string get_SAPDescription() 
		{ 
			string ret="";
			
			if (!IsValid())
				return ret;

			try 
			{
				object [] args = new System.Object[0];

				object retx = m_type.InvokeMember("get_SAPDescription", BindingFlags.InvokeMethod,null, 
					m_object, args);

				// A null server result passes through as null. Failure yields "".
				return ((string)retx);
			}
			
			catch(Exception e)
			{
				System.Diagnostics.Trace.WriteLine(e.ToString());
			}
			return ret;
		}

		/// <summary>
		/// This is the property setter, invoked by accessor name.
		/// </summary>
		public void set_SAPDescription(string pVal) 
		{ 
			if (!IsValid())
				return;

			try 
			{
				ParameterModifier [] mods = new ParameterModifier[1];
				ParameterModifier mod = new ParameterModifier(1);
				System.Object[] args = new System.Object[1];

				mod[0] = false;
				args[0] = pVal;  

				mods[0] = mod;    

				m_type.InvokeMember("set_SAPDescription", BindingFlags.InvokeMethod,null, 
					m_object, args, mods, null,null);

				pVal = ((string)args[0]);
			}
			
			catch(Exception e)
			{
				System.Diagnostics.Trace.WriteLine(e.ToString());
			}
		}


		/// <summary>
		/// Einlesen als ZeichnungsKomponente
		/// </summary>
		public void EnvelopeInnerParts() { 
			if (!IsValid())
				return;

			try 
			{
				object [] args = new System.Object[0];

				m_type.InvokeMember("EnvelopeInnerParts", BindingFlags.InvokeMethod,null, 
					m_object, args);
			}
			
			catch(Exception e)
			{
				System.Diagnostics.Trace.WriteLine(e.ToString());
			}
		}



	
		/// <summary>
		/// Rückgabe des Rückgabecodes des CallBack-Funktionalität
		/// (z. B. CallBack beim Laden einer Zeichnung)
		/// </summary>
		/// <param name="parameter"></param>
		/// <param name="rc"></param>
		public void CallBack2(string parameter, ref int rc) { 
			if (!IsValid())
				return;

			
			
			try 
			{
				ParameterModifier [] mods = new ParameterModifier[1];
				ParameterModifier mod = new ParameterModifier(2);
				System.Object[] args = new System.Object[2];

				mod[0] = false;
				args[0] = parameter;  

				// rc is by-reference. It is left untouched when the server is unavailable or the
				// call throws.
				mod[1] = true;
				args[1] = rc;    

				mods[0] = mod;    

				m_type.InvokeMember("CallBack2", BindingFlags.InvokeMethod,null, 
					m_object, args, mods, null,null);

				parameter = ((string)args[0]);
				rc = ((int)args[1]);
			}
			catch(Exception e)
			{
				System.Diagnostics.Trace.WriteLine(e.ToString());
			}
		}


		/// <summary>
		/// Exportiert ein Objekt als MatchCode zum Ident/Ver/Typ
		/// </summary>
		/// <param name="ident">Identifikator</param>
		/// <param name="vers">Version</param>
		/// <param name="type">Typ</param>
		/// <param name="DstDir">Exportverzeichnis</param>
		/// <param name="WithDrawing">0=ohne Zeichnungen, 1=mit Zeichnungen</param>
		/// <param name="AllReferences">0=nur aktuelle Version, 1=gesamte Struktur</param>
		/// <param name="StandardParts">1=alles, sonst ohne StandardTeile</param>
		/// <param name="WithoutVersion">1=ohne Version, sonst mit Version</param>
		public void Export(string ident, string vers, string type, string DstDir, int WithDrawing, int AllReferences, int StandardParts, int WithoutVersion) { 
			if (!IsValid())
				return;

            try
            {
                ParameterModifier[] mods = new ParameterModifier[1];
                // All eight arguments are passed by value. The four int flags follow the 0/1
                // meanings in the parameter descriptions.
                ParameterModifier mod = new ParameterModifier(8);
                System.Object[] args = new System.Object[8];

                mod[0] = false;
                args[0] = ident;

                mod[1] = false;
                args[1] = vers;

                mod[2] = false;
                args[2] = type;
                mod[3] = false;
                args[3] = DstDir;
                mod[4] = false;
                args[4] = WithDrawing;
                mod[5] = false;
                args[5] = AllReferences;
                mod[6] = false;
                args[6] = StandardParts;
                mod[7] = false;
                args[7] = WithoutVersion;

                mods[0] = mod;

                m_type.InvokeMember("Export", BindingFlags.InvokeMethod, null,
                    m_object, args, mods, null, null);

                ident = ((string)args[0]);
                vers = ((string)args[1]);
                type = ((string)args[2]);
                DstDir = ((string)args[3]);
                WithDrawing = ((int)args[4]);
                AllReferences = ((int)args[5]);
                StandardParts = ((int)args[6]);
                WithoutVersion = ((int)args[7]);
            }
            catch (Exception e)
            {
                System.Diagnostics.Trace.WriteLine(e.ToString());
            }
        }


		
		
		
		/// <summary>
		/// Import
		/// </summary>
		/// <param name="Dir"></param>
		/// <param name="Logfile"></param>
		/// <param name="workspace"></param>
		/// <param name="NumbersToOverwrite"></param>
		public void Import2(string Dir, string Logfile, string workspace, ref object NumbersToOverwrite) { 
			if (!IsValid())
				return;

			
			
			try 
			{
				ParameterModifier [] mods = new ParameterModifier[1];
				ParameterModifier mod = new ParameterModifier(4);
				System.Object[] args = new System.Object[4];

				mod[0] = false;
				args[0] = Dir;  

				mod[1] = false;
				args[1] = Logfile;    

				mod[2] = false;
				args[2] = workspace;   
				// NumbersToOverwrite is by-reference. It is sent as given and replaced by the
				// server's object.
				mod[3] = true;
				args[3] = NumbersToOverwrite;

				mods[0] = mod;    

				m_type.InvokeMember("Import2", BindingFlags.InvokeMethod,null, 
					m_object, args, mods, null,null);

				Dir = ((string)args[0]);
				Logfile = ((string)args[1]);
				workspace = ((string)args[2]);
				// No cast is applied, so the object comes back as the server returned it.
				NumbersToOverwrite = args[3];
			}
			catch(Exception e)
			{
				System.Diagnostics.Trace.WriteLine(e.ToString());
			}
		}


		/// <summary>
		/// Bewegt eine Datei zu einem anderen Arbeitsbereich
		/// </summary>
		/// <param name="n_ws">Zielarbeitsbereich</param>
		/// <param name="o_ws">alter Arbeitsbereich</param>
		/// <param name="filename">Dateiname (Datei, die ausgewählt und bewegt werden soll)</param>
		/// <param name="vers">Version</param>
		/// <param name="typ">Typ (entnommen aus LFP)</param>
		/// <returns></returns>
		public int Move(string n_ws, string o_ws, string filename, string vers, string typ) { 
			// 0 is returned on an unavailable server or an exception, the same as a server return
			// of 0.
			int ret=0;

			if (!IsValid())
				return ret;


			try 
			{
				ParameterModifier [] mods = new ParameterModifier[1];
				ParameterModifier mod = new ParameterModifier(5);
				System.Object[] args = new System.Object[5];

				mod[0] = false;
				args[0] = n_ws;  

				mod[1] = false;
				args[1] = o_ws;    

				mod[2] = false;
				args[2] = filename;   
				mod[3] = false;
				args[3] = vers;
				mod[4] = false;
				args[4] = typ;

				mods[0] = mod;    

				object retx = m_type.InvokeMember("Move", BindingFlags.InvokeMethod,null, 
					m_object, args, mods, null,null);

				n_ws = ((string)args[0]);
				o_ws = ((string)args[1]);
				filename = ((string)args[2]);
				vers = ((string)args[3]);
				typ = ((string)args[4]);

				return ((int)retx);
			}
			
			catch(Exception e)
			{
				System.Diagnostics.Trace.WriteLine(e.ToString());
			}
			return ret;
		}

		/// <summary>
		/// Methode, um die BackGround-Sicht auf geöffnete referenzierte Teile freizugeben
		/// (z. B. eine geöffnete XZ-Zeichnung)
		/// </summary>
		public void ReleaseOpenFile() { 
			if (!IsValid())
				return;

			try 
			{
				object [] args = new System.Object[0];

				m_type.InvokeMember("ReleaseOpenFile", BindingFlags.InvokeMethod,null, 
					m_object, args);
			}
			
			catch(Exception e)
			{
				System.Diagnostics.Trace.WriteLine(e.ToString());
			}
		}

		/// <summary>
		/// Ruft ShowSML des ZalvaLia-Servers auf
		/// </summary>
		public void ShowSML() { 
			if (!IsValid())
				return;

			try 
			{
				object [] args = new System.Object[0];

				m_type.InvokeMember("ShowSML", BindingFlags.InvokeMethod,null, 
					m_object, args);
			}
			
			catch(Exception e)
			{
				System.Diagnostics.Trace.WriteLine(e.ToString());
			}
		}


		/// <summary>
		/// Ruft Import3 des ZalvaLia-Servers auf
		/// </summary>
		public void Import3() { 
			if (!IsValid())
				return;

			try 
			{
				object [] args = new System.Object[0];

				m_type.InvokeMember("Import3", BindingFlags.InvokeMethod,null, 
					m_object, args);
			}
			
			catch(Exception e)
			{
				System.Diagnostics.Trace.WriteLine(e.ToString());
			}
		}


		/// <summary>
		/// Ruft GetMaterialDescription2 des ZalvaLia-Servers auf
		/// </summary>
		public void GetMaterialDescription2() { 
			if (!IsValid())
				return;

			try 
			{
				object [] args = new System.Object[0];

				m_type.InvokeMember("GetMaterialDescription2", BindingFlags.InvokeMethod,null, 
					m_object, args);
			}
			
			catch(Exception e)
			{
				System.Diagnostics.Trace.WriteLine(e.ToString());
			}
		}


		/// <summary>
		/// Ruft den zalvalia.dll RZB-Batch auf
		/// </summary>
		public void RZBBatch() { 
			if (!IsValid())
				return;

			try 
			{
				object [] args = new System.Object[0];

				m_type.InvokeMember("RZBBatch", BindingFlags.InvokeMethod,null, 
					m_object, args);
			}
			
			catch(Exception e)
			{
				System.Diagnostics.Trace.WriteLine(e.ToString());
			}
		}


		/// <summary>
		/// Ruft den zalvalia.dll KombiPunktBatch auf
		/// </summary>
		public void KmptBatch() { 
			if (!IsValid())
				return;

			try 
			{
				object [] args = new System.Object[0];

				m_type.InvokeMember("KmptBatch", BindingFlags.InvokeMethod,null, 
					m_object, args);
			}
			
			catch(Exception e)
			{
				System.Diagnostics.Trace.WriteLine(e.ToString());
			}
		}

		/// <summary>
		/// Ruft CQuavavia::TogReserve
		/// </summary>
		/// <param name="pathname"></param>
		public void TogReserve(string pathname) { 
			if (!IsValid())
				return;

			
			try 
			{
				ParameterModifier [] mods = new ParameterModifier[1];
				ParameterModifier mod = new ParameterModifier(1);
				System.Object[] args = new System.Object[1];

				mod[0] = false;
				// The path is passed by value. Success or failure is not reported to the caller.
				args[0] = pathname;  

				mods[0] = mod;    

				m_type.InvokeMember("TogReserve", BindingFlags.InvokeMethod,null, 
					m_object, args, mods, null,null);

				pathname = ((string)args[0]);
			}
			catch(Exception e)
			{
				System.Diagnostics.Trace.WriteLine(e.ToString());
			}
		}

		/// <summary>
		/// Ruft CQuavavia::TogUnreserve
		/// </summary>
		/// <param name="pathname"></param>
		public void TogUnreserve(string pathname) { 
			if (!IsValid())
				return;

			try 
			{
				ParameterModifier [] mods = new ParameterModifier[1];
				ParameterModifier mod = new ParameterModifier(1);
				System.Object[] args = new System.Object[1];

				mod[0] = false;
				// The path is passed by value. Failure is only traced.
				args[0] = pathname;  

				mods[0] = mod;    

				m_type.InvokeMember("TogUnreserve", BindingFlags.InvokeMethod,null, 
					m_object, args, mods, null,null);

				pathname = ((string)args[0]);
			}
			catch(Exception e)
			{
				System.Diagnostics.Trace.WriteLine(e.ToString());
			}
		}


		/// <summary>
		/// Ruft CQuavavia::TogForce
		/// </summary>
		/// <param name="pathname"></param>
		public void TogForce(string pathname) { 
			if (!IsValid())
				return;

			
			try 
			{
				ParameterModifier [] mods = new ParameterModifier[1];
				ParameterModifier mod = new ParameterModifier(1);
				System.Object[] args = new System.Object[1];

				mod[0] = false;
				// The path is passed by value. Failure is only traced.
				args[0] = pathname;  

				mods[0] = mod;    

				m_type.InvokeMember("TogForce", BindingFlags.InvokeMethod,null, 
					m_object, args, mods, null,null);

				pathname = ((string)args[0]);
			}
			catch(Exception e)
			{
				System.Diagnostics.Trace.WriteLine(e.ToString());
			}
		}

		/// <summary>
		/// Durchfindung der Dokumentenrechte (Webanwendung)
		/// </summary>
		public void EditDocumentRights() { 
			if (!IsValid())
				return;

			try 
			{
				object [] args = new System.Object[0];

				m_type.InvokeMember("EditDocumentRights", BindingFlags.InvokeMethod,null, 
					m_object, args);
			}
			
			catch(Exception e)
			{
				System.Diagnostics.Trace.WriteLine(e.ToString());
			}
		}


		/// <summary>
		/// Zur Zeit veraltet, Möglichkeit eine Mail an alle Verschickungsempfänger zu verschicken
		/// </summary>
		public void Mailing() { 
			if (!IsValid())
				return;

			try 
			{
				object [] args = new System.Object[0];

				m_type.InvokeMember("Mailing", BindingFlags.InvokeMethod,null, 
					m_object, args);
			}
			
			catch(Exception e)
			{
				System.Diagnostics.Trace.WriteLine(e.ToString());
			}
		}



		/// <summary>
		/// Bewegt die Zeichnungen einer Datei zu einem anderen Arbeitsbereich
		/// </summary>
		/// <param name="n_ws"></param>
		/// <param name="o_ws"></param>
		/// <param name="filename"></param>
		/// <param name="version"></param>
		/// <param name="typ"></param>
		/// <param name="rc"></param>
		public void MoveWithDrawing(string n_ws, string o_ws, string filename, string version, string typ, ref int rc) { 
			if (!IsValid())
				return;

			
			
			try 
			{
				ParameterModifier [] mods = new ParameterModifier[1];
				ParameterModifier mod = new ParameterModifier(6);
				System.Object[] args = new System.Object[6];

				mod[0] = false;
				args[0] = n_ws;  

				mod[1] = false;
				args[1] = o_ws;    

				mod[2] = false;
				args[2] = filename;   
				mod[3] = false;
				args[3] = version;
				mod[4] = false;
				args[4] = typ;
				// Only rc is by-reference. The five location arguments are input only.
				mod[5] = true;
				args[5] = rc;

				mods[0] = mod;    

				m_type.InvokeMember("MoveWithDrawing", BindingFlags.InvokeMethod,null, 
					m_object, args, mods, null,null);

				n_ws = ((string)args[0]);
				o_ws = ((string)args[1]);
				filename = ((string)args[2]);
				version = ((string)args[3]);
				typ = ((string)args[4]);
				rc = ((int)args[5]);
			}
			catch(Exception e)
			{
				System.Diagnostics.Trace.WriteLine(e.ToString());
			}
		}



	
		/// <summary>
		/// Aufruf eines Schnittstellenkommandos
		/// </summary>
		/// <param name="command">Kommando</param>
		/// <param name="result">Rückgabe</param>
		public void ClassmateInterface(string command, ref int result) { 
			if (!IsValid())
				return;

			try 
			{
				ParameterModifier [] mods = new ParameterModifier[1];
				ParameterModifier mod = new ParameterModifier(2);
				System.Object[] args = new System.Object[2];

				mod[0] = false;
				args[0] = command;  

				// result is by-reference and unchanged on any failure, so the caller should preset
				// it to a value that means "not run".
				mod[1] = true;
				args[1] = result;    

				mods[0] = mod;    

				m_type.InvokeMember("ClassmateInterface", BindingFlags.InvokeMethod,null, 
					m_object, args, mods, null,null);

				command = ((string)args[0]);
				result = ((int)args[1]);
			}
			
			catch(Exception e)
			{
				System.Diagnostics.Trace.WriteLine(e.ToString());
			}
		}


		/// <summary>
		/// Ruft ShowSml2
		/// </summary>
		public void ShowSML2() { 
			
			if (!IsValid())
				return;

			try 
			{
				object [] args = new System.Object[0];

				m_type.InvokeMember("ShowSML2", BindingFlags.InvokeMethod,null, 
					m_object, args);
			}
			
			catch(Exception e)
			{
				System.Diagnostics.Trace.WriteLine(e.ToString());
			}
		}

		
		/// <summary>
		/// Korrekturlauf für NORTENO-Projekt ACINorteno
		/// </summary>
		public void KorrekturACINorteno() { 
			
			if (!IsValid())
				return;

			try 
			{
				object [] args = new System.Object[0];

				m_type.InvokeMember("KorrekturACINorteno", BindingFlags.InvokeMethod,null, 
					m_object, args);
			}
			
			catch(Exception e)
			{
				System.Diagnostics.Trace.WriteLine(e.ToString());
			}
		}

		/// <summary>
		/// Holt die Optionen aus der *.CFG
		/// </summary>
		/// <param name="Name">Optionsname</param>
		/// <param name="wert">Optionswert</param>
		public void GetOption(string Name, ref string wert) { 
			if (!IsValid())
				return;

			try 
			{
				ParameterModifier [] mods = new ParameterModifier[1];
				ParameterModifier mod = new ParameterModifier(2);
				System.Object[] args = new System.Object[2];

				mod[0] = false;
				args[0] = Name;  

				// wert is by-reference and its incoming value is sent along. When the server is
				// unavailable or the call throws, it comes back unchanged, so the caller's initial
				// value acts as the default.
				mod[1] = true;
				args[1] = wert;    

				mods[0] = mod;    

				m_type.InvokeMember("GetOption", BindingFlags.InvokeMethod,null, 
					m_object, args, mods, null,null);

				Name = ((string)args[0]);
				// This read-back is the only way the option value reaches the caller.
				wert = ((string)args[1]);
			}
			catch(Exception e)
			{
				System.Diagnostics.Trace.WriteLine(e.ToString());
			}
		}


		/// <summary>
		/// Setzt die Optionen in der *.CFG
		/// </summary>
		/// <param name="Name">Optionsname</param>
		/// <param name="wert">Optionswert</param>
		public void SetOption(string Name, string wert) { 
			if (!IsValid())
				return;

			try 
			{
				ParameterModifier [] mods = new ParameterModifier[1];
				ParameterModifier mod = new ParameterModifier(2);
				System.Object[] args = new System.Object[2];

				mod[0] = false;
				// Both arguments are passed by value. Whether the option was stored is not
				// reported.
				args[0] = Name;  

				mod[1] = false;
				args[1] = wert;    

				mods[0] = mod;    

				m_type.InvokeMember("SetOption", BindingFlags.InvokeMethod,null, 
					m_object, args, mods, null,null);

				Name = ((string)args[0]);
				wert = ((string)args[1]);
			}
			catch(Exception e)
			{
				System.Diagnostics.Trace.WriteLine(e.ToString());
			}
		}

		
	}
}
