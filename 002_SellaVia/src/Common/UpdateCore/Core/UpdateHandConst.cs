/*
 * Pairs a display name with a step number for each stage of an update run. The numbers go up in
 * steps of ten from 10 to 90, in this order: download version info, verify it, download the patch,
 * check the files, close programs, back up, apply files, roll back, idle.
 */
using SellaVia.Common.UpdateCore.CoreUpdateMode;

namespace SellaVia.Common.UpdateCore.Core
{
    /// <summary>
    /// 升级动作所代表的状态
    /// </summary>
    public class UpdateHandConst
    {
        /// <summary>
        /// 从更新主机下载系统版本信息
        /// </summary>
        public const string DownUpdateVersionFileName = "下载升级文件版本信息";
        /// <summary>
        /// The step values leave a gap of ten between stages, and their order matches the order of
        /// the stages below.
        /// </summary>
        public const int DownUpdateVersionFileStep = 10;

        #region 检查升级文件
        /// <summary>
        /// 检查更新主机下载系统版本是否更新
        /// </summary>
        public const string CheckDownSysFileVersionName = "验证版本信息";
        public const int CheckDownSysFileVersionStep = 20;

        #endregion

        #region 下载升级
        /// <summary>
        /// 下载升级文件
        /// </summary>
        public const string DownUpdateFilesName = "下载升级补丁";
        public const int DownUpdateFilesStep = 30;
        #endregion

        #region 本地文件验证对比
        /// <summary>
        /// 校验下载文件所下载的补丁包
        /// </summary>
        public const string CheckFileName = "校验下载文件";
        public const int CheckFileStep = 40;
        #endregion

        #region 关闭应有服务
        /// <summary>
        /// 关闭特定服务或进程
        /// </summary>
        public const string StopAppForUpdateName = "关闭程序";
        public const int StopAppForUpdateStep = 50;
        #endregion

        #region 安装更新文件
        /// <summary>
        /// 备份文件
        /// </summary>
        public const string BuckUpSourceFileName = "备份文件";
        public const int BuckUpSourceFileStep = 60;

        /// <summary>
        /// 升级
        /// </summary>
        public const string ApplyUpDateFilesName = "更新文件";
        public const int ApplyUpDateFilesStep = 70;

        #endregion

        #region 执行回滚
        /// <summary>
        /// 回滚
        /// </summary>
        public const string RollBackName = "回滚旧版本";
        /// <summary>
        /// Rollback has the number 80, which places it after applying files (70) in the step order.
        /// </summary>
        public const int RollBackStep = 80;

        #endregion

        #region 启动服务
        /// <summary>
        /// 重启
        /// </summary>
        public const string RunAppName = "空闲";
        /// <summary>
        /// The display text for this last step reads "idle" and does not name a start action.
        /// </summary>
        public const int RunAppStep = 90;
        #endregion
    }
}
