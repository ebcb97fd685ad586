/*
 * Keeps one process-wide copy of the agent configuration, stored as JSON at
 * UpdateParamConfig.ConfigPath. The static instance is built on first use of the type, and its
 * constructor loads the file; SaveFile writes AgrentCfg back. The constructor's load and every
 * save take the same named system mutex, so only one of them touches the file at a time.
 */
using System;
using System.Text;
using System.Threading;
using SellaVia.Common.UpdateCore.Core;
using SellaVia.Common.Util.Helpers;
using Newtonsoft.Json;

namespace SellaVia.CommonApp.CommonApp
{
    public class AgrentConfigMode
    {
        /// <summary>
        /// A fresh config starts in mode 0 and is used whenever the file is missing or unusable.
        /// </summary>
        public AgrentConfigMode()
        {
            AgrentMode = 0;
        }

        /// <summary>
        /// 0 手机代理，1 随身wifi
        /// </summary>
        public int AgrentMode { get; set; }
    }

    public class AgrentManagerMode
    {
        /// <summary>
        /// Returns the instance made by the static field initializer, so all callers share one
        /// AgrentCfg.
        /// </summary>
        public static AgrentManagerMode GetSingleton()
        {
            return _agrentManager;
        }

        public AgrentConfigMode AgrentCfg = null;
        public AgrentManagerMode()
        {
            Version = "1";

            // Up to 100 tries, 50 ms apart (about 5 s), to create the named mutex. createdNew is
            // true only when no other handle is open, and only then does this thread own the
            // mutex, so ReleaseMutex belongs in that branch. Disposing each handle lets a later
            // try create it again.
            for (int i = 0; i < 100; ++i)
            {
                bool createdNew;
                using (var mutex = new Mutex(true, "Agrent-6f28cf0c-b946-4286-b5b3-671feefbbe5e", out createdNew))
                {
                    if (createdNew)
                    {
                        LoadFile();
                        mutex.ReleaseMutex();
                        return;
                    }
                    else
                        Thread.Sleep(50);
                }
            }
        }

        /// <summary>
        /// 加载配置文件,构造函数自动调用，用户可更新数据文件后重新调用该函数加载
        /// </summary>
        public void LoadFile()
        {
            try
            {
                // Up to three reads, one second apart: a missing file gives defaults at once,
                // while read or parse errors are retried. For example, a file locked for 1.5 s
                // fails at 0 s and 1 s, then loads at 2 s.
                for (int i = 0; i < 3; ++i)
                {
                    if (!System.IO.File.Exists(UpdateParamConfig.ConfigPath))
                    {
                        AgrentCfg = new AgrentConfigMode();
                        return;
                    }
                    else
                    {
                        string cint = "";
                        try
                        {
                            cint = FileHelper.ReadAllText(UpdateParamConfig.ConfigPath, Encoding.UTF8);
                            // A JSON null deserializes to null, so defaults replace it.
                            AgrentCfg = JsonConvert.DeserializeObject<AgrentConfigMode>(cint) ?? new AgrentConfigMode();
                            return;
                        }
                        catch (Exception ex)
                        {

                        }
                    }
                    Thread.Sleep(1000);
                }
            }
            catch (Exception ex)
            {

            }
            // After three failures, a config loaded earlier is kept, and only an empty start falls
            // back to defaults.
            if (AgrentCfg == null)
                AgrentCfg = new AgrentConfigMode();
        }

        /// <summary>
        /// Mode版本
        /// </summary>
        public string Version { get; set; }

        [JsonIgnore]
        private static AgrentManagerMode _agrentManager = new AgrentManagerMode();

        /// <summary>
        /// 保存文件
        /// </summary>
        public void SaveFile()
        {
            // Uses the constructor's mutex pattern. Only AgrentCfg is serialized, so Version never
            // reaches the file.
            for (int i = 0; i < 100; ++i)
            {
                bool createdNew;
                using (var mutex = new Mutex(true, "Agrent-6f28cf0c-b946-4286-b5b3-671feefbbe5e", out createdNew))
                {
                    if (createdNew)
                    {
                        var cint = JsonConvert.SerializeObject(AgrentCfg);
                        FileHelper.WriteAllText(UpdateParamConfig.ConfigPath, cint, Encoding.UTF8, true);
                        mutex.ReleaseMutex();
                        return;
                    }
                    else
                        Thread.Sleep(50);
                }
            }
        }
    }
}
