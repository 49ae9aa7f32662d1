/*
 * Holds an empty access check and a lock-guarded generator of unique names built from the time.
 */
using System;

namespace EvreTix.Common
{
    public static class function
    {
        private static readonly object locker = new object();
        private static long lastTime;

        /// <summary>
        /// 访问规则检查：本模块没有配置访问规则
        /// </summary>
        public static void AccessRulo()
        {
        }

        /// <summary>
        /// 由当前时间生成的编号，每次调用都不相同
        /// </summary>
        public static string GetFileName()
        {
            lock (locker)
            {
                // The millisecond count must pass the previous one, so two calls in the same
                // millisecond t get t and t+1, and a clock that moves back still yields increasing
                // values.
                lastTime = Math.Max(DateTime.Now.Ticks / TimeSpan.TicksPerMillisecond, lastTime + 1);
                return new DateTime(lastTime * TimeSpan.TicksPerMillisecond).ToString("yyyyMMddHHmmssfff");
            }
        }
    }
}
