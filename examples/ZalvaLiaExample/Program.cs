using System;
using Interop.ZalvaLia;

namespace ZalvaLiaExample
{
    /// <summary>
    /// Example of the wrapper library Interop.ZalvaLia on the stand-in server from stubs/ZalvaLia:
    /// for each path on the command line it asks for ident, version and type, reserves and frees the
    /// file, and keeps the answer in a field container.
    /// </summary>
    class Program
    {
        static void Main(string[] args)
        {
            ICQuavavia server = new ICQuavavia();
            server.SetObject(new ZalvaLia.CQuavavia());
            foreach (string path in args)
            {
                string ident = "", version = "", type = "";
                int result = 1, origFlag = 0;
                server.FilePathToIdentVersionType(path, "", ref ident, ref version, ref type, ref result);
                Console.WriteLine("{0}: Ergebnis {1}, Ident '{2}', Version '{3}', Typ '{4}'", path, result, ident, version, type);

                server.TogReserve(path);
                server.SetReserved(ident, version, type, 0, ref origFlag);
                Console.WriteLine("  Reservierung nach TogReserve: {0}, mit SetReserved wieder freigegeben", origFlag);

                IZVSCONT cont = server.CreateZvsCont();
                cont["IDENT"] = ident;
                cont["version"] = version;
                cont["FILENAME"] = path;
                Console.WriteLine("  Felder: IDENT '{0}', VERSION '{1}', FILENAME '{2}', GIBTESNICHT '{3}'", cont["ident"], cont["VERSION"], cont["FileName"], cont["GIBTESNICHT"]);
            }
        }
    }
}
