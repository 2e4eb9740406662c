using System;
using System.Data.SqlClient;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace Backend.Tests
{
    /// <summary>
    /// SQL Server can't be had here: a job that needs it is complete when its code gets to its SqlConnection with
    /// the configured settings (App.config: 127.0.0.1). While the job runs, this listens on 127.0.0.1:1433 and
    /// closes each connection it gets, so the job fails at its connection and the test sees that it got there.
    /// </summary>
    internal static class SqlServerHost
    {
        /// <summary>Runs the job; true when it connected to the configured SQL Server. error: what it ended with.</summary>
        internal static bool Reached(Action job, out Exception error)
        {
            // A pooled connection string that failed answers the next opens with the same error, without connecting.
            SqlConnection.ClearAllPools();
            int connections = 0;
            TcpListener listener = new TcpListener(IPAddress.Loopback, 1433);
            listener.Start();
            AsyncCallback accept = null;
            accept = ar =>
            {
                try
                {
                    TcpClient client = listener.EndAcceptTcpClient(ar);
                    // Counted before the close: the job ends as soon as it sees the connection closed.
                    Interlocked.Increment(ref connections);
                    client.Close();
                    listener.BeginAcceptTcpClient(accept, null);
                }
                catch (ObjectDisposedException) { }
                catch (SocketException) { }
            };
            listener.BeginAcceptTcpClient(accept, null);
            error = null;
            try
            {
                job();
            }
            catch (Exception ex)
            {
                error = ex;
            }
            finally
            {
                listener.Stop();
            }
            return connections > 0;
        }
    }
}
