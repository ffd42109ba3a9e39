using SolidWorks.Interop.sldworks;

namespace MXTableDrive
{
	/// <summary>
	/// Wraps a single model view. It keeps a back reference to its owning document handler, which
	/// stores it keyed by that view.
	/// </summary>
	public class DocView
    {
		private ISldWorks iSwApp;
		private MXTableDriver userAddin;
		private ModelView mView;

		private DocumentEventHandler parent;


		/// <summary>
		/// Konstruktor
		/// </summary>
		/// <param name="addin">Paket der geladenen SolidWorks-Erweiterung</param>
		/// <param name="mv">Zeiger auf die Ansicht, über welche dieses Event berichtet hat</param>
		/// <param name="doc">Zeiger auf den DocumentEventHandler, der die Ansicht enthält</param>
		public DocView(MXTableDriver addin, IModelView mv, DocumentEventHandler doc)
		{
			this.userAddin = addin;
			// The cast throws InvalidCastException if the object passed in is not a ModelView.
			this.mView = (ModelView)mv;
			this.iSwApp = userAddin.SwApp;
			this.parent = doc;
		}

		/// <summary>
		/// Registriert OnDestroy und OnRepaint an der Ansicht
		/// </summary>
		public bool AttachEventHandlers()
		{
			mView.DestroyNotify2 += OnDestroy;
			mView.RepaintNotify += OnRepaint;
			return true;
		}

		/// <summary>
		/// Entfernt OnDestroy und OnRepaint von der Ansicht
		/// </summary>
		public bool DetachEventHandlers()
		{
			mView.DestroyNotify2 -= OnDestroy;
			mView.RepaintNotify -= OnRepaint;
			return true;
		}

		/// <summary>
		/// Destructor
		/// </summary>
		public int OnDestroy(int destroyType)
		{
			// Always returns 0; nothing is released here.
			return 0;
		}

		/// <summary>
		/// Wird ausgelöst, wenn die Ansicht neu gezeichnet wird.
		/// </summary>
		public int OnRepaint(int repaintType)
		{ 
            // Always returns 0 without doing any work.
            return 0;
        }
	}
}
