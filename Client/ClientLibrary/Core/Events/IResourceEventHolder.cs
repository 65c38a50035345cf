/*
 * Declares callbacks for the resource update flow: checking, download start, cellular-network
 * prompt, progress, completion, failure and template loading. Most take no arguments. Progress
 * arrives as a plain float.
 */
using Dalnolio.Daldedor.ClientLibrary.Core.Events.EventArgs;
using Dalnolio.Daldedor.ClientLibrary.Core.Resource;

namespace Dalnolio.Daldedor.ClientLibrary.Core.Events {
    public interface IResourceEventHolder {
        void OnBeginCheckUpdate();

        /// <summary>
        /// 更新开始下载，通知表现层显示进度条
        /// </summary>
        void OnUpdateDownloadStarted();

        /// <summary>
        /// 当前网络连接为移动网络，提醒玩家是否继续更新
        /// </summary>
        void OnCellularNetworkDownloadNotify(UpdateInfoEventArgs args);

        /// <summary>
        /// 模板下载完成后，加载之前
        /// </summary>
        void OnTemplateLoadStart();

        void OnUpdateCompleted();

        void OnTemplateLoaded();

        /// <summary>
        /// The failure reason is passed as the ResourceUpdater.UpdateErrors value itself, so a
        /// handler can branch on it directly.
        /// </summary>
        void OnUpdateFailed(ResourceUpdater.UpdateErrors error);

        /// <summary>
        /// 更新进度 (bunbles + templates)
        /// </summary>
        void OnUpdateProgress(float progress);

        /// <summary>
        /// 加载Template的进度
        /// </summary>
        void OnTemplateLoadProgress(float progress);
    }
}
