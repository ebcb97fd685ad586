/*
 * Downloads a website's favicon for a shortcut when a download request event arrives. Once the
 * icon file exists on disk, it raises the reply event with the same request arguments it received.
 * The handler waits one second, resolves the icon address from the shortcut URL, then saves the
 * icon to the path carried in the request. Any failure in those two steps ends the handler without
 * a reply, so subscribers hear only of downloads that produced a file.
 */
using SellaVia.Common.Util.Helpers;
using SellaVia.CommonPluginCore.Core;
using SellaVia.CommonPluginCore.Event;
using SellaVia.Cszs.Mode.MyShortcut;
using SellaVia.Cszs.Mode.Notice;
using SellaVia.Cszs.SdkCore.PubSubEventEx;
using NLog;
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Threading;

namespace SellaVia.Cszs.PluginServer.SubClientPlugin
{
    [PluginInfo("MyShortcutWebIco下载服务", PluginType.SubClientPlugin, "1.0.0.0", "dev", true, 1, true)]
    public class MyShortcutWebIcoDownServer : ISubClientPlugin, IPlugin, ISubscriberRequestMyShortcutWebIcoDown, IRegisterEvent, IPublisherReplyMyShortcutWebIcoDown
    {
        public CancellationTokenSource CancelTokenSource
        {
            get
            {
                return this._cancelTokenSource;
            }
            set
            {
                this._cancelTokenSource = value;
            }
        }

        private Logger _logger = null;
        private CancellationTokenSource _cancelTokenSource = null;
        public ConcurrentQueue<MyShortcutMode> SysnDataRquests = new ConcurrentQueue<MyShortcutMode>();

        public PluginInfoAttribute PluginInfo { get; set; }
        public AbstractPluginHost PluginHost { get; set; }

        public MyShortcutWebIcoDownServer()
        {
            this._logger = LogManager.GetCurrentClassLogger();
        }

        #region ISubscriberRequestMyShortcutWebIcoDown 成员
        /// <summary>
        /// The one-second Thread.Sleep blocks whichever thread invokes this handler, for every
        /// request.
        /// </summary>
        public void HandleMyShortcutWebIcoDown(object sender, EventBrokerArgs<RequesDownWebIcoMode> eventArgs)
        {
            Thread.Sleep(1000);
            RequesDownWebIcoMode reyque = eventArgs.Data.Message;
            string fileName = "";
            string url = "";
            try
            {
                url = UrlHelper.GetFaviconByUrl(reyque.MyShortcut.AppRunConfig.ShortcutUrl);
                fileName = HttpDownFileHelper.HttpDownloadFile(url, reyque.FileIco);
            }
            catch (Exception)
            {
                // The exception is swallowed without logging, and the reply event is simply not
                // raised.
                return;
            }
            // Checks the path that HttpDownloadFile returned, not reyque.FileIco directly, and
            // also skips the reply when nothing subscribes.
            if (File.Exists(fileName) && ReplyMyShortcutWebIcoDownEvent != null)
            {
                // Passes the original eventArgs unchanged, so subscribers receive the same request
                // data, including the target icon path.
                ReplyMyShortcutWebIcoDownEvent(this, eventArgs);
            }
        }
        #endregion

        #region IPublisherReplyMyShortcutWebIcoDown 成员
        public event EventHandler<EventBrokerArgs<RequesDownWebIcoMode>> ReplyMyShortcutWebIcoDownEvent;
        #endregion
    }
}
