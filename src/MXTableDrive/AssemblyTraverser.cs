/*
 * Walks the component tree of an assembly's active configuration depth-first, calling a
 * WorkComponent delegate on each component with its parent and passing null as the root's parent.
 * The parentsFirst flag picks pre-order or post-order. Children are keyed by path and referenced
 * configuration in a list cleared at each call's start.
 */
using SolidWorks.Interop.sldworks;
using System.Collections.Generic;

namespace MXTableDrive
{
    /// <summary>
    /// Traverses an assembly and runs a delegate on each component.
    /// Prevents revisiting the same component.
    /// </summary>
    class AssemblyTraverser : MXBaseClass
    {
        private List<string> finished = new List<string>();
        public AssemblyTraverser(ISldWorks swx, MXTableDriver addin) : base(swx, addin) { }

        public void TraverseComponents(ref IAssemblyDoc asm, WorkComponent process, bool parentsFirst)
        {
            finished.Clear();
            if (asm == null) { return; }
            var imdl = asm as IModelDoc2;
            if (imdl == null) { return; }
            var cfg = imdl.GetActiveConfiguration() as IConfiguration;
            var root = cfg.IGetRootComponent2();
            // The root is never added to the finished list, so it is processed exactly once,
            // outside the recursion.
            if (parentsFirst) { process(root, null); }
            TraverseChildrenOf(root, process, parentsFirst);
            if (!parentsFirst) { process(root, null); }
        }

        /// <summary>
        /// The traversal ignores the returned bool, so returning false neither stops nor prunes the
        /// walk.
        /// </summary>
        public delegate bool WorkComponent(Component2 c, Component2 parent);

        private void TraverseChildrenOf(Component2 parent, WorkComponent process, bool parentsFirst)
        {
            var ret = parent.GetChildren();
            if (ret == null) { return; }
            var children = (object[])ret;
            foreach (var childObj in children)
            {
                var child = childObj as Component2;
                if (child != null)
                {
                    // For path C:\a.sldprt and configuration Default the key is
                    // C:\a.sldprt_Default; the same file in another configuration is visited
                    // again, while a repeat of the same key is skipped with its subtree.
                    var key = child.GetPathName() + "_" + child.ReferencedConfiguration;
                    if (!finished.Contains(key))
                    {
                        MXEngine.Trc("Traversing", key);
                        finished.Add(key);
                        if (parentsFirst) { process(child, parent); }
                        TraverseChildrenOf(child, process, parentsFirst);
                        if (!parentsFirst) { process(child, parent); }
                    }
                }
            }
        }
    }


}
