namespace NiconamaCommentViewer
{
    /// <summary>
    /// プラグインの情報を保持するクラス
    /// </summary>
    public class PluginInfo
    {
        private string Location_;
        private string ClassName_;

        /// <summary>
        /// The only constructor is private, so instances can only be created from code inside this
        /// class.
        /// </summary>
        private PluginInfo(string path, string cls)
            : base()
        {
            Location_ = path;
            ClassName_ = cls;
        }

        public string Location {get { return Location_; }}
        public string ClassName{ get { return ClassName_; } }

    }
}
