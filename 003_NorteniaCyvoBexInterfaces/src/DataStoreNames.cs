namespace Nortenia.CyvoBex.Interfaces
{
  /// <summary>
  /// Folder, file and path names for local storage. These are compile-time constants, so callers in
  /// other assemblies keep the old values until they are rebuilt.
  /// </summary>
  public static class DataStoreNames
  {
    /// <summary>
    /// These bare names match Store and Cache below without the leading slash, so a change to one
    /// set must be made to the other.
    /// </summary>
    public const string StoreFolderName = "store";
    public const string CacheFolderName = "cache";
    public const string ResourcesFolderName = "resources";

    public const string LocalDatabaseFileName = "CyvoBexUserData.db";
    public const string UserConfigFileName = "userConfig.ini";
    public const string MachineConfigFileName = "machineConfig.json";
    public const string AllUsersConfigFileName = "commonConfig.ini";
    public const string AppConfigFileName = "appConfig.ini";

    /// <summary>
    /// The path for data that's unique for each individual user.  Should have any secrets.
    /// </summary>
    public const string UserData = "/user";

    /// <summary>
    /// The path for data that's shared between individual users on the same machine.  For example, 
    /// any security settings related to gaming groups.  Should be safe for files common to 
    /// multiple users.
    /// </summary>
    public const string CommonData = "/allusers";

    /// <summary>
    /// The path for data that's written by CyvoBex.  Should contain no user or secret data.
    /// </summary>
    public const string AppData = "/app";

    /// <summary>
    /// Top level data directory that holds all CyvoBex data.  
    /// </summary>
    public const string CyvoBexData = "/etdata";

    /// <summary>
    /// Folder that holds all data written by CyvoBex.  Cached and synchable between machines.
    /// </summary>
    public const string Store = "/store";

    /// <summary>
    /// A path that holds all data fetched by CyvoBex.  Cached but not not synchable between machines.
    /// </summary>
    public const string Cache = "/cache";

    /// <summary>
    /// Concatenated at compile time: "/user/userConfig.ini".
    /// </summary>
    public const string UserConfigPath = UserData + "/" + UserConfigFileName;
    /// <summary>
    /// Kept under user data even though the file is named for the machine:
    /// "/user/machineConfig.json".
    /// </summary>
    public const string MachineConfigPath = UserData + "/" + MachineConfigFileName;

    /// <summary>
    /// Gives "/store/CampaignParticipantView"; the segment name matches the enum member of the same
    /// name.
    /// </summary>
    public const string CampaignParticipantViews = Store + "/CampaignParticipantView";
    public const string Characters = Store + "/Character";
  }
}
