/*
 * Holds plain data classes for measurement results and exchanged message text, plus enums and a
 * failure constant. SystemSetting reads the system status from the application's appSettings on
 * every property access and falls back to Test when the value is missing or unparsable. It
 * remembers the last read outcome per key in a lazily created dictionary and passes a log line to
 * BaseClass.SaveNormal only when that outcome changes.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Net.Sockets;
using System.Windows.Forms;

namespace BRALETIA
{
    /// <summary>
    /// The lists start null, so callers must assign them before adding locations or weights.
    /// </summary>
    public class MMDate
    {
        public int MeasureCount = 0;
        public List<int> locationlist = null;
        public List<double> weightlist = null;
        public string MMData = null;
        public string ReceiveMessage = null;
        public string SendMessage = null;
    }
    public class SMeasureData
    {
        public DateTime measureTime;
        public byte location;
        public int areaNbr;
        public int measureCount;
        /// <summary>
        /// The mean starts at 0, and weightList stays null until it is assigned.
        /// </summary>
        public float mean = 0;
        public List<float> weightList;
        public string ReceiveMessage = null;
        public string SendMessage = null;
    }
    public class Message {
        public string ReceiveMessageData = null;
        public string SendMessage = null;
    }
    /// <summary>
    /// 系统设置
    /// </summary>
    public static class SystemSetting
    {
        /// <summary>
        /// 获取设置时的错误记录
        /// </summary>
        private static Dictionary<string,bool> _error_GetSettings;

        #region 系统核心参数

        /// <summary>
        /// 系统状态
        /// </summary>
        public static SystemStatus systemStatu
        {
            get
            {
                // Nothing is cached here, so each read parses the setting again and may log.
                return _GetSystemStatus("systemstatu");
            }
        }

        #endregion

        #region 获取系统参数的方法
      
        private static SystemStatus _GetSystemStatus(string sign,SystemStatus defval= SystemStatus.Test)
        {
            try
            {
                // int.Parse throws when the key is missing or the text is not an integer, and that
                // sends control to the fallback. The cast does not check range, so "7" yields an
                // unnamed SystemStatus value 7.
                var r= (SystemStatus)int.Parse(System.Configuration.ConfigurationManager.AppSettings[sign]);
                _SaveLog(sign + "获取", true);
                return r;
            }
            catch (Exception ex)
            {
                _SaveLog(sign + "获取", false, ex.ToString());
                return defval;
            }
        }
        #endregion

        #region "日志相关"

        /// <summary>
        /// 记录日志
        /// </summary>
        /// <param name="errormsg">错误信息</param>
        private static void _SaveLog(string sign, bool iserror, string errormsg = "")
        {
            if (_error_GetSettings == null)
            {
                _error_GetSettings = new Dictionary<string, bool>();
            }

            // A new key is recorded as true, so a first successful read logs nothing and a first
            // failed read logs.
            if (!_error_GetSettings.ContainsKey(sign))
            {
                _error_GetSettings.Add(sign, true);
            }

            // Example: success (true, no log), then failure (the stored value becomes false, and
            // the key with "失败：" and the exception text is logged), then failure again (no log),
            // then success (the key with "成功" is logged).
            if (_error_GetSettings[sign] != iserror)
            {
                _error_GetSettings[sign] = iserror;
                BaseClass.SaveNormal(sign + (iserror ? "成功" : "失败：") + errormsg);
            }

        }
        #endregion

    }

    #region 枚举
    /// <summary>
    /// Named values start at 1, so default(SystemStatus), which is 0, matches no member.
    /// </summary>
    public enum SystemStatus
    {
        /// <summary>
        /// 强检
        /// </summary>
        Strong = 1,
        /// <summary>
        /// 正常外检
        /// </summary>
        Normal = 2,
        /// <summary>
        /// 临时外检，检定设备
        /// </summary>
        Test = 3
    }
    /// <summary>
    /// 数据获取结果
    /// </summary>
    public enum DataGetResult
    {
        /// <summary>
        /// The codes are not contiguous: 9 is unused, and 98 and 99 mark the unimplemented and
        /// unknown cases.
        /// </summary>
        Succ = 0,
        /// <summary>
        /// 操作失败
        /// </summary>
        Fail = 1,
        /// <summary>
        /// 无文件
        /// </summary>
        NoFile = 2,
        /// <summary>
        /// 类型错误
        /// </summary>
        WorryType=3,
        /// <summary>
        /// 未注册
        /// </summary>
        NoRegister = 4,
        /// <summary>
        /// 连接参数错误
        /// </summary>
        WorryConnParams = 5,
        /// <summary>
        /// 连接失败
        /// </summary>
        ConnFail = 6,
        /// <summary>
        /// 参数错误
        /// </summary>
        WorryParam = 7,
        /// <summary>
        /// 连接关闭参数错误
        /// </summary>
        ConnClose = 8,
        /// <summary>
        /// 没有返回数据
        /// </summary>
        NoDataBack = 10,
        /// <summary>
        /// 返回数据错误
        /// </summary>
        WorryDataBack = 11,
        WorryParity = 12,
        /// <summary>
        /// 未实现该功能
        /// </summary>
        FuncNotImplement = 98,
        /// <summary>
        /// 未知失败
        /// </summary>
        UnKnownFail = 99,
    }

    /// <summary>
    /// 日志级别
    /// </summary>
    public enum LogLevel
    {
        /// <summary>
        /// 错误
        /// </summary>
        Except = 0,
        /// <summary>
        /// 系统常规
        /// </summary>
        System = 1,
        /// <summary>
        /// 一般
        /// </summary>
        Normal = 2,
        /// <summary>
        /// 调试支持
        /// </summary>
        Debug = 3
    }
    #endregion

    #region 公共类

    /// <summary>
    /// 公共类
    /// </summary>
    public static class MP_PublicClass
    {
        /// <summary>
        /// 失败标记
        /// </summary>
        public const int FailNum = 1000000; 

    }
    #endregion
}
