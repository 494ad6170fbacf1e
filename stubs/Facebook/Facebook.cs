// Stand-in for the Facebook SDK for Unity (Facebook.Unity), plain and in memory: login signs in
// the machine's user with a new token, a photo upload is kept as a file under the persistent data
// path, and the Graph paths the game asks for are answered from that state, half a second later,
// as over the network. Every call answers through its callback and is logged.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using UnityEngine;

namespace Facebook.Unity
{
    public delegate void InitDelegate();
    public delegate void FacebookDelegate<T>(T result) where T : IResult;

    public enum HttpMethod { GET, POST, DELETE }

    public interface IResult
    {
        IDictionary<string, object> ResultDictionary { get; }
        string RawResult { get; }
        string Error { get; }
    }
    public interface IGraphResult : IResult { }
    public interface ILoginResult : IResult { }
    public interface IShareResult : IResult { }
    public interface IAppLinkResult : IResult { }
    public interface IAccessTokenRefreshResult : IResult { }

    internal class Result : IGraphResult, ILoginResult, IShareResult, IAppLinkResult, IAccessTokenRefreshResult
    {
        public IDictionary<string, object> ResultDictionary { get; private set; }
        public string RawResult { get; private set; }
        public string Error { get; private set; }

        internal Result(Dictionary<string, object> sonuc) { ResultDictionary = sonuc; RawResult = JsonSerializer.Serialize(sonuc); }
        internal Result(string hata) { Error = hata; RawResult = string.Empty; }
        public override string ToString() { return Error != null ? "Error: " + Error : RawResult; }
    }

    public class AccessToken
    {
        public static AccessToken CurrentAccessToken { get; internal set; }
        public string UserId { get; internal set; }
        public string TokenString { get; internal set; }
        public override string ToString() { return "AccessToken UserId=" + UserId + " TokenString=" + TokenString; }
    }

    public static class Constants
    {
        /// <summary>
        /// This stub always gives true, whatever the platform. In the SDK this is true only on
        /// mobile platforms.
        /// </summary>
        public static bool IsMobile { get { return true; } }
    }

    public static class FB
    {
        static string kullaniciAdi;
        static readonly Dictionary<string, string> fotograflar = new Dictionary<string, string>();

        public static bool IsInitialized { get; private set; }
        public static bool IsLoggedIn { get { return AccessToken.CurrentAccessToken != null; } }
        /// <summary>
        /// This stub gives a fixed id. The SDK gives the app id set in the project's Facebook
        /// settings.
        /// </summary>
        public static string AppId { get { return "0"; } }

        internal static void Sifirla()
        {
            IsInitialized = false;
            AccessToken.CurrentAccessToken = null;
            fotograflar.Clear();
        }

        static void Yanitla<T>(string ne, FacebookDelegate<T> callback, Result sonuc) where T : IResult
        {
            Debug.Log("FB " + ne + ": " + sonuc);
            if (callback != null) callback((T)(IResult)sonuc);
        }

        static string YeniToken() { return Guid.NewGuid().ToString("N"); }

        public static void Init(InitDelegate onInitComplete)
        {
            IsInitialized = true;
            Debug.Log("FB Init");
            onInitComplete?.Invoke();
        }

        /// <summary>
        /// Login here always succeeds at once, with no dialog, and the permissions are only logged.
        /// In the SDK the player sees a login dialog and may cancel.
        /// </summary>
        public static void LogInWithReadPermissions(IEnumerable<string> permissions, FacebookDelegate<ILoginResult> callback)
        {
            kullaniciAdi = Environment.UserName;
            ulong h = 14695981039346656037UL;
            foreach (char c in kullaniciAdi) h = (h ^ c) * 1099511628211UL;
            AccessToken.CurrentAccessToken = new AccessToken { UserId = (h % 1000000000000000UL).ToString(), TokenString = YeniToken() };
            Yanitla("LogInWithReadPermissions " + string.Join(",", permissions), callback, new Result(new Dictionary<string, object>
            {
                { "user_id", AccessToken.CurrentAccessToken.UserId }, { "access_token", AccessToken.CurrentAccessToken.TokenString }
            }));
        }

        public static void LogOut()
        {
            AccessToken.CurrentAccessToken = null;
            Debug.Log("FB LogOut");
        }

