// Stands in for the Google Play Games plug-in's saved games (BasicApi.SavedGame): a small working
// replacement that keeps each saved game in a file under Application.persistentDataPath.
using System;
using System.IO;
using UnityEngine;
using UnityEngine.SocialPlatforms;
using GooglePlayGames.BasicApi;

namespace GooglePlayGames.BasicApi.SavedGame
{
    /// <summary>
    /// Keeps each saved game as a local file of played-time ticks, data length and data, with no
    /// cloud copy and so no conflicts to resolve.
    /// </summary>
    public enum SavedGameRequestStatus
    {
        Success,
        AuthenticationError
    }

    public enum ConflictResolutionStrategy
    {
        UseLongestPlaytime
    }

    public interface ISavedGameMetadata
    {
        string Filename { get; }
        TimeSpan TotalTimePlayed { get; }
    }

    public class SavedGameMetadataUpdate
    {
        public TimeSpan UpdatedPlayedTime { get; private set; }

        public class Builder
        {
            readonly SavedGameMetadataUpdate update = new SavedGameMetadataUpdate();

            // Nothing reads a saved game's description, so it is not kept.
            public Builder WithUpdatedDescription(string description)
            {
                return this;
            }

            public Builder WithUpdatedPlayedTime(TimeSpan newPlayedTime)
            {
                update.UpdatedPlayedTime = newPlayedTime;
                return this;
            }

            public SavedGameMetadataUpdate Build()
            {
                return update;
            }
        }
    }

    public interface ISavedGameClient
    {
        void OpenWithAutomaticConflictResolution(string filename, DataSource source, ConflictResolutionStrategy resolutionStrategy, Action<SavedGameRequestStatus, ISavedGameMetadata> callback);
        void ReadBinaryData(ISavedGameMetadata metadata, Action<SavedGameRequestStatus, byte[]> completedCallback);
        void CommitUpdate(ISavedGameMetadata metadata, SavedGameMetadataUpdate updateForMetadata, byte[] updatedBinaryData, Action<SavedGameRequestStatus, ISavedGameMetadata> callback);
    }

    /// <summary>
    /// One saved game as stored: its name and played time.
    /// </summary>
    class SavedGameFile : ISavedGameMetadata
    {
        public string Filename { get; private set; }
        public TimeSpan TotalTimePlayed { get; private set; }

        public SavedGameFile(string filename, TimeSpan played)
        {
            Filename = filename;
            TotalTimePlayed = played;
        }

        public override string ToString()
        {
            return Filename + " (played " + TotalTimePlayed + ")";
        }
    }

    /// <summary>
    /// Saved games of the signed-in local player, one file each; a commit replaces the file.
    /// </summary>
    class LocalSavedGameClient : ISavedGameClient
    {
        readonly ILocalUser user;

        public LocalSavedGameClient(ILocalUser user)
        {
            this.user = user;
        }

        static string PathOf(string filename)
        {
            return Path.Combine(Application.persistentDataPath, "PlayGamesSavedGames", filename + ".save");
        }

        static SavedGameFile Load(string filename, out byte[] data)
        {
            data = new byte[0];
            if (!File.Exists(PathOf(filename)))
                return null;
            using (var reader = new BinaryReader(File.OpenRead(PathOf(filename))))
            {
                var file = new SavedGameFile(filename, TimeSpan.FromTicks(reader.ReadInt64()));
                data = reader.ReadBytes(reader.ReadInt32());
                return file;
            }
        }

        static void Store(SavedGameFile file, byte[] data)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(PathOf(file.Filename)));
            using (var writer = new BinaryWriter(File.Create(PathOf(file.Filename))))
            {
                writer.Write(file.TotalTimePlayed.Ticks);
                writer.Write(data.Length);
                writer.Write(data);
            }
        }

        /// <summary>
        /// The data source and conflict strategy are ignored, and a file that does not exist yet
        /// opens as a new game with zero played time.
        /// </summary>
        public void OpenWithAutomaticConflictResolution(string filename, DataSource source, ConflictResolutionStrategy resolutionStrategy, Action<SavedGameRequestStatus, ISavedGameMetadata> callback)
        {
            if (!user.authenticated)
            {
                callback(SavedGameRequestStatus.AuthenticationError, null);
                return;
            }
            byte[] data;
            var file = Load(filename, out data) ?? new SavedGameFile(filename, TimeSpan.Zero);
            OurUtils.Logger.d("Opened " + file);
            callback(SavedGameRequestStatus.Success, file);
        }

        public void ReadBinaryData(ISavedGameMetadata metadata, Action<SavedGameRequestStatus, byte[]> completedCallback)
        {
            byte[] data;
            Load(metadata.Filename, out data);
            OurUtils.Logger.d("Read " + data.Length + " bytes from " + metadata.Filename);
            completedCallback(SavedGameRequestStatus.Success, data);
        }

        /// <summary>
        /// No sign-in or open check is made here, and an update that sets no played time stores
        /// zero, where the plug-in keeps the old time.
        /// </summary>
        public void CommitUpdate(ISavedGameMetadata metadata, SavedGameMetadataUpdate updateForMetadata, byte[] updatedBinaryData, Action<SavedGameRequestStatus, ISavedGameMetadata> callback)
        {
            var written = new SavedGameFile(metadata.Filename, updateForMetadata.UpdatedPlayedTime);
            Store(written, updatedBinaryData);
            OurUtils.Logger.d("Wrote " + updatedBinaryData.Length + " bytes to " + written);
            callback(SavedGameRequestStatus.Success, written);
        }
    }
}
