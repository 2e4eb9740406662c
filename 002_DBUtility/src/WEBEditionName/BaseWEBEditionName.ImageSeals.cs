namespace DBUtility.WEBEditionName
{
    // The seal images of the web pages (WLTManageController.UploadImageSeals): one image per user in the
    // server's web database (ImageSeals), the image's site path and its bytes.
    public abstract partial class BaseWEBEditionName
    {
        /// <summary>The stored name part of an uploaded file: its name without the extension.</summary>
        public virtual string GetFileName(string fileName)
        {
            return System.IO.Path.GetFileNameWithoutExtension(fileName);
        }

        /// <summary>Replaces the user's seal image with <paramref name="data"/> (site path <paramref name="path"/>).</summary>
        public virtual bool UploadFile(string path, byte[] data, string userId)
        {
            using (DbContext db = WebDb.Context(""))
                return db.Execute("delete from ImageSeals where UserId=@userId; insert into ImageSeals (UserId, FilePath, ImageData) values (@userId, @path, @data)",
                    new { userId, path, data }) > 0;
        }
    }
}
