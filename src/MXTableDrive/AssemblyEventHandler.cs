using SolidWorks.Interop.sldworks;

namespace MXTableDrive
{
    /// <summary>
    /// Event-Handler einer Baugruppenteildatei.
    /// </summary>
    public class AssemblyEventHandler : DocumentEventHandler
    {
        private AssemblyDoc doc;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="modDoc">Model document bezogen auf dieses Event</param>
        /// <param name="addin">Pointer to the currently loaded Add-in</param>
        public AssemblyEventHandler(ModelDoc2 modDoc, MXTableDriver addin) : base(modDoc, addin)
        {
            // The cast throws InvalidCastException if the document is not an assembly, so only
            // assembly documents can be passed here.
            doc = (AssemblyDoc)document;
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
