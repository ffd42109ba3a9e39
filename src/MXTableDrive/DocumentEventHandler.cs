using System;
using SolidWorks.Interop.sldworks;
using System.Collections.Generic;
using System.Collections;

namespace MXTableDrive
{
    /// <summary>
    /// Umgebung für einen Event-Handler einer einzelnen Teildatei.
    /// Quasi-abstrakte Basisklasse.
    /// </summary>
    public class DocumentEventHandler
    {
        protected ISldWorks iSwApp;
        protected ModelDoc2 document;
        protected MXTableDriver userAddin;

        /// <summary>
        /// Maps each connected model view to its DocView, so every view is attached only once.
        /// </summary>
        protected Hashtable openModelViews;

        /// <summary>
        /// Title and FilePath start as empty strings and are never null unless a caller sets them
        /// to null.
        /// </summary>
        public string Title
        {
            get { return mTitle; }
            set { mTitle = value; }
        }

        public string FilePath
        {
            get { return mFilePath; }
            set { mFilePath = value; }
        }

        private string mTitle = "";
        private string mFilePath = "";

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="modDoc">Pointer to the model document causing this event</param>
        /// <param name="addin">Pointer to the currently loaded Add-in</param>
        public DocumentEventHandler(ModelDoc2 modDoc, MXTableDriver addin)
        {
            document = modDoc;
            userAddin = addin;
            // The addin must already expose SwApp here; a null addin fails at this line.
            iSwApp = userAddin.SwApp;
            openModelViews = new Hashtable();
        }

        /// <summary>
        /// Registriert die Event-Handler für diese Anwendung
        /// </summary>
        /// <returns>True, Erfolg</returns>
        public virtual bool AttachEventHandlers()
        {
            // The base class connects the model views; subclasses override this to register their
            // document's events and then call it.
            ConnectModelViews();
            return true;
        }

        /// <summary>
        /// Entfernt die Event-Handler für diese Anwendung.
        /// </summary>
        /// <returns>True, Erfolg.</returns>
        public virtual bool DetachEventHandlers()
        {
            DisconnectModelViews();
            userAddin.DetachModelEventHandler(document);
            return true;
        }

        /// <summary>
        /// Verbindet den Bezugspunkt jeder offenen Modellansicht zu dieser Anwendung
        /// </summary>
        /// <returns>True, wenn Erfolg</returns>
        public bool ConnectModelViews()
        {
            /* Connect to existing model view windows */
            IModelView swModView;
            // Walks the document's view chain until GetNext returns null.
            for (swModView = (IModelView)document.GetFirstModelView();
                 swModView != null;
                 swModView = swModView.GetNext())
            {
                // Views that are already connected are skipped, so calling this again only adds
                // new views.
                if (!openModelViews.Contains(swModView))
                {
                    // The DocView is attached and then stored under the view as its key.
                    DocView modView = new DocView(userAddin, swModView, this);
                    /* Verbindet den Beginn des Events */
                    modView.AttachEventHandlers();
                    /* 'swModView' ist der Schlüssel */
                    openModelViews.Add(swModView, modView);
                }
            }
            return true;
        }

        /// <summary>
        /// Entfernt alle Event-Handler für die Modelansichten
        /// </summary>
        /// <returns>True, wenn Erfolg</returns>
        public bool DisconnectModelViews()
        {
            DocView dView;
            // The keys are copied into an array first, because removing entries from a Hashtable
            // while enumerating its Keys invalidates the enumerator.
            object[] modViews = new object[openModelViews.Count];
            openModelViews.Keys.CopyTo(modViews, 0);
            foreach (ModelView swModelView in modViews)
            {
                /* unroot the open model view dispatch class from its events */
                dView = (DocView)openModelViews[swModelView];
                // Each view's handlers are detached before its entry is removed, so no DocView
                // stays attached once it is out of the table.
                dView.DetachEventHandlers();
                openModelViews.Remove(swModelView);
                /* free the open model view dispatch class */
                dView = null;
            }
            return true;
        }

        /// <summary>
        /// Löst den Verbindungspunkt des Events des zu schliessenden Dokumentes
        /// </summary>
        /// <param name="mView">Pointer to the model view that was closed</param>
        /// <returns>True, wenn erfolgreich</returns>
        public bool DetachModelViewEventHandler(ModelView mView)
        {
            // An unknown view is ignored, and the method still returns true.
            if (openModelViews.Contains(mView))
            {
                /* remove the model view from the hashtable */
                openModelViews.Remove(mView);
                mView = null;
            }
            return true;
        }
    }
}
