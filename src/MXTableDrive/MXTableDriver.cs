/*
 * Connects SolidWorks to the table-driving engine. SolidWorks calls ConnectToSW with its
 * application object and a cookie. It later calls the public methods DriveTables and ShowTable by
 * the names given as menu callbacks, and both forward to MXEngine. The openDocs table is the
 * shared state: AttachEventsToAllDocuments fills it at connect time and on every document load,
 * and handlers empty it entry by entry as they detach. The static register functions run at COM
 * registration and create or delete the key under which SolidWorks lists the add-in.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;
using Microsoft.Win32;

using SolidWorks.Interop.sldworks;
using SolidWorks.Interop.swconst;
using SolidWorks.Interop.swpublished;

namespace MXTableDrive
{
    /// <summary>
    /// The add-in that SolidWorks loads. ConnectToSW creates the helpers and the engine, connects
    /// ZalvaLia, reads the settings, adds the two menu commands and tracks the open documents;
    /// DisconnectFromSW undoes it.
    /// </summary>
    [Guid("4060d41e-5074-44aa-9a95-b6dc616e9e2b")]
    [ComVisible(true)]
    public class MXTableDriver : ISwAddin
    {
        /// <summary>
        /// The text before '@' is the item and the text after it is the menu; AddMenuItem2 and
        /// RemoveMenu get the same constant, so the two calls always match.
        /// </summary>
        private const string DriveMenuItem = "Designtabellen steuern@MXTableDrive";
        private const string ShowMenuItem = "Designtabelle anzeigen@MXTableDrive";
        /// <summary>
        /// Menu commands go to parts and assemblies only; drawings still get event handlers but no
        /// menu.
        /// </summary>
        private static readonly int[] menuDocTypes = { (int)swDocumentTypes_e.swDocPART, (int)swDocumentTypes_e.swDocASSEMBLY };

        private ISldWorks iSwApp;
        private int addinID;
        private MXEngine engine;

        /// <summary>
        /// The handler of each open document, keyed by the document.
        /// </summary>
        private Hashtable openDocs = new Hashtable();

        public MXSettings Settings;
        internal SydaTo.MXInterface cmaxx;
        internal ExcelHandler XLHandler;
        internal FeatureTraverser FeatTraverse;
        internal AssemblyTraverser AsmTraverse;

        public ISldWorks SwApp
        {
            get { return iSwApp; }
        }

        public bool ConnectToSW(object ThisSW, int Cookie)
        {
            iSwApp = (ISldWorks)ThisSW;
            addinID = Cookie;
            // Registers this object as the one on which the callback names given to AddMenuItem2,
            // DriveTables and ShowTable, are looked up.
            iSwApp.SetAddinCallbackInfo(0, this, addinID);

            XLHandler = new ExcelHandler(iSwApp, this);
            FeatTraverse = new FeatureTraverser(iSwApp, this);
            AsmTraverse = new AssemblyTraverser(iSwApp, this);
            engine = new MXEngine(iSwApp, this);

            cmaxx = new SydaTo.MXInterface();
            // InitBySolidworks takes its argument by ref, which needs a variable of type object,
            // hence the copy.
            object swx = iSwApp;
            cmaxx.InitBySolidworks(ref swx);

            // Load catches every failure and returns defaults with empty strings, so an absent or
            // broken settings file does not stop the connection.
            Settings = MXSettings.Load();

            foreach (int docType in menuDocTypes)
            {
                iSwApp.AddMenuItem2(docType, addinID, DriveMenuItem, -1, "DriveTables", "", "Designtabellen der Komponenten aus den Baugruppen steuern");
                iSwApp.AddMenuItem2(docType, addinID, ShowMenuItem, -1, "ShowTable", "", "Designtabelle des aktiven Dokuments zum Bearbeiten öffnen");
            }

            ((SldWorks)iSwApp).DocumentLoadNotify2 += OnDocLoad;
            // Documents open before the add-in loaded get their handlers here; later ones come
            // through OnDocLoad.
            AttachEventsToAllDocuments();
            return true;
        }

        public bool DisconnectFromSW()
        {
            foreach (int docType in menuDocTypes)
            {
                iSwApp.RemoveMenu(docType, DriveMenuItem, "DriveTables");
                iSwApp.RemoveMenu(docType, ShowMenuItem, "ShowTable");
            }

            ((SldWorks)iSwApp).DocumentLoadNotify2 -= OnDocLoad;
            // Iterates over a copy because each handler's detach calls DetachModelEventHandler,
            // which removes its entry, and changing a Hashtable while enumerating it throws.
            foreach (DocumentEventHandler docHandler in new ArrayList(openDocs.Values))
            {
                docHandler.DetachEventHandlers();
            }

            cmaxx.Dispose();
            engine = null;
            iSwApp = null;
            GC.Collect();
            return true;
        }

        /// <summary>
        /// Menu callback: drives the design tables of the active document.
        /// </summary>
        public void DriveTables()
        {
            engine.ProcessActiveDoc();
        }

        /// <summary>
        /// Menu callback: opens the design table of the active document.
        /// </summary>
        public void ShowTable()
        {
            engine.ShowCurrentTable();
        }

        private int OnDocLoad(string docTitle, string docPath)
        {
            // Rescans every open document instead of using the title and path; those already in
            // openDocs are skipped, so each document gets one handler.
            AttachEventsToAllDocuments();
            return 0;
        }

        private void AttachEventsToAllDocuments()
        {
            ModelDoc2 modDoc = (ModelDoc2)iSwApp.GetFirstDocument();
            while (modDoc != null)
            {
                if (!openDocs.Contains(modDoc))
                {
                    AttachModelDocEventHandler(modDoc);
                }
                modDoc = (ModelDoc2)modDoc.GetNext();
            }
        }

        private void AttachModelDocEventHandler(ModelDoc2 modDoc)
        {
            DocumentEventHandler docHandler;
            switch ((swDocumentTypes_e)modDoc.GetType())
            {
                case swDocumentTypes_e.swDocPART:
                    docHandler = new PartEventHandler(modDoc, this);
                    break;
                case swDocumentTypes_e.swDocASSEMBLY:
                    docHandler = new AssemblyEventHandler(modDoc, this);
                    break;
                case swDocumentTypes_e.swDocDRAWING:
                    docHandler = new DrawingEventHandler(modDoc, this);
                    break;
                // Other document types get no handler and are not tracked, so IsOpenedDoc is false
                // for them.
                default:
                    return;
            }
            docHandler.AttachEventHandlers();
            // A second Add for the same document would throw; the Contains check in
            // AttachEventsToAllDocuments keeps that from happening.
            openDocs.Add(modDoc, docHandler);
        }

        /// <summary>
        /// Called by a document's handler when it detaches, so the document no longer counts as
        /// open.
        /// </summary>
        internal void DetachModelEventHandler(ModelDoc2 modDoc)
        {
            openDocs.Remove(modDoc);
        }

        internal bool IsOpenedDoc(ModelDoc2 doc)
        {
            // The null check comes first because Hashtable.Contains throws on a null key.
            return doc != null && openDocs.Contains(doc);
        }

        /// <summary>
        /// Registers the add-in with SolidWorks when the assembly is registered for COM.
        /// </summary>
        [ComRegisterFunction]
        public static void RegisterFunction(Type t)
        {
            // t.GUID comes from the Guid attribute on this class, so the key name matches the
            // add-in's COM class id.
            RegistryKey addinKey = Registry.LocalMachine.CreateSubKey("SOFTWARE\\SolidWorks\\Addins\\{" + t.GUID.ToString() + "}");
            addinKey.SetValue(null, 0);
            addinKey.SetValue("Title", "MXTableDrive");
            addinKey.SetValue("Description", "Steuert die Designtabellen der Komponenten aus den Baugruppen");
        }

        [ComUnregisterFunction]
        public static void UnregisterFunction(Type t)
        {
            // Passing false makes a missing key no error, so unregistering twice does not throw.
            Registry.LocalMachine.DeleteSubKey("SOFTWARE\\SolidWorks\\Addins\\{" + t.GUID.ToString() + "}", false);
        }
    }
}
