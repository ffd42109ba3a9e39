using System;
using System.IO;
using System.Xml.Serialization;

namespace MXTableDrive
{
    /// <summary>
    /// The add-in's settings, read from MXTableDrive.settings.xml beside the add-in assembly.
    /// updatedrawing: empty asks for each drawing, "1" updates without asking, "0" never.
    /// savebymaxxdb: "1" saves drawings through ZalvaLia when the link is valid.
    /// </summary>
    public class MXSettings
    {
        public string updatedrawing = "";
        public string savebymaxxdb = "";

        internal static MXSettings Load()
        {
            string path = Path.Combine(Path.GetDirectoryName(typeof(MXSettings).Assembly.Location), "MXTableDrive.settings.xml");
            try
            {
                using (FileStream file = File.OpenRead(path))
                {
                    return (MXSettings)new XmlSerializer(typeof(MXSettings)).Deserialize(file);
                }
            }
            catch (Exception x)
            {
                MXEngine.Trc("Einstellungen nicht lesbar", x.Message);
                return new MXSettings();
            }
        }
    }
}
