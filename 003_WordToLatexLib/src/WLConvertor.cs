/*
 * Converts the paragraphs of a .docx into LaTeX, styles becoming the options file's commands.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Text.RegularExpressions;
using System.Xml;
using WordToLatex.Lib.Class;

namespace WordToLatex.Lib
{
	public static class WLConvertor
	{
		public static ILog Log;
		public static volatile bool Breaked;
		static string _outputFile;
		static XmlDocument _options = new XmlDocument(), _document = new XmlDocument();
		static ZipArchive _archive;

		public static void Init(string inputFile, string outputFile, string optionsFile, string path)
		{
			_outputFile = Path.Combine(path, outputFile);
			try
			{
				_options.Load(Path.Combine(path, optionsFile));
			}
			catch (Exception e)
			{
				throw new WLErrorException("Cannot read options " + optionsFile + ": " + e.Message);
			}
			try
			{
				_archive = ZipFile.OpenRead(Path.Combine(path, inputFile));
				_document.Load(_archive.GetEntry("word/document.xml").Open());
			}
			catch (Exception e)
			{
				throw new WLFatalErrorException("Cannot open " + inputFile + ": " + e.Message);
			}
		}

		public static void Convert()
		{
			Log.Write("Converting to " + _outputFile);
			XmlNamespaceManager ns = new XmlNamespaceManager(_document.NameTable);
			ns.AddNamespace("w", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
			using (StreamWriter writer = new StreamWriter(_outputFile))
			{
				writer.WriteLine("\\documentclass{article}\n\\begin{document}");
				foreach (XmlNode paragraph in _document.SelectNodes("//w:p", ns))
				{
					if (Breaked)
						return;
					string text = Regex.Replace(paragraph.InnerText, @"[\\{}$&#%_^~]", m => m.Value == "\\"
						? @"\textbackslash{}" : "\\" + m.Value + ("^~".Contains(m.Value) ? "{}" : ""));
					XmlNode style = paragraph.SelectSingleNode("w:pPr/w:pStyle/@w:val", ns);
					XmlElement command = style == null ? null : _options.DocumentElement[style.Value];
					writer.WriteLine((command == null ? text : "\\" + command.InnerText + "{" + text + "}") + "\n");
				}
				writer.WriteLine(@"\end{document}");
			}
			Quit();
			Log.Write("Done.");
		}

		/// <summary>
		/// Closes the opened document; may be called twice.
		/// </summary>
		public static void Quit()
		{
			if (_archive != null)
				_archive.Dispose();
		}
	}
}
