/*
 * Sends the plugin's three operations to the payment server as JSON POSTs and turns every outcome
 * into a Response. CloseSession, Pay and Return each pass a fixed path to Send. On every call,
 * Send reads server, username and password from application settings, builds a Basic Authorization
 * header, serializes the request without its null fields, and parses the reply body. Failures
 * never escape Send: an HTTP error's body is parsed when possible, and any other exception becomes
 * an ERROR Response carrying its message.
 */
using System;
using System.IO;
using System.Net;
using System.Text;
using Newtonsoft.Json;
using Brarovo.Front.Api.YandexPlugin.Properties;

namespace Brarovo.Front.Api.YandexPlugin
{
    public static class Yandex
    {
        public static Response CloseSession()
        {
            // The empty Request serializes as {} because its null order is omitted.
            return Send("/pg/ya.iiko/shiftClose", new Request());
        }

        public static Response Pay(Request request)
        {
            return Send("/pg/ya.iiko/pay", request);
        }

        public static Response Return(Request request)
        {
            return Send("/pg/ya.iiko/reverse", request);
        }

        private static Response Send(string method, Request request)
        {
            try
            {
                WebClient client = new WebClient();
                client.Encoding = Encoding.UTF8;

                client.Headers.Add("Content-Type", "application/json");
                client.Headers.Add("Authorization", $"Basic {Base64Encode(Settings.Default.username + ":" + Settings.Default.password)}");
                // Trimming both sides leaves exactly one slash between server and path, whether or
                // not the setting ends with one.
                string url = $"{Settings.Default.server.TrimEnd('/')}/{method.TrimStart('/')}";

                var data = JsonConvert.SerializeObject(request, new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore });

                PluginContext.Log.Info(url);
                PluginContext.Log.Info(data);

                // UploadString posts the body and throws WebException for a non-success HTTP
                // status, which the handler below covers.
                string result = client.UploadString(url, data);

                PluginContext.Log.Info(result);

                return JsonConvert.DeserializeObject<Response>(result);
            }
            catch (WebException we)
            {
                PluginContext.Log.Info(we.ToString());

                // A WebException from a timeout or failed connection has no Response, so only its
                // message is returned.
                Stream errStream = we.Response?.GetResponseStream();
                if (errStream != null)
                {
                    string errStr = new StreamReader(errStream).ReadToEnd();
                    we.Response.Close();
                    PluginContext.Log.Info(errStr);
                    try
                    {
                        // A JSON error body lets the server's own status and message reach the
                        // caller.
                        return JsonConvert.DeserializeObject<Response>(errStr);
                    }
                    catch (JsonException)
                    {
                        // A body that is not JSON, such as a proxy's error page, gives the ERROR
                        // response below.
                    }
                }
                return new Response(Status.ERROR, we.Message);
            }
            catch (Exception ex)
            {
                PluginContext.Log.Info(ex.ToString());

                return new Response(Status.ERROR, ex.Message);
            }
        }

        private static string Base64Encode(string plainText)
        {
            var plainTextBytes = System.Text.Encoding.UTF8.GetBytes(plainText);
            return System.Convert.ToBase64String(plainTextBytes);
        }

        private static string HashCode(string str)
        {
            try
            {
                var asciiEncoding = new System.Text.ASCIIEncoding();
                byte[] byteArray =  asciiEncoding.GetBytes(str);
                var sha1CryptoService = new System.Security.Cryptography.SHA1CryptoServiceProvider();
                var byte_Hashcode =  sha1CryptoService.ComputeHash(byteArray);
                return System.BitConverter.ToString(byte_Hashcode).Replace("-", "");
            }
            catch (Exception ex)
            {
                PluginContext.Log.Error(ex.ToString());
                return "";
            }
        }
    }
}
