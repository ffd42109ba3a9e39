using System;
using System.Collections.Generic;

using SolidWorks.Interop.sldworks;
using SolidWorks.Interop.swconst;

namespace MXTableDrive
{
    partial class MXEngine
    {
        /// <summary>
        /// Processes one document in one configuration, an empty configName meaning the active one,
        /// and each file and configuration once per run. A design table gets the values of the
        /// enclosing configurations, its row is read into nv and written back where a variable
        /// changed, and the model is updated, rebuilt and saved. The document's own dimensions
        /// then go into nv for the components below, which an assembly processes top-down.
        /// </summary>
        private void ProcessDoc(IModelDoc2 doc, ref EntryDictionary nv, ref Dictionary<string, TableVariable> asmVariables, string configName)
        {
            if (configName.Length == 0)
            {
                configName = (doc.GetActiveConfiguration() as IConfiguration).Name;
            }
            string filename = doc.GetPathName();
            string item = filename + "_" + configName;
            if (mProcessedItems.Contains(item))
            {
                return;
            }
            mProcessedItems.Add(item);
            Trc("ProcessDoc", item);
            doc.ShowConfiguration2(configName);

            DocInfo docInfo = null;
            DocInfo.CompInfo compInfo = null;
            GetDocInfo(filename, configName, ref docInfo, ref compInfo);
            if (compInfo != null)
            {
                if (nv == null)
                {
                    nv = compInfo.Values;
                }
                if (asmVariables == null)
                {
                    asmVariables = compInfo.Variables;
                }
            }
            if (nv == null)
            {
                nv = new EntryDictionary();
            }

            IDesignTable designTable = FindDesignTable(ref doc);
            if (designTable != null)
            {
                GetWorksheet(designTable);
                asmVariables = FetchTableVariables(doc, ref designTable, doc.GetTitle());
                if (compInfo != null)
                {
                    compInfo.Variables = asmVariables;
                }
                bool changed = InsertValuesInTable(ref designTable, ref compInfo);
                FetchTableValues(configName, doc, ref designTable, ref nv);
                if (changed)
                {
                    SetTableValues(nv, asmVariables, designTable);
                }
                designTable.UpdateTable((int)(swDesignTableUpdateOptions_e.swDesignTableUpdateDimensions | swDesignTableUpdateOptions_e.swDesignTableUpdateExcel), true);
                doc.ForceRebuild3(false);
                doc.Save();
            }

            mAddin.FeatTraverse.Traverse(doc, new FeatureTraverser.WorkFeature(trcFeature), false, ref nv);

            if (doc.GetType() == (int)swDocumentTypes_e.swDocASSEMBLY)
            {
                object children = (doc.GetActiveConfiguration() as IConfiguration).IGetRootComponent2().GetChildren();
                if (children != null)
                {
                    foreach (Component2 comp in (object[])children)
                    {
                        DocInfo compDoc = null;
                        DocInfo.CompInfo compCompInfo = null;
                        GetDocInfo(comp.GetPathName(), comp.ReferencedConfiguration, ref compDoc, ref compCompInfo);
                        ProcessComponent(comp, ref compCompInfo);
                    }
                }
            }
        }
    }
}
