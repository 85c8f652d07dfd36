/*
 * Static wrappers forward gallery display and sharing of files or text to an Android Java object.
 * Each public method first calls Initialize, then calls the Java method of the same name with its
 * arguments.
 */
using UnityEngine;

public class ShowSharePlugin : MonoBehaviour {

	static AndroidJavaObject plugin;
	
	/// <summary>
	/// Runs on every public call, reassigning the shared plugin field each time.
	/// </summary>
	static void Initialize()
	{
		AndroidJavaClass pluginClass = new AndroidJavaClass("com.publibs.showsharefileplugin.ShowSharePlugin");
		plugin = pluginClass.CallStatic<AndroidJavaObject>("getInstance");
	}
	
	public static void showFileInGallery(string path,string type)
	{
		Initialize();
		plugin.Call("showFileInGallery", path,type);
	}
	
	public static void shareFile(string path,string type)
	{
		Initialize();
		plugin.Call("shareFile", path,type);
	}
	
	public static void shareText(string text){
		Initialize();
		plugin.Call("shareText", text);
	}
	
	public static void shareOnFb(string text){
		Initialize();
		plugin.Call("shareOnFb", text);
	}

	public static void shareOnTwitter(string text){
		Initialize();
		plugin.Call("shareOnTwitter", text);
	}


}
