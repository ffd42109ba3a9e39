/*
 * Walks a SolidWorks model's feature tree and hands each feature to a callback supplied by the
 * caller; the base class holds the SolidWorks application and add-in references for subclasses.
 * Traverse visits the top-level features in tree order and, when asked, visits each feature's
 * direct subfeatures right after it, passing the same userdata by reference to every call.
 */
using SolidWorks.Interop.sldworks;
using SolidWorks.Interop.swconst;


namespace MXTableDrive
{
    class MXBaseClass
    {
        protected ISldWorks mSwx;       // uns. Solidworks Objekt
        protected MXTableDriver mAddin; // Referenz auf das Addin

        public MXBaseClass(ISldWorks swx, MXTableDriver addin)
        {
            mSwx = swx; mAddin = addin;
        }

    }

    class FeatureTraverser : MXBaseClass
    {
        // Behandlungsroutine fuer das Feature
        public delegate bool WorkFeature(IFeature f, bool isSubFeature, ref EntryDictionary userdata);

        public FeatureTraverser(ISldWorks swx, MXTableDriver addin): base(swx, addin)
        {
        }

        // Feature-Baum abarbeiten
        public void Traverse(IModelDoc2 doc, WorkFeature process, bool includeSubfeatures, ref EntryDictionary userdata)
        {
            if (doc == null)
                return;
            if (process == null)
                return;
            // A false return from process on a top-level feature ends the whole walk before that
            // feature's subfeatures are visited.
            IFeature f = doc.FirstFeature() as IFeature;
            while (f != null)
            {
                MXEngine.Trc(f.Name, f.GetTypeName2());
                    if(!process(f, false, ref userdata))
                        break;
 
                // Only direct subfeatures are visited. A false return here ends just this
                // feature's subfeature list, and the walk goes on with the next top-level feature.
                if (includeSubfeatures)
                {
                    IFeature subfeature = f.GetFirstSubFeature() as IFeature;
                    while (subfeature != null)
                    {
                        if (!process(subfeature, true, ref userdata))
                            break;
                        subfeature = subfeature.GetNextSubFeature() as IFeature;
                    }
                }
                f = f.GetNextFeature() as IFeature;
            }
        }
    }
}
