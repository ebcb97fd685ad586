/*
 * Flags enum: the low three bits give a type's category and the higher bits tell detailed types
 * apart. PluginLoader compares only the category bits.
 */
using System;

namespace SellaVia.CommonPluginCore.Core
{
    /// <summary>
    /// 插件类型：每个类型属于 Normal(界面)、Client、Server 之一，Both = Client | Server
    /// </summary>
    [Flags]
    public enum PluginType
    {
        Normal = 1,
        Client = 2,
        Server = 4,
        /// <summary>
        /// Value 6, so a Both plugin matches a request for either Client or Server.
        /// </summary>
        Both = Client | Server,
        Buildin = Normal | 0x10,
        Table = Normal | 0x20,
        TablePlugin = Normal | 0x40,
        Main = Normal | 0x80,
        BusinessProcessing = Normal | 0x100,
        SubClient = Client | 0x200,
        SubClientPlugin = Client | 0x400,
        MainClientPlugin = Client | 0x800,
        SubPlugin = Client | 0x1000,
        ProtoTypePlugin = Client | 0x2000,
        PubServer = Server | 0x4000,
        SubServer = Server | 0x8000,
        SubscriptionServer = Server | 0x10000,
        Internal = Server | 0x20000
    }

    /// <summary>
    /// 插件加载范围：Inside 只在自己的程序内加载
    /// </summary>
    public enum PluginLoadAreaType
    {
        /// <summary>
        /// The default, so an attribute that never sets LoadArea can be loaded by any program.
        /// </summary>
        All = 0,
        Inside = 1
    }
}
