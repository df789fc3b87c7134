/// <summary>
/// Stores the shared save JSON in Steam remote storage and reads it back into PlayerState. Google
/// Play saved-game callbacks use the same jsonObject and fields. Opening a save either commits the
/// JSON or compares timestamps to detect a conflict. The lazy singleton makes sure jsonObject
/// exists before any save.
/// </summary>
public class CloudSaveManager
{
	private const string SAVE_FILE_NAME = "almightree-thelastdreamer.sav";
	
	private static CloudSaveManager instance;
	
	public JSONObject jsonObject;
	
	private int dataLength;
	
	private byte[] saveGameData;
	
	private GooglePlayGames.BasicApi.SavedGame.ISavedGameMetadata gameData;
	
	public System.DateTime cloudSaveDate;
	
	public System.DateTime localSaveDate;
	
	public System.DateTime lastSaveTime;
	
	private System.DateTime lastLoadTime;
	
	private System.TimeSpan playedTime;
	
	private double deltaMinute;
	
	private AGSGameDataMap gameDataMap;
	
	private AGSSyncableDeveloperString syncableDeveloperString;
	
	public bool isCloudSaveEnabled;
	
	public bool isSaveConflicted;
	
	private bool isSavingToCloud;
	
	
	/// <summary>
	/// Created on first access with an empty JSONObject, so SaveToCloud never sees a null object.
	/// </summary>
	public static CloudSaveManager Instance
	{
		get
		{
			if (CloudSaveManager.instance == null)
			{
				CloudSaveManager.instance = new CloudSaveManager();
				CloudSaveManager.instance.jsonObject = new JSONObject();
			}
			return CloudSaveManager.instance;
		}
	}
	
	public void SaveToCloud()
	{
		// Encoding.Default is also used for decoding in both load paths, so writer and readers
		// must keep the same encoding.
		this.saveGameData = System.Text.Encoding.Default.GetBytes(this.jsonObject.print(false));
		Steamworks.SteamRemoteStorage.FileWrite("almightree-thelastdreamer.sav", this.saveGameData, this.saveGameData.Length);
	}
	
	public void LoadFromCloud(bool isFromDeveloperLogo = false)
	{
		if (Steamworks.SteamRemoteStorage.FileExists("almightree-thelastdreamer.sav"))
		{
			// The buffer is sized from the reported file size. Only the dataLength bytes actually
			// read are decoded.
			this.saveGameData = new byte[Steamworks.SteamRemoteStorage.GetFileSize("almightree-thelastdreamer.sav")];
			this.dataLength = Steamworks.SteamRemoteStorage.FileRead("almightree-thelastdreamer.sav", this.saveGameData, this.saveGameData.Length);
			this.jsonObject = new JSONObject(System.Text.Encoding.Default.GetString(this.saveGameData, 0, this.dataLength), false);
			// The developer-logo path passes the save to
			// PlayerState.LoadJSONCloudSaveLanguageData; otherwise the full LoadJSONCloudSave
			// runs.
			if (isFromDeveloperLogo)
			{
				PlayerState.Instance.LoadJSONCloudSaveLanguageData(this.jsonObject);
			}
			else
			{
				PlayerState.Instance.LoadJSONCloudSave(this.jsonObject);
			}
		}
	}
	
	public void DeleteOnCloud()
	{
		Steamworks.SteamRemoteStorage.FileDelete("almightree-thelastdreamer.sav");
	}
	
	/// <summary>
	/// Callback after a saved game is opened. isSavingToCloud chooses between committing the
	/// current JSON and running the conflict check.
	/// </summary>
	private void OpenSaveGame(GooglePlayGames.BasicApi.SavedGame.SavedGameRequestStatus statusOuter, GooglePlayGames.BasicApi.SavedGame.ISavedGameMetadata gameData)
	{
		if (statusOuter == GooglePlayGames.BasicApi.SavedGame.SavedGameRequestStatus.Success)
		{
			if (this.isSavingToCloud)
			{
				this.saveGameData = System.Text.Encoding.Default.GetBytes(this.jsonObject.print(false));
				GooglePlayGames.BasicApi.SavedGame.SavedGameMetadataUpdate.Builder builder = new GooglePlayGames.BasicApi.SavedGame.SavedGameMetadataUpdate.Builder();
				// The played time and lastSaveTime's default string go into the metadata. That
				// description is parsed back later as the cloud save date.
				GooglePlayGames.BasicApi.SavedGame.SavedGameMetadataUpdate.Builder updatedBuilder = builder.WithUpdatedPlayedTime(this.playedTime).WithUpdatedDescription(this.lastSaveTime.ToString());
				GooglePlayGames.BasicApi.SavedGame.SavedGameMetadataUpdate update = updatedBuilder.Build();
				((GooglePlayGames.PlayGamesPlatform)UnityEngine.Social.Active).SavedGame.CommitUpdate(gameData, update, this.saveGameData, delegate(GooglePlayGames.BasicApi.SavedGame.SavedGameRequestStatus statusInner, GooglePlayGames.BasicApi.SavedGame.ISavedGameMetadata gameDataInner)
				{
					if (statusInner == GooglePlayGames.BasicApi.SavedGame.SavedGameRequestStatus.Success)
					{
					}
				});
			}
			else
			{
				// Round-tripping through the default string form drops fractions of a second,
				// matching the precision stored in descriptions.
				System.DateTime.TryParse(this.lastSaveTime.ToString(), out this.lastSaveTime);
				// The difference is made absolute, in minutes. Example: local 12:00:00 and cloud
				// 12:03:30 give 3.5, which counts as different.
				this.deltaMinute = System.Math.Abs((this.lastSaveTime - gameData.LastModifiedTimestamp).TotalMinutes);
				this.gameData = gameData;
				// A description of "(null)", or a gap of one minute or less, means no conflict. If
				// lastSaveTime is still MinValue, the cloud save is adopted; otherwise both dates
				// are kept in local time and the conflict flag is set.
				if (!gameData.Description.Equals("(null)") && this.deltaMinute > 1.0)
				{
					if (System.DateTime.Compare(this.lastSaveTime, System.DateTime.MinValue) != 0)
					{
						System.DateTime time;
						// If parsing fails, time is left at DateTime.MinValue.
						System.DateTime.TryParse(gameData.Description, out time);
						this.cloudSaveDate = time.ToLocalTime();
						this.localSaveDate = this.lastSaveTime.ToLocalTime();
						this.isSaveConflicted = true;
					}
					else
					{
						this.UseCloudSave();
					}
				}
			}
		}
	}
	
	public void UseCloudSave()
	{
	}
	
	/// <summary>
	/// Loaded bytes are decoded like the Steam path. A null payload exits early, and a JSON that
	/// prints as "null" is not applied to PlayerState.
	/// </summary>
	private void ProcessLoad(GooglePlayGames.BasicApi.SavedGame.SavedGameRequestStatus status, byte[] gameData)
	{
		if (status == GooglePlayGames.BasicApi.SavedGame.SavedGameRequestStatus.Success)
		{
			if (gameData == null)
			{
				return;
			}
			this.jsonObject = new JSONObject(System.Text.Encoding.Default.GetString(gameData), false);
			this.lastLoadTime = System.DateTime.UtcNow;
			if (!this.jsonObject.print(false).Equals("null"))
			{
				PlayerState.Instance.LoadJSONCloudSave(this.jsonObject);
			}
		}
	}
}
