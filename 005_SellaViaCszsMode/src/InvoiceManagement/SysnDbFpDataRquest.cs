/*
 * Tracks one local data sync request. The constructor gives it a fresh Guid, StartTime and EndTime
 * bound it, and GetDoPrecent turns the two counters into a whole-number percentage.
 */
using System;

namespace SellaVia.Cszs.Mode.InvoiceManagement
{
    /// <summary>
    /// 同步本地数据请求
    /// </summary>
    public class SysnDbFpDataRquest
    {
        public SysnDbFpDataRquest() {
            Id = Guid.NewGuid();
        }
        public Guid Id
        {
            set;get;
        }
        /// <summary>
        /// 同步的开始时间
        /// </summary>
        public DateTime StartTime
        {
            get;set;
        }

        /// <summary>
        /// 同步的结束时间
        /// </summary>
        public DateTime EndTime
        {
            get;set;
        }

        public string SysDataResult
        {
            get;set;
        }

        public string Error
        {
            get;set;
        }

        public bool IsSuccess
        {
            get;set;
        }

        /// <summary>
        /// 全部的总数
        /// </summary>
        public int TotalCount { set; get; }
        /// <summary>
        /// 处理成功数量
        /// </summary>
        public int DoSuccessCount { set; get; }


        /// <summary>
        /// 获取完成百分比
        /// </summary>
        /// <returns></returns>
        public int GetDoPrecent()
        {
            // A zero total counts as complete instead of dividing by zero.
            if(TotalCount == 0)
            {
                return 100;
            }
            // Integer division truncates, so 2 done of 3 gives 200 / 3 = 66. Multiplying first
            // keeps small ratios, and a DoSuccessCount above TotalCount yields more than 100.
            return DoSuccessCount * 100 / TotalCount;
        }


    }
}
