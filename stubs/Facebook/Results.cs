// Stands in for the Facebook SDK result types, delegates and HTTP methods.
using System.Collections.Generic;
using System.Text.Json;

namespace Facebook.Unity
{
    public delegate void InitDelegate();

    public delegate void HideUnityDelegate(bool isUnityShown);

    public delegate void FacebookDelegate<T>(T result) where T : IResult;

    public enum HttpMethod
    {
        GET,
        POST
    }

    public interface IResult
    {
        string Error { get; }
        bool Cancelled { get; }
        IDictionary<string, object> ResultDictionary { get; }
        string RawResult { get; }
    }

    public interface ILoginResult : IResult { }

    public interface IGraphResult : IResult { }

    public interface IAppInviteResult : IResult { }

    public interface IShareResult : IResult { }

    class ResultBase : ILoginResult, IGraphResult, IAppInviteResult, IShareResult
    {
        public ResultBase(Dictionary<string, object> dictionary, string error = null)
        {
            ResultDictionary = dictionary;
            RawResult = JsonSerializer.Serialize(dictionary);
            Error = error;
        }

        public static ResultBase Fail(string error)
        {
            return new ResultBase(new Dictionary<string, object> { { "error", error } }, error);
        }

        public string Error { get; }

        public bool Cancelled
        {
            // Always false in this stub; the SDK gives true when the user closes a login or share
            // dialog.
            get { return false; }
        }

        public IDictionary<string, object> ResultDictionary { get; }

        public string RawResult { get; }
    }
}
