// Stand-in for the Play Games saved-games API (GooglePlayGames.BasicApi.SavedGame): saved games are real files in persistentDataPath/SavedGames (NAME.bin data, NAME.meta played time and description, NAME.png cover); callbacks run at once.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;

namespace GooglePlayGames.BasicApi.SavedGame
{
	/// <summary>
	/// Every request is answered from the local folder before the call returns, so DataSource, the
	/// conflict strategy and the UI's display count and delete option change nothing; a slot is
	/// listed once its .meta file exists.
	/// </summary>
	public enum SavedGameRequestStatus { Success = 1, AuthenticationError = -3, BadInputError = -4 }
	public enum SelectUIStatus { SavedGameSelected = 1, UserClosedUI = 2, AuthenticationError = -3 }
	public enum ConflictResolutionStrategy { UseLongestPlaytime }

	public interface ISavedGameMetadata
	{
		string Filename { get; }
		string Description { get; }
		TimeSpan TotalTimePlayed { get; }
		DateTime LastModifiedTimestamp { get; }
	}

	public class SavedGameMetadataUpdate
	{
		internal string description;
		internal TimeSpan? playedTime;
		internal byte[] coverImage;

		public class Builder
		{
			readonly SavedGameMetadataUpdate update = new SavedGameMetadataUpdate();
			public Builder WithUpdatedDescription(string description) { update.description = description; return this; }
			public Builder WithUpdatedPlayedTime(TimeSpan playedTime) { update.playedTime = playedTime; return this; }
			public Builder WithUpdatedPngCoverImage(byte[] pngImage) { update.coverImage = pngImage; return this; }
			public SavedGameMetadataUpdate Build() { return update; }
		}
	}

	public interface ISavedGameClient
	{
		void OpenWithAutomaticConflictResolution(string filename, DataSource source, ConflictResolutionStrategy resolutionStrategy, Action<SavedGameRequestStatus, ISavedGameMetadata> callback);
		void ReadBinaryData(ISavedGameMetadata metadata, Action<SavedGameRequestStatus, byte[]> completedCallback);
		void CommitUpdate(ISavedGameMetadata metadata, SavedGameMetadataUpdate updateForMetadata, byte[] updatedBinaryData, Action<SavedGameRequestStatus, ISavedGameMetadata> callback);
		void FetchAllSavedGames(DataSource source, Action<SavedGameRequestStatus, List<ISavedGameMetadata>> callback);
		void ShowSelectSavedGameUI(string uiTitle, uint maxDisplayedSavedGames, bool showCreateSaveUI, bool showDeleteSaveUI, Action<SelectUIStatus, ISavedGameMetadata> callback);
	}

	class SavedGameFiles : ISavedGameClient
	{
		readonly Func<bool> signedIn;
		public SavedGameFiles(Func<bool> signedIn) { this.signedIn = signedIn; }

		class Metadata : ISavedGameMetadata
		{
			public string Filename { get; set; }
			public string Description { get; set; } = "";
			public TimeSpan TotalTimePlayed { get; set; }
			public DateTime LastModifiedTimestamp { get; set; }
			public override string ToString() { return Filename + " (" + Description + ")"; }
		}

		static string PathOf(string filename, string extension)
		{
			string folder = Path.Combine(Application.persistentDataPath, "SavedGames");
			Directory.CreateDirectory(folder);
			return Path.Combine(folder, filename + extension);
		}

		static Metadata Load(string filename)
		{
			Metadata game = new Metadata { Filename = filename };
			string path = PathOf(filename, ".meta");
			if (!File.Exists(path)) return game;
			string[] lines = File.ReadAllLines(path);
			game.TotalTimePlayed = TimeSpan.FromTicks(long.Parse(lines[0]));
			game.Description = string.Join("\n", lines.Skip(1));
			game.LastModifiedTimestamp = File.GetLastWriteTime(path);
			return game;
		}

		static List<ISavedGameMetadata> All()
		{
			return Directory.GetFiles(Path.GetDirectoryName(PathOf("x", "")), "*.meta")
				.Select(p => (ISavedGameMetadata)Load(Path.GetFileNameWithoutExtension(p))).ToList();
		}

		public void OpenWithAutomaticConflictResolution(string filename, DataSource source, ConflictResolutionStrategy resolutionStrategy, Action<SavedGameRequestStatus, ISavedGameMetadata> callback)
		{
			if (!signedIn()) callback(SavedGameRequestStatus.AuthenticationError, null);
			else if (string.IsNullOrEmpty(filename)) callback(SavedGameRequestStatus.BadInputError, null);
			else callback(SavedGameRequestStatus.Success, Load(filename));
		}

		/// <summary>A slot opened but never written has no data: null, as the game expects for an empty slot.</summary>
		public void ReadBinaryData(ISavedGameMetadata metadata, Action<SavedGameRequestStatus, byte[]> completedCallback)
		{
			if (!signedIn()) { completedCallback(SavedGameRequestStatus.AuthenticationError, null); return; }
			string path = PathOf(metadata.Filename, ".bin");
			completedCallback(SavedGameRequestStatus.Success, File.Exists(path) ? File.ReadAllBytes(path) : null);
		}

		public void CommitUpdate(ISavedGameMetadata metadata, SavedGameMetadataUpdate updateForMetadata, byte[] updatedBinaryData, Action<SavedGameRequestStatus, ISavedGameMetadata> callback)
		{
			if (!signedIn()) { callback(SavedGameRequestStatus.AuthenticationError, null); return; }
			string name = metadata.Filename;
			TimeSpan played = updateForMetadata.playedTime ?? metadata.TotalTimePlayed;
			File.WriteAllBytes(PathOf(name, ".bin"), updatedBinaryData ?? new byte[0]);
			if (updateForMetadata.coverImage != null) File.WriteAllBytes(PathOf(name, ".png"), updateForMetadata.coverImage);
			File.WriteAllText(PathOf(name, ".meta"), played.Ticks + "\n" + (updateForMetadata.description ?? metadata.Description));
			Debug.Log("Play Games: saved game " + name + " written (" + (updatedBinaryData ?? new byte[0]).Length + " bytes)");
			callback(SavedGameRequestStatus.Success, Load(name));
		}

		public void FetchAllSavedGames(DataSource source, Action<SavedGameRequestStatus, List<ISavedGameMetadata>> callback)
		{
			if (!signedIn()) callback(SavedGameRequestStatus.AuthenticationError, new List<ISavedGameMetadata>());
			else callback(SavedGameRequestStatus.Success, All());
		}

		/// <summary>The player picks the most recent saved game; with none, a new slot (empty name, as the real UI's "new") if creating is offered, else closes the UI.</summary>
		public void ShowSelectSavedGameUI(string uiTitle, uint maxDisplayedSavedGames, bool showCreateSaveUI, bool showDeleteSaveUI, Action<SelectUIStatus, ISavedGameMetadata> callback)
		{
			Debug.Log("Play Games: the saved games UI would open: " + uiTitle);
			if (!signedIn()) { callback(SelectUIStatus.AuthenticationError, null); return; }
			ISavedGameMetadata latest = All().OrderByDescending(g => g.LastModifiedTimestamp).FirstOrDefault();
			if (latest == null && showCreateSaveUI) latest = new Metadata { Filename = "" };
			Debug.Log("Play Games: the player " + (latest == null ? "closes the UI" : "picks " + (latest.Filename == "" ? "a new slot" : latest.Filename)));
			if (latest == null) callback(SelectUIStatus.UserClosedUI, null);
			else callback(SelectUIStatus.SavedGameSelected, latest);
		}
	}
}
