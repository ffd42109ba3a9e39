using System;
using System.IO;
using System.Linq;
using MXTableDrive;
using SolidWorks.Interop.sldworks;
using Xunit;

namespace MXTableDrive.Tests
{
    /// <summary>
    /// The add-in as the host example drives it: loaded into the SolidWorks stand-in, its menu
    /// commands run through their callbacks, on a copy of the sample model.
    /// </summary>
    public class AddinTests : IDisposable
    {
        /// <summary>
        /// Menu captions that RunMenuItem looks up. It returns false once the add-in has removed
        /// the command.
        /// </summary>
        private const string Drive = "Designtabellen steuern";
        private const string Show = "Designtabelle anzeigen";
        /// <summary>
        /// Every copied file gets this write time, and Saved treats any other time as a save.
        /// </summary>
        private static readonly DateTime Old = new DateTime(2000, 1, 1);

        /// <summary>
        /// A fresh random directory for each test instance keeps one test's saves out of another's
        /// copies.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        private readonly SldWorks app = new SldWorks();
        private readonly MXTableDriver addin = new MXTableDriver();

        public AddinTests()
        {
            Directory.CreateDirectory(dir);
            foreach (string file in Directory.GetFiles(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "model")))
            {
                File.Copy(file, Path.Combine(dir, Path.GetFileName(file)));
                // Files a test writes itself with WriteAllText keep the current time, so Saved
                // would count them as saved.
                File.SetLastWriteTime(Path.Combine(dir, Path.GetFileName(file)), Old);
            }
        }

        public void Dispose()
        {
            // A test leaves a drawing read-only if it fails before the add-in clears the flag, so
            // every attribute is reset before the recursive delete.
            foreach (string file in Directory.GetFiles(dir))
                File.SetAttributes(file, FileAttributes.Normal);
            Directory.Delete(dir, true);
        }

        private string PathOf(string name)
        {
            return Path.Combine(dir, name);
        }

        private ModelDoc2 Open(string name)
        {
            int errs = 0, warns = 0;
            return app.OpenDoc6(PathOf(name), 0, 0, "", ref errs, ref warns);
        }

        /// <summary>
        /// The setting is assigned after ConnectToSW because the add-in's settings are empty right
        /// after connecting, as the first test checks.
        /// </summary>
        private void Connect(string updatedrawing)
        {
            addin.ConnectToSW(app, 1);
            addin.Settings.updatedrawing = updatedrawing;
        }

        private bool Saved(string name)
        {
            return File.GetLastWriteTime(PathOf(name)) != Old;
        }

        [Fact]
        public void LoadAddsCommandsAndTracksDocumentsUnloadRemovesThem()
        {
            // The part is opened before the add-in loads, so a tracked part shows that connecting
            // picks up documents that are already open.
            ModelDoc2 part = Open("Bein.SLDPRT");
            addin.ConnectToSW(app, 1);

            Assert.Equal("", addin.Settings.updatedrawing);
            Assert.Equal("", addin.Settings.savebymaxxdb);
            Assert.False(addin.cmaxx.IsValid());
            Assert.True(addin.IsOpenedDoc(part));
            Assert.True(app.RunMenuItem(Show));

            addin.DisconnectFromSW();
            Assert.False(addin.IsOpenedDoc(part));
            // After unloading, both captions are no longer found, so their commands were removed.
            Assert.False(app.RunMenuItem(Show));
            Assert.False(app.RunMenuItem(Drive));
        }

        [Fact]
        public void DocumentsOpenedLaterAreTrackedUntilTheyClose()
        {
            Connect("0");
            ModelDoc2 part = Open("Platte.SLDPRT");
            Assert.True(addin.IsOpenedDoc(part));

            app.QuitDoc(part.GetPathName());
            Assert.False(addin.IsOpenedDoc(part));
            // A null document is never reported as opened.
            Assert.False(addin.IsOpenedDoc(null));
        }

        [Fact]
        public void DriveWritesEnclosingValuesIntoComponentTablesOuterWins()
        {
            Open("Tisch.SLDASM");
            Connect("0");
            Assert.True(app.RunMenuItem(Drive));

            string[] leg = File.ReadAllLines(PathOf("Bein.SLDPRT"));
            // Hoehe comes from Gestell and Tisch alike; Staerke is 30 in Gestell, 40 in Tisch.
            Assert.Contains("name Hoehe =Tabelle1!$B$2 750", leg);
            // Staerke is 30 in Gestell and 40 in Tisch, and the part gets 40. The outer assembly
            // wins because its value is applied to the part.
            Assert.Contains("name Staerke =Tabelle1!$C$2 40", leg);
            Assert.Contains("row Standard 750 40", leg);
            // Only the Standard row changes. The Kurz row and Kurz's dimension keep their old
            // values.
            Assert.Contains("row Kurz 400 30", leg);
            Assert.Contains("dimension Hoehe Standard=750 Kurz=400", leg);
            Assert.Contains("row Standard 750", File.ReadAllLines(PathOf("Gestell.SLDASM")));
            // Platte is lightweight in Tisch and is resolved to be processed.
            Assert.Contains("name Breite =Tabelle1!$B$2 1200", File.ReadAllLines(PathOf("Platte.SLDPRT")));
            // Tisch has no design table and is not saved, but reopened and active.
            Assert.False(Saved("Tisch.SLDASM"));
            // The root assembly is reopened as the only open document.
            ModelDoc2 root = (ModelDoc2)app.ActiveDoc;
            Assert.Equal(PathOf("Tisch.SLDASM"), root.GetPathName());
            Assert.True(addin.IsOpenedDoc(root));
            Assert.Same(root, app.GetFirstDocument());
            Assert.Null(root.GetNext());
        }

