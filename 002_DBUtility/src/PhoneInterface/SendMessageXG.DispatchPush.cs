using System;
using System.Data;

namespace DBUtility.PhoneInterface
{
    public partial class SendMessageXG
    {
        /// <summary>
        /// Pushes the dispatch message to every recipient of the table (its LoginID column, else its
        /// first column): the sender's nickname as title, the message kind and account set with it.
        /// </summary>
        public void SendFYXX(DataTable recipients, SendMessageDispatchModel model)
        {
            if (recipients == null) return;
            XGPush push = new XGPush();
            foreach (DataRow row in recipients.Rows)
            {
                Model.Belrator_XGPushModel message = XGPush.CreateMessage();
                message.Receiver = Convert.ToString(recipients.Columns.Contains("LoginID") ? row["LoginID"] : row[0]);
                message.Title = model.NickName;
                message.Content = model.ContentData;
                message.PushType = Convert.ToString(model.PushType);
                message.DBName = model.PCSB_NameCode;
                push.PushSingleAccount(message);
            }
        }
    }
}
