/*
 * Add-in component that passes the SolidWorks application and add-in handles on to its base class.
 */
using SolidWorks.Interop.sldworks;
using SolidWorks.Interop.swconst;

namespace MXTableDrive
{
    class DimensionTraverser : MXBaseClass
    {
        public DimensionTraverser(ISldWorks swx, MXTableDriver addin)
            :
            base(swx, addin)
        {
        }
    }
}
