using System;
using System.IO;

/// <summary>
/// The file work of the server log: folders and appended lines.
/// </summary>
public class cwFile
{
	public bool IsDir(string strPath)
	{
		return Directory.Exists(strPath);
	}

	public void MkDir(string strPath)
	{
		Directory.CreateDirectory(strPath);
	}

	/// <summary>
	/// Appends one line, headed by the time; the file's folder is made when missing.
	/// </summary>
	public void LogWrite(string strFileName, string strMessage)
	{
		lock (typeof(cwFile))
		{
			Directory.CreateDirectory(Path.GetDirectoryName(strFileName.Replace('\\', Path.DirectorySeparatorChar)));
			File.AppendAllText(strFileName, DateTime.Now.ToString("MM/dd/yyyy hh:mm:ss tt") + " " + strMessage + Environment.NewLine);
		}
	}
}
