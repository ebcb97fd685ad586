/*
 * Builds an update or setup package for one application. The constructor derives the app's folders
 * from its config and loads the optional release-note and bug-fix texts. CreateConfig copies the
 * app's local folder into PublishTempFolder through a filter pair, reads the main program's
 * version, and fills the manifest's file list from the temp folder. SaveFile then compresses every
 * file into a timestamped folder under PublishBaseFolder, stores each archive's MD5 and size on
 * its list entry, and writes the serialized manifest to four places. PublishTempFolder,
 * PublishBaseFolder and IsPublishSetup must be set before CreateConfig, and CreateConfig must run
 * before SaveFile.
 */
using SellaVia.Common.Util.CreateHelper;
using SellaVia.Common.Util.Helpers;
using SellaVia.Common.UpdateCore.Core;
using SellaVia.GDISkin.Helper;
using NLog;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
namespace SellaVia.CommonApp.ParkageApp
{
  public class AppPublishHelper
  {
	public string currentDirectory = Application.StartupPath;

	public string PublishBaseFolder = "";

	public PublishFileVs PublishFileVses = new PublishFileVs();

	public string PublishTempFolder;

	public PublishAppConfig PublishAppConfig;

	public UpdateInfoControl UpdateInfoCtl;

	public string AppFolder
	{
	  get;
	  set;
	}

	public UpdateAppConfigMode UpdateAppConfig
	{
	  get;
	  set;
	}

	public string SoftName
	{
	  get;
	  set;
	}

	public string LocalDir
	{
	  get;
	  set;
	}

	public string MainAppFilePath
	{
	  get;
	  set;
	}

	public bool IsPublishSetup
	{
	  get;
	  set;
	}

	public AppPublishHelper(UpdateAppConfigMode updateAppConfig, UpdateInfoControl updateInfoControl)
	{
	  UpdateInfoCtl = updateInfoControl;
	  AppFolder = updateAppConfig.FolderName;
	  SoftName = updateAppConfig.SoftName;
	  // LocalDir is a sibling of the startup folder: with startup folder C:\App\Bin and AppFolder
	  // "X" it becomes C:\App\X.
	  LocalDir = Directory.GetParent(currentDirectory).FullName + "\\" + AppFolder;
	  MainAppFilePath = updateAppConfig.FilePath;
	  UpdateAppConfig = updateAppConfig;
	  // The note files are named from the tool config folder, the app's folder name and a fixed
	  // suffix. When a file is missing, the matching description is left unset.
	  string text = UpdateParamConfig.PubToolConfigFolder + updateAppConfig.FolderName + "_发布说明.txt";
	  if (File.Exists(text))
	  {
		PublishFileVses.PublishDes = File.ReadAllText(text, Encoding.GetEncoding("gb2312"));
	  }
	  text = UpdateParamConfig.PubToolConfigFolder + updateAppConfig.FolderName + "_修复bug说明.txt";
	  if (File.Exists(text))
	  {
		PublishFileVses.BugFixDes = File.ReadAllText(text, Encoding.GetEncoding("gb2312"));
	  }
	}

	/// <summary>
	/// The filter pair depends on two settings: setup versus update, and FiterType. A FiterType of
	/// 0 picks the Csharp filters, and any other value picks the C filters.
	/// </summary>
	public virtual void CreateConfig(PublishAppConfig publishAppConfig)
	{
	  PublishAppConfig = publishAppConfig;
	  FolderOpHelper folderOpHelper = new FolderOpHelper();
	  PublishFileVses.AppFolder = AppFolder;
	  PublishFileVses.SoftName = SoftName;
	  PublishFileVses.IsNeedBuckUp = UpdateAppConfig.IsNeedBuckUp;
	  if (IsPublishSetup)
	  {
		if (UpdateAppConfig.FiterType == 0)
		{
		  folderOpHelper.CopyFolder(LocalDir, PublishTempFolder, PublishAppConfig.PublishSetUpCsharpFolderFilter, PublishAppConfig.PublishSetUpCsharpFileFilter);
		}
		else
		{
		  folderOpHelper.CopyFolder(LocalDir, PublishTempFolder, PublishAppConfig.PublishSetUpCFolderFilter, PublishAppConfig.PublishSetUpCFileFilter);
		}
	  }
	  else if (UpdateAppConfig.FiterType == 0)
	  {
		folderOpHelper.CopyFolder(LocalDir, PublishTempFolder, PublishAppConfig.PublishUpdateCsharpFolderFilter, PublishAppConfig.PublishUpdateCsharpFileFilter);
	  }
	  else
	  {
		folderOpHelper.CopyFolder(LocalDir, PublishTempFolder, PublishAppConfig.PublishUpdateCFolderFilter, PublishAppConfig.PublishUpdateCFileFilter);
	  }
	  DirectoryInfo folder = new DirectoryInfo(PublishTempFolder);
	  PublishFileVses.Enabled = true;
	  // If the main program file is missing, the version is left empty and the user is warned to
	  // enter it by hand.
	  if (File.Exists(MainAppFilePath))
	  {
		PublishFileVses.AppVesion = FileHelper.GetFileVersion(FileVersionInfo.GetVersionInfo(MainAppFilePath));
	  }
	  else
	  {
		PublishFileVses.AppVesion = "";
		NotifacionHelper.SellaViaMessageWarningBox("因文件不存在，你需要手动指定版本号：" + MainAppFilePath);
	  }
	  ((BaseDownMode)PublishFileVses).UpdateFileList = new List<LocalFile>();
	  PublishFileVses.PopuAllDirectory(PublishFileVses, folder, Directory.GetParent(PublishTempFolder).FullName);
	}

