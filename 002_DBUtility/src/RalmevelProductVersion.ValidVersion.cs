using System;

namespace DBUtility
{
    public partial class RalmevelProductVersion
    {
        /// <summary>A registered product version.</summary>
        public class ValidVersionRecord
        {
            public string Version { get; set; }
        }

        /// <summary>
        /// The registered product version of this server (GetRalmevelProductVersion); null when it
        /// runs as the free edition or its registration can't be read.
        /// </summary>
        public static ValidVersionRecord GetValidVersion()
        {
            string version;
            try
            {
                version = new RalmevelProductVersion().GetRalmevelProductVersion(null);
            }
            catch (Exception)
            {
                return null;
            }
            return string.IsNullOrEmpty(version) || version == "免费版" ? null : new ValidVersionRecord { Version = version };
        }
    }
}
