using SolidWorks.Interop.sldworks;

namespace MXTableDrive
{
    /// <summary>
    /// Event-Handler einer Zeichnung.
    /// </summary>
    public class DrawingEventHandler : DocumentEventHandler
    {

        private DrawingDoc doc;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="modDoc">Model document bezogen auf dieses Event</param>
        /// <param name="addin">Pointer to the currently loaded Add-in</param>
        public DrawingEventHandler(ModelDoc2 modDoc, MXTableDriver addin) : base (modDoc, addin)
        {
            // The cast throws InvalidCastException if the document is not a drawing, so only
            // drawing documents can be passed here.
            doc = (DrawingDoc)document;
        }

        /// <summary>
        /// Registriert OnDestroy am Dokument und verbindet seine Ansichten
        /// </summary>
        public override bool AttachEventHandlers()
        {
            doc.DestroyNotify += OnDestroy;
            return base.AttachEventHandlers();
        }

        /// <summary>
        /// Entfernt OnDestroy und die Ansichten; das Dokument gilt danach nicht mehr als offen
        /// </summary>
        public override bool DetachEventHandlers()
        {
            doc.DestroyNotify -= OnDestroy;
            return base.DetachEventHandlers();
        }

        /// <summary>
        /// Destructor
        /// </summary>
        public int OnDestroy()
        {
            // Uses the virtual DetachEventHandlers, so whatever an override registered is
            // released. The method always returns 0.
            DetachEventHandlers();
            return 0;
        }
    }
}
