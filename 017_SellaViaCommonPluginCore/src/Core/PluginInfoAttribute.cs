/*
 * PluginLoader reads this attribute to decide whether a plugin class is loaded, where it may load
 * and its tab order. Every overload ends up in the full constructor. A value an overload omits
 * therefore takes that constructor's defaults: LoadWhenStart false, Index 0 and NeedLoad false.
 * LoadArea stays All unless the area overload is used.
 */
using System;

namespace SellaVia.CommonPluginCore.Core
{
    /// <summary>
    /// 插件信息
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class PluginInfoAttribute : Attribute
    {
        public PluginInfoAttribute()
        {
            IsEnable = true;
        }

        public PluginInfoAttribute(string name, PluginType type, string version, string author, bool loadWhenStart, int index, bool enable, bool needLoad = false)
        {
            Name = name;
            SubPluginType = type;
            PluginVersion = version;
            PluginPublisher = author;
            LoadWhenStart = loadWhenStart;
            Index = index;
            IsEnable = enable;
            NeedLoad = needLoad;
        }

        public PluginInfoAttribute(string name, PluginType type, string version, string author, bool loadWhenStart, PluginLoadAreaType loadArea, bool enable)
            : this(name, type, version, author, loadWhenStart, 0, enable)
        {
            LoadArea = loadArea;
        }

        /// <summary>
        /// Example: [PluginInfo("X", PluginType.SubClientPlugin)] resolves to this overload and
        /// yields Index 0, IsEnable true and SkipLoad false.
        /// </summary>
        public PluginInfoAttribute(string name, PluginType type, string version = "", string author = "", int loadOrder = 0, bool skipLoad = false)
            : this(name, type, version, author, false, loadOrder, true)
        {
            SkipLoad = skipLoad;
        }

        public PluginInfoAttribute(string name, string category, PluginType type, string version, string author = "", string description = "", int order = 0)
            : this(name, type, version, author, false, order, true)
        {
        }

        public string Name { get; set; }

        /// <summary>
        /// Alias for Name, so setting either one changes both.
        /// </summary>
        public string PluginName { get { return Name; } set { Name = value; } }

        public PluginType SubPluginType { get; set; }

        public string PluginVersion { get; set; }

        public string PluginPublisher { get; set; }

        /// <summary>
        /// 启动时即加载显示控件
        /// </summary>
        public bool LoadWhenStart { get; set; }

        /// <summary>
        /// 页签顺序
        /// </summary>
        public int Index { get; set; }

        /// <summary>
        /// The parameterless, loadOrder and category overloads set this to true; the other two take
        /// it from their enable argument. PluginLoader checks it only for non-tab plugins.
        /// </summary>
        public bool IsEnable { get; set; }

        /// <summary>
        /// 不加载
        /// </summary>
        public bool SkipLoad { get; set; }

        public PluginLoadAreaType LoadArea { get; set; }

        /// <summary>
        /// 由其它程序加载本程序集时也加载
        /// </summary>
        public bool NeedLoad { get; set; }
    }
}
