/*
 * Requests a demo database from a remote server over HTTPS and returns its connection details.
 * CreateDemoDatabase first makes sure the pfx certificate file exists. It then sends the user's
 * fields through Post, which for the length of that request swaps the process-wide certificate
 * callback for one that pins the server to the pfx certificate. The XML reply is read: if its
 * status is not OK, the error entries are shown; otherwise host, database, login and password
 * become a LoginData. Each handled failure shows a message box and returns null.
 */
using System;
using DevExpress.XtraSplashScreen;
using System.Net;
using System.Collections.Specialized;
using System.Text;
using System.Xml;
using System.Windows.Forms;
using Brivitro.CustomMessageBox;
using System.Security.Cryptography.X509Certificates;
using System.IO;
using System.Reflection;
using System.Net.Security;

namespace RunDemoLibrary
{
    public static class RunDemoVersion
    {
        private const String SITE_TO_RUN_DEMO = "https://demo.example:1634/demo/?sign=zyx";
        /// <summary>
        /// Relative path, so both the existence check and the callback's load resolve it against
        /// the process's current directory.
        /// </summary>
        private const String CERT_PATH = "server.pfx";
        private const String CERT_PASS = "CERT_PASSWORD_PLACEHOLDER";

        private static RemoteCertificateValidationCallback CertificateValidationCallBack = new RemoteCertificateValidationCallback(
        delegate(object sender, X509Certificate cert, X509Chain chain, SslPolicyErrors policyErrors)
        {
            // Accepts the server only when its certificate bytes equal the one loaded from the local
            // pfx file, whatever the chain or policy errors say. The pfx is read again on every
            // handshake, and a missing or unreadable file makes this throw.
            return Convert.ToBase64String(cert.GetRawCertData()).Equals(
                Convert.ToBase64String(new X509Certificate2(CERT_PATH, CERT_PASS).GetRawCertData()));
        });

        /// <summary>
        /// Sends the pairs as a form POST and returns the raw response body, or shows the exception
        /// and returns null when the request or the certificate check fails.
        /// </summary>
        private static byte[] Post(string uri, NameValueCollection pairs)
        {
            byte[] response = null;
            // Saved before the swap so that the finally block can restore it even when the upload
            // throws.
            RemoteCertificateValidationCallback previousCallback = ServicePointManager.ServerCertificateValidationCallback;
            try
            {
                // Sets the callback process-wide through ServicePointManager for this request, and
                // the previous callback is restored afterwards.
                ServicePointManager.ServerCertificateValidationCallback = CertificateValidationCallBack;                
                using (WebClient client = new WebClient())
                {
                    // UploadValues posts the pairs form-encoded, and a certificate the callback
                    // refuses surfaces here as a WebException caught below.
                    response = client.UploadValues(uri, pairs);
                }
            }
            catch (System.Exception ex)
            {
                CustomMessageBoxForm.ShowException(ex, String.Format("Unable to connect to : {0}\nCheck yout internet or proxy settings", uri), "Error");
                return null;
            }
            finally
            {
                ServicePointManager.ServerCertificateValidationCallback = previousCallback;
            }
            return response;
        }


        /// <summary>
        /// Callers must check for null, which is returned after the user has been told about any
        /// handled failure.
        /// </summary>
        public static LoginData CreateDemoDatabase(string version, string email, string position, string company)
        {
            // Checked before any network call because the validation callback loads this file on
            // every handshake.
            if (!File.Exists(CERT_PATH))
            {
                string path = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
                path = path + @"\";
               CustomMessageBoxForm.Show("Missing pfx file with certificate\n",
                "Error", MessageBoxButtons.OK,
                MessageBoxIcon.Error, path + CERT_PATH);
               return null;
            }

            // Process-wide setting that sends the body with the headers instead of first waiting
            // for a 100 Continue reply.
            ServicePointManager.Expect100Continue = false;
            byte[] response = null;

            // Post catches its own exceptions and returns null, so the null check below is the
            // usual failure path.
            try
            {
                response = Post(SITE_TO_RUN_DEMO, new NameValueCollection()
                {
                    { "version",version },
                    { "email",email }, 
                    { "position",position }, 
                    { "company",company }
                });
            }
            catch (System.Exception ex)
            {
                CustomMessageBoxForm.ShowException(ex, String.Format("Unable to connect to {0}", SITE_TO_RUN_DEMO), "Error");
                return null;
            }            

            if (response == null)
            {
                CustomMessageBoxForm.Show("Unable to get reposne from the demo server", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return null;
            }

            // The body is decoded as UTF-8, and LoadXml throws an XmlException for a non-XML
            // reply, which is not caught here.
            string resp = Encoding.UTF8.GetString(response);
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(resp);

            XmlNodeList list = doc.SelectNodes("/*/*");
            StringBuilder sb = new StringBuilder();

            foreach (XmlNode node in list)
            {
                sb.AppendFormat("{0} - {1}\n", node.Name, node.InnerText);
            }

            // Case-sensitive match on the root's status child; if that element is absent,
            // SelectSingleNode returns null and reading InnerText throws.
            bool ok = (doc.SelectSingleNode("/*/status").InnerText.Equals("OK"));
            if (!ok)
            {
                // Each child of the errors element becomes one line of the details shown to the
                // user.
                XmlNodeList lst = doc.SelectSingleNode("/*/errors").ChildNodes;
                StringBuilder errors = new StringBuilder();
                foreach (XmlNode node in lst)
                {
                    errors.AppendLine(node.InnerText);
                }
                CustomMessageBoxForm.Show("Unable to run demo version", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error, errors.ToString());
                return null;
            }

            // Each of these four elements must be present directly under the root, or the
            // InnerText read on a null node throws.
            return new LoginData(
                doc.SelectSingleNode("/*/host").InnerText,
                doc.SelectSingleNode("/*/database").InnerText,
                doc.SelectSingleNode("/*/login").InnerText,
                doc.SelectSingleNode("/*/password").InnerText
                );
        }

    }

}
