/*
 * Finds plugins in a plugins folder beside the running assembly by loading each DLL there and
 * recording every public, non-abstract class that implements Plugin.IPlugin as a path and type
 * name pair. CreateInstance later loads that assembly path, builds the type by name and hands the
 * plugin its host.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace NiconamaCommentViewer
{
    /// <summary>
    /// プラグインの情報を保持するクラス
    /// </summary>
    public class PluginInfo
    {
        private string Location_;
        private string ClassName_;

        private PluginInfo(string path, string cls)
            : base()
        {
            Location_ = path;
            ClassName_ = cls;
        }

        public string Location {get { return Location_; }}
        public string ClassName{ get { return ClassName_; } }

        /// <summary>
        /// 実行ファイルと同じ場所の plugins フォルダにあるDLLから、Plugin.IPlugin を実装した公開クラスを探す。
        /// フォルダが無ければ空
        /// </summary>
        public static PluginInfo[] FindPlugins()
        {
            List<PluginInfo> pluginList = new List<PluginInfo>();
            string pluginDir = Path.Combine(Path.GetDirectoryName(typeof(PluginInfo).Assembly.Location), "plugins");
            if (!Directory.Exists(pluginDir))
                return pluginList.ToArray();
            foreach (string dllPath in Directory.GetFiles(pluginDir, "*.dll"))
            {
                // One DLL can yield several PluginInfo entries. A DLL that fails to load or to
                // list its types throws out of FindPlugins.
                foreach (Type type in Assembly.LoadFrom(dllPath).GetTypes())
                {
                    if (type.IsClass && type.IsPublic && !type.IsAbstract && typeof(Plugin.IPlugin).IsAssignableFrom(type))
                        pluginList.Add(new PluginInfo(dllPath, type.FullName));
                }
            }
            return pluginList.ToArray();
        }

        /// <summary>
        /// プラグインのインスタンスを作り、ホストを渡す
        /// </summary>
        public Plugin.IPlugin CreateInstance(Plugin.IPluginHost host)
        {
            // The type must have a public parameterless constructor. Host is assigned before the
            // plugin is returned.
            Plugin.IPlugin plugin = (Plugin.IPlugin)Assembly.LoadFrom(Location_).CreateInstance(ClassName_);
            plugin.Host = host;
            return plugin;
        }
    }
}
