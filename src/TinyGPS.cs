/*
 * Wraps Google Play Games saved games behind static calls that save or load one named snapshot.
 * Initialize enables saved games and activates the platform, and must run before any save or load.
 * SaveToCloud and LoadFromCloud check authentication, then open the file; the open callback either
 * commits serialized player data with new metadata or reads the stored bytes. Load results reach
 * listeners through OnLoadDataSuccess or OnLoadDataFail, and open failures through
 * OnSaveFileOpenFail.
 */
using System;
using UnityEngine;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using GooglePlayGames.OurUtils;
using GooglePlayGames.BasicApi.SavedGame;

public static class TinyGPS {

	private static GooglePlayGames.PlayGamesPlatform GooglePlatform {
		get {
			// This is null when the active social platform is not a PlayGamesPlatform; reading
			// SavedGame in OpenSavedGame then throws and ends in its catch.
			return Social.Active as PlayGamesPlatform;
		}
	}
	
	/// <summary>
	/// Each open carries its own state to its completion, so a second save or load started before
	/// the first one opens leaves the first as it was.
	/// </summary>
	private enum SaveLoadState {
		Saving,
		Loading
	}

	// --- Initialization ---

	public static void Initialize() {
		PlayGamesClientConfiguration config = new PlayGamesClientConfiguration.Builder()
			.EnableSavedGames()
			.Build();

		// The configuration must be installed before Activate, which makes this platform the one
		// Social.Active returns.
		PlayGamesPlatform.InitializeInstance(config);
		PlayGamesPlatform.Activate();
	}

	// --- Saving to Cloud Save ---

	public static void SaveToCloud(string FileName) {
		if (UnityServices.IsAuthenticated()) {
			Debug.Log("[GOOGLE] Saving to cloud");
			OpenSavedGame(FileName, SaveLoadState.Saving);
		} else {
			Debug.Log("[GOOGLE] Can't save to cloud. Player is not authenticated.");
		}
	}

	// --- Loading from Cloud Save ---

	public static void LoadFromCloud(string FileName) {
		if (UnityServices.IsAuthenticated()) {
			Debug.Log("[GOOGLE] Loading from cloud");
			OpenSavedGame(FileName, SaveLoadState.Loading);
		} else {
			Debug.Log("[GOOGLE] Can't load from cloud. Player is not authenticated.");
		}
	}

	// Opening a game file (for saving or loading)
	private static void OpenSavedGame(string FileName, SaveLoadState State) {
		try {
			ISavedGameClient savedGameClient = GooglePlatform.SavedGame;
			// ReadNetworkOnly always fetches from the server, and when copies conflict the one
			// with the longest recorded playtime wins. The lambda captures State so the callback
			// knows whether this open was a save or a load.
			savedGameClient.OpenWithAutomaticConflictResolution(FileName, DataSource.ReadNetworkOnly, ConflictResolutionStrategy.UseLongestPlaytime, (Status, GameMetadata) => OnSavedGameOpened(Status, GameMetadata, State));
		}
		catch (Exception e) {
			// Raised here for a thrown exception and in OnSavedGameOpened for a failed open status.
			if (OnSaveFileOpenFail != null) {
				OnSaveFileOpenFail();
			}
			Debug.LogError("[GOOGLE] Error opening file: '" + FileName + "'. Message: " + e.Message + ". Callstack: " + e.StackTrace);
		}
	}
	
	private static void OnSavedGameOpened(SavedGameRequestStatus Status, ISavedGameMetadata GameMetadata, SaveLoadState State) {
		if (Status == SavedGameRequestStatus.Success) {
			if (State == SaveLoadState.Saving) {
				Debug.Log("[GOOGLE] Saving to " + GameMetadata);

				// Save data
				byte[] dataAsBytes = SaveDataManager.SavePlayerDataToBytes();

				// Update metadata
				SavedGameMetadataUpdate.Builder builder;
				builder = new SavedGameMetadataUpdate.Builder();

				// Playtime runs from Game.LoginTime to now, so it is this session's length: a save
				// made 25 minutes after login records 25 minutes.
				TimeSpan totalPlaytime = DateTime.Now.Subtract(Game.LoginTime);
				builder = builder.WithUpdatedPlayedTime(totalPlaytime)
					.WithUpdatedDescription("Saved Game at " + DateTime.Now);
				SavedGameMetadataUpdate updatedMetadata = builder.Build();
				GooglePlatform.SavedGame.CommitUpdate(GameMetadata, updatedMetadata, dataAsBytes, OnSavedGameWritten);

			} else {
				Debug.Log("[GOOGLE] Reading binary data from save file...");
				GooglePlatform.SavedGame.ReadBinaryData(GameMetadata, OnSavedGameLoaded);
			}
		} else {
			Debug.LogError("[GOOGLE] Error opening game file. Status: " + Status);
			if (OnSaveFileOpenFail != null) {
				OnSaveFileOpenFail();
			}
		}
	}

	/// <summary>
	/// Each event starts as an empty delegate, so invoking it with no listeners does nothing; the
	/// null checks matter only if a caller assigns null.
	/// </summary>
	public static Action<SavedGameRequestStatus> OnLoadDataFail = delegate(SavedGameRequestStatus a) {};
	public static Action OnSaveFileOpenFail = delegate() {};
	public static Action<string> OnLoadDataSuccess = delegate(string a) {};

	/// <summary>
	/// The write result is only logged; no event tells callers whether the commit succeeded.
	/// </summary>
	private static void OnSavedGameWritten(SavedGameRequestStatus Status, ISavedGameMetadata GameMetadata) {
		if (Status == SavedGameRequestStatus.Success) {
			Debug.Log("[GOOGLE] Success writing save file");
		} else {
			Debug.Log("[GOOGLE] Failed writing save file");
		}

	}

	private static void OnSavedGameLoaded(SavedGameRequestStatus Status, byte[] DataBytes) {
		if (Status == SavedGameRequestStatus.Success) {
			Debug.Log("[GOOGLE] Success loading game from cloud");

			// Listeners receive the bytes as Base64 text, so 3 bytes become 4 characters.
			string encodedString = Convert.ToBase64String(DataBytes);
			if (OnLoadDataSuccess != null) {
				OnLoadDataSuccess(encodedString);
			}
		} else {
			string reason = "[GOOGLE] Error reading game. Status: " + Status.ToString();
			Debug.LogError(reason);
			if (OnLoadDataFail != null) {
				OnLoadDataFail(Status);
			}
		}
	}
}
