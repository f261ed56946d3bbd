using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Web;
using System.Windows.Forms;
using TalriTiaAppControls.Utils;
using TalriTiaAppUtilities.Application;
using TalriTiaAppUtilities.Common;
using TalriTiaAppUtilities.ObnevelLog;
using TalriTiaAppUtilities.Translation;
using WelleVia.Remote.FileManagement;
using WelleVia.Utils.Threading;
using GsgUi.Utils;

namespace GsgUi.Common
{
	/// <summary>
	/// Program-wide services of the shared UI: the main frame, the tools' launchers and the files
	/// they open, help, the external RINEX editor and the local web server.
	/// </summary>
	public static partial class GsgUiServices
	{
		/// <summary>
		/// Folder beside the program whose files the local web server serves.
		/// </summary>
		public const string WebPagesFolder = "WebPages";

		static FormMainFrameBase mainForm;

		/// <summary>
		/// In registration order; OpenFile(path) takes the first whose masks fit.
		/// </summary>
		static readonly List<LauncherRegistration> launchers = new List<LauncherRegistration>();

		static HttpListener httpListener;
		static Thread httpThread;

		/// <summary>
		/// The external RINEX editor that OpenRinexEditor runs: by default RinexEditor.exe beside
		/// the program. Set another path to run another editor.
		/// </summary>
		public static string RinexEditorPath { get; set; } = AppPath.GetDirAppRoot() + "RinexEditor.exe";

		/// <summary>
		/// Address of the local web server while it runs, as "http://127.0.0.1:port/"; a page of
		/// the WebPages folder is this address followed by its file name. Null when stopped.
		/// </summary>
		public static string HttpServerUrl { get; private set; }

		#region Main frame and launchers

		public static void SetMainForm(FormMainFrameBase form)
		{
			mainForm = form;
		}

		public static FormMainFrameBase GetMainForm()
		{
			return mainForm;
		}

		/// <summary>
		/// A tool registered again replaces its earlier registration.
		/// </summary>
		public static void RegisterLauncher(LauncherRegistration registration)
		{
			launchers.RemoveAll(r => r.LauncherId == registration.LauncherId);
			launchers.Add(registration);
		}

		/// <summary>
		/// Opens a window of the tool; null when the tool is not registered or made no window.
		/// </summary>
		internal static FormBase InvokeLauncher(LauncherRegistration.Id id, string path = null)
		{
			var registration = launchers.FirstOrDefault(r => r.LauncherId == id);
			return registration == null ? null : registration.Launcher.Invoke(path);
		}

		#endregion

		#region Files

		/// <summary>
		/// Asks for a file among those the launchers accept and opens it.
		/// </summary>
		public static void OpenFile()
		{
			using (var dlg = new OpenFileDialog { Filter = GsgFileFilters.GetFilesFilterForLaunchers(launchers) })
			{
				if (dlg.ShowDialog(mainForm) == DialogResult.OK)
					OpenFile(dlg.FileName);
			}
		}

		/// <summary>
		/// Opens the file with the first launcher whose masks fit its name and returns the window;
		/// a file no launcher accepts is reported and gives null.
		/// </summary>
		public static FormBase OpenFile(string path)
		{
			var registration = launchers.FirstOrDefault(r => r.FileMasks != null && FileMask.IsMatch(path, r.FileMasks));
			if (registration == null)
			{
				MsgBox.Error(mainForm, FileOperationException.CreateCantDetermineFileTypeError(path));
				return null;
			}
			return registration.Launcher.Invoke(path);
		}

		/// <summary>
		/// Opens the scenario generator with the given input file.
		/// </summary>
		public static void OpenScenarioGenerator(string path)
		{
			InvokeLauncher(LauncherRegistration.Id.ScenarioGenerator, path);
		}

		#endregion

		#region Help and external programs

