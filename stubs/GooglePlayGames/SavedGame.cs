// Stands in for the Google Play Games plug-in's saved games (BasicApi.SavedGame): a small working
// replacement that keeps each saved game in a file under Application.persistentDataPath.
using System;
using System.IO;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.SocialPlatforms;
using GooglePlayGames.BasicApi;

namespace GooglePlayGames.BasicApi.SavedGame
{
    public enum SavedGameRequestStatus
    {
        Success,
        AuthenticationError,
        BadInputError
    }

    public enum ConflictResolutionStrategy
    {
        UseLongestPlaytime
    }

    public interface ISavedGameMetadata
    {
        bool IsOpen { get; }
        string Filename { get; }
        TimeSpan TotalTimePlayed { get; }
    }

    public class SavedGameMetadataUpdate
    {
        public string UpdatedDescription { get; private set; }
        public TimeSpan? UpdatedPlayedTime { get; private set; }

        public class Builder
        {
            readonly SavedGameMetadataUpdate update = new SavedGameMetadataUpdate();

            public Builder WithUpdatedDescription(string description)
            {
                update.UpdatedDescription = description;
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
    /// One saved game as stored: its name, how many commits it has had, played time and description.
    /// </summary>
    class SavedGameFile : ISavedGameMetadata
    {
        public bool IsOpen { get; set; }
        public string Filename { get; private set; }
        public string Description { get; private set; }
        public TimeSpan TotalTimePlayed { get; private set; }
        public readonly int Version;

        public SavedGameFile(string filename, int version, TimeSpan played, string description)
        {
            Filename = filename;
            Version = version;
            TotalTimePlayed = played;
            Description = description;
        }

        public override string ToString()
        {
            return Filename + " (played " + TotalTimePlayed + ", " + Description + ")";
        }
    }

    /// <summary>
    /// Saved games of the signed-in local player, one file each. A commit made on a copy opened
    /// before another commit is a conflict: the copy with the longest played time is kept.
    /// </summary>
    class LocalSavedGameClient : ISavedGameClient
    {
        static readonly Regex ValidName = new Regex("^[a-zA-Z0-9._~-]{1,100}$");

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
                var file = new SavedGameFile(filename, reader.ReadInt32(), TimeSpan.FromTicks(reader.ReadInt64()), reader.ReadString());
                data = reader.ReadBytes(reader.ReadInt32());
                return file;
            }
        }

        static void Store(SavedGameFile file, byte[] data)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(PathOf(file.Filename)));
            using (var writer = new BinaryWriter(File.Create(PathOf(file.Filename))))
            {
                writer.Write(file.Version);
                writer.Write(file.TotalTimePlayed.Ticks);
                writer.Write(file.Description);
                writer.Write(data.Length);
                writer.Write(data);
            }
        }

        public void OpenWithAutomaticConflictResolution(string filename, DataSource source, ConflictResolutionStrategy resolutionStrategy, Action<SavedGameRequestStatus, ISavedGameMetadata> callback)
        {
            if (!user.authenticated)
            {
                callback(SavedGameRequestStatus.AuthenticationError, null);
                return;
            }
            if (filename == null || !ValidName.IsMatch(filename))
            {
                callback(SavedGameRequestStatus.BadInputError, null);
                return;
            }
            byte[] data;
            var file = Load(filename, out data) ?? new SavedGameFile(filename, 0, TimeSpan.Zero, "");
            file.IsOpen = true;
            OurUtils.Logger.d("Opened " + file);
            callback(SavedGameRequestStatus.Success, file);
        }

        public void ReadBinaryData(ISavedGameMetadata metadata, Action<SavedGameRequestStatus, byte[]> completedCallback)
        {
            if (metadata == null || !metadata.IsOpen)
            {
                completedCallback(SavedGameRequestStatus.BadInputError, null);
                return;
            }
            byte[] data;
            Load(metadata.Filename, out data);
            OurUtils.Logger.d("Read " + data.Length + " bytes from " + metadata.Filename);
            completedCallback(SavedGameRequestStatus.Success, data);
        }

        public void CommitUpdate(ISavedGameMetadata metadata, SavedGameMetadataUpdate updateForMetadata, byte[] updatedBinaryData, Action<SavedGameRequestStatus, ISavedGameMetadata> callback)
        {
            var opened = metadata as SavedGameFile;
            if (opened == null || !opened.IsOpen || updatedBinaryData == null)
            {
                callback(SavedGameRequestStatus.BadInputError, null);
                return;
            }
            opened.IsOpen = false;
            byte[] data;
            var stored = Load(opened.Filename, out data);
            TimeSpan played = updateForMetadata.UpdatedPlayedTime ?? opened.TotalTimePlayed;
            if (stored != null && stored.Version != opened.Version && stored.TotalTimePlayed >= played)
            {
                OurUtils.Logger.d("Conflict on " + opened.Filename + ": kept the copy with the longer played time, " + stored);
                callback(SavedGameRequestStatus.Success, stored);
                return;
            }
            var written = new SavedGameFile(opened.Filename, (stored == null ? 0 : stored.Version) + 1, played, updateForMetadata.UpdatedDescription ?? opened.Description);
            Store(written, updatedBinaryData);
            OurUtils.Logger.d("Wrote " + updatedBinaryData.Length + " bytes to " + written);
            callback(SavedGameRequestStatus.Success, written);
        }
    }
}
