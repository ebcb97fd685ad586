/*
 * Records the progress of an update as JSON: version list, start and finish times for download and
 * update, errors and the current step. StepStateHandler copies the current step into a new object.
 * LoadState and SaveState go through one static lock, so within a process no load or save overlaps
 * another.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using SellaVia.Common.Util;
using SellaVia.Cszs.UpdateCore;
using SellaVia.Common.UpdateCore.Core;
using SellaVia.Common.Util.Helpers;
using NLog;

namespace SellaVia.Common.UpdateCore.CoreUpdateMode
{
    public class UpdateDoStateMode 
    {
        /// <summary>
        /// The lock is static, so it is shared by all instances and both methods; every load and
        /// save in the process takes turns, whatever file path it uses.
        /// </summary>
        [JsonIgnore]
        public static object UpStateLocker = new object();
        public List<PublishFileVs> SysFileVersions = new List<PublishFileVs>();

        public string StartDownTime { get; set; }
        public string FinishDownTime { get; set; }
        public string StartUpDateTime { get; set; }
        public string FinishUpDateTime { get; set; }
        public List<string> Error { get; set; }
        public BaseStateStepMode BaseStateStep { get; set; }

        /// <summary>
        /// The argument must be a BaseStateStepMode, otherwise the cast throws. Copying its three
        /// fields into a new object means later changes to the caller's object do not change the
        /// stored step.
        /// </summary>
        public void StepStateHandler(Object handler)
        {
            BaseStateStepMode m = (BaseStateStepMode)handler;
            this.BaseStateStep = new BaseStateStepMode();
            this.BaseStateStep.StateHandlerClassType = m.StateHandlerClassType;
            this.BaseStateStep.StateStepId = m.StateStepId;
            this.BaseStateStep.StepName = m.StepName;
        }
        
        public static UpdateDoStateMode LoadState(string path)
        {
            UpdateDoStateMode model = null;

            // path2 is only tested for existence. If reading or parsing fails, a warning is logged
            // when either file exists, and null is returned either way; e.g. a missing state file
            // with no backup returns null and logs nothing.
            string path2 = path + ".hyBucktemp";

            string data = "";
            lock (UpStateLocker)
            {

                try
                {
                    data = FileHelper.ReadAllText(path, Encoding.UTF8);

                    model = JsonConvert.DeserializeObject<UpdateDoStateMode>(data);
                }
                catch (Exception ex)
                {
                
                    if (File.Exists(path) || File.Exists(path2))
                    {
                        string info = ex.ToString() + "\r\n" + data;
                        LogManager.GetCurrentClassLogger().Warn("提示：加载升级状态文件异常：" + info);
                        return null;
                    }
                }
            }

            return model;
        }

        public void SaveState(string path)
        {
            lock (UpStateLocker)
            {
                // The object is serialized inside the lock, so the snapshot and the write happen
                // as one step with respect to LoadState.
                string data = JsonConvert.SerializeObject(this);
                FileHelper.WriteAllText(path, data, Encoding.UTF8, true);
            }

         
        }
     
    }

}
