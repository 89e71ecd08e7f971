/*
 * Registers a name and key with the license server over a line-based TCP exchange on port 3688. It
 * waits for READY, sends MDB_Register and waits for READY again, then sends the name and encrypted
 * key tab-separated. It then decrypts the one reply and maps it to an AuthResult.
 */
using System.Net.Sockets;
using System.IO;

namespace MediaBase.Manager.Authentication
{
    class AuthManager
    {
        public AuthResult authenticate(string name,string key)
        {
            try
	        {
                TcpClient client = new TcpClient(MediaBase.Properties.Settings.Default.LicenseServer, 3688);
                client.SendTimeout = 5000;
                client.ReceiveTimeout = 5000;
                NetworkStream stream = client.GetStream();
                stream.WriteTimeout = 5000;
                stream.ReadTimeout = 5000;
                StreamReader streamReader = new StreamReader(stream);
                StreamWriter streamWriter = new StreamWriter(stream);
                string server = streamReader.ReadLine();
                if (server != "READY")
                    return AuthResult.ServerProblem;
                streamWriter.WriteLine("MDB_Register");
                // StreamWriter buffers its output, so without each Flush the line would not reach
                // the server and the next ReadLine would time out after 5 seconds.
                streamWriter.Flush();
                server = streamReader.ReadLine();
                if (server != "READY")
                    return AuthResult.ServerProblem;
                string data = name + "\t" + Crypting.encryptKey(key);
                streamWriter.WriteLine(data);
                streamWriter.Flush();
                server = streamReader.ReadLine();
                server = Crypting.decryptKey(server);
                if (server == "UNKNOWN")
                    return AuthResult.Unknown;
                if (server == "INSTALL")
                    return AuthResult.TooManyInstalls;
                if (server != "ACK")
                    return AuthResult.DataMismatch;
                return AuthResult.Success;
	        }
            catch
	        {
		        // Any exception, such as a refused connection or a read timeout, ends here as
		        // NoResponse.
		        return AuthResult.NoResponse;     
	        }
        }
    }
}
