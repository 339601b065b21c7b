/*
 * Formats error, assert and exception log messages into a text block with the player, platform,
 * version, scene, stack trace and device memory, then appends it to a per-version text file on
 * external storage. One shared instance is created on first use through Inst. RegisterLogCallback
 * fills the shared StringBuilder and passes its text to Append. Append opens the file, writes the
 * text and calls Close, which closes the file and clears the builder.
 */
using UnityEngine;
using System;
using System.Text;
using System.IO;

public class LogCollect{
	
	private static LogCollect mInst =null;
	private System.IO.StreamWriter fs;
	public Application.LogCallback onLogCallback;
	private string path;
	private bool open;
	/// <summary>
	/// Shared buffer for one entry at a time; it is cleared before each entry is built and again in
	/// Close.
	/// </summary>
	private StringBuilder sb=new StringBuilder ();

	public LogCollect(){
		Debug.Log (path);
		// The version code is part of the file name, so each build version writes its own log
		// file.
		path=string.Format("/storage/sdcard0/cslog{0}.txt",VersionParameter.versionCode);
	}
	
	public static LogCollect Inst {
		get {
			if(mInst==null)
			{
				mInst=new LogCollect();
			}
			return mInst;
		}
	}

	//日志文本
	public void RegisterLogCallback (string logString, string stackTrace, LogType type) {
		//不做警告日志收集
		if (type == LogType.Warning || type == LogType.Log)
						return;

		// Clearing first drops any text left over from an earlier entry.
		sb.Remove (0, sb.Length);

		sb.Append ("\r\n\t Exception ---------------------------------------------------------");

		string playId = "[" + GameProData.Inst().player.me.playerID + " - " + GameStaticData.GetNormalName(GameProData.Inst().player.me.playerName) + "]";

		sb.Append ("\r\n>>> ");
		sb.Append (" - time:");
		sb.Append (DateTime.Now);

		sb.Append ("\r\n\tuser: ");
		sb.Append (playId);

		sb.Append ("\r\n\tPlatform: ");
		sb.Append (Application.platform);
		sb.Append (" version: " + VersionParameter.versionCode);

		sb.Append ("\r\n\tScene: ");
		sb.Append (Application.loadedLevelName);

		sb.Append ("\r\n\tLogType: ");
		sb.Append (type);


		sb.Append ("\r\n\tLogString: ");
		sb.Append (logString);
		sb.Append ("\r\n\tStackTrace:\r\n\t\t ");
		// A line break after every closing parenthesis puts each stack frame on its own indented
		// line.
		sb.Append (stackTrace.Replace (")", ")\r\n\t\t"));

		sb.Append ("\r\n\tsystemMemory:");
		sb.Append (SystemInfo.systemMemorySize);

		sb.Append ("\r\n\tgraphicsMemory:");
		sb.Append (SystemInfo.graphicsMemorySize);

		sb.Append ("\r\n\tgraphicsDevice:");
		sb.Append (SystemInfo.graphicsDeviceName);

		sb.Append ("\r\n\t---------------------------------------------------------");
		sb.Append ("\r\n\t");
		Append (sb.ToString ());
	}
	
	public void Save()
	{
	}

	public void Append(string log)//添加日志
	{
		// While open is false, entries are dropped without being written.
		if (!open)
						return;
		// The file is opened again for each entry and closed straight after, so no handle stays
		// open between writes.
		if (File.Exists (path)) {
			fs = File.AppendText (path);
		} else {
			fs = File.CreateText (path);
		}
		
		if (fs != null) {
			fs.Write (log + "\r\n\r\n ");
		}
		Close();
	}

	public void Close()//关闭文件
	{
		try{
			if(fs!=null)
				fs.Close();
		}catch(Exception){
			if(fs!=null)
				fs.Close();
		}finally{
			// The buffer is cleared whether or not the close succeeded.
			sb.Remove(0,sb.Length);
		}
		
	}

	public void Remove(int offset,int length)
	{
		// Only an offset above zero and a length below the current buffer length are accepted;
		// anything else throws with both values in the message.
		if (offset>0 && sb.Length>length) {
			sb.Remove(offset,length);
		}else{
			throw new System.IndexOutOfRangeException(string.Format("[ offset:{0},length:{1} ]",offset,length));
		}
	}

	public override string ToString ()
	{
		return string.Format ("[LogFile: {0}]", sb.ToString());
	}


}//class
