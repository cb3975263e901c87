/*
 * Turns the server's millisecond Unix timestamps into local DateTime values.
 */
using System;

namespace Valnetor.PCsKeeper.Public
{
    public class TimeStampHelper
    {
        //将服务器返回的毫秒时间戳字符串转换成Datetime类型
        public static DateTime ConvertStringToDateTime(string timeStamp)
        {
            DateTime dateTimeStart = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1, 0, 0, 0));
            return dateTimeStart.Add(new TimeSpan(long.Parse(timeStamp + "0000")));
        }
    }
}
