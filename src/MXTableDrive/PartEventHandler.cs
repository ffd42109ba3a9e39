using SolidWorks.Interop.sldworks;

namespace MXTableDrive
{
    /// <summary>
    /// Event-Handler eines Teils
    /// </summary>
    public class PartEventHandler : DocumentEventHandler
    {
        private PartDoc doc;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="modDoc">Pointer to the model document causing this event</param>
        /// <param name="addin">Pointer to the currently loaded Add-in</param>
        public PartEventHandler(ModelDoc2 modDoc, MXTableDriver addin) : base(modDoc, addin)
        {
            // The cast throws InvalidCastException if the document is not a part, so only part
            // documents can be passed here.
            doc = (PartDoc)document;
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
            // Calls the virtual detach, so a subclass override runs here. The return value 0 is
            // passed back to the caller.
            DetachEventHandlers();
            return 0;
        }
    }
}
