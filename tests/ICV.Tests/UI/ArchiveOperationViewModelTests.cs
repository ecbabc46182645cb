/*
 * Runs FEArchiveOperationCtrlViewModel on the WPF dispatcher against fakes for the data container
 * and the view functions, over a temporary folder of empty files. The fakes report archive mode,
 * list the folder and parse each recording's time from its name. The test stores them in the
 * static FEUICommonData fields, asks the view model to refresh its list, and pumps the dispatcher
 * until the queued work has run. It then checks the listed order, the default selection, and that
 * each step's SelectFile reaches the view fake.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Threading;
using ICV.Tests.APFW;
using Lorvolin.PRIVATRA.ICV.APL.UI.ViewModel;
using Lorvolin.PRIVATRA.ICV.FE;
using Lorvolin.PRIVATRA.ICV.FESDK;
using Lorvolin.PRIVATRA.ICV.SDK;
using Xunit;

namespace ICV.Tests.UI
{
    public class ArchiveOperationViewModelTests
    {
        /// <summary>Runs the work the view model queued on the dispatcher until the condition holds.</summary>
        internal static void PumpUntil(Func<bool> done)
        {
            // When the deadline passes the loop just stops, so the caller's asserts report the
            // timeout.
            DateTime deadline = DateTime.Now.AddSeconds(10);
            while (!done() && DateTime.Now < deadline)
            {
                // Invoking an empty action at Background priority on this thread returns only
                // after the queued work of higher priority has run, so each pass lets the view
                // model's updates take effect.
                Dispatcher.CurrentDispatcher.Invoke(DispatcherPriority.Background, new Action(() => { }));
                System.Threading.Thread.Sleep(10);
            }
        }

        [WpfFact]
        public void ListsTheRecordingsOfAFolderInTimeOrderAndStepsThroughThem()
        {
            if (Application.Current == null)
            {
                new Application();
            }
            string folder = Path.Combine(Path.GetTempPath(), "ICVTests_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            try
            {
                // The names are written out of time order and include one non-.av file, so the
                // expected list shows both filtering and sorting.
                foreach (string name in new[] { "20250101_100200.av", "20250101_100000.av", "notes.txt", "20250101_100100.av" })
                {
                    File.WriteAllText(Path.Combine(folder, name), "");
                }

                var data = new InterfaceFake<IDataContainer>()
                    .On("GetSDKMode", a => FEDef.DisplayMode.ARCHIVE)
                    .On("get_VpuVersion", a => VpuType.Ver20);
                var view = new InterfaceFake<IViewFunctions>()
                    .On("GetPlayFileList", a => { a[0] = Directory.GetFiles(folder).ToList(); return ResultCode.Success; })
                    .On("CheckFilePath", a => true)
                    .On("GetLocalTimeFromFilePath", a =>
                    {
                        // a[2] is the out time, for example "20250101_100100.av" gives 2025-01-01
                        // 10:01:00.
                        a[2] = DateTime.ParseExact(Path.GetFileNameWithoutExtension((string)a[0]), "yyyyMMdd_HHmmss", CultureInfo.InvariantCulture);
                        return ResultCode.Success;
                    });
                FEUICommonData.dataContainer = data.Instance;
                FEUICommonData.viewFunctions = view.Instance;
                FEUICommonData.isAVViewer = false;
                FEUICommonData.isConnectVPU = true;

                var vm = new FEArchiveOperationCtrlViewModel();
                vm.UpdatePlayFileList(false, true);
                PumpUntil(() => vm.EventFileList.Count == 3 && vm.IsEnabledPlayPauseButton);

                // Only the .av recordings are listed, oldest first; the newest is selected.
                string[] expected = { "20250101_100000.av", "20250101_100100.av", "20250101_100200.av" };
                Assert.Equal(expected, vm.EventFileList.Select(item => Path.GetFileName(item.Tag)).ToArray());
                Assert.Equal(2, vm.SelectedIndex);

                // Stepping: each selection change followed by a play request opens that file.
                for (int i = 0; i < expected.Length; i++)
                {
                    vm.SelectedIndex = i;
                    vm.SelectedValueChanged();
                    vm.SelectFile();
                }
                List<string> opened = view.Calls.Where(c => c.Key == "SelectFile").Select(c => Path.GetFileName((string)c.Value[0])).ToList();
                Assert.Equal(expected, opened.ToArray());
            }
            finally
            {
                // These statics are shared process-wide, so they are reset here for the tests that
                // run after this one.
                FEUICommonData.dataContainer = null;
                FEUICommonData.viewFunctions = null;
                FEUICommonData.isConnectVPU = false;
                Directory.Delete(folder, true);
            }
        }
    }
}