	public virtual void SaveFile(DateTime publisTime)
	{
	  // The folder name is the publish time with dot-separated fields down to the second. Two
	  // saves in the same second therefore share a folder.
	  string text = publisTime.ToString("yyyy.MM.dd.HH.mm.ss");
	  PublishFileVses.PublishTime = publisTime;
	  PublishFileVses.PublishVersionFolder = text;
	  // The four manifest targets are the versioned copy, the installed app folder beside the
	  // startup folder, the latest copy at the base-folder root, and the temp folder.
	  string text2 = PublishBaseFolder + "\\" + text + "\\" + AppFolder + "\\" + AppFolder + UpdateParamConfig.VersionExtesion;
	  string text3 = Directory.GetParent(Application.StartupPath).FullName + "\\" + AppFolder + "\\" + AppFolder + UpdateParamConfig.VersionExtesion;
	  string text4 = PublishBaseFolder + "\\" + AppFolder + UpdateParamConfig.VersionExtesion;
	  string text5 = PublishTempFolder + "\\" + AppFolder + UpdateParamConfig.VersionExtesion;
	  string directoryName = Path.GetDirectoryName(text2);
	  if (!Directory.Exists(directoryName))
	  {
		Directory.CreateDirectory(directoryName);
	  }
	  // Compression must run before GetSaveJson, because it writes File7zMd5 and File7zSize onto
	  // the list entries that get serialized.
	  DoCompressorFile(PublishTempFolder, directoryName, ((BaseDownMode)PublishFileVses).UpdateFileList);
	  string saveJson = PublishFileVses.GetSaveJson();
	  PublishFileVs.SaveFile(text5, saveJson, false);
	  PublishFileVs.SaveFile(text3, saveJson, false);
	  PublishFileVs.SaveFile(text2, saveJson, false);
	  PublishFileVs.SaveFile(text4, saveJson, false);
	}

	public static void DoCompressorFile(string sourcePath, string destPath, List<LocalFile> updateFileList)
	{
	  // destParentDir is the timestamp folder. It stays fixed through the recursion, so every
	  // relative path starts with the app folder name.
	  string destParentDir = Directory.GetParent(destPath).FullName;
	  CompressionFolder(sourcePath, destPath, destParentDir, updateFileList);
	}

	public static void CompressionFolder(string sourcePath, string destPath, string destParentDir, List<LocalFile> updateFileList)
	{
	  // A missing source folder returns without doing anything. A failure to create the
	  // destination is rethrown with the underlying message.
	  if (!Directory.Exists(sourcePath))
		return;
	  if (!Directory.Exists(destPath))
	  {
		try
		{
		  Directory.CreateDirectory(destPath);
		}
		catch (Exception ex)
		{
		  throw new Exception("创建目标目录失败：" + ex.Message);
		}
	  }
	  List<string> list = new List<string>(Directory.GetFiles(sourcePath));
	  // Files in one folder are compressed in parallel. Each iteration writes its own archive and
	  // updates only its own list entry. Subfolders are handled one at a time after all the files.
	  Parallel.ForEach(list, delegate(string file)
	  {
		// Version manifest files are skipped. They are written separately by SaveFile.
		if (!file.EndsWith(UpdateParamConfig.VersionExtesion))
		{
		  string text = Path.Combine(destPath, Path.GetFileName(file));
		  string text2 = "";
		  text2 = text + UpdateParamConfig.Compressor7ZExtesion;
		  // Example: with destParentDir C:\Pub\T and text C:\Pub\T\App\sub\a.dll, path becomes
		  // App\sub\a.dll.
		  string path = text.Substring(destParentDir.Length + 1, text.Length - destParentDir.Length - 1);
		  LocalFile theFile = updateFileList.Find((LocalFile p) => p.RelativePath == path);
		  // Any archive left from an earlier run is deleted before the file is compressed again.
		  FileHelper.DeleteFile(text2);
		  CompressorExtractHelper compressorExtractHelper = new CompressorExtractHelper();
		  compressorExtractHelper.CompressFile(text2, file);
		  FileInfo fileInfo = new FileInfo(text2);
		  theFile.File7zMd5 = CheckHelper.GetMD5HashFromFile(text2);
		  theFile.File7zSize = fileInfo.Length;
		}
	  });
	  List<string> list2 = new List<string>(Directory.GetDirectories(sourcePath));
	  list2.ForEach(delegate(string folder)
	  {
		string text = Path.Combine(destPath, Path.GetFileName(folder));
		LogManager.GetCurrentClassLogger().Debug("....");
		CompressionFolder(folder, text, destParentDir, updateFileList);
	  });
	}
  }
}
