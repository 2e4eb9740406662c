/*
 * Declares a subclass of ElnoRix_12_8 that adds only an empty constructor.
 */
using System.Data.OleDb;
using System.Data.SqlClient;
using Microsoft.Win32;
using System.Data.Sql;
using System.Net.Sockets;


namespace WELRENIX
{
    class ElnoRix_12_9 : ElnoRix_12_8
    {
        public ElnoRix_12_9()
        {
        }

    }

}
