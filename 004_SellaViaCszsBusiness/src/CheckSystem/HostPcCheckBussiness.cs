/*
 * Builds the host page of the system check as two groups: a hardware group and a network group.
 * The hardware group holds OS version with bitness, CPU, memory and disk serial. The network group
 * holds connectivity and OS info. GetCheckResult adds each group to the result list before filling
 * that group's item list, so both groups are complete when the list is returned. The connectivity
 * item comes from CheckServeStatus, which turns a local-connection check and a ping over five
 * hosts into a message and a numeric level.
 */
using SellaVia.Cszs.Mode.CheckSystem;
using SellaVia.Common.Util.Helpers;
using System;
using System.Collections.Generic;

namespace SellaVia.Cszs.Business.CheckSystem
{
    public class HostPcCheckBussiness
    {
        public static List<CheckGroupMode> GetCheckResult()
        {
            List<CheckGroupMode> checkGroupModeList = new List<CheckGroupMode>();
            //环境检测
            List<CheckListMode> checkListMode = new List<CheckListMode>();
            CheckGroupMode checkGroupMode = new CheckGroupMode("硬件环境", checkListMode);
            checkGroupModeList.Add(checkGroupMode);

            // The variable hardDiskNumber is reused for every item. Each item gets a fresh
            // CheckListMode before it is added, so earlier entries in the list are not
            // overwritten.
            CheckListMode hardDiskNumber = new CheckListMode();
            hardDiskNumber.CheckMoudleName = "操作系统版本";
            if (Environment.Is64BitOperatingSystem)
            {
                hardDiskNumber.CheckResult = Environment.OSVersion.ToString() + "-64位";
            }
            else
            {
                hardDiskNumber.CheckResult = Environment.OSVersion.ToString() + "-32位";
            }
            checkListMode.Add(hardDiskNumber);

            hardDiskNumber = new CheckListMode();
            hardDiskNumber.CheckMoudleName = "Cpu处理器";
            hardDiskNumber.CheckResult = DriverIniforHelper.CpuInfo();
            checkListMode.Add(hardDiskNumber);

            hardDiskNumber = new CheckListMode();
            hardDiskNumber.CheckMoudleName = "内存";
            hardDiskNumber.CheckResult = DriverIniforHelper.GetPhisicalMemory() + "M";
            checkListMode.Add(hardDiskNumber);

            hardDiskNumber = new CheckListMode();
            hardDiskNumber.CheckMoudleName = "硬盘序列号";
            hardDiskNumber.CheckResult = DriverIniforHelper.GetHardDiskNumber();
            checkListMode.Add(hardDiskNumber);

            //网络检测
            checkListMode = new List<CheckListMode>();
            checkGroupMode = new CheckGroupMode("网络状态", checkListMode);
            checkGroupModeList.Add(checkGroupMode);

            //检测是否正常联网
            hardDiskNumber = new CheckListMode();
            hardDiskNumber.CheckMoudleName = "联网状态";
            string serveUrl = "www.baidu.com" + ";" + "www.sina.com" + ";" + "www.cnblogs.com" + ";" + "www.163.com" + ";"  + "www.csdn.com";
            var findUrls = serveUrl.Split(';');
            byte resultLevel = 0;//网络判断结果
            // The byte level is cast straight to CheckLevel, so the numbers returned by
            // CheckServeStatus must stay in step with that enum. When the cast result is not OK,
            // the message is also added to the group's Question list.
            hardDiskNumber.CheckResult = CheckServeStatus(findUrls, out resultLevel);
            hardDiskNumber.CheckResultLevel = (CheckLevel)resultLevel;
            checkListMode.Add(hardDiskNumber);
            if (hardDiskNumber.CheckResultLevel != CheckLevel.OK)
            {
                checkGroupMode.Question.Add(string.Format("检测到网络异常：{0}", hardDiskNumber.CheckResult));
            }

            hardDiskNumber = new CheckListMode();
            hardDiskNumber.CheckMoudleName = "当前系统信息";
            hardDiskNumber.CheckResult = DriverIniforHelper.OSInfo();
            checkListMode.Add(hardDiskNumber);

            return checkGroupModeList;
        }

        public static string CheckServeStatus(string[] urls, out byte level)
        {
            int success = 0;
            // A missing local connection returns level 2 before any ping is attempted.
            if (!CheckNetStateHelper.LocalConnectionStatus())
            {
                level = 2;
                return "网络异常~无连接";
            }

            if (!CheckNetStateHelper.MyPing(urls, out success))
            {
                // The float cast keeps the ratio fractional. With five hosts and success = 2 the
                // ratio is 0.4, giving level 3, while success = 1 gives 0.2 and level 2. Integer
                // division would give 0 for both.
                if (success / (float)urls.Length >= 0.3)
                {
                    level = 3;
                    return "网络异常~连接多次无响应";
                }
                level = 2;
                return "网络不稳定";
            }
            level = 1;
            return "网络正常";
        }
    }
}
