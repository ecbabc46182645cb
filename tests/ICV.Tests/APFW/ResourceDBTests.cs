/*
 * Checks resourceDB against a fresh database. A Text and an RGB record are inserted under one
 * name. The text is read back by name, a missing name falls back to a default, and a forward match
 * on the name finds both records. WpfFactAttribute reports the test as skipped under Mono.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Lorvolin.PRIVATRA.ICV.APFW.Resource;
using Xunit;

namespace ICV.Tests.APFW
{
    /// <summary>
    /// A test that needs WPF assemblies: resourceDB's vtable names WPF types (BitmapFrame,
    /// System.Windows.Media.Color), which Mono does not have, so under Mono it is reported as skipped.
    /// </summary>
    public sealed class WpfFactAttribute : FactAttribute
    {
        public WpfFactAttribute()
        {
            // The type Mono.Runtime exists only on the Mono runtime, so the test runs on .NET
            // Framework and is skipped on Mono.
            if (Type.GetType("Mono.Runtime") != null)
            {
                Skip = "resourceDB cannot be loaded without WPF (PresentationCore), which Mono lacks.";
            }
        }
    }

    public class ResourceDBTests
    {
        [WpfFact]
        public void TextIsLookedUpByKindAndNameAndFoundByForwardMatch()
        {
            // A unique name per run keeps runs from sharing a database file.
            string name = "ICVTests_" + Guid.NewGuid().ToString("N");
            var db = new resourceDB(true, name);
            try
            {
                Assert.True(db.Open("en-US"), db.ErrorMessage);
                // The spaces around the text are there to check that GetString returns it trimmed.
                var text = new ResourceRecordInfo(DataKind.Text, "IDS_APPNAME", " AVViewer ");
                var color = new ResourceRecordInfo(DataKind.RGB, "IDS_APPNAME", "#FF0000");
                Assert.True(db.Insert(ref text), db.ErrorMessage);
                Assert.True(db.Insert(ref color), db.ErrorMessage);

                // GetString picks the Text record although an RGB record has the same name.
                Assert.Equal("AVViewer", db.GetString("IDS_APPNAME"));
                // A name with no record gives back the default passed in.
                Assert.Equal("none", db.GetString("IDS_ERR", "none"));
                List<object> found;
                // FORMATCH on "IDS_APP" matches both records, whatever their kind.
                Assert.True(db.GetListData(new List<SearchCondition> { new SearchCondition { pattern = CondPattern.FORMATCH, itemName = "Name", value = "IDS_APP" } }, out found));
                Assert.Equal(2, found.Count);
            }
            finally
            {
                db.Close();
                // Deletes the database file that this run created under the startup path.
                File.Delete(Path.Combine(System.Windows.Forms.Application.StartupPath, name + ".db"));
            }
        }
    }
}
