using System;
using System.Diagnostics;
using System.IO;
using MXTableDrive;
using SolidWorks.Interop.sldworks;
using SolidWorks.Interop.swconst;

namespace Host
{
    /// <summary>
    /// Host example: does SolidWorks' part, on the SolidWorks stand-in. It opens the model file,
    /// loads the add-in, runs the named menu command through its callback and unloads the add-in.
    /// The add-in's trace goes to the console.
    /// </summary>
    class Program
    {
        [STAThread]
        static int Main(string[] args)
        {
            if (args.Length < 1)
            {
                Console.WriteLine("Aufruf: Host.exe \"Designtabellen steuern\"|\"Designtabelle anzeigen\" [Modelldatei]");
                return 2;
            }
            Trace.Listeners.Add(new ConsoleTraceListener());

            SldWorks swApp = new SldWorks();
            if (args.Length > 1)
            {
                string ext = Path.GetExtension(args[1]).ToUpperInvariant();
                swDocumentTypes_e type = ext == ".SLDASM" ? swDocumentTypes_e.swDocASSEMBLY : ext == ".SLDDRW" ? swDocumentTypes_e.swDocDRAWING : swDocumentTypes_e.swDocPART;
                int errs = 0, warns = 0;
                if (swApp.OpenDoc6(args[1], (int)type, 0, "", ref errs, ref warns) == null)
                {
                    Console.WriteLine("Datei nicht gefunden: " + args[1]);
                    return 1;
                }
            }

            MXTableDriver addin = new MXTableDriver();
            addin.ConnectToSW(swApp, 1);
            bool found = swApp.RunMenuItem(args[0]);
            addin.DisconnectFromSW();
            if (!found)
            {
                Console.WriteLine("Kein Menüeintrag: " + args[0]);
                return 1;
            }
            return 0;
        }
    }
}
