/*
 * Enums for how an app runs (process or Windows service), its run purpose, the parent folder kind
 * of published files, and the publish filter.
 */
using System;

namespace SellaVia.Common.UpdateCore.Enum
{
    /// <summary>
    ///  程序类型
    /// </summary>
    public enum AppTypeEnum
    {
        /// <summary>
        /// Values start at 1, so an unset StartType of 0 matches neither member and
        /// UpdateAppConfigMode takes its service branch.
        /// </summary>
        Application = 1,
        WindowsServer = 2

    }

    public enum AppRunTypeEnum
    {

        ForUpdate = 1,
        ShowMainApp = 2,

    }
    /// <summary>
    /// 生成的升级文件父目录枚举类型
    /// </summary>
    public enum PublishFileEnum
    {
        ForUpdate = 1,
        ShowMainApp = 2,
    }

    public enum PublishFilterEnum
    {
        CsSharper = 0, C = 1
    }

}
