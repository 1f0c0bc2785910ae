/*
 * Records game events for analytics, both in a local log file and as form posts to a remote PHP
 * endpoint. Start picks a log folder for the current platform, reads the stored run count, then
 * starts LogEvent and reportDevice as coroutines. LogEvent gathers platform, device and time
 * details, writes them as one line through LogFile, then posts the same details. All state is
 * static, so the folder and separator set in Start are shared by every later LogEvent and LogFile
 * call.
 */
using UnityEngine;
using System;
using System.Collections;
using System.IO;

[System.Serializable]
public partial class Analytiks : MonoBehaviour
{
	[System.NonSerialized]
	public static int totalsessions;
	[System.NonSerialized]
	public static int runs;
	
	[System.NonSerialized]
	public static int session = 1;
	
	[System.NonSerialized]
	public static string gameName = "SpacePig";
	[System.NonSerialized]
	public static string logDate;
	[System.NonSerialized]
	public static string timeZone;
	[System.NonSerialized]
	public static bool uploadOk;
	[System.NonSerialized]
	public static string logspath;
	[System.NonSerialized]
	public static string separator;
	
	public virtual void Start()
	{
		// The default separator; only the Windows player branch below switches it to a backslash.
		separator = "/";
		
		if( Application.platform == RuntimePlatform.OSXEditor )
		{
			// The log folder goes under Library/Application Support in the user's personal folder,
			// in a subfolder named after gameName.
			logspath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal) + "/Library/Application Support/quabeTix Games/"+ gameName + "/Logs";
			// CreateDirectory also creates any missing parent folders along the path.
			if (!Directory.Exists(logspath)) Directory.CreateDirectory(logspath);
		}
		if( Application.platform == RuntimePlatform.OSXPlayer )
		{
			logspath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal) + "/Library/Application Support/quabeTix Games/"+ gameName + "/Logs";
			if (!Directory.Exists(logspath)) Directory.CreateDirectory(logspath);
		}
		if( Application.platform == RuntimePlatform.IPhonePlayer )
		{
			// On iOS the log folder goes under Library/Caches instead.
			logspath = Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal), "Library/Caches") + "/"+ gameName + "/Logs";
			if (!Directory.Exists(logspath)) Directory.CreateDirectory(logspath);
		}
		if( Application.platform == RuntimePlatform.Android )
		{
			logspath = Application.persistentDataPath + "/Logs";
			if (!Directory.Exists(logspath)) Directory.CreateDirectory(logspath);
		}
		if( Application.platform == RuntimePlatform.WindowsPlayer )
		{
			string path = Application.dataPath;
			// dataPath uses forward slashes, so they are turned into backslashes to match the
			// separator set just below.
			path = path.Replace("/", "\\");
			logspath = path + "\\Logs";
			separator = "\\";
			// CreateDirectory does nothing when the folder already exists, so this branch needs no
			// Exists check.
			Directory.CreateDirectory(logspath);
		}	
		// On platforms with no branch here, logspath keeps its earlier value, and LogFile writes
		// nothing while it is null or empty.
		if( Application.platform == RuntimePlatform.LinuxPlayer )
		{
			logspath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal) + "/Library/Application Support/quabeTix Games/"+ gameName + "/Logs";
			if (!Directory.Exists(logspath)) Directory.CreateDirectory(logspath);
		}
				
		// The stored run count, or 0 when the key has never been saved; it is not incremented
		// here.
		runs = PlayerPrefs.GetInt("Runs", 0);
		// StartCoroutine runs LogEvent up to its first yield at once, so the "Start Game" line is
		// written during this call and needs logspath to be set above.
		StartCoroutine( LogEvent("Start Game"));  
		
		StartCoroutine( reportDevice() );
	}

	public static IEnumerator  reportDevice ()
	{
        string url = "http://www.quabeTix-games.example/Managment/analytiks/analytiks.php"; 
        WWWForm form = new WWWForm (); 
        form.AddField ("name", SystemInfo.deviceName); 
		form.AddField ("platform", SystemInfo.operatingSystem); 
        form.AddField ("game", gameName); // this is the game name which can have any value
        form.AddField ("event", "platform"); // also could be anything
        form.AddField ("eventdetail", "experimental"); // could be an object or item or a place
        form.AddField ("positionx", "4"); // where was it
        form.AddField ("positiony", "5"); 
        form.AddField ("positionz", "6"); 
        form.AddField ("version", "1"); 
		form.AddField ("device", SystemInfo.deviceModel); 
        Debug.Log(SystemInfo.deviceName);
		WWW www = new WWW(url, form);       
        // Waits for the request to finish; the response is not read.
        yield return www;
	}
	
		public static IEnumerator  LogEvent ( string @event ) 
      {
		string sessions = totalsessions.ToString();
		
		// Stays empty on platforms not listed below, such as the Linux player.
		string platform = "";
		
		if ( Application.platform == RuntimePlatform.IPhonePlayer ) platform = "IOS-iPhone";
		if ( Application.platform == RuntimePlatform.Android ) platform = "Android";
		if ( Application.platform == RuntimePlatform.WindowsEditor ) platform = "Windows-Editor";
		if ( Application.platform == RuntimePlatform.WindowsPlayer ) platform = "Windows-Player";
		if ( Application.platform == RuntimePlatform.XBOX360 ) platform = "Xbox360";
		if ( Application.platform == RuntimePlatform.MetroPlayerX86 ) platform = "Windows8";
		if ( Application.platform == RuntimePlatform.WP8Player ) platform = "WindowsPhone8";
		if ( Application.platform == RuntimePlatform.OSXDashboardPlayer ) platform = "Dashboard-Mac";
		if ( Application.platform == RuntimePlatform.OSXPlayer ) platform = "Standalone-Mac";
		if ( Application.platform == RuntimePlatform.OSXWebPlayer ) platform = "Web-Mac";
		if ( Application.platform == RuntimePlatform.OSXEditor ) platform = "Editor-Mac";
		if ( Application.platform == RuntimePlatform.WindowsWebPlayer ) platform = "Web-Windows";

		string sdeviceName = SystemInfo.deviceName;
		string soperatingSystem = SystemInfo.operatingSystem;
		string sdeviceModel = SystemInfo.deviceModel;
		string smotionx = "0";
		string smotiony = "0";
		string smotionz = "0";
		// Local time with day first and a 24-hour clock; the '/' in a custom format is replaced by
		// the current culture's date separator.
		string stimestamp = DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss");
				
		string userid = SystemInfo.deviceUniqueIdentifier;
		
		// Writes 18 tab-separated columns, in which columns 7 to 9 and 13 to 15 are always empty
		// and columns 10 to 12 hold the session count, timestamp and timeZone.
		LogFile (userid + "\t" + platform + "\t" + sdeviceName + "\t" + soperatingSystem + "\t" + sdeviceModel + "\t" + @event + "\t" + "" + "\t" + "" + "\t" + "" + "\t" + sessions + "\t" + stimestamp + "\t" + timeZone + "\t" + "" + "\t" + "" + "\t" + "" + "\t" + smotionx + "\t" + smotiony + "\t" + smotionz);

        string url = "http://www.quabeTix-games.example/Managment/analytiks/analytiks.php"; // your URL
        WWWForm form = new WWWForm ();
		form.AddField ("userid", userid); 
		form.AddField ("platform", platform); 
		form.AddField ("device", sdeviceName); 
		form.AddField ("operatingsystem", soperatingSystem); 
		form.AddField ("devicemodel", sdeviceModel); 
        form.AddField ("event", @event); 
        form.AddField ("eventdetail", ""); 
        form.AddField ("positionx", ""); 
        form.AddField ("positiony", ""); 
        form.AddField ("positionz", ""); 
        form.AddField ("game", gameName); 
        form.AddField ("session", sessions);
        form.AddField ("timestamp", stimestamp);
		form.AddField ("timezone", timeZone);
		form.AddField ("speed", ""); 
		form.AddField ("speedx", ""); 
		form.AddField ("speedy", ""); 
		form.AddField ("motionx", smotionx); 
		form.AddField ("motiony", smotiony); 
		form.AddField ("motionz", smotionz);
	
		WWW www = new WWW(url, form);
		
		yield return www;	
		
		 // Set once the request has finished; the response is not inspected.
		 uploadOk = true;
      }
	
	/// <summary>
	/// Appends one line to the log file in logspath, and shows it in the console. Writes nothing
	/// while logspath is unset.
	/// </summary>
	public static void LogFile ( string line )
	{
		if (string.IsNullOrEmpty(logspath)) return;
		// For example, with "/" as the separator this appends to logspath + "/SpacePig.log",
		// creating the file if it is missing, and every line ends in "\n" on all platforms.
		File.AppendAllText(logspath + separator + gameName + ".log", line + "\n");
		Debug.Log(line);
	}
}
