/*
 * Runs an upgrade batch file at random spacing, tracked in a text file under the configured folder
 * that holds a date and an interval in hours joined by an underscore. On first call checkUpdate
 * creates that file. On later calls it compares the whole days elapsed since the recorded date
 * with the interval. Once the interval is passed, it runs the batch file hidden, waits for it, and
 * rewrites the file with today's date. A record without an underscore gets a fresh random
 * interval, and a record that cannot be parsed is deleted, so the next call starts over.
 */
using DBUtility;
using Microsoft.VisualBasic.FileIO;
using Model;
using Newtonsoft.Json;
using Quartz;
using Quartz.Impl;
using System;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Security.Cryptography;

namespace EVTAVIA.App_Start
{
    public class RALMEVELUpdate
    {
        
        /// <summary>
        /// The "RALMEVELAddress" app setting must be present when an instance is created. Paths
        /// below append a backslash part to it.
        /// </summary>
        string RALMEVELAddress = System.Configuration.ConfigurationManager.AppSettings["RALMEVELAddress"].ToString();
        public RALMEVELUpdate()
        {

        }
        /// <summary>
        /// 检测更新
        /// </summary>
        public void checkUpdate()
        {
            //检测最新版本
            if (!File.Exists(RALMEVELAddress+ @"\ishaveupdate\versionnew.txt")) //如果不存在就创建新的版本号
            {
                //记录当前日期和随机间隔
                using (StreamWriter stream = File.CreateText(RALMEVELAddress+@"\ishaveupdate\versionnew.txt"))
                {
                    // The date is stored at day precision, so later elapsed times are counted in
                    // whole days.
                    string value = DateTime.Now.ToString("yyyyMMdd");
                    // The interval is a random number of hours below a week (0 to 167).
                    Random rm = new Random();
                    // 用系统当前时间作为随机数种子
                    int a = rm.Next(168);
                    string ms = a.ToString();
                    string f = value + "_" + ms;
                    stream.Write(f);
                    stream.Flush();
                    stream.Close();//关闭
                }
            }
            else
            {
                // Any exception here, such as a first part that is not a yyyyMMdd date or an
                // interval that is not numeric, falls to the catch below, which deletes the file.
                try
                {
                    string strData = File.ReadAllText(RALMEVELAddress + @"\ishaveupdate\versionnew.txt");
                    string[] s1 = strData.Split(new char[] { '_' }); // 按下划线拆分记录
                    // Text with no underscore gives one part and goes to the else branch; with
                    // extra underscores, only the first two parts are used.
                    if (s1.Length > 1) // 验证是否含有版本！
                    {
                        // Ms stays empty unless starting the batch file throws; the exception text
                        // is then written after the interval.
                        string Ms = string.Empty;
                        //读取系统当前日期
                        DateTime updatetime = DateTime.ParseExact(DateTime.Now.ToString("yyyyMMdd"), "yyyyMMdd", null);
                        //读取记录的受理端最新的版本发布时间
                        DateTime htUpdatetime = DateTime.ParseExact(s1[0], "yyyyMMdd", null);
                        //计算两个版本的时间差
                        TimeSpan timespa = updatetime - htUpdatetime;
                        //时间差大于记录的间隔就升级到新版本
                        if (timespa.TotalHours > Convert.ToDouble(s1[1]))
                        {
                            // Both dates are midnights, so elapsed hours are multiples of 24. With
                            // interval 30, the batch file is skipped on the recorded day and the
                            // day after (0 and 24 hours) and runs two days later (48 > 30).
                            // Interval 0 fires on the next day.
                            try
                            {
                                //启动新的进程运行升级bat文件。
                                using (Process p = new Process())
                                {
                                    //设置参数
                                    p.StartInfo.FileName = RALMEVELAddress + @"\qiangzhi.bat";
                                    p.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                                    p.Start();
                                    // WaitForExit blocks the caller until the batch file ends, so
                                    // the record is rewritten only after the upgrade finishes.
                                    p.WaitForExit();
                                }


                            }
                            catch (Exception ex)
                            {
                                //出现异常记录异常信息
                                Ms = RALMEVELAddress + ex.ToString();//异常信息

                            }
                            //记录文件
                            File.Delete(RALMEVELAddress + @"\ishaveupdate\versionnew.txt");
                            // Today's date restarts the wait, while the interval is carried over
                            // from the old record rather than drawn again.
                            using (StreamWriter stream = File.CreateText(RALMEVELAddress + @"\ishaveupdate\versionnew.txt"))
                            {
                                string f = DateTime.Now.ToString("yyyyMMdd") + "_" + s1[1] + Ms;
                                stream.Write(f);
                                stream.Flush();
                                stream.Close();//关闭
                            }
                        }
                    }
                    else//不含有就直接更新
                    {
                        // A record without an interval is replaced with the same date_random
                        // format used on first creation.
                        File.Delete(RALMEVELAddress + @"\ishaveupdate\versionnew.txt");
                        using (StreamWriter stream = File.CreateText(RALMEVELAddress + @"\ishaveupdate\versionnew.txt"))
                        {
                            string value = DateTime.Now.ToString("yyyyMMdd");
                            Random rm = new Random();
                            // 用系统当前时间作为随机数种子
                            int a = rm.Next(168);
                            string ms = a.ToString();
                            string f = value + "_" + ms;
                            stream.Write(f);
                            stream.Flush();
                            stream.Close();//关闭
                        }
                    }
                }
                catch
                {
                    //记录文件损坏时删除
                    File.Delete(RALMEVELAddress + @"\ishaveupdate\versionnew.txt");
                }
            }

        }

    }

}
