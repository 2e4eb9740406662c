/*
 * Carries one set of details as public auto-properties. Each is a string with no initializer, so
 * it starts as null, and the empty constructor sets nothing.
 */
namespace Model
{
	public class UserPCZTModel
	{
        public UserPCZTModel() 
		{ 
		} 



        #region Model
        public string SysID { get; set; }

        public string PCID { get; set; }
        public string EditionName { get; set; }
        public string ZTDBName { get; set; }
        public string ZTName { get; set; }
        public string ConnectionKey { get; set; }
        /// <summary>
        /// Both dates are plain strings that nothing here parses or checks.
        /// </summary>
        public string StartDate { get; set; }
        public string LastDate { get; set; }
        public string State { get; set; }
        public string Comment { get; set; }
       
        #endregion Model
    }
}
