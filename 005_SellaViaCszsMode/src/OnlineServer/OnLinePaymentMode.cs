/*
 * Describes one payment order: number and time, item name, unit and amount, and the customer's
 * name and phone number, all plain settable values.
 */
using System;

namespace SellaVia.Cszs.Mode.OnlineServer
{
    public class OnLinePaymentMode
    {
        public string OrderNum
        {
            get;
            set;
        }
        public DateTime OrderTime
        {
            get;
            set;
        }
        public string ItemName
        {
            get;
            set;
        }
        public string Itemunit
        {
            get;
            set;
        }
        /// <summary>
        /// ItemMoneyAmount is decimal, so sums of amounts avoid binary floating-point rounding.
        /// </summary>
        public decimal ItemMoneyAmount
        {
            get;
            set;
        }
        public string OrderCustomerName
        {
            get;
            set;
        }
        /// <summary>
        /// 客户手机号码
        /// </summary>
        public string TelNum
        {
            get;
            set;
        }
    }
}
