// Stand-in for the Google Play Games plugin: the types the cloud save code names in callbacks that nothing calls; the service is not here.
using System;

namespace GooglePlayGames
{
    public class PlayGamesPlatform : UnityEngine.SocialPlatforms.ISocialPlatform
    {
        public BasicApi.SavedGame.ISavedGameClient SavedGame
        {
            get { throw new NotSupportedException("Google Play Games is not available."); }
        }
    }
}

namespace GooglePlayGames.BasicApi.SavedGame
{
    public interface ISavedGameClient
    {
        void CommitUpdate(ISavedGameMetadata metadata, SavedGameMetadataUpdate updateForMetadata, byte[] updatedBinaryData, Action<SavedGameRequestStatus, ISavedGameMetadata> callback);
    }

    public interface ISavedGameMetadata
    {
        string Description { get; }

        DateTime LastModifiedTimestamp { get; }
    }

    public struct SavedGameMetadataUpdate
    {
        public class Builder
        {
            /// <summary>
            /// Builder steps and Build throw in this stub; in the plugin they record the change and
            /// Build returns the finished update.
            /// </summary>
            public Builder WithUpdatedDescription(string description)
            {
                throw new NotSupportedException("Google Play Games is not available.");
            }

            public Builder WithUpdatedPlayedTime(TimeSpan newPlayedTime)
            {
                throw new NotSupportedException("Google Play Games is not available.");
            }

            public SavedGameMetadataUpdate Build()
            {
                throw new NotSupportedException("Google Play Games is not available.");
            }
        }
    }

    public enum SavedGameRequestStatus
    {
        Success
    }
}