        /// <summary>
        /// Only the three paths handled below get data. Every other path gets an error here,
        /// whereas the SDK sends any path to the Graph API.
        /// </summary>
        public static void API(string query, HttpMethod method, FacebookDelegate<IGraphResult> callback, WWWForm formData = null)
        {
            Result sonuc;
            string[] parca = query.Split('?');
            if (!IsLoggedIn)
                sonuc = new Result("not logged in");
            else if (query == "me" && method == HttpMethod.GET)
                sonuc = new Result(new Dictionary<string, object> { { "id", AccessToken.CurrentAccessToken.UserId }, { "name", kullaniciAdi } });
            else if (query == "me/photos" && method == HttpMethod.POST && formData != null && formData.dosyalar.Count > 0)
            {
                string id = (fotograflar.Count + 1).ToString();
                string dosya = Path.Combine(Application.persistentDataPath, "fb_photo_" + id + ".png");
                File.WriteAllBytes(dosya, formData.dosyalar.Values.First());
                fotograflar[id] = dosya;
                sonuc = new Result(new Dictionary<string, object> { { "id", id } });
            }
            else if (parca.Length == 2 && parca[1] == "fields=album,images" && fotograflar.ContainsKey(parca[0]))
            {
                Dictionary<string, object> resim = new Dictionary<string, object> { { "source", new Uri(fotograflar[parca[0]]).AbsoluteUri } };
                sonuc = new Result(new Dictionary<string, object> { { "id", parca[0] }, { "images", new List<object> { resim } } });
            }
            else
                sonuc = new Result("unknown path " + query);
            Engine.Later(0.5f, () => Yanitla("API " + method + " " + query, callback, sonuc));
        }

        public static void ShareLink(Uri contentURL, string contentTitle, string contentDescription, Uri photoURL, FacebookDelegate<IShareResult> callback)
        {
            Result sonuc = IsLoggedIn
                ? new Result(new Dictionary<string, object> { { "postId", YeniToken() }, { "url", contentURL.ToString() }, { "photo", photoURL.ToString() } })
                : new Result("not logged in");
            Yanitla("ShareLink " + contentTitle, callback, sonuc);
        }

        /// <summary>
        /// This stub ignores valueToSum and only logs the event. The SDK sends the event, and its
        /// value, to Facebook's app events.
        /// </summary>
        public static void LogAppEvent(string logEvent, float? valueToSum = null, Dictionary<string, object> parameters = null)
        {
            Debug.Log("FB LogAppEvent " + logEvent + " " + JsonSerializer.Serialize(parameters));
        }

        public static void GetAppLink(FacebookDelegate<IAppLinkResult> callback)
        {
            Yanitla("GetAppLink", callback, new Result(new Dictionary<string, object> { { "url", string.Empty } }));
        }

        public static class Mobile
        {
            public static void RefreshCurrentAccessToken(FacebookDelegate<IAccessTokenRefreshResult> callback)
            {
                Result sonuc = new Result("not logged in");
                if (IsLoggedIn)
                {
                    AccessToken.CurrentAccessToken.TokenString = YeniToken();
                    sonuc = new Result(new Dictionary<string, object> { { "access_token", AccessToken.CurrentAccessToken.TokenString } });
                }
                Yanitla("RefreshCurrentAccessToken", callback, sonuc);
            }

            public static void FetchDeferredAppLinkData(FacebookDelegate<IAppLinkResult> callback)
            {
                Yanitla("FetchDeferredAppLinkData", callback, new Result(new Dictionary<string, object> { { "url", string.Empty } }));
            }
        }
    }
}

namespace Facebook.Unity.Example
{
    // The SDK example's base class: OnGUI draws the menu's buttons and the last status.
    public abstract class MenuBase : MonoBehaviour
    {
        protected string Status { get; set; }
        protected string LastResponse { get; set; }

        protected abstract void GetGui();

        void OnGUI()
        {
            GetGui();
            if (Status != null) GUILayout.Label(Status, null);
        }

        protected bool Button(string label) { return GUI.Button(new Rect(0, 0, 200, 40), label); }

        protected void HandleResult(IResult result)
        {
            if (result == null)
            {
                LastResponse = "Null Response";
                Status = "Error - Null Response";
            }
            else if (result.Error != null)
            {
                LastResponse = "Error Response:\n" + result.Error;
                Status = "Error - Check log for details";
            }
            else
            {
                LastResponse = "Success Response:\n" + result.RawResult;
                Status = "Success - Check log for details";
            }
            LogView.AddLog(Status);
            LogView.AddLog(LastResponse);
        }
    }

    public static class LogView
    {
        public static void AddLog(string log) { Debug.Log(log); }
    }
}
