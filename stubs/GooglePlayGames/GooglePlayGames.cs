// Stand-in for Google Play Games (GooglePlayGames, BasicApi, BasicApi.SavedGame): the platform signs in as Social's default one does (offline fails); named saves (bytes and played time) are kept in files on this machine; every saved-game call answers on a later frame, with an error status when not signed in.
using System;
using System.IO;
using GooglePlayGames.BasicApi;
using GooglePlayGames.BasicApi.SavedGame;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
    public class PlayGamesPlatform : Local
    {
        public ISavedGameClient SavedGame { get; }

        private PlayGamesPlatform() => SavedGame = new SavedGameClient(this);

        public static PlayGamesPlatform Activate()
        {
            if (!(Social.Active is PlayGamesPlatform)) Social.Active = new PlayGamesPlatform();
            return (PlayGamesPlatform)Social.Active;
        }
    }
}

namespace GooglePlayGames.BasicApi
{
    public enum DataSource { ReadCacheOrNetwork }
}

namespace GooglePlayGames.BasicApi.SavedGame
{
    public enum SavedGameRequestStatus { Success, AuthenticationError, BadInputError }

    public enum ConflictResolutionStrategy { UseLongestPlaytime }

    public interface ISavedGameMetadata
    {
        string Filename { get; }
        TimeSpan TotalTimePlayed { get; }
    }

    public struct SavedGameMetadataUpdate
    {
        public TimeSpan? UpdatedPlayedTime { get; private set; }

        public class Builder
        {
            private TimeSpan? playedTime;

            public Builder WithUpdatedPlayedTime(TimeSpan newPlayedTime)
            {
                playedTime = newPlayedTime;
                return this;
            }

            public SavedGameMetadataUpdate Build() => new SavedGameMetadataUpdate { UpdatedPlayedTime = playedTime };
        }
    }

    public interface ISavedGameClient
    {
        void OpenWithAutomaticConflictResolution(string filename, DataSource source, ConflictResolutionStrategy resolutionStrategy, Action<SavedGameRequestStatus, ISavedGameMetadata> callback);
        void ReadBinaryData(ISavedGameMetadata metadata, Action<SavedGameRequestStatus, byte[]> completedCallback);
        void CommitUpdate(ISavedGameMetadata metadata, SavedGameMetadataUpdate updateForMetadata, byte[] updatedBinaryData, Action<SavedGameRequestStatus, ISavedGameMetadata> callback);
    }

    // One save per name: its played time (ticks) then its bytes. A name never written reads empty.
    internal class SavedGameClient : ISavedGameClient
    {
        private class Metadata : ISavedGameMetadata
        {
            public string Filename { get; set; }
            public TimeSpan TotalTimePlayed { get; set; }
        }

        private readonly PlayGamesPlatform platform;

        internal SavedGameClient(PlayGamesPlatform platform) => this.platform = platform;

        private static string PathOf(string filename) => Path.Combine(Application.persistentDataPath, "GooglePlayGames", filename);

        private static byte[] Read(string filename, out TimeSpan played)
        {
            played = TimeSpan.Zero;
            if (!File.Exists(PathOf(filename))) return new byte[0];
            byte[] file = File.ReadAllBytes(PathOf(filename));
            played = TimeSpan.FromTicks(BitConverter.ToInt64(file, 0));
            return file[8..];
        }

        private SavedGameRequestStatus Check(object request) =>
            !platform.authenticated ? SavedGameRequestStatus.AuthenticationError : request == null ? SavedGameRequestStatus.BadInputError : SavedGameRequestStatus.Success;

        private static void Later(Action answer) => MainThread.Post(() => true, answer);

        public void OpenWithAutomaticConflictResolution(string filename, DataSource source, ConflictResolutionStrategy resolutionStrategy, Action<SavedGameRequestStatus, ISavedGameMetadata> callback)
        {
            // The source and the resolution strategy are ignored: each name is one file, so there
            // is never a conflicting version to choose between, while the real client uses the
            // strategy to pick one.
            SavedGameRequestStatus status = Check(string.IsNullOrEmpty(filename) ? null : filename);
            Later(() =>
            {
                if (status != SavedGameRequestStatus.Success) { callback(status, null); return; }
                Read(filename, out TimeSpan played);
                callback(status, new Metadata { Filename = filename, TotalTimePlayed = played });
            });
        }

        public void ReadBinaryData(ISavedGameMetadata metadata, Action<SavedGameRequestStatus, byte[]> completedCallback)
        {
            SavedGameRequestStatus status = Check(metadata);
            Later(() => completedCallback(status, status == SavedGameRequestStatus.Success ? Read(metadata.Filename, out _) : null));
        }

        public void CommitUpdate(ISavedGameMetadata metadata, SavedGameMetadataUpdate updateForMetadata, byte[] updatedBinaryData, Action<SavedGameRequestStatus, ISavedGameMetadata> callback)
        {
            SavedGameRequestStatus status = Check(metadata == null || updatedBinaryData == null ? null : metadata);
            Later(() =>
            {
                if (status != SavedGameRequestStatus.Success) { callback(status, null); return; }
                Read(metadata.Filename, out TimeSpan played);
                played = updateForMetadata.UpdatedPlayedTime ?? played;
                Directory.CreateDirectory(Path.GetDirectoryName(PathOf(metadata.Filename)));
                byte[] file = new byte[8 + updatedBinaryData.Length];
                BitConverter.GetBytes(played.Ticks).CopyTo(file, 0);
                updatedBinaryData.CopyTo(file, 8);
                File.WriteAllBytes(PathOf(metadata.Filename), file);
                callback(status, new Metadata { Filename = metadata.Filename, TotalTimePlayed = played });
            });
        }
    }
}
