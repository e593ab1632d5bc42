// Stands in for the PlayFab SDK error and the common result base.
namespace PlayFab
{
    public class PlayFabError
    {
        public string ErrorMessage;

        public string GenerateErrorReport()
        {
            return "PlayFab error: " + ErrorMessage;
        }
    }
}

namespace PlayFab.SharedModels
{
    [System.Serializable]
    public class PlayFabResultCommon
    {
    }
}
