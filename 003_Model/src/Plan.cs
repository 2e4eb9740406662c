using System;

namespace Model
{
    /// <summary>
    /// A plan entry (the phone's AddPlan), kept by the data layer's Plan.
    /// </summary>
    public class Plan
    {
        public int UserID { get; set; }
        public int FileID { get; set; }
        public string Planname { get; set; }
        public string Content { get; set; }
        public string Remark { get; set; }
        public int Smallid { get; set; }
        public string Username { get; set; }
        public DateTime Date { get; set; }
        public DateTime AddDate { get; set; }
        public int Authority { get; set; }
        public int UpId { get; set; }
    }

    /// <summary>
    /// A daily report entry (the phone's AddDaily), kept by the data layer's Daily.
    /// </summary>
    public class Daily
    {
        public int UserID { get; set; }
        public int FileID { get; set; }
        public string Title { get; set; }
        public string ProductClass { get; set; }
        public string Content { get; set; }
        public string Remark { get; set; }
        public int Smallid { get; set; }
        public int UpId { get; set; }
        public string Username { get; set; }
        public DateTime Date { get; set; }
        public DateTime AddDate { get; set; }
        public int Authority { get; set; }
        public int isPoll { get; set; }
        public string PartnerName { get; set; }
        public string Region { get; set; }
        public string Industry { get; set; }
        public string Contract { get; set; }
        public string Questionnaire { get; set; }
        public string Partnercontact { get; set; }
    }
}
