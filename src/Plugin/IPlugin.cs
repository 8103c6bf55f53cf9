/*
 * Defines the contract between the viewer and its plugins. A plugin receives its host through the
 * Host setter and is started by Run from the plugin menu. Through IPluginHost it subscribes to
 * broadcast and comment events and reads or changes settings. The two comment events carry their
 * batch in ReceivedCommentEventArgs; the other five events carry plain EventArgs.
 */
using System;
using System.Collections.Generic;
using NicoLibrary.NicoLiveData;

namespace Plugin
{
    /// <summary>
    /// プラグインが実装するインターフェース
    /// </summary>
    public interface IPlugin
    {
        /// <summary>プラグインメニューに表示する名前</summary>
        string Name { get; }

        /// <summary>プラグインのホスト(メインフォーム)</summary>
        IPluginHost Host { get; set; }

        /// <summary>プラグインメニューから選ばれた時の処理</summary>
        void Run();
    }

    /// <summary>
    /// プラグインに機能を提供するホストのインターフェース
    /// </summary>
    public interface IPluginHost
    {
        event CommentLogOpenedEventHandler CommentLogOpened;
        event BroadcastConnectedEventHandler BroadcastConnected;
        event BroadcastDisConnectedEventHandler BroadcastDisConnected;
        event ReceivedCommentEventHandler ReceivedComment;
        event WaybackCommentReceivedEventHandler WaybackCommentReceived;
        event HeartBeatUpdatedEventHandler HeartBeatUpdated;
        event SettingDirectoryChangedEventHandler SettingDirectoryChanged;

        /// <summary>アプリ設定のコピー</summary>
        AppSettingInPlugin GetAppSetting();

        /// <summary>ユーザー設定一覧のコピー</summary>
        List<UserSettingInPlugin.UserData> GetUserSettingList();

        /// <summary>ユーザー設定の追加・変更</summary>
        void SetUserSetting(UserSettingInPlugin.UserData userData);

        /// <summary>全体NGのコピー</summary>
        List<ConfigureOriginalNGWordInPlugin.NGClient> GetNGClientList();
    }

    /// <summary>コメントを受信した時のイベント情報</summary>
    public class ReceivedCommentEventArgs : EventArgs
    {
        /// <summary>
        /// The list is stored by reference, not copied, so every handler receives the same list
        /// object that the raiser passed in.
        /// </summary>
        public ReceivedCommentEventArgs(List<LiveCommentData> commentDataList)
        {
            CommentDataList = commentDataList;
        }

        /// <summary>
        /// The private setter means only the constructor sets the property, but any holder can
        /// still add or remove the list's items.
        /// </summary>
        public List<LiveCommentData> CommentDataList { get; private set; }
    }

    public delegate void CommentLogOpenedEventHandler(object sender, EventArgs e);
    public delegate void BroadcastConnectedEventHandler(object sender, EventArgs e);
    public delegate void BroadcastDisConnectedEventHandler(object sender, EventArgs e);
    public delegate void ReceivedCommentEventHandler(object sender, ReceivedCommentEventArgs e);
    public delegate void WaybackCommentReceivedEventHandler(object sender, ReceivedCommentEventArgs e);
    public delegate void HeartBeatUpdatedEventHandler(object sender, EventArgs e);
    public delegate void SettingDirectoryChangedEventHandler(object sender, EventArgs e);
}