		/// <summary>
		/// Opens the help page of the form (Help\TypeName.htm beside the program), or the overview
		/// page (Help\Overview.htm) when the form has none or no form is given.
		/// </summary>
		public static void ShowHelp(Form form)
		{
			string path = form == null ? null : AppPath.GetPathHelp(form.GetType().Name + ".htm");
			if (path == null || !File.Exists(path))
				path = AppPath.GetPathHelp("Overview.htm");
			if (!File.Exists(path))
			{
				MsgBox.Error(form ?? mainForm, CommonTranslation.FileDoesntExist() + ": " + path);
				return;
			}
			try
			{
				Process.Start(path);
			}
			catch (Win32Exception ex)
			{
				// No program is set to open web pages.
				MsgBox.Error(form ?? mainForm, ex, path);
			}
		}

		/// <summary>
		/// Runs the external RINEX editor (RinexEditorPath) with the given command line, e.g. the
		/// quoted paths of the files to edit, without waiting for it.
		/// </summary>
		public static void OpenRinexEditor(string args)
		{
			if (!File.Exists(RinexEditorPath))
			{
				MsgBox.Error(mainForm, CommonTranslation.FileDoesntExist() + ": " + RinexEditorPath);
				return;
			}
			AppsExec.Run(RinexEditorPath, args, true, false);
		}

		#endregion

		#region Local web server

		/// <summary>
		/// Starts serving the files of the WebPages folder beside the program on a free port of
		/// 127.0.0.1 (see HttpServerUrl), e.g. the map page of the trajectory editor.
		/// </summary>
		public static void RunHttpServer()
		{
			if (httpListener != null)
				return;

			string url = string.Format("http://127.0.0.1:{0}/", GetFreeLoopbackPort());
			string root = Path.GetFullPath(AppPath.GetDirAppRoot() + WebPagesFolder) + Path.DirectorySeparatorChar;
			var listener = new HttpListener();
			listener.Prefixes.Add(url);
			listener.Start();

			httpListener = listener;
			HttpServerUrl = url;
			httpThread = new Thread(() => ServeHttpRequests(listener, root)) { IsBackground = true, Name = "HttpServer" };
			httpThread.Start();
		}

		public static void StopHttpServer()
		{
			if (httpListener == null)
				return;

			httpListener.Close();
			httpThread.Join();
			httpListener = null;
			httpThread = null;
			HttpServerUrl = null;
		}

		static int GetFreeLoopbackPort()
		{
			var probe = new TcpListener(IPAddress.Loopback, 0);
			probe.Start();
			int port = ((IPEndPoint)probe.LocalEndpoint).Port;
			probe.Stop();
			return port;
		}

		static void ServeHttpRequests(HttpListener listener, string root)
		{
			while (true)
			{
				HttpListenerContext context;
				try
				{
					context = listener.GetContext();
				}
				catch (Exception)
				{
					// The listener was closed by StopHttpServer.
					return;
				}

				try
				{
					ServeFile(context, root);
				}
				catch (Exception ex)
				{
					Log.Error(ex);
				}
				finally
				{
					context.Response.Close();
				}
			}
		}

		/// <summary>
		/// The URL path names a file under the root; anything else, or a path leading out of the
		/// root, gets 404.
		/// </summary>
		static void ServeFile(HttpListenerContext context, string root)
		{
			var response = context.Response;
			string relative = Uri.UnescapeDataString(context.Request.Url.AbsolutePath).TrimStart('/');
			string path = Path.GetFullPath(Path.Combine(root, relative));
			if (!path.StartsWith(root, StringComparison.Ordinal) || !File.Exists(path))
			{
				response.StatusCode = (int)HttpStatusCode.NotFound;
				return;
			}

			byte[] data = File.ReadAllBytes(path);
			response.ContentType = MimeMapping.GetMimeMapping(path);
			response.ContentLength64 = data.Length;
			response.OutputStream.Write(data, 0, data.Length);
		}

		#endregion
	}
}
