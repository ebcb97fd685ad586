/*
 * Describes one backup run. It holds the time range, the day or month flag, the requester, the
 * user and the SysnDataMode results gathered in SuccessSysnDatas. The constructor sets a new Guid,
 * day mode and empty texts. SetTimeRangeDay or SetTimeRangeMonth fill StartTime and EndTime from
 * the current clock, and the text methods then format those dates.
 */
using SellaVia.Cszs.Mode.UserLogin;
using SellaVia.SkpSdkApi.SkpApi.BaseMode;
using System;
using System.Collections.Generic;

namespace SellaVia.Cszs.Mode.InvoiceManagement
{
    public class SysnSkpFpDataRquest
    {
        /// <summary>
        /// Index and TotalCount are public fields that start at 1; nothing in this class advances
        /// or checks them.
        /// </summary>
        public int Index = 1;
        /// <summary>
        /// 备份总数
        /// </summary>
        public int TotalCount = 1;

        public SysnSkpFpDataRquest()
        {
            Id = Guid.NewGuid();
            IsSysByDay = true;
            Error = "";
            SysDataResult = "";
            SuccessSysnDatas = new List<SysnDataMode>();
        }
        public List<SysnDataMode> SuccessSysnDatas
        {
            set;
            get;
        }
        /// <summary>
        /// 按天备份
        /// 按月备份
        /// </summary>
        public bool IsSysByDay
        {
            get; set;
        }

        public Guid Id
        {
            set;
            get;
        }

        public RequestFromEnum RequestFrom
        {
            set;
            get;
        }

        public DateTime StartTime
        {
            get;
            set;
        }

        public DateTime EndTime
        {
            get;
            set;
        }

        public string SysDataResult
        {
            get;
            set;
        }

        public string Error
        {
            get;
            set;
        }

        public bool IsSuccess
        {
            get;
            set;
        }

        public UserLoginMode UserLogin
        {
            set;
            get;
        }

        /// <summary>
        /// Centres the range on today. With day = 3 on the 10th, StartTime is the 7th at 00:00 and
        /// EndTime is the 12th at 23:59:59, spanning 2 × day days. With day = 0, EndTime falls one
        /// second before StartTime.
        /// </summary>
        public void SetTimeRangeDay(int day)
        {

            DateTime nowTime = DateTime.Now;
            StartTime = nowTime.Date.AddDays(-day);
            EndTime = nowTime.Date.AddDays(day).AddSeconds(-1);

        }

        /// <summary>
        /// Both modes format the dates as yyyy-MM-dd; only the leading label depends on IsSysByDay.
        /// </summary>
        public string GetDesText()
        {
            if (IsSysByDay)
            {
                return "按日备份：" + StartTime.ToString("yyyy-MM-dd") + "至" + EndTime.ToString("yyyy-MM-dd");
            }
            else
            {
                return "按月备份：" + StartTime.ToString("yyyy-MM-dd") + "至" + EndTime.ToString("yyyy-MM-dd");
            }
        }

        /// <summary>
        /// Returns the range label followed by both dates as yyyy-MM-dd; the text is the same in
        /// either mode.
        /// </summary>
        public string GetStartEndText()
        {
            if (IsSysByDay)
            {
                return "查询范围：" + StartTime.ToString("yyyy-MM-dd") + "至" + EndTime.ToString("yyyy-MM-dd");
            }
            else
            {
                return "查询范围：" + StartTime.ToString("yyyy-MM-dd") + "至" + EndTime.ToString("yyyy-MM-dd");
            }
        }

        /// <summary>
        /// 成功入库
        /// </summary>
        /// <returns></returns>
        public string GetSuccessStartEndText()
        {
            return "入库成功：" + StartTime.ToString("yyyy-MM-dd") + "至" + EndTime.ToString("yyyy-MM-dd");
        }
        /// <summary>
        /// Covers the current calendar month: on 15 March, StartTime is 1 March and EndTime is 31
        /// March at 00:00, with no end-of-day time as in SetTimeRangeDay. IsSysByDay is not changed
        /// here.
        /// </summary>
        public void SetTimeRangeMonth()
        {
            DateTime nowTime = DateTime.Now;
            StartTime = new DateTime(nowTime.Year, nowTime.Month, 1);
            EndTime = StartTime.AddMonths(1).AddDays(-1);

        }

    }
}
