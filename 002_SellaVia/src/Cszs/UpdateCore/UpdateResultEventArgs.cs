/*
 * Event data for BaseStateContent.UpdateResultHandler: whether an update was done and a result
 * text, both set by the constructor.
 */
using SellaVia.Common.UpdateCore.Core;
using SellaVia.Common.UpdateCore.CoreUpdateMode;
using System;


namespace SellaVia.Cszs.UpdateCore
{
    public class UpdateResultEventArgs : EventArgs
    {
        public String UpdateResult;
        public Boolean IsUpdate;

        #region 事件参数构造

        public UpdateResultEventArgs(Boolean isUpdate, String updateResult)
        {
            this.IsUpdate = isUpdate;
            this.UpdateResult = updateResult;
        }
        #endregion
    }
}