        [Fact]
        public void DimensionNamesMatchWithoutCaseAndNumberedNamesAreIgnored()
        {
            // Rahmen drives Laenge=5 and D1=9 into its component's configuration B.
            File.WriteAllText(PathOf("Rahmen.SLDASM"), "configuration A\nfeature Skizze1\ndimension Laenge A=5\ndimension D1 A=9\ncomponent Teil.SLDPRT B resolved\n");
            File.WriteAllText(PathOf("Teil.SLDPRT"), "configuration B\nfeature Skizze1\ndimension Laenge B=1\ndimension D1 B=2\ntable LAENGE@skizze1 D1@Skizze1\nrow B 1 2\nname laenge =T!$A$1 1\nname d1 =T!$B$1 2\n");
            Open("Rahmen.SLDASM");
            Connect("0");
            app.RunMenuItem(Drive);

            string[] part = File.ReadAllLines(PathOf("Teil.SLDPRT"));
            // LAENGE@skizze1 matches the assembly's Laenge despite the case difference, so it
            // becomes 5. D1 stays 2 and is not set to 9 because numbered names are skipped.
            Assert.Contains("name laenge =T!$A$1 5", part);
            Assert.Contains("name d1 =T!$B$1 2", part);
            Assert.Contains("row B 5 2", part);
            Assert.Contains("dimension Laenge B=5", part);
        }

        [Fact]
        public void PartAloneIsProcessedAndNoEarlierRootIsReopened()
        {
            Open("Tisch.SLDASM");
            Connect("0");
            app.RunMenuItem(Drive);
            // The part's time is reset so that only the second run's save is detected.
            File.SetLastWriteTime(PathOf("Bein.SLDPRT"), Old);

            ModelDoc2 part = Open("Bein.SLDPRT");
            app.RunMenuItem(Drive);
            Assert.True(Saved("Bein.SLDPRT"));
            // After processing the part alone, the part stays active and Tisch, opened earlier, is
            // not reopened.
            Assert.Same(part, app.ActiveDoc);
        }

        [Fact]
        public void WithoutActiveDocumentNothingHappens()
        {
            // With no document open, both commands still report success but nothing is saved.
            Connect("1");
            Assert.True(app.RunMenuItem(Drive));
            Assert.True(app.RunMenuItem(Show));
            Assert.DoesNotContain(Directory.GetFiles(dir), f => Saved(Path.GetFileName(f)));
        }

        [Fact]
        public void DrawingsFollowTheSetting()
        {
            Open("Tisch.SLDASM");
            Connect("0");
            app.RunMenuItem(Drive);
            // With updatedrawing "0", neither drawing is touched.
            Assert.False(Saved("Bein.SLDDRW"));
            Assert.False(Saved("Platte.SLDDRW"));

            Open("Tisch.SLDASM");
            addin.Settings.updatedrawing = "1";
            // The ZalvaLia link is not valid here, so the setting falls back to saving directly.
            addin.Settings.savebymaxxdb = "1";
            // The read-only flag on the drawing is cleared by the run, which then saves the
            // drawing.
            File.SetAttributes(PathOf("Bein.SLDDRW"), FileAttributes.ReadOnly);
            app.RunMenuItem(Drive);
            Assert.True(Saved("Bein.SLDDRW"));
            Assert.True(Saved("Platte.SLDDRW"));
            Assert.Equal(FileAttributes.Normal, File.GetAttributes(PathOf("Bein.SLDDRW")));
            // The saved drawing still holds both of its sheets.
            Assert.Equal(new[] { "sheet Blatt1", "sheet Blatt2" }, File.ReadAllLines(PathOf("Bein.SLDDRW")));
        }

        [Fact]
        public void ShowOpensTheActiveDocumentsTable()
        {
            ModelDoc2 part = Open("Bein.SLDPRT");
            Connect("0");
            IDesignTable table = (IDesignTable)part.GetDesignTable();
            // The table only becomes active when the Show command runs.
            Assert.False(table.IsActive());

            app.RunMenuItem(Show);
            Assert.True(table.IsActive());
            Assert.NotNull(table.Worksheet);
        }
    }
}
