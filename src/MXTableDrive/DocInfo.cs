/*
 * Models each visited file as a DocInfo whose configurations are CompInfo nodes. Each node points
 * to the CompInfo of the matching configuration in the parent document, so the nodes form a
 * configuration tree that mirrors the assembly. Each node also carries the dimension entries and
 * table variables read for its configuration.
 */
using System;
using System.Collections.Generic;

using SolidWorks.Interop.sldworks;

namespace MXTableDrive
{
    class EntryDictionary : Dictionary<string, MXEngine.TableEntry>
    {
    }


    class DocInfo
    {
        public DocInfo parent = null;

        public Dictionary<string, CompInfo> configurations = new Dictionary<string, CompInfo>();

        public String filename = "";
        public bool isActive = false;

        public class CompInfo
        {

            String nm;
            CompInfo parent;
            public String fn;
            public EntryDictionary values = new EntryDictionary();
            private Dictionary<string, TableVariable> variables = new Dictionary<string, TableVariable>();

            public String Name
            {
                get { return nm; }
                set { nm = value; }
            }

            public CompInfo Parent
            {
                get { return parent; }
                set { parent = value; }
            }

            public EntryDictionary Values
            {
                get { return values; }
                set { values = value; }
            }

            internal Dictionary<string, TableVariable> Variables
            {
                get { return variables; }
                set { variables = value; }
            }
        }

        /// <summary>
        /// A second call with an existing name is ignored, so the first parent link stays. The link
        /// is looked up in the parent DocInfo, so that parent must already hold parentConf; an
        /// empty or unknown parentConf gives a null link. fn copies filename at call time, so
        /// filename must be set first.
        /// </summary>
        internal void AddConfig(String conf, String parentConf)
        {
            if (!configurations.ContainsKey(conf))
            {
                CompInfo ci = new CompInfo();
                ci.Name = conf;
                if (parent != null)
                {
                    ci.Parent = parent.GetConfig(parentConf);
                }
                else
                {
                    ci.Parent = null;
                }
                ci.fn = filename;
                configurations.Add(conf, ci);
            }
        }

        internal CompInfo GetConfig(String config)
        {
            if (config.Length == 0)
            {
                return null;
            }
            if (configurations.ContainsKey(config))
            {
                return configurations[config];
            }
            return null;
        }
    }
}
