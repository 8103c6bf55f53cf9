using NicoLibrary;
using NicoLibrary.NicoLiveData;
using NicoLibrary.NicoLiveComment;
using NicoLibrary.NicoLiveAPI;
using NicoLibrary.NicoScraper;

namespace NiconamaCommentViewer  //NCV名前空間
{
    #region 放送時間表示方法
    /// <summary>
    /// 放送時間表示方法
    /// </summary>
    public enum TimeDisplayMethods
    {
        /// <summary>
        /// 実時間
        /// </summary>
        RealTime = 0,
        /// <summary>
        /// 経過時間
        /// </summary>
        ElapsedTime,
    }
    #endregion


    #region 読み上げアプリケーション
    /// <summary>
    /// 読み上げアプリケーション
    /// </summary>
    public enum ReadingOutApp
    {
        /// <summary>
        /// ＳＯＦＴＡＬＫ
        /// </summary>
        SofTalk = 0,
        /// <summary>
        /// 棒読みちゃん
        /// </summary>
        Bouyomityan,
        /// <summary>
        /// カコンドEZ
        /// </summary>
        KackommandEZ,
    }
    #endregion


    #region ユーザー設定ステータス
    /// <summary>
    /// ユーザー設定ステータス
    /// </summary>
    public enum UserSettingStatus
    {
        /// <summary>
        /// 追加
        /// </summary>
        Add = 0,
        /// <summary>
        /// 編集
        /// </summary>
        Edit,
        /// <summary>
        /// 解除
        /// </summary>
        Delete
    }
    #endregion


    #region コメント可視化
    /// <summary>
    /// コメント可視化
    /// </summary>
    public enum CommentVisibility
    {
        /// <summary>
        /// 制限なし
        /// </summary>
        None = 0,
        /// <summary>
        /// 匿名コメント非表示
        /// </summary>
        Anonymity,
        /// <summary>
        /// ID付きコメント非表示
        /// </summary>
        ID
    }
    #endregion


    #region アカウント種類
    /// <summary>
    /// アカウント種類
    /// </summary>
    public enum AccountType
    {
        /// <summary>
        /// None is the first member and has the value 0, which makes it the default for unset
        /// fields.
        /// </summary>
        None,
        BSP,
        Owner,
    }
    #endregion


    #region DgvControl種類
    /// <summary>
    /// DgvControl種類
    /// </summary>
    public enum DgvControlType
    {
        /// <summary>
        /// Main is 0, so a zero-initialised value means the main grid.
        /// </summary>
        Main = 0, //通常
        Sub, //部屋追加
        User, //ユーザー
    }
    #endregion


    #region NG共有レベル
    /// <summary>
    /// NG共有レベル
    /// </summary>
    public enum NGShareLevels
    {
        /// <summary>
        /// 使用しない
        /// </summary>
        None = 0,
        /// <summary>
        /// 弱く
        /// </summary>
        Weak,
        /// <summary>
        /// 標準
        /// </summary>
        Moderate,
        /// <summary>
        /// 強く
        /// </summary>
        Strong
    }
    #endregion
}
