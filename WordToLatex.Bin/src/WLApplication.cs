/*
 * Parses the command line into the static path fields, then registers a console control handler
 * before running the converter with a console log. Any exception from setup or conversion is
 * printed, and a stack trace is added only for unexpected exception types.
 */
using System;
using System.Runtime.InteropServices;
using WordToLatex;
using WordToLatex.Lib;
using WordToLatex.Lib.Class;

namespace WordToLatex.Bin
{
	public class WLApplication
	{
		static string _inputFile = "";
		static string _outputFile = "";
		/// <summary>
		/// Relative path, so it is resolved against the current working directory.
		/// </summary>
		static string _optionsFile = @".\config.xml";

		[DllImport("Kernel32")]
		private static extern bool SetConsoleCtrlHandler(EventHandler handler, bool add);

		[STAThread]
		public static void Main(string[] args)
		{
			if(!ProcessCmdLineArgs(args))
				return;

			// The delegate is kept in a static field so it is not garbage collected while the
			// native side still holds it.
			SetConsoleCtrlHandler(_handler, true);

			try
			{
				WLConvertor.Log = new ConsoleLog();
				WLConvertor.Init(_inputFile, _outputFile, _optionsFile, "./");
				WLConvertor.Convert();
			}
			catch (WLFatalErrorException e)
			{
				Console.WriteLine("Fatal error: {0}", e.Message);
			}
			catch (WLErrorException e)
			{
				Console.WriteLine("Fatal error: {0}", e.Message);
			}
			catch (Exception e)
			{
				Console.WriteLine("Fatal error: {0}", e.Message);
				Console.WriteLine(e.StackTrace);
			}
		}

		static private bool ProcessCmdLineArgs(string[] args)
		{
			string usage = "Usage: -i <inputFilename> -o <outputFilename> -opt <optionsFilename>";

			for(int i=0; i<args.Length; ++i)
				switch (args[i])
				{
					case "-i":
						if (i+1 == args.Length) goto default;
						_inputFile = args[i+1];
						++i;
						break;

					case "-o":
						if (i+1 == args.Length) goto default;
						_outputFile = args[i+1];
						++i;
						break;

					case "-opt":
						if (i+1 == args.Length) goto default;
						_optionsFile = args[i+1];
						++i;
						break;

					case "-h":
						Console.WriteLine(usage);
						return false;

					case "-install":
						WLInstall.Install();
						return false;

					case "-uninstall":
						WLInstall.Uninstall();
						return false;

					default:
						Console.WriteLine("Bad option: " + args[i]);
						Console.WriteLine(usage);
						return false;
				}

			if (_inputFile == "")
			{
				Console.WriteLine("Input file not specified.");
				Console.WriteLine(usage);
				return false;
			}

			if (_outputFile == "")
			{
				// For example, "report.docx" becomes "report.tex".
				_outputFile = System.IO.Path.ChangeExtension(_inputFile, ".tex");
			}

			return true;
		}

		// Interupt Handling

		private delegate bool EventHandler(int sig);
		static EventHandler _handler = new EventHandler(Handler);

		/// <summary>
		/// Returning true reports the signal as handled, so the default handler does not end the
		/// process.
		/// </summary>
		static private bool Handler(int sig)
		{
			Console.WriteLine("Process interrupted");
			WLConvertor.Breaked = true;
			WLConvertor.Quit();
			return true;
		}
	};
}
