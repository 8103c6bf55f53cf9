/*
 * Keeps the process-wide settings and comment-log directories in static fields. Null or empty
 * input falls back to defaults under the user's application data folder; any other input is made
 * absolute. Both getters return null until the matching setter has run, and the defaults end with
 * a backslash so file names can be appended directly.
 */
namespace NiconamaCommentViewer
{
    public static class AppSettingDir
    {
        private static string SettingDir_;
        private static string CommentLogDir_;

        public static void SetSettingDirPath(string dirPath)
        {
            if (string.IsNullOrEmpty(dirPath))
            {
                dirPath = DefaultPath;
            }
            else
            {
                dirPath = NicoLibrary.CheckPath.ToAbsolutePath(dirPath);
            }
            SettingDir_ = dirPath;
        }

        public static void SetCommentLogDirPath(string dirPath)
        {
            if (string.IsNullOrEmpty(dirPath))
            {
                dirPath = CommentLogDefaultDirPath;
            }
            else
            {
                dirPath = NicoLibrary.CheckPath.ToAbsolutePath(dirPath);
            }
            CommentLogDir_ = dirPath;
        }

        public static string DefaultPath
        {
            get
            {
                return System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData) +
                    @"\posite-c\NiconamaCommentViewer\";
            }
        }

        public static string CommentLogDefaultDirPath
        {
            get
            {
                return DefaultPath + @"CommentLog\";
            }
        }

        public static string SettingDirPath
        {
            get
            {
                return SettingDir_;
            }
        }

        public static string CommentLogDirPath
        {
            get
            {
                return CommentLogDir_;
            }
        }
    }
}
