/*
 * Archives and extracts files by starting external command-line tools and waiting for them to
 * finish. RAR and UnRAR read the WinRAR executable path from the registry. They run it with an a
 * or e command whose relative archive name resolves against the working directory, and count a
 * zero exit code as success. DecompressFileToDestDirectory runs 7z.exe from the current directory
 * instead and returns no result. No state is shared between calls, so each call stands alone.
 */
using System; 
using Microsoft.Win32; 
using System.IO; 
using System.Diagnostics; 

namespace DBUtility.Common
{
    public class RarHelper
    {
        public RarHelper()
        {

        }
        /// <summary>
        /// 压缩rar
        /// </summary>
        /// <param name="path">需要压缩的文件路径</param>
        /// <param name="rarPath">压缩包路径</param>
        /// <param name="rarName">压缩包名字</param>
        /// <returns></returns>  
        public bool RAR(string path, string rarPath, string rarName)
        {
            bool flag = false;
            try
            {
                // If the key is absent, OpenSubKey returns null, the next line throws, and the
                // catch passes the exception on to the caller.
                RegistryKey rk = Registry.ClassesRoot.OpenSubKey("Applications\\WinRAR.exe\\shell\\open\\command");//取得winRAR.exe应用程序路径
                string rarexe = rk.GetValue("").ToString();
                rk.Close();
                // Drops the first character and the last six of the registry command; for a value
                // like "C:\R\WinRAR.exe" "%1" this leaves C:\R\WinRAR.exe.
                rarexe = rarexe.Substring(1, rarexe.Length - 7);

                DirectoryInfo theFolder = new DirectoryInfo(path);//压缩目录实体

                // The a command adds the source path to the archive name, both quoted so paths
                // with spaces survive.
                string zipStr = string.Format("a \"{0}\" \"{1}\"", rarName, path);//压缩规则


                ProcessStartInfo info = new ProcessStartInfo();
                info.FileName = rarexe;//设置执行打包命令的程序
                info.Arguments = zipStr;//设置执行打包命令的参数
                info.WindowStyle = ProcessWindowStyle.Normal;//设置执行打包命令的窗口样式         
                // A relative rarName is resolved against rarPath, so the archive is created in
                // that folder.
                info.WorkingDirectory = rarPath;//设置打包命令运行的当前工作目录
                Process pro = new Process();
                pro.StartInfo = info;
                bool flagStart = pro.Start();
                // Blocks until WinRAR ends, so the exit code read below is final.
                pro.WaitForExit();
                // Success means the process ended with a zero exit code.
                if (pro.HasExited && pro.ExitCode == 0)
                {
                    flag = true;
                }
                pro.Close();
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return flag;

        }
        /// <summary>
        /// 解压
        /// </summary>
        /// <param name="path">需要解压的文件路径</param>
        /// <param name="rarPath">解压包路径</param>
        /// <param name="rarName">解压包名字</param>
        /// <returns></returns>
        public bool UnRAR(string path, string rarPath, string rarName)
        {
            bool flag = false;
            try
            {
                RegistryKey rk = Registry.ClassesRoot.OpenSubKey("Applications\\WinRAR.exe\\shell\\open\\command");//取得winRAR.exe应用程序路径
                string rarexe = rk.GetValue("").ToString();
                rk.Close();
                rarexe = rarexe.Substring(1, rarexe.Length - 7);


                DirectoryInfo theFolder = new DirectoryInfo(path);//压缩目录实体

                // The e command extracts the files of archive rarName, found relative to rarPath,
                // into path.
                string zipStr = string.Format("e \"{0}\" \"{1}\"", rarName, path);//压缩规则


                ProcessStartInfo info = new ProcessStartInfo();
                info.FileName = rarexe;//设置执行打包命令的程序
                info.Arguments = zipStr;//设置执行打包命令的参数
                info.WindowStyle = ProcessWindowStyle.Normal;//设置执行打包命令的窗口样式         
                info.WorkingDirectory = rarPath;//设置打包命令运行的当前工作目录
                Process pro = new Process();
                pro.StartInfo = info;
                bool flagStart = pro.Start();
                pro.WaitForExit();
                if (pro.HasExited && pro.ExitCode == 0)
                {
                    flag = true;
                }
                pro.Close();
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return flag;

        }

        /// <summary>
        /// 解压压缩文件
        /// </summary>
        /// <param name="strInFilePath">源压缩文件路径</param>
        /// <param name="strOutDirectoryPath">输出解压后目录的路径</param>
        public void DecompressFileToDestDirectory(string strInFilePath, string strOutDirectoryPath)
        {
            Process ps = new Process();
            // Resolved from the process's current directory, which may differ from the
            // application's own folder.
            ps.StartInfo.FileName = Path.Combine(Directory.GetCurrentDirectory(), "7z.exe");
            // x extracts keeping stored folders, -o names the output directory with no space after
            // it, and -y answers yes to every prompt so the hidden window never waits for input.
            ps.StartInfo.Arguments = string.Format(@" x ""{0}"" -o""{1}"" -y", strInFilePath, strOutDirectoryPath);
            ps.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
            bool b = ps.Start();
            // The exit code is not read, so callers get no sign of whether extraction worked.
            ps.WaitForExit();
            ps.Close();
        }
    }

}
