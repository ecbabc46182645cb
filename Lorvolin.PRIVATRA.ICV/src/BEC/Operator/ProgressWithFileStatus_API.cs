using System.Windows.Forms;

using Lorvolin.PRIVATRA.ICV.BEC.Operator;
using Lorvolin.PRIVATRA.ICV.SDK;

namespace Lorvolin.PRIVATRA.ICV.BEC.Operator
{
    /// <summary>
    /// 進捗表示M/V(Modeless/View)
    /// </summary>
    public interface ProgressWithFileStatus_API
    {
        /// <summary>
        /// エクスポート開始
        /// </summary>
        void ProgressStart();

        /// <summary>
        /// エクスポート進捗
        /// </summary>
        /// <param name="prgInfo">進捗情報</param>
        void ProgressStatus(ExportDVDWMVOutputProgressInfo prgInfo);

        /// <summary>
        /// エクスポート成功
        /// </summary>
        void ProgressCompleted();

        /// <summary>
        /// エクスポート終了
        /// </summary>
        void ProgressEnd();

        /// <summary>
        /// エクスポートキャンセルボタンEnable切り替え
        /// </summary>
        /// <param name="enable">Enable=true Disable=false</param>
        void ProgressCancelButtonEnable (bool enable);
    };
};
