using Interop.ZalvaLia;
using Xunit;

namespace MXTableDrive.Tests
{
    /// <summary>
    /// The late-bound wrapper library on the ZalvaLia stand-in, and without a server.
    /// </summary>
    public class ZalvaLiaTests
    {
        [Fact]
        public void WrapperCallsReachTheServerHandedIn()
        {
            ICQuavavia server = new ICQuavavia();
            server.SetObject(new ZalvaLia.CQuavavia());
            string ident = "", version = "", type = "";
            int result = 1, origFlag = 0;

            // The name 4711_02.SLDDRW splits at the underscore and the dot into ident 4711,
            // version 02 and type SLDDRW.
            server.FilePathToIdentVersionType("/pdm/4711_02.SLDDRW", "", ref ident, ref version, ref type, ref result);
            Assert.Equal(new[] { "4711", "02", "SLDDRW" }, new[] { ident, version, type });
            Assert.Equal(0, result);
            server.TogReserve("/pdm/4711_02.SLDDRW");
            // TogReserve set the flag to 1, and clearing it hands back that former 1.
            server.SetReserved(ident, version, type, 0, ref origFlag);
            Assert.Equal(1, origFlag);

            // A name with no underscore gives result 1.
            server.FilePathToIdentVersionType("Tisch.SLDASM", "", ref ident, ref version, ref type, ref result);
            Assert.Equal(1, result);

            IZVSCONT cont = server.CreateZvsCont();
            cont["ident"] = "4711";
            // Writing a field name that the container lacks is dropped, and reading it gives an
            // empty string.
            cont["GIBTESNICHT"] = "x";
            Assert.Equal("4711", cont["IDENT"]);
            Assert.Equal("", cont["GIBTESNICHT"]);

            // A container of another layout, as a query of another type returns, reads by its own names.
            IZVSCONT other = new IZVSCONT();
            // IDENT sits at index 1 in this layout, so the wrapper has to look names up in each
            // container. Writes here leave the first container's IDENT unchanged.
            other.SetObject(new OtherLayout());
            other["name"] = "Tisch";
            Assert.Equal("0815", other["IDENT"]);
            Assert.Equal("Tisch", other["NAME"]);
            Assert.Equal("4711", cont["IDENT"]);
        }

        /// <summary>
        /// This class imitates a container through the same four late-bound methods, with NAME and
        /// IDENT in swapped order.
        /// </summary>
        public class OtherLayout
        {
            private string[] names = { "NAME", "IDENT" };
            private string[] values = { "", "0815" };

            public int GetFieldCount() { return names.Length; }
            public string GetInternalFieldName(int index) { return names[index]; }
            public string get_Field(int idx) { return values[idx]; }
            public void set_Field(int idx, string pVal) { values[idx] = pVal; }
        }

        [Fact]
        public void WrapperWithoutServerIsInvalidAndLeavesArgumentsAlone()
        {
            ICQuavavia server = new ICQuavavia();
            string ident = "-", version = "-", type = "-";
            int result = 7;

            Assert.False(server.IsValid());
            // Without a server, calls leave ref arguments unchanged, CreateZvsCont gives null and
            // CreateWorkspace gives a nonzero result.
            server.FilePathToIdentVersionType("/pdm/4711_02.SLDDRW", "", ref ident, ref version, ref type, ref result);
            Assert.Equal(7, result);
            Assert.Null(server.CreateZvsCont());
            Assert.NotEqual(0, server.CreateWorkspace("WS1", "/tmp/ws1"));

            server.SetObject(null);
            Assert.False(server.IsValid());
            IZVSCONT empty = new IZVSCONT();
            // Handing in null still leaves the wrapper invalid, and its fields read as empty.
            empty.SetObject(null);
            Assert.False(empty.IsValid());
            Assert.Equal("", empty["IDENT"]);
        }
    }
}
