/*
 * Publishes the resource update and template load stages as events. Most follow the EventHandler
 * pattern, so subscribers get a sender plus System.EventArgs, UpdateInfoEventArgs or
 * ProgressEventArgs.
 */
using System;
using Dalnolio.Daldedor.ClientLibrary.Core.Events.EventArgs;
using Dalnolio.Daldedor.ClientLibrary.Core.Resource;

namespace Dalnolio.Daldedor.ClientLibrary.Core.Events {
    public interface IResourceEvents {
        event EventHandler BeginCheckUpdate;

        event EventHandler UpdateCompleted;

        /// <summary>
        /// Unlike the neighbouring events, this uses Action rather than EventHandler, so handlers
        /// get only the error value and no sender.
        /// </summary>
        event Action<ResourceUpdater.UpdateErrors> UpdateFailed;

        /// <summary>
        /// 更新开始下载，通知表现层显示进度条
        /// </summary>
        event EventHandler UpdateDownloadStarted;

        /// <summary>
        /// 当前网络连接为移动网络，提醒玩家是否继续更新
        /// </summary>
        event EventHandler<UpdateInfoEventArgs> CellularNetworkDownloadNotify;

        /// <summary>
        /// 更新进度 (bunbles + templates)
        /// </summary>
        event EventHandler<ProgressEventArgs> UpdateProgress;

        event EventHandler TemplateLoaded;

        /// <summary>
        /// 加载Template的进度
        /// </summary>
        /// <value>The template load progress.</value>
        event EventHandler<ProgressEventArgs> TemplateLoadProgress;

        /// <summary>
        /// 模板下载完成后，加载之前
        /// </summary>
        event EventHandler TemplateLoadStart;
    }
}
