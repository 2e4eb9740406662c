using System;
using System.Linq;
using Quartz;
using Quartz.Impl;
using Quartz.Impl.Matchers;

namespace EVTAVIA.Controllers
{
    // The web program's scheduled tasks (Quartz, in memory): a task is named "<account set>.<task>".
    public partial class BaseController
    {
        private static readonly Lazy<IScheduler> scheduler = new Lazy<IScheduler>(() =>
        {
            IScheduler s = StdSchedulerFactory.GetDefaultScheduler().GetAwaiter().GetResult();
            s.Start().GetAwaiter().GetResult();
            return s;
        });

        /// <summary>Removes the task of that name (in any group) with its triggers.</summary>
        public static void StopTask(string jobName)
        {
            foreach (JobKey key in scheduler.Value.GetJobKeys(GroupMatcher<JobKey>.AnyGroup()).GetAwaiter().GetResult().Where(k => k.Name == jobName))
            {
                scheduler.Value.DeleteJob(key).GetAwaiter().GetResult();
            }
        }

        /// <summary>Schedules the timed WeChat message task of the named account set: it runs now and then once a day.</summary>
        public static void AddJob(string jobName, string jobGroup)
        {
            IJobDetail job = JobBuilder.Create<WeChatMessageTask>().WithIdentity(jobName, jobGroup).Build();
            ITrigger trigger = TriggerBuilder.Create().WithIdentity(jobName, jobGroup).StartNow()
                .WithSimpleSchedule(x => x.WithIntervalInHours(24).RepeatForever()).Build();
            scheduler.Value.ScheduleJob(job, trigger).GetAwaiter().GetResult();
        }
    }

    /// <summary>
    /// The timed WeChat message task of one account set (the part of its name before the last
    /// separator): hands the message to the WeChat platform, which can't be had here (its stand-in
    /// sends nothing and answers so; the answer is logged).
    /// </summary>
    public class WeChatMessageTask : IJob
    {
        public System.Threading.Tasks.Task Execute(IJobExecutionContext context)
        {
            string name = context.JobDetail.Key.Name;
            int cut = name.LastIndexOf(BaseController.JobNameSeparator, StringComparison.Ordinal);
            string dbName = cut < 0 ? name : name.Substring(0, cut);
            var data = new WLT_PAY.GraspPayData();
            data.SetValue("DbName", dbName);
            WLT_PAY.ResultMsg result = DBUtility.PayAgent.WeChatGzhAction.WeChatPublicPlatformAction(data, DBUtility.PayAgent.WeChatGzhAction.WeChatGzhTypeEnum.SendTemplateMessageByOpenId_formid);
            if (result.result != "success") DBUtility.LogHelper.Error(name, result.message);
            return System.Threading.Tasks.Task.CompletedTask;
        }
    }
}
