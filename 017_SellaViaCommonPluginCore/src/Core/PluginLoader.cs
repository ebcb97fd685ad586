/*
 * Scans the application base directory for plugin assemblies and creates the matching plugin
 * classes. It sorts them into three static lists by kind, and it can show a tab plugin's control
 * inside a panel. LoadAllPluginFile may run several times: the lists keep growing, and a shared
 * type set stops any type from being created twice. The tab list is re-sorted by Index at the end
 * of each call.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using SellaVia.GDISkin.Helper;

namespace SellaVia.CommonPluginCore.Core
{
    /// <summary>
    /// 从程序目录中文件名包含指定字符的程序集加载插件
    /// </summary>
    public static class PluginLoader
    {
        /// <summary>
        /// Only the Normal, Client and Server bits (value 7) are compared, so the extra bits of
        /// detailed types are ignored when filtering.
        /// </summary>
        private const PluginType Categories = PluginType.Normal | PluginType.Both;

        private static readonly HashSet<Type> _loadedTypes = new HashSet<Type>();

        public static List<TablePlugin> TablePlugins { get; } = new List<TablePlugin>();

        public static List<IPubServerPlugin> ServerPlugins { get; } = new List<IPubServerPlugin>();

        public static List<ISubClientPlugin> SubClientPlugins { get; } = new List<ISubClientPlugin>();

        /// <summary>
        /// 加载插件
        /// </summary>
        /// <param name="pluginInterfaces">要加载的插件接口（TablePlugin 即 ITableButtonPlugin）</param>
        /// <param name="fileNameFilters">程序集文件名包含的字符</param>
        /// <param name="pluginTypes">插件类型的类别（Normal、Client、Server、Both）</param>
        /// <param name="isInsideLoad">true：程序自身的插件；false：宿主外模块的插件，不加载其页签插件（NeedLoad 的除外）和 PluginLoadAreaType.Inside 插件</param>
        public static void LoadAllPluginFile(Type[] pluginInterfaces, string[] fileNameFilters, PluginType[] pluginTypes, bool isInsideLoad)
        {
            var dir = AppDomain.CurrentDomain.BaseDirectory;
            // The ordinal sort makes load order the same on every run, and with it the order of
            // plugins that share an Index.
            var files = Directory.GetFiles(dir, "*.dll").Concat(Directory.GetFiles(dir, "*.exe"))
                .Where(f => fileNameFilters.Any(n => Path.GetFileName(f).Contains(n))).OrderBy(f => f, StringComparer.Ordinal);
            foreach (var file in files)
            {
                // Nothing here is caught: a file that is not a .NET assembly, or a type that fails
                // to load, throws out of the method, and later files are not scanned.
                var assembly = Assembly.Load(AssemblyName.GetAssemblyName(file));
                foreach (var type in assembly.GetTypes())
                {
                    // Only concrete classes with a public parameterless constructor qualify,
                    // because Activator.CreateInstance below relies on it.
                    if (!type.IsClass || type.IsAbstract || _loadedTypes.Contains(type) || type.GetConstructor(Type.EmptyTypes) == null
                        || !pluginInterfaces.Any(i => i.IsAssignableFrom(type)))
                    {
                        continue;
                    }
                    var info = (PluginInfoAttribute)Attribute.GetCustomAttribute(type, typeof(PluginInfoAttribute));
                    // Example: requesting [Client] for SubClientPlugin gives 2 & 0x402 & 7 = 2, so
                    // the type loads. Requesting [Server] gives 0, so it is skipped.
                    if (info == null || info.SkipLoad || !pluginTypes.Any(t => (t & info.SubPluginType & Categories) != 0))
                    {
                        continue;
                    }
                    bool isTable = typeof(TablePlugin).IsAssignableFrom(type);
                    // This reads as (external load and (tab without NeedLoad or Inside area)) or
                    // (non-tab and disabled). Disabled non-tab plugins are skipped in both modes,
                    // and IsEnable is never checked for tab plugins.
                    if (!isInsideLoad && (isTable && !info.NeedLoad || info.LoadArea == PluginLoadAreaType.Inside) || !isTable && !info.IsEnable)
                    {
                        continue;
                    }
                    // The type is recorded before it is created. A type that matches none of the
                    // branches below is still created and recorded, but no list keeps it.
                    _loadedTypes.Add(type);
                    var plugin = Activator.CreateInstance(type);
                    // Branch order matters: IPubServerPlugin extends ISubClientPlugin, so testing
                    // it second would put server plugins in the client list.
                    if (isTable)
                    {
                        ((TablePlugin)plugin).PluginInfo = info;
                        TablePlugins.Add((TablePlugin)plugin);
                    }
                    else if (plugin is IPubServerPlugin)
                    {
                        ((IPubServerPlugin)plugin).PluginInfo = info;
                        ServerPlugins.Add((IPubServerPlugin)plugin);
                    }
                    else if (plugin is ISubClientPlugin)
                    {
                        ((ISubClientPlugin)plugin).PluginInfo = info;
                        SubClientPlugins.Add((ISubClientPlugin)plugin);
                    }
                }
            }
            // OrderBy is stable, so equal Index values keep their load order. The list is refilled
            // in place, so existing references to TablePlugins stay valid.
            var sorted = TablePlugins.OrderBy(p => p.PluginInfo.Index).ToList();
            TablePlugins.Clear();
            TablePlugins.AddRange(sorted);
        }

        /// <summary>
        /// 在面板中显示插件的控件，隐藏其它控件
        /// </summary>
        public static void ActivePluginPanle(Control panel, TablePlugin plugin)
        {
            // The cast requires the display control to be a Control. The Contains check adds each
            // instance only once, and the loop then hides every other child of the panel.
            panel.InvokeAction(() =>
            {
                var control = (Control)plugin.LoadDisplayControl();
                if (!panel.Controls.Contains(control))
                {
                    control.Dock = DockStyle.Fill;
                    panel.Controls.Add(control);
                }
                foreach (Control item in panel.Controls)
                {
                    item.Visible = item == control;
                }
                control.BringToFront();
            });
        }
    }
}
