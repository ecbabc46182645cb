/*
 * Points the resource texts at a throwaway database and fakes the data container so the "DUI"
 * classify tag requires a case file number. It then checks that the dialog's OK button stays off
 * until a non-blank number is typed. A database holding three case-file-number texts is written
 * under a unique app name, and ICVResource is switched to that name. The view model reads the tag
 * list and number rules from the fake through FEUICommonData.dataContainer. Everything shared is
 * restored and the database file deleted in the finally block.
 */
using System;
using System.Collections.Generic;
using System.IO;
using ICV.Tests.APFW;
using Lorvolin.PRIVATRA.ICV.APFW.Resource;
using Lorvolin.PRIVATRA.ICV.APL.UI.ViewModel;
using Lorvolin.PRIVATRA.ICV.FE;
using Lorvolin.PRIVATRA.ICV.FESDK;
using Lorvolin.PRIVATRA.ICV.SDK;
using Xunit;

namespace ICV.Tests.UI
{
    public class ClassifyDialogViewModelTests
    {
        [WpfFact]
        public void AnEmptyRequiredCaseFileNumberKeepsOkDisabledUntilOneIsTyped()
        {
            // The dialog tells "required" from "another number is in use" by the resource texts.
            string name = "ICVTests_" + Guid.NewGuid().ToString("N");
            // The GUID in "N" form makes the database name unique, so runs never share a file; the
            // finally block deletes it as name + ".en-US.db" in the startup path.
            var db = new resourceDB(name);
            Assert.True(db.Open("en-US"), db.ErrorMessage);
            foreach (var text in new Dictionary<string, string>
            {
                { "ArchiveClassifyDialog.CaseFileNumber.Required", "Required" },
                { "ArchiveClassifyDialog.CaseFileNumber.OhterUsed", "Other number in use" },
                { "ArchiveClassifyDialog.CaseFileNumber.NoMore", "No more numbers" },
            })
            {
                var record = new ResourceRecordInfo(DataKind.Text, text.Key, text.Value);
                // Insert takes the record by ref; the database's own error text becomes the
                // assertion message.
                Assert.True(db.Insert(ref record), db.ErrorMessage);
            }
            db.Close();
            string appName = ICVResource._AppName;
            try
            {
                ICVResource._AppName = name;
                // Going to ja-JP and back makes the last call a change of language made while
                // _AppName names the test database.
                ICVResource.ChangeLanguage("ja-JP");
                ICVResource.ChangeLanguage("en-US");
                // Only these two getters are answered. Every other IDataContainer member returns
                // the default of its type. The one rule ties "DUI" to req "y", which makes the
                // number required.
                var data = new InterfaceFake<IDataContainer>()
                    .On("get_ClassifyTags", a => new ClassifyTagList { "DUI" })
                    .On("get_CFNRules", a => new CFNRule
                    {
                        HashBlock = new[] { new Info { clsname = "DUI", CFN = new CFN { req = "y", Format = "", Example = "", Description = "" } } }
                    });
                // This is static shared state, so the finally block sets it back to null.
                FEUICommonData.dataContainer = data.Instance;

                var vm = new ArchiveClassifyDialogViewModel();
                vm.Mode = ArchiveClassifyDialogViewModel.EditMode.AddClassify;
                vm.Classify = new Lorvolin.PRIVATRA.ICV.COMMON.Classify(DateTime.Now, "DUI", "", "", "");
                vm.NumberList = new Dictionary<string, string>();
                vm.CaseFileNoEntryMax = 10;
                // The tag is chosen before SetInitialData, so the initial state already reflects
                // the required rule; with no number typed yet, OK is off.
                vm.ChangedClassifyTagCommand.Execute("DUI");
                vm.SetInitialData();
                Assert.False(vm.IsEnabledOKButton);

                // A number made only of spaces still counts as missing.
                vm.InputCaseFileNumber = "   ";
                Assert.False(vm.IsEnabledOKButton);

                vm.InputCaseFileNumber = "2025-001";
                Assert.True(vm.IsEnabledOKButton);
            }
            finally
            {
                // The old _AppName is restored, and the same language round trip reloads its
                // texts.
                FEUICommonData.dataContainer = null;
                ICVResource._AppName = appName;
                ICVResource.ChangeLanguage("ja-JP");
                ICVResource.ChangeLanguage("en-US");
                File.Delete(Path.Combine(System.Windows.Forms.Application.StartupPath, name + ".en-US.db"));
            }
        }
    }
}
